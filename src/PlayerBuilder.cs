/*
 * Dresses a character by swapping its hair, face and body mesh, and by building kit materials that
 * place a name and number on the body's UV layout. Parts are found by child name: "body" holds a
 * SkinnedMeshRenderer whose slot 0 is the kit and slot 1 the skin, and "Bip001 Head" holds
 * children named "hair" and "face". Replace runs the swaps, starts one-frame-delayed texture
 * coroutines, scales by height and switches shaders, while SwitchMaterialQuality re-shades an
 * already dressed character. Every shader comes through LoadShader, chosen by a quality string
 * where "high" and "middle" are named and any other value takes the last branch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Valvalor.UnityFramework;

/// <summary>
/// 换装工具要附加在的角色身上
/// </summary>
public class PlayerBuilder : MonoBehaviour
{
	/// <summary>
	/// Order matters: old hair and face are destroyed now but vanish only at frame end (the old
	/// face leaves the head at once), so the texture coroutines wait a frame before looking up the
	/// new face. Passing null hair still removes the current hair.
	/// </summary>
	public void Replace(GameObject newFace, Texture newFaceTexture, Texture faceHairTexture, GameObject newHair, Texture newHairTexture, Color newHairColor, Texture newBeard, GameObject newBody, float height, Texture newBodyTexture, Texture bodyHairTexure, bool isHairless, string qualityLevel = "high")
	{
		// Hair is removed even when newHair is null, while the body and face are kept when their
		// argument is null. If newFace is null, the face texture coroutine later textures the face
		// already on the head.
		ReplaceHair(newHair, newHairTexture, newHairColor);
		if (newBody != null)
			ReplaceBody(newBody);
		if (newBodyTexture != null)
			StartCoroutine(ReplaceBodyTexture(newBodyTexture, bodyHairTexure, newHairColor, isHairless));
		if (newFace != null)
			ReplaceFace(newFace, newBeard, newHairColor, isHairless);
		if (newFaceTexture != null)
			StartCoroutine(ReplaceFaceTexture(newFaceTexture, faceHairTexture, qualityLevel));
		// The 180 reference maps height to a uniform scale on all three axes: 180 gives 1 and 198
		// gives 1.1.
		float newRate = height / 180f;
		this.gameObject.transform.localScale = new Vector3(newRate, newRate, newRate);
		// These run in this frame, before the texture coroutines. The new face is already under
		// the head and the old one detached, so SwitchFaceMaterial finds the new face.
		SwitchSkinMaterial(qualityLevel);
		SwitchFaceMaterial(qualityLevel);
	}


	/// <summary>
	/// backNumPos and trouNumPos carry a centre in x and y and a glyph height in z, in the kit's UV
	/// space. In the name-number texture, numFramePos.x shifts the number rect's y and
	/// numFramePos.y scales its height.
	/// </summary>
	public void ReplaceKitNewIllumin(Texture kit, Texture nameNum, Vector4 nameUVwh, Texture multiply,
	               Texture normal, Color backNumColor, Color trouNumColor, Color illuminColor,
	               Vector3 backNumPos,Vector3 trouNumPos,Vector2 numFramePos,Texture detailMap, string level)
	{
		float backCenterX = backNumPos.x;
		float backCenterY = backNumPos.y;
		float backNumHeight = backNumPos.z;
		float trouCenterX = trouNumPos.x;
		float trouCenterY = trouNumPos.y;
		float trouNumHeight = trouNumPos.z;
		Material material = null;
		
		// "high" adds a 25x25 tiled detail map plus the normal-map and detail keywords, and
		// "middle" adds only the detail map. Any other value uses the illumin shader tinted with
		// illuminColor.
		if (level == "high")
		{
			material = new Material(LoadShader("Assets/ValvalorRes/Common/Shaders/Player/PBR_Cloth.shader"));
			material.SetTexture("_DetailAlbedoMap", detailMap);
			material.SetTextureScale("_DetailAlbedoMap", new Vector2(25f, 25f));
			material.EnableKeyword("_NORMALMAP");
			material.EnableKeyword("_DETAIL_MULX2");
			// Multiplying Color.white scales all four channels, alpha included, to about 0.902.
			material.SetColor("_Color",  Color.white * 230 / 255);
			
		}
		else if (level == "middle")
		{
			material = new Material(LoadShader("Assets/ValvalorRes/Common/Shaders/Player/FresnelReflection.shader"));
			material.SetTexture("_DetailAlbedoMap", detailMap);
			material.SetTextureScale("_DetailAlbedoMap", new Vector2(25f, 25f));
			material.SetColor("_Color",  Color.white * 230 / 255);
		}
		else
		{
			material = new Material(LoadShader("Assets/ValvalorRes/Common/Shaders/ClothIllumin.shader"));
			material.SetColor("_Color", illuminColor);
		}	
		
		material.SetTexture("_MainTex", kit);
		material.SetTexture("_NameNumTex", nameNum);
		material.SetTexture("_BumpMap", normal);
		material.SetColor("_backNumColor", backNumColor);
		material.SetColor("_trouNumColor", trouNumColor);
		material.SetVector("_uvwh1", nameUVwh);
		// The number rect keeps the name rect's x and width: nameUVwh (0.1, 0.2, 0.4, 0.2) with
		// numFramePos (0.05, 0.5) becomes (0.1, 0.25, 0.4, 0.1).
		Vector4 numUVWH = new Vector4(nameUVwh.x, nameUVwh.y + numFramePos.x, nameUVwh.z, nameUVwh.w * numFramePos.y);
		material.SetVector("_uvwh2", numUVWH);
		
		// Width keeps the source rect's aspect ratio: z/w of 2 with height 0.1 gives width 0.2, so
		// the placed rect starts 0.1 left of and 0.05 below the given centre.
		float backNumWidth = nameUVwh.z / nameUVwh.w * (backNumHeight);
		float trouNumWidth = (numUVWH.z / numUVWH.w)*(trouNumHeight);
		
		material.SetVector("_backNumPos", new Vector4(backCenterX
		                                              - backNumWidth / 2, backCenterY - backNumHeight / 2, backNumWidth,
		                                              (backNumHeight)));
		material.SetVector("_trouNumPos", new Vector4(trouCenterX - trouNumWidth / 2, trouCenterY - trouNumHeight / 2, trouNumWidth,
		                                              trouNumHeight));
		// Only slot 0 is replaced and other slots stay. Renderer.materials returns an array copy,
		// so the change takes effect only when the array is assigned back. Without a "body" child
		// the material is built but never applied.
		Transform bodyTransform = this.transform.Find("body");
		if (null != bodyTransform)
		{
			SkinnedMeshRenderer skinnedMesh = bodyTransform.GetComponent<SkinnedMeshRenderer>();
			Material[] allMats = skinnedMesh.materials;
			allMats[0] = material;
			skinnedMesh.materials = allMats;
		}
	}

	/// <summary>
	/// Uses the same placement maths as ReplaceKitNewIllumin, but with fixed centres and heights,
	/// the number rect at 0.72 of the name rect's height, and no quality levels.
	/// </summary>
	public void ReplaceKitNew(Texture kit, Texture nameNum, Vector4 nameUVwh, Texture multiply,
	               Texture normal, Color backNumColor, Color trouNumColor)
	{
		float nameBackNumCenterX = 0.215f;
		float nameBackNumCenterY = 0.705f;
		float nameBackNumHeight = 0.273f / 1f;
		float nameTrouNumCenterX = 0.84f;
		float nameTrouNumCenterY = 0.08f;
		float nameTrouNumHeight = 0.05f / 1f;
		Material material = new Material(LoadShader("Custom/ClothNameNum"));
		material.SetTexture("_BaseTex", kit);
		material.SetTexture("_Multiply", multiply);
		material.SetTexture("_NameNumTex", nameNum);
    	material.SetTexture("_BumpMap", normal);		
		material.SetColor("_backNumColor", backNumColor);
		material.SetColor("_trouNumColor", trouNumColor);
		material.SetVector("_uvwh1", nameUVwh);
		// Only the height shrinks: a nameUVwh.w of 0.25 gives a number rect 0.18 high, with the
		// same x, y and width.
		Vector4 numUVWH = new Vector4(nameUVwh.x, nameUVwh.y, nameUVwh.z, nameUVwh.w * 0.72f);
		material.SetVector("_uvwh2", numUVWH);
		
		float backNumWidth = nameUVwh.z / nameUVwh.w * (nameBackNumHeight);
		float trouNumWidth = (numUVWH.z/numUVWH.w)*(nameTrouNumHeight);
		
		material.SetVector("_backNumPos", new Vector4(nameBackNumCenterX
		                                              - backNumWidth / 2, nameBackNumCenterY - nameBackNumHeight / 2, backNumWidth,
		                                              (nameBackNumHeight)));
		material.SetVector("_trouNumPos", new Vector4(nameTrouNumCenterX - trouNumWidth / 2, nameTrouNumCenterY - nameTrouNumHeight / 2, trouNumWidth,
		                                              nameTrouNumHeight));
		Transform bodyTransform = this.transform.Find("body");
		if (null != bodyTransform)
		{
			SkinnedMeshRenderer skinnedMesh = bodyTransform.GetComponent<SkinnedMeshRenderer>();
			Material[] allMats = skinnedMesh.materials;
			allMats[0] = material;
			skinnedMesh.materials = allMats;
		}
	}

	/// <summary>
	/// Number glyphs come from kitFont. The uv rect of each digit's glyph inside kitFontTexture is
	/// passed as _uvwh for the first digit and _uvwh1 for the second.
	/// </summary>
	public void ReplaceKitIllumin(Texture kitFontTexture, Font kitFont, Texture kit, int number, Texture multiply,
	                             Texture normal, Texture specular, Color backNumColor, Color trouNumColor, Color illuminColor)
	{
		float backCenterX = 0.215f;
		float backCenterY = 0.720f;
		float backNumHeight = 0.18f / 1f;
		float trouCenterX = 0.84f;
		float trouCenterY = 0.08f;
		float trouNumHeight = 0.04f / 1f;


		// Only indices 0 and 1 are read, so a three-digit number shows just its first two digits.
		string digits = number.ToString();

		Material material = new Material(LoadShader("Legacy Shaders/Self-Illumin/ClothIlluminSingle"));
		// For two digits the shader becomes the double-digit one. The second digit's glyph is
		// placed to end at the back centre x and to start at the trouser centre x.
		if (number >= 10)
		{
			material.shader = LoadShader("Legacy Shaders/Self-Illumin/ClothIlluminDouble");
			
			CharacterInfo glyph1;
			kitFont.GetCharacterInfo(digits[1], out glyph1);
			material.SetVector("_uvwh1",
							   new Vector4(glyph1.uv.x, glyph1.uv.y, glyph1.uv.width, glyph1.uv.height));

			// A glyph uv of 0.05 by 0.1 gives ratio 0.5, so this glyph is 0.09 wide on the back
			// and 0.02 wide on the trousers.
			float backNumWidth1 = glyph1.uv.width / glyph1.uv.height * (backNumHeight);
			material.SetVector("_backNumPos1", new Vector4(backCenterX
														   - backNumWidth1, backCenterY - backNumHeight / 2, backNumWidth1,
														   (backNumHeight)));

			float trouNumWidth1 = glyph1.uv.width / glyph1.uv.height * (trouNumHeight);
			material.SetVector("_trouNumPos1", new Vector4(trouCenterX,
												   trouCenterY - trouNumHeight / 2, trouNumWidth1, trouNumHeight));

		}

		CharacterInfo glyph;
		kitFont.GetCharacterInfo(digits[0], out glyph);

		material.SetColor("_Color", illuminColor);
		material.SetTexture("_MainTex", kit);
		material.SetTexture("_Number", kitFontTexture);
		material.SetTexture("_BumpMap", normal);
		material.SetColor("_backNumColor", backNumColor);
		material.SetColor("_trouNumColor", trouNumColor);
		material.SetVector("_uvwh",
						   new Vector4(glyph.uv.x, glyph.uv.y, glyph.uv.width, glyph.uv.height));

		float backNumWidth = glyph.uv.width / glyph.uv.height * (backNumHeight);
		float trouNumWidth = (glyph.uv.width / glyph.uv.height) * (trouNumHeight);

		// A single digit is centred on both anchors: with a 0.09-wide glyph the back x is 0.215 -
		// 0.045 = 0.17. With two digits, the first digit starts at the back centre and ends at the
		// trouser centre, opposite to the second digit.
		if (number < 10)
		{
			material.SetVector("_backNumPos", new Vector4(backCenterX
													   - backNumWidth / 2, backCenterY - backNumHeight / 2, backNumWidth,
													   (backNumHeight)));
			material.SetVector("_trouNumPos", new Vector4(trouCenterX
													   - trouNumWidth / 2, trouCenterY - trouNumHeight / 2, trouNumWidth,
												   trouNumHeight));
		}
		else
		{
			material.SetVector("_backNumPos", new Vector4(backCenterX, backCenterY - backNumHeight / 2, backNumWidth,
														  (backNumHeight)));
            material.SetVector("_trouNumPos", new Vector4(trouCenterX - trouNumWidth, trouCenterY - trouNumHeight / 2, trouNumWidth,
														  trouNumHeight));
            Debug.Log(trouCenterX + "," + trouCenterY + "," + trouNumHeight);
		}

		Transform bodyTransform = this.transform.Find("body");
		if (null != bodyTransform)
		{
			SkinnedMeshRenderer skinnedMesh = bodyTransform.GetComponent<SkinnedMeshRenderer>();
			Material[] allMats = skinnedMesh.materials;
			allMats[0] = material;
			skinnedMesh.materials = allMats;
		}

	}

	/// <summary>
	/// Uses the same digit layout as ReplaceKitIllumin. It differs in its shaders, in setting
	/// _BaseTex, _Multiply and the specular texture as _GlossMap, and in setting no illumin colour.
	/// </summary>
	public void ReplaceKit(Texture kitFontTexture, Font kitFont, Texture kit, int number, Texture multiply,
	                       Texture normal, Texture specular, Color backNumColor, Color trouNumColor)
	{
		float backCenterX = 0.215f;
		float backCenterY = 0.720f;
		float backNumHeight = 0.18f / 1f;
		float trouCenterX = 0.84f;
		float trouCenterY = 0.08f;
		float trouNumHeight = 0.04f / 1f;


		string digits = number.ToString();

		Material material = new Material(LoadShader("Custom/Cloth_Single_Digit"));
		if (number >= 10)
		{
			material.shader = LoadShader("Custom/Cloth_Double_Digit");
			
			CharacterInfo glyph1;
			kitFont.GetCharacterInfo(digits[1], out glyph1);
			material.SetVector("_uvwh1",
							   new Vector4(glyph1.uv.x, glyph1.uv.y, glyph1.uv.width, glyph1.uv.height));

			float backNumWidth1 = glyph1.uv.width / glyph1.uv.height * (backNumHeight);
			material.SetVector("_backNumPos1", new Vector4(backCenterX
														   - backNumWidth1, backCenterY - backNumHeight / 2, backNumWidth1,
														   (backNumHeight)));

			float trouNumWidth1 = glyph1.uv.width / glyph1.uv.height * (trouNumHeight);
			material.SetVector("_trouNumPos1", new Vector4(trouCenterX,
												   trouCenterY - trouNumHeight / 2, trouNumWidth1, trouNumHeight));
		}

		CharacterInfo glyph;
		kitFont.GetCharacterInfo(digits[0], out glyph);
		material.SetTexture("_BaseTex", kit);
		material.SetTexture("_Multiply", multiply);
		material.SetTexture("_Number", kitFontTexture);
		material.SetTexture("_BumpMap", normal);
		material.SetTexture("_GlossMap", specular);
		material.SetColor("_backNumColor", backNumColor);
		material.SetColor("_trouNumColor", trouNumColor);
		material.SetVector("_uvwh",
						   new Vector4(glyph.uv.x, glyph.uv.y, glyph.uv.width, glyph.uv.height));

		float backNumWidth = glyph.uv.width / glyph.uv.height * (backNumHeight);
		float trouNumWidth = (glyph.uv.width / glyph.uv.height) * (trouNumHeight);

		if (number < 10)
		{
			material.SetVector("_backNumPos", new Vector4(backCenterX
													   - backNumWidth / 2, backCenterY - backNumHeight / 2, backNumWidth,
													   (backNumHeight)));
			material.SetVector("_trouNumPos", new Vector4(trouCenterX
													   - trouNumWidth / 2, trouCenterY - trouNumHeight / 2, trouNumWidth,
												   trouNumHeight));
		}
		else
		{
			material.SetVector("_backNumPos", new Vector4(backCenterX, backCenterY - backNumHeight / 2, backNumWidth,
														  (backNumHeight)));
            material.SetVector("_trouNumPos", new Vector4(trouCenterX - trouNumWidth, trouCenterY - trouNumHeight / 2, trouNumWidth,
														  trouNumHeight));
            Debug.Log(trouCenterX + "," + trouCenterY + "," + trouNumHeight);
		}

		Transform bodyTransform = this.transform.Find("body");
		if (null != bodyTransform)
		{
			SkinnedMeshRenderer skinnedMesh = bodyTransform.GetComponent<SkinnedMeshRenderer>();
			Material[] allMats = skinnedMesh.materials;
			allMats[0] = material;
			skinnedMesh.materials = allMats;
		}

	}
	
	/// <summary>
	/// Every child named "hair" is destroyed. Destroy leaves it in the hierarchy until frame end,
	/// so child indices stay valid and the loop needs no step back.
	/// </summary>
	private void ReplaceHair(GameObject newHair, Texture newHairTexture, Color newHairColor)
	{
		Transform hairParent = this.transform.Find("Bip001 Head");
		if (null != hairParent)
		{
			if (hairParent.transform.childCount > 0)
			{
				for (int i = 0; i < hairParent.transform.childCount; i++)
				{
					GameObject oldHair = hairParent.transform.GetChild(i).gameObject;
					if (oldHair.name == "hair")
					{
						Object.Destroy(oldHair);
					}
				}
			}
			if (newHair != null)
			{
				// Reading .material gives this renderer its own material instance, so the texture
				// and colour do not reach other objects sharing the original material.
				newHair.GetComponent<Renderer>().material.mainTexture = newHairTexture;		
				newHair.GetComponent<Renderer>().material.SetColor("_Color", newHairColor);
				newHair.name = "hair";
				newHair.transform.SetParent(hairParent);
				newHair.transform.localPosition = Vector3.zero;
				// The given object itself becomes the hair: it is renamed, parented at the head
				// origin with a -90 degree x rotation, and reset to unit scale.
				newHair.transform.localRotation = Quaternion.Euler(-90f, 0f, 0f);
				newHair.transform.localScale = Vector3.one;
			}
		}
	}

	private void ReplaceFace(GameObject newFace, Texture beard, Color newHairColor, bool isHairless)
	{
		Transform headTransform = this.transform.Find("Bip001 Head");
		if (null != headTransform)
		{
			if (headTransform.transform.childCount > 0)
			{
				for (int i = 0; i < headTransform.transform.childCount; i++)
				{
					GameObject oldFace = headTransform.transform.GetChild(i).gameObject;
					if (oldFace.name == "face")
					{
						// Taken off the head now, so a lookup this frame finds only the new face.
						oldFace.transform.SetParent(null);
						Object.Destroy(oldFace);
						// Detaching removed the child from the list, so the index steps back to
						// visit the child that moved into this slot; without this, an adjacent
						// "face" would be skipped.
						i--;
					}
				}
			}
			if (newFace != null)
			{
				// The hairless flag is passed as a float, 1 or 0, alongside the beard texture and
				// hair colour on the face's own material instance.
				newFace.GetComponent<Renderer>().material.SetFloat("_IsHairless", isHairless ? 1 : 0);
				newFace.GetComponent<Renderer>().material.SetTexture("_Beard", beard);
				newFace.GetComponent<Renderer>().material.SetColor("_HairColor", newHairColor);
				newFace.name = "face";
				newFace.transform.SetParent(headTransform);
				newFace.transform.localPosition = Vector3.zero;
				newFace.transform.localRotation = Quaternion.Euler(-90f, 0f, 0f);
				newFace.transform.localScale = Vector3.one;
				
			}
		}
	}
	
	IEnumerator ReplaceFaceTexture(Texture newFaceTexture, Texture faceHairTexture, string qualityLevel)
	{
		yield return null;
		Transform faceContainer = this.transform.Find("Bip001 Head/face");
		if (null != faceContainer)
		{
			MeshRenderer meshRenderer = faceContainer.GetComponent<MeshRenderer>();
			if(null != meshRenderer)
			{
				meshRenderer.material.mainTexture = newFaceTexture;
				meshRenderer.material.SetTexture("_HairTex", faceHairTexture);
				// The hair colour is overridden only when a face hair texture is given and not
				// named "FaceHair". It is white scaled to 145/255, about 0.569 with alpha
				// included, unless qualityLevel is "low", where it stays white; the same colour is
				// also set on body slot 1.
				if (faceHairTexture != null && faceHairTexture.name != "FaceHair")
				{
					Color hairColor = Color.white;
					if (qualityLevel != "low")
					{
						hairColor = hairColor * 145 / 255;
					}
					meshRenderer.material.SetColor("_HairColor", hairColor);
					
					SkinnedMeshRenderer body = this.transform.Find("body").GetComponent<SkinnedMeshRenderer>();
					if (body != null)
					{
						Material[] allMats = body.materials;
						allMats[1].SetColor("_HairColor", hairColor);
						body.materials = allMats;
					}
				}
			}
		}
	}

	/// <summary>
	/// After one frame, writes the skin texture, hair texture, hair colour and hairless flag onto
	/// body slot 1, leaving the kit in slot 0 untouched.
	/// </summary>
	IEnumerator ReplaceBodyTexture(Texture newBodyTexture, Texture bodyHairTexure, Color newHairColor, bool isHairless)
	{
		yield return null;
		Transform bodyContainer = this.transform.Find("body");
		if (null != bodyContainer)
		{
			SkinnedMeshRenderer skinnedMeshRenderer = bodyContainer.GetComponent<SkinnedMeshRenderer>();
			if(null != skinnedMeshRenderer)
			{
				Material[] allMats = skinnedMeshRenderer.materials;

				allMats[1].SetFloat("_IsHairless", isHairless ? 1 : 0);
				allMats[1].SetColor("_HairColor", newHairColor);
				allMats[1].mainTexture = newBodyTexture;
				allMats[1].SetTexture("_HairTex", bodyHairTexure);
				skinnedMeshRenderer.materials = allMats;
			}
		}
	}

	/// <summary>
	/// Only the mesh of newBodyContainer's "body" child is used; that object is neither parented
	/// nor destroyed here. Nothing happens unless both "body" children exist.
	/// </summary>
	private void ReplaceBody(GameObject newBodyContainer)
	{
		Transform oldBodyTransform = this.transform.Find("body");
		if (oldBodyTransform != null)
		{
			Transform newBodyTransform = newBodyContainer.transform.Find("body");
			if (newBodyTransform != null)
			{
				ReplaceSkinnedMesh(oldBodyTransform.GetComponent<SkinnedMeshRenderer>(),
				                   newBodyTransform.GetComponent<SkinnedMeshRenderer>());
			}
		}
	}

	private SkinnedMeshRenderer ReplaceSkinnedMesh(SkinnedMeshRenderer oldSkinnedMeshRenderer,
	                                               SkinnedMeshRenderer newSkinnedMeshRenderer)
	{
		// The old renderer keeps its bones, materials and transform, takes only the new shared
		// mesh, and has its shadow casting and receiving switched off each time. It returns the
		// renderer it was given.
		oldSkinnedMeshRenderer.castShadows = false;
		oldSkinnedMeshRenderer.receiveShadows = false;
		oldSkinnedMeshRenderer.sharedMesh = newSkinnedMeshRenderer.sharedMesh;

		return oldSkinnedMeshRenderer;
	}

	/// <summary>
	/// 加载指定质量的材质
	/// </summary>
	/// <param name="qualityLevel">材质质量等级（high、middle、low）</param>
	/// <param name="savedIlluminColor">低质量时衣服使用的自发光颜色</param>
	public void SwitchMaterialQuality(string qualityLevel, Color savedIlluminColor)
	{
		// Unlike Replace, this also re-shades the kit in slot 0. savedIlluminColor is used only
		// when qualityLevel is neither "high" nor "middle".
		SwitchClothMaterial(qualityLevel, savedIlluminColor);
		SwitchSkinMaterial(qualityLevel);
		SwitchFaceMaterial(qualityLevel);
	}

	/// <summary>
	/// Changes only the shader of the existing slot 0 material, so kit textures and number
	/// placement stay. The colour becomes 230/255 grey for "high" and "middle", and
	/// savedIlluminColor otherwise.
	/// </summary>
	private void SwitchClothMaterial(string qualityLevel, Color savedIlluminColor)
	{
		Material material = null;
		Transform bodyTransform = this.transform.Find("body");
		if (null != bodyTransform)
		{
			SkinnedMeshRenderer skinnedMesh = bodyTransform.GetComponent<SkinnedMeshRenderer>();
			Material[] allMats = skinnedMesh.materials;
			material = allMats[0];
		}

		if (qualityLevel == "high")
		{
			material.shader = LoadShader("Assets/ValvalorRes/Common/Shaders/Player/PBR_Cloth.shader");
			material.SetColor("_Color",  Color.white * 230 / 255);
			
		}
		else if (qualityLevel == "middle")
		{
			material.shader = LoadShader("Assets/ValvalorRes/Common/Shaders/Player/FresnelReflection.shader");
			material.SetColor("_Color",  Color.white * 230 / 255);
		}
		else
		{
			material.shader = LoadShader("Assets/ValvalorRes/Common/Shaders/ClothIllumin.shader");
			material.SetColor("_Color", savedIlluminColor);
		}	
	}

	/// <summary>
	/// Swaps only the shader of slot 1, so the textures and hair settings set earlier remain: the
	/// SM3 variant for "high", SM2 for "middle", and the plain skin shader otherwise.
	/// </summary>
	private void SwitchSkinMaterial(string qualityLevel)
	{
		Material material = null;
		Transform bodyTransform = this.transform.Find("body");
		if (null != bodyTransform)
		{
			SkinnedMeshRenderer skinnedMesh = bodyTransform.GetComponent<SkinnedMeshRenderer>();
			Material[] allMats = skinnedMesh.materials;
			material = allMats[1];
		}
		Shader shader = null;
		if (qualityLevel == "high")
		{
            shader = LoadShader("Assets/ValvalorRes/Common/Shaders/Player/Skin-HairSM3.shader");

		}
		else if (qualityLevel == "middle")
		{
            shader = LoadShader("Assets/ValvalorRes/Common/Shaders/Player/Skin-HairSM2.shader");
		}
		else
		{
			
            shader = LoadShader("Assets/ValvalorRes/Common/Shaders/Skin.shader");
		}	
		
		material.shader = shader;
	}

    /// <summary>
    /// Follows the same pattern for the face's material instance: the SM3, SM2 or plain face
    /// shader.
    /// </summary>
    private void SwitchFaceMaterial(string qualityLevel)
	{

		Material faceMaterial = null;
		Transform headTransform = transform.Find("Bip001 Head");
		if (headTransform != null)
		{
			
			Transform faceTransform = headTransform.Find("face");
			if (faceTransform)
			{
				faceMaterial = faceTransform.GetComponent<MeshRenderer>().material;
			}
		}
		Shader shader = null;
		if (qualityLevel == "high")
		{
            shader = LoadShader("Assets/ValvalorRes/Common/Shaders/Player/Face-HairSM3.shader");
		}
		else if (qualityLevel == "middle")
		{
            shader = LoadShader("Assets/ValvalorRes/Common/Shaders/Player/Face-HairSM2.shader");
		}
		else
		{
            shader = LoadShader("Assets/ValvalorRes/Common/Shaders/Face.shader");
		}

		faceMaterial.shader = shader;
	}

    /// <summary>
    /// Returns null when ResManager yields nothing or an object that is not a Shader, since the as
    /// cast gives null instead of throwing. The if uses Unity's Object truth test, which is false
    /// for null or destroyed objects.
    /// </summary>
    private Shader LoadShader(string path)
    {
        Shader shader = null;
        Object resObj = ResManager.LoadRes(path);
        if (resObj)
        {
            shader = resObj as Shader;
        }

        return shader;
    }
}
