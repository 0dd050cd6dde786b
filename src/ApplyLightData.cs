/*
 * Restores baked lightmap assignments from a LightmapObjectInfo asset onto scene renderers, in
 * edit mode as well as play mode. Each stored entry is found by its hierarchy path and given its
 * lightmap index, scale-offset and layer. The asset's first texture then becomes the scene's only
 * lightmap. In play mode Start defers the work by a frame, and the active objects can then be
 * statically combined after a further frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class ApplyLightData : MonoBehaviour
{
    public LightmapObjectInfo refrenceLightData;
    public bool isUseStaticBatching = false;
    public bool isUseLightDataTexture = true;
    public string lightmapLayerKey = "LightmapObject";
    

    void ApplyLightDataInfo()
    {
        if (refrenceLightData == null)
        {
            return;
        }

        List<GameObject> batchingList = new List<GameObject>();
        List<LightmapObjectInfo.RendererInfo> rendererInfoList = refrenceLightData.rendererInfoList;

        for (int i = 0; i < rendererInfoList.Count; i++)
        {
            LightmapObjectInfo.RendererInfo rendererInfo = rendererInfoList[i];
            // Entries whose path finds no object are skipped.
            GameObject go = GameObject.Find(rendererInfo.fullPath);

            if (go != null)
            {
                Renderer renderer = go.GetComponent<Renderer>();
                // The index refers to a slot of LightmapSettings.lightmaps, which is replaced
                // further down.
                renderer.lightmapIndex = rendererInfo.lightmapIndex;
                renderer.lightmapScaleOffset = rendererInfo.lightmapOffsetScale;
                go.layer = LayerMask.NameToLayer(lightmapLayerKey);

                if (go.activeSelf)
                {
                    batchingList.Add(go);
                }
            }
        }

        //暂时只支持一张lightmap
        if (isUseLightDataTexture)
        {
            List<LightmapData> lightmapDataList = new List<LightmapData>();
            LightmapData lightmapData = new LightmapData();
            // This replaces the whole lightmap array with one non-directional entry built from
            // lightmaps[0], so the asset must hold at least one texture.
            lightmapData.lightmapColor = refrenceLightData.lightmaps[0];
            lightmapDataList.Add(lightmapData);

            LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
            LightmapSettings.bakedColorSpace = ColorSpace.Gamma;
            LightmapSettings.lightmaps = lightmapDataList.ToArray();
        }
        
        if (Application.isPlaying && isUseStaticBatching)
        {
            // Batching runs only in play mode, and only over the objects collected as active
            // above.
            StartCoroutine(StartBatching(batchingList.ToArray()));
        }
    }

    IEnumerator StartBatching(GameObject[] gos)
    {
        // The coroutine skips to the next frame and then to the end of that frame, after
        // rendering, before it combines the meshes.
        yield return 0;
        yield return new WaitForEndOfFrame();
        StaticBatchingUtility.Combine(gos, null);
    }

    void Start()
    {

        // In the editor the data is applied at once. In play mode it is applied one frame later
        // through ApplyLightmap.
        if (Application.isPlaying == false)
        {
            ApplyLightDataInfo();
            return;
        }

        StartCoroutine(ApplyLightmap());
    }

    IEnumerator ApplyLightmap()
    {
        yield return 0;

        ApplyLightDataInfo();
    }
}
