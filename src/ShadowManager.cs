/*
 * Draws shadows in one of three set-ups chosen by Init. With "default" quality by day, each
 * ShadowHandler's world bounding box is projected along the light onto the ground plane (y = 0)
 * into one combined mesh every LateUpdate. Meanwhile a camera copied from Camera.main renders only
 * the Shadow layer into a screen-sized texture shown on ShadowGameObject. By night, handlers get
 * DefaultFourShadow and that camera is off, and any other quality shows only LowShadowHandlers.
 * Init acts only on handlers registered by then, and GetInstance caches the scene's component.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShadowManager : MonoBehaviour
{
    public Camera Camera;
    public Transform LightTransform;
    public GameObject ShadowGameObject;
    public Material ShadowFirstPassMaterial;
    public Material DefaultFourShadow;
    public Material LowOneShadow;
    public Material LowFourShadow;
    private RenderTexture shadowTexture;
    private Vector3 lightDirection;
    private Quaternion lastLightRotation;
    private readonly List<ShadowHandler> shadowHandlers = new List<ShadowHandler>();
    private readonly List<LowShadowHandler> lowShadowHandlers = new List<LowShadowHandler>();
    /// <summary>
    /// Holds 8 entries per handler counted at the last CreateShadowMesh, while DefaultUpate writes
    /// 8 per current handler. Init and RemoveShadowHandler rebuild the mesh, which is what keeps
    /// the two counts equal.
    /// </summary>
    private Vector3[] shadowVertices;
    private int[] shadowTriangles;
    private MeshFilter shadowMeshFilter;
    private static ShadowManager instance = null;
    /// <summary>
    /// An index pattern of 30 entries (10 triangles) over one handler's 8 projected corners;
    /// CreateShadowMesh repeats it with an offset of 8 per handler.
    /// </summary>
    private int[] trianglesTemplate = new int[]{
        1, 2, 5, 2, 6, 5, 
        2, 3, 6, 3, 7, 6, 
        3, 0, 7, 0, 4, 7, 
        4, 5, 7, 5, 6, 7, 
        0, 3, 1, 3, 2, 1};
    /// <summary>
    /// Until Init runs this matches neither "default" nor "low", so LateUpdate skips DefaultUpate
    /// but still runs its light check.
    /// </summary>
    private string qualityLevel = "invalid";
    private bool isNight;

    public static ShadowManager GetInstance()
    {
        if (instance == null)
        {
            instance = (ShadowManager)FindObjectOfType(typeof(ShadowManager));
        }
        return instance;
    }

    private void CreateShadowMesh()
    {
        // The mesh built last time is the filter's; it goes with the new one.
        if (shadowVertices != null)
            Destroy(ShadowGameObject.GetComponent<MeshFilter>().mesh);
        Mesh shadowMesh = new Mesh();
        shadowVertices = new Vector3[8 * shadowHandlers.Count];
        shadowTriangles = new int[trianglesTemplate.Length * shadowHandlers.Count];
        for (int i = 0; i < shadowHandlers.Count; ++i)
        {
            for (int j = 0; j < trianglesTemplate.Length; ++j)
            {
                // For handler 2, template index 5 becomes 2·8 + 5 = 21, one of that handler's own
                // corners.
                shadowTriangles[i * trianglesTemplate.Length + j] = i * 8 + trianglesTemplate[j];
            }
        }
        shadowMesh.vertices = shadowVertices;
        shadowMesh.triangles = shadowTriangles;
        // Marked dynamic because DefaultUpate rewrites the vertices every frame.
        shadowMesh.MarkDynamic();
        ShadowGameObject.GetComponent<MeshFilter>().mesh = shadowMesh;
    }

    private Vector3 ProjectToGround(Vector3 p, Vector3 lightDirection)
    {
        // Slides p along the light direction down to y = 0. With p (1, 2, 0) and direction (0.5,
        // -1, 0), the factor is 2 / -1 = -2, giving (2, 0, 0). A light with y = 0 divides by zero
        // and gives infinite or NaN coordinates.
        return new Vector3(p.x - (p.y / lightDirection.y) * lightDirection.x, 0.0f, p.z - (p.y / lightDirection.y) * lightDirection.z);
    }

    public void RegisterShadowHandler(ShadowHandler handler)
    {
        shadowHandlers.Add(handler);
    }

    public void RegisterLowShadowHandler(LowShadowHandler handler)
    {
        lowShadowHandlers.Add(handler);
    }

    private void SetAllLowShadowNight()
    {
        for (int i = 0; i < lowShadowHandlers.Count; ++i)
        {
            lowShadowHandlers[i].GetComponent<Renderer>().material = LowFourShadow;
        }
    }

    private void SetAllLowShadowShow(bool isShow)
    {
        for (int i = 0; i < lowShadowHandlers.Count; ++i)
        {
            lowShadowHandlers[i].gameObject.SetActive(isShow);
        }
    }

    private void SetAllDefaultShadowShow(bool isShow)
    {
        for (int i = 0; i < shadowHandlers.Count; ++i)
        {
            shadowHandlers[i].gameObject.SetActive(isShow);
        }
    }

    /// <summary>
    /// Uses .material, which gives each renderer its own material instance, so the value is set per
    /// handler.
    /// </summary>
    public void SetShadowIntensity(float intensity)
    {
        for (int i = 0; i < shadowHandlers.Count; ++i)
        {
            shadowHandlers[i].GetComponent<Renderer>().material.SetFloat("_ShodowIntensity", intensity);
        }
    }

    public void Init(string qualityLevel, bool isNight)
    {
        // Any value other than "default" selects the low path.
        if (qualityLevel == "default")
        {
            this.qualityLevel = "default";
            SetAllLowShadowShow(false);
            SetAllDefaultShadowShow(true);
            // Night: handlers move to the Default layer with the shared DefaultFourShadow
            // material, the shadow camera is switched off and no projected mesh is filled.
            if (isNight)
            {
                this.isNight = isNight;
                int shadowLayer = LayerMask.NameToLayer("Default");
                for (int i = 0; i < shadowHandlers.Count; ++i)
                {
                    shadowHandlers[i].gameObject.layer = shadowLayer;
                    shadowHandlers[i].GetComponent<Renderer>().material = DefaultFourShadow;
                }
                FourShadowDefaultStart();
            }
            else
            {
                this.isNight = false;
                // Day: handlers go on the Shadow layer for the shadow camera, and the mesh is
                // rebuilt for the current handler count before the camera and texture are set up.
                int shadowLayer = LayerMask.NameToLayer("Shadow");
                for (int i = 0; i < shadowHandlers.Count; ++i)
                {
                    shadowHandlers[i].gameObject.layer = shadowLayer;
                    shadowHandlers[i].GetComponent<Renderer>().material = ShadowFirstPassMaterial;
                }
                CreateShadowMesh();
                OneShadowDefaultStart();
            }
        }
        else
        {
            this.qualityLevel = "low";
            SetAllDefaultShadowShow(false);
            SetAllLowShadowShow(true);
            if (isNight)
            {
                SetAllLowShadowNight();
            }
        }
    }

    public bool RemoveShadowHandler(ShadowHandler handler)
    {
        // List.Remove drops only the first match; the mesh is then rebuilt so that its size
        // follows the new handler count.
        bool result = shadowHandlers.Remove(handler);

        if (result && qualityLevel == "default")
        {
            CreateShadowMesh();
        }
        return result;
    }

    private void SetShadowCamera()
    {
        if (qualityLevel == "default")
        {
            if (isNight)
            {
                DefaultNightSetShadowCamera();
            }
            else
            {
                DefaultSunnySetShadowCamera();
            }
        }
    }

    private void DefaultNightSetShadowCamera()
    {
        Camera.gameObject.SetActive(false);
    }

    private void DefaultSunnySetShadowCamera()
    {
        // CopyFrom runs every frame so that the shadow camera follows the main camera. It also
        // copies the clear, culling and target settings, so the overrides must come after it.
        Camera.CopyFrom(Camera.main);
        Camera.clearFlags = CameraClearFlags.SolidColor;
        Camera.backgroundColor = new Color(0, 0, 0, 0);
        Camera.cullingMask = LayerMask.GetMask("Shadow");
        Camera.targetTexture = shadowTexture;
        Camera.gameObject.SetActive(true);
    }

    private void FourShadowDefaultStart()
    {
        Vector3 worldPoint = LightTransform.TransformPoint(0, 0, 1);
        // TransformPoint(0, 0, 1) minus the position gives the light's local +Z axis in world
        // space, scaled by its transform.
        lightDirection = worldPoint - LightTransform.position;
        DefaultFourShadow.SetVector("_LightDirection", new Vector4(lightDirection.x, lightDirection.y, lightDirection.z, 1.0f));

        SetShadowCamera();
    }

    private void OneShadowDefaultStart()
    {
        lastLightRotation = LightTransform.rotation;
        Vector3 worldPoint = LightTransform.TransformPoint(0, 0, 1);
        lightDirection = worldPoint - LightTransform.position;
        ShadowFirstPassMaterial.SetVector("_LightDirection", new Vector4(lightDirection.x, lightDirection.y, lightDirection.z, 1.0f));


        RenderTextureFormat renderTextureFormat = RenderTextureFormat.ARGB32;
        // ARGB4444 is used where the device supports it, otherwise ARGB32; the texture has no
        // depth buffer.
        if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGB4444))
        {
            renderTextureFormat = RenderTextureFormat.ARGB4444;
        }
        // Matches the screen size at this moment, and is not recreated if the resolution changes
        // later. The texture of an earlier Init is released first.
        Destroy(shadowTexture);
        shadowTexture = new RenderTexture(Screen.width, Screen.height, 0, renderTextureFormat);
        shadowTexture.name = "ShadowManager RenderTexture";
        shadowTexture.anisoLevel = 4;
        shadowTexture.autoGenerateMips = false;

        SetShadowCamera();
        // Reads Camera.targetTexture, which SetShadowCamera has just set to the new texture, so
        // these calls must run in this order.
        ShadowGameObject.GetComponent<Renderer>().material.mainTexture = Camera.targetTexture;
        shadowMeshFilter = ShadowGameObject.GetComponent<MeshFilter>();
    }

    private void OnDestroy()
    {
        Destroy(shadowTexture);
    }

    private void LateUpdate()
    {
        if (qualityLevel == "low")
        {
            return;
        }

        if (qualityLevel == "default" && !isNight)
        {
            DefaultUpate();
        }

        // The light direction is pushed again, to the shared material and to the one each handler
        // draws with (so an intensity set on a handler's own copy stays), only when the light's
        // rotation actually changes.
        if (!LightTransform.rotation.Equals(lastLightRotation))
        {
            Vector3 worldPoint = LightTransform.TransformPoint(0, 0, 1);
            lightDirection = worldPoint - LightTransform.position;
            if (qualityLevel.Equals("default") && isNight)
            {
                DefaultFourShadow.SetVector("_LightDirection", new Vector4(lightDirection.x, lightDirection.y, lightDirection.z, 1.0f));
            }
            else
            {
                ShadowFirstPassMaterial.SetVector("_LightDirection", new Vector4(lightDirection.x, lightDirection.y, lightDirection.z, 1.0f));
            }

            for (int i = 0; i < shadowHandlers.Count; ++i)
            {
                shadowHandlers[i].GetComponent<Renderer>().sharedMaterial.SetVector("_LightDirection", new Vector4(lightDirection.x, lightDirection.y, lightDirection.z, 1.0f));
            }
            lastLightRotation = LightTransform.rotation;
        }
    }

    private void DefaultUpate()
    {
        SetShadowCamera();

        for (int i = 0; i < shadowHandlers.Count; ++i)
        {
            ShadowHandler handler = shadowHandlers[i];
            // The eight corners of the renderer's world bounding box, four at min z and then four
            // at max z, in the order the triangle template indexes.
            Vector3 p0 = new Vector3(handler.GetComponent<Renderer>().bounds.min.x, handler.GetComponent<Renderer>().bounds.min.y, handler.GetComponent<Renderer>().bounds.min.z);
            Vector3 p1 = new Vector3(handler.GetComponent<Renderer>().bounds.max.x, handler.GetComponent<Renderer>().bounds.min.y, handler.GetComponent<Renderer>().bounds.min.z);
            Vector3 p2 = new Vector3(handler.GetComponent<Renderer>().bounds.max.x, handler.GetComponent<Renderer>().bounds.max.y, handler.GetComponent<Renderer>().bounds.min.z);
            Vector3 p3 = new Vector3(handler.GetComponent<Renderer>().bounds.min.x, handler.GetComponent<Renderer>().bounds.max.y, handler.GetComponent<Renderer>().bounds.min.z);

            Vector3 p4 = new Vector3(handler.GetComponent<Renderer>().bounds.min.x, handler.GetComponent<Renderer>().bounds.min.y, handler.GetComponent<Renderer>().bounds.max.z);
            Vector3 p5 = new Vector3(handler.GetComponent<Renderer>().bounds.max.x, handler.GetComponent<Renderer>().bounds.min.y, handler.GetComponent<Renderer>().bounds.max.z);
            Vector3 p6 = new Vector3(handler.GetComponent<Renderer>().bounds.max.x, handler.GetComponent<Renderer>().bounds.max.y, handler.GetComponent<Renderer>().bounds.max.z);
            Vector3 p7 = new Vector3(handler.GetComponent<Renderer>().bounds.min.x, handler.GetComponent<Renderer>().bounds.max.y, handler.GetComponent<Renderer>().bounds.max.z);

            Vector3 v0 = ProjectToGround(p0, lightDirection);
            Vector3 v1 = ProjectToGround(p1, lightDirection);
            Vector3 v2 = ProjectToGround(p2, lightDirection);
            Vector3 v3 = ProjectToGround(p3, lightDirection);
            Vector3 v4 = ProjectToGround(p4, lightDirection);
            Vector3 v5 = ProjectToGround(p5, lightDirection);
            Vector3 v6 = ProjectToGround(p6, lightDirection);
            Vector3 v7 = ProjectToGround(p7, lightDirection);

            // Slots i·8 to i·8+7 belong to handler i, matching the offsets given to its triangles.
            shadowVertices[i * 8] = v0;
            shadowVertices[i * 8 + 1] = v1;
            shadowVertices[i * 8 + 2] = v2;
            shadowVertices[i * 8 + 3] = v3;

            shadowVertices[i * 8 + 4] = v4;
            shadowVertices[i * 8 + 5] = v5;
            shadowVertices[i * 8 + 6] = v6;
            shadowVertices[i * 8 + 7] = v7;

        }
        shadowMeshFilter.mesh.vertices = shadowVertices;
        // Bounds are recomputed so the mesh is culled by where the shadows fall now, not where
        // they were.
        shadowMeshFilter.mesh.RecalculateBounds();
    }
}
