/*
 * Sets a shader float on every material under one field player's renderers and records each
 * material, so that a later reset can restore the value to 1 and empty the record.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManualOperationUtils {
	private static ManualOperationUtils instance = null;

	/// <summary>
	/// Grows on each adjust call, with repeats if a player is adjusted twice; only the reset clears
	/// it.
	/// </summary>
	private List<Material> adjustedMaterials = new List<Material> ();

	public ManualOperationUtils () {
	}

	public static ManualOperationUtils GetInstance () {
		if (instance == null) {
			instance = new ManualOperationUtils ();
		}
		return instance;
	}

	[Wrap]
	public void AdjustPlayerColor (int onfieldId, float colorCoe) {
		GameObject passPlayer = GameHub.GetInstance ().GetPlayerTransform (onfieldId).gameObject;

		Renderer[] passMeshs = passPlayer.GetComponentsInChildren<Renderer> ();
		foreach (var passMesh in passMeshs) {
			// Renderer.materials returns per-renderer instances, so shared materials elsewhere
			// stay unchanged.
			foreach (var m in passMesh.materials) {
				m.SetFloat ("_ColorCoe", colorCoe);
				this.adjustedMaterials.Add (m);
			}
		}
	}

	[Wrap]
	public void ResetPlayerMaterialColor () {
		foreach (var m in this.adjustedMaterials) {
			m.SetFloat ("_ColorCoe", 1f);
		}

		this.adjustedMaterials.Clear ();
	}

}
