using UnityEngine;

/// <summary>
/// Feeds the scene light direction and a tint into the second material of the child "ball".
/// </summary>
public class BallShadowCtrl : MonoBehaviour
{
	/// <summary>
	/// The Color components are floats in the 0 to 1 range, so the byte values are divided by 255
	/// to give the dark tint.
	/// </summary>
	public Color color = new Color (22 / 255f, 32 / 255f, 19 / 255f);
	public Vector3 lightDirection;

	Transform directionalLight;
	Material shadowMaterial;
	
	void Start ()
	{
		directionalLight = GameObject.FindGameObjectWithTag ("DirectionalLight").transform;
		// The light's forward vector is taken once here. Later rotation of the light is not
		// followed unless lightDirection is changed from outside.
		lightDirection = directionalLight.rotation * Vector3.forward;
		// Accessing .materials gives this renderer its own material instance. The renderer needs
		// at least two materials.
		shadowMaterial = transform.Find("ball").GetComponent<SkinnedMeshRenderer> ().materials [1];
		shadowMaterial.SetVector ("_LightDirection", lightDirection);
		shadowMaterial.SetColor ("_MainTint", color);
	}

	void Update ()
	{
		shadowMaterial.SetVector ("_LightDirection", lightDirection);
		shadowMaterial.SetColor ("_MainTint", color);
	}
}
