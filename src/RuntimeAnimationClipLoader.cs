using System.Collections.Generic;
using UnityEngine;
using Valvalor.UnityFramework;

/// <summary>
/// Loads the animation clip list (AnimationClipListHolder) once, on first use: base-layer clips
/// with their frame timing, keyed by the hash of "Base Layer.&lt;name&gt;", and the upper-body
/// clip names.
/// </summary>
public class RuntimeAnimationClipLoader
{
    /// <summary>
    /// Idle state of the upper-body layer; it is not in the clip list.
    /// </summary>
    public const string UPPER_BODY_LAYER_IDLE = "UpperBodyIdle";
    public static readonly string CLIP_LIST_PATH = "ActionLayer/AnimationClipList";

    private static RuntimeAnimationClipLoader instance = null;

    private Dictionary<int, AnimationClipAttribute> baseLayerClips = new Dictionary<int, AnimationClipAttribute>();
    private List<string> upperBodyLayerClips = new List<string>();

    public static RuntimeAnimationClipLoader GetInstance()
    {
        if (instance == null)
        {
            instance = new RuntimeAnimationClipLoader();
        }
        return instance;
    }

    private RuntimeAnimationClipLoader()
    {
        AnimationClipListHolder holder = ResManager.LoadRes(CLIP_LIST_PATH) as AnimationClipListHolder;
        if (holder == null)
        {
            Debug.LogError("Animation clip list not found: " + CLIP_LIST_PATH);
            return;
        }
        foreach (AnimationClipAttribute clip in holder.baseLayerClips)
        {
            AnimationClipAttribute c = clip;
            if (c.nameHash == 0)
            {
                c.nameHash = ActionLayer.ActionHashMap.Hash(c.name);
            }
            baseLayerClips[c.nameHash] = c;
        }
        if (holder.upperBodyLayerClips != null)
        {
            upperBodyLayerClips.AddRange(holder.upperBodyLayerClips);
        }
    }

    public Dictionary<int, AnimationClipAttribute> GetBaseLayerClips()
    {
        return baseLayerClips;
    }

    public List<string> GetUpperBodyLayerClips()
    {
        return upperBodyLayerClips;
    }

    /// <summary>
    /// False, with a default attribute, for a hash that is not in the list.
    /// </summary>
    public bool GetBaseLayerClipAttribute(int nameHash, out AnimationClipAttribute clip)
    {
        return baseLayerClips.TryGetValue(nameHash, out clip);
    }
}
