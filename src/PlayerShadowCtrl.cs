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
    /// Color components above 1 are kept as given, so this acts as an HDR tint rather than a normal
    /// 0 to 1 colour.
    /// </summary>
    public Color color = new Color(22f, 32f, 19f);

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
