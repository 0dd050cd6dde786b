/*
 * Describes a base-layer animation blend tree as plain data: an id, the state it belongs to, the
 * parameter that drives blending, and clips paired with thresholds. The static accessor returns
 * the list produced by the blend tree loader singleton.
 */
using System.Collections.Generic;
using UnityEngine;

public struct BlendTree
{
    /// <summary>
    /// 混合树Id
    /// </summary>
    public int id;

    /// <summary>
    /// 混合树对应的BaseLayer上的状态名
    /// </summary>
    public string stateName;

    /// <summary>
    /// 混合树参数名
    /// </summary>
    public string parameterName;

    /// <summary>
    /// 混合树Clips
    /// </summary>
    public BlendTreeItem[] clips;

    public struct BlendTreeItem
    {
        /// <summary>
        /// 混合树动画片段名
        /// </summary>
        public string clip;

        /// <summary>
        /// 混合树动画片段阈值
        /// </summary>
        public float threshold;

        public BlendTreeItem(string _clip, float _threshold)
        {
            clip = _clip;
            threshold = _threshold;
        }
    }

    public BlendTree(int _id, string _stateName, string _parameterName, BlendTreeItem[] _clips)
    {
        id = _id;
        stateName = _stateName;
        parameterName = _parameterName;
        // Arrays are references, so copies of this struct share one clips array.
        clips = _clips;
    }

    /// <summary>
    /// Builds nothing itself and returns whatever the loader singleton's GetAllBlendTrees gives.
    /// </summary>
    public static List<BlendTree> GetAllBlendTrees()
    {
        return ActionLayer.BaseLayerBlendTreeLoader.GetInstance().GetAllBlendTrees();
    }
}
