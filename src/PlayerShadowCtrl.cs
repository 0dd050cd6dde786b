using UnityEngine;

using Effet;

/// <summary>
/// Feeds the light direction and tint to the shadow shader every frame so the values set in the
/// inspector at runtime take effect.
/// </summary>
public class PlayerShadowCtrl : MonoBehaviour
{
    public Vector3 lightDirection;
    /// <summary>
    /// The Color components are floats in the 0 to 1 range, so the byte values are divided by 255
    /// to give the dark tint.
    /// </summary>
    public Color color = new Color(22 / 255f, 32 / 255f, 19 / 255f);

    private Transform directionalLight;
    private Material shadowMaterial;

    void Start()
    {
        // Requires an object tagged DirectionalLight and a child named shadow with a
        // SkinnedMeshRenderer; either missing throws on start.
        directionalLight = GameObject.FindGameObjectWithTag("DirectionalLight").transform;
        // Rotating the forward axis by the light rotation gives the direction the light points; it
        // is read once, so later light rotation is not picked up.
        lightDirection = directionalLight.rotation * Vector3.forward;
        // Reading .material creates a per-renderer copy, so each player gets its own shadow
        // material.
        shadowMaterial = transform.Find("shadow").GetComponent<SkinnedMeshRenderer>().material;
        shadowMaterial.SetVector("_LightDirection", lightDirection);
        shadowMaterial.SetColor("_MainTint", color);
    }

    void Update()
    {
        shadowMaterial.SetVector("_LightDirection", lightDirection);
        shadowMaterial.SetColor("_MainTint", color);
    }

    void OnDestroy()
    {
        // The copy made in Start is not freed with the object.
        Destroy(shadowMaterial);
    }
}
