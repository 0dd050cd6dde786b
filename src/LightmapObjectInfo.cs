/*
 * An asset holding saved lightmap data for ApplyLightData. It keeps one RendererInfo per renderer,
 * located by its hierarchy path through GameObject.Find, plus the lightmap textures.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LightmapObjectInfo : ScriptableObject
{
    [SerializeField]
    public List<RendererInfo> rendererInfoList = new List<RendererInfo>();
    [SerializeField]
    public List<Texture2D> lightmaps = new List<Texture2D>();

    [Serializable]
    public struct RendererInfo
    {
        public string fullPath;
        public int lightmapIndex;
        /// <summary>
        /// This is copied straight to Renderer.lightmapScaleOffset.
        /// </summary>
        public Vector4 lightmapOffsetScale;
        public RendererInfo(string fullPath, int index, Vector4 scaleOffset)
        {
            this.fullPath = fullPath;
            this.lightmapIndex = index;
            this.lightmapOffsetScale = scaleOffset;
        }
    }
}
