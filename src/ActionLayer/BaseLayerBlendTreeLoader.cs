using System.Collections.Generic;
using UnityEngine;
using Valvalor.UnityFramework;

namespace ActionLayer
{
    /// <summary>
    /// The base layer's blend trees as stored in the resources.
    /// </summary>
    public class BlendTreeListHolder : ScriptableObject
    {
        /// <summary>
        /// Filled from the asset at BLEND_TREE_LIST_PATH; a null list here makes the loader's
        /// AddRange throw.
        /// </summary>
        public List<BlendTree> blendTrees;
    }

    /// <summary>
    /// Loads the base layer's blend trees once, on first use.
    /// </summary>
    public class BaseLayerBlendTreeLoader
    {
        public static readonly string BLEND_TREE_LIST_PATH = "ActionLayer/BaseLayerBlendTrees";

        private static BaseLayerBlendTreeLoader instance = null;

        private List<BlendTree> blendTrees = new List<BlendTree>();

        public static BaseLayerBlendTreeLoader GetInstance()
        {
            // The constructor, and so the resource load, runs on the first call rather than at
            // startup.
            if (instance == null)
            {
                instance = new BaseLayerBlendTreeLoader();
            }
            return instance;
        }

        private BaseLayerBlendTreeLoader()
        {
            BlendTreeListHolder holder = ResManager.LoadRes(BLEND_TREE_LIST_PATH) as BlendTreeListHolder;
            // A missing asset leaves the list empty but not null, and the instance is kept, so the
            // load is never retried.
            if (holder == null)
            {
                Debug.LogError("Blend tree list not found: " + BLEND_TREE_LIST_PATH);
                return;
            }
            blendTrees.AddRange(holder.blendTrees);
        }

        /// <summary>
        /// This is the loader's own list, so a caller that changes it changes what every later
        /// caller sees.
        /// </summary>
        public List<BlendTree> GetAllBlendTrees()
        {
            return blendTrees;
        }
    }
}
