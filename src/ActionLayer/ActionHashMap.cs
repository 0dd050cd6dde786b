/*
 * Builds a lazily created single shared table that turns Animator state name hashes back into
 * state names. For each original state it also records the hash of its duplicate state, and for
 * blend trees the parameter name that drives them. The constructor fills every table once and in a
 * set order: the fixed zombie move entry, then all blend trees, then base-layer clips from the
 * clip loader, then the upper-body idle state and the remaining upper-body clips. After that,
 * callers only query by hash.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ActionLayer
{
    public class ActionHashMap
    {
        /// <summary>
        /// Created on the first GetInstance call and reused by every later call.
        /// </summary>
        private static ActionHashMap instance = null;

        public static readonly int IDLE_NAMEHASH = Animator.StringToHash("A01");
        public static readonly string BASE_LAYER_PREFIX = "Base Layer.";
        public static readonly string UPPERBODY_LAYER_PREFIX = "UpperBody Layer.";
        public static readonly int ZOMBIE_MOVE_NAME_HASH = 0;
        public static readonly string ZOMBIE_MOVE = "Zombie Move";

        /// <summary>
        /// Holds both original and duplicate hashes, each pointing at the same plain state name, so
        /// GetNameByHash resolves either form.
        /// </summary>
        private Dictionary<int, string> map;
        /// <summary>
        /// Keyed only by original hashes, so looking up a duplicate hash here finds nothing.
        /// </summary>
        private Dictionary<int, int> hashToDupHash;
        /// <summary>
        /// Holds both the original and duplicate hash of each blend tree, so IsBlendTree is true
        /// for either.
        /// </summary>
        private Dictionary<int, string> blendTreeParameterNames;

        private ActionHashMap()
        {
            map = new Dictionary<int, string>();
            hashToDupHash = new Dictionary<int, int>();
            blendTreeParameterNames = new Dictionary<int, string>();
            InitMap();
        }

        public static ActionHashMap GetInstance()
        {
            if (instance == null)
            {
                instance = new ActionHashMap();
            }

            return instance;
        }

        /// <summary>
        /// Prefixes the layer path before hashing, so for example "Run" is hashed as "Base
        /// Layer.Run" and never as the bare name.
        /// </summary>
        public static int Hash(string name)
        {
            return Animator.StringToHash(BASE_LAYER_PREFIX + name);
        }

        public static int DupHash(string name)
        {
            // Same path as Hash with Constants.DuplicateStateSuffix appended, giving the hash of
            // the duplicate state.
            return Animator.StringToHash(BASE_LAYER_PREFIX + name + Constants.DuplicateStateSuffix);
        }

        public static int UpperBodyHash(string name)
        {
            return Animator.StringToHash(UPPERBODY_LAYER_PREFIX + name);
        }

        public static int UpperBodyDupHash(string name)
        {
            return Animator.StringToHash(UPPERBODY_LAYER_PREFIX + name + Constants.DuplicateStateSuffix);
        }

        private void InitMap()
        {
            // Order matters: blend trees use Dictionary.Add, which throws on a repeated key, while
            // base-layer clips later skip hashes already present, so a clip sharing a blend tree's
            // state is ignored instead of throwing.
            map.Add(ZOMBIE_MOVE_NAME_HASH, ZOMBIE_MOVE);

            HandleBlendTree();
            HandleSingleClip();
        }

        private void HandleBlendTree()
        {
            List<BlendTree> blendTrees = BlendTree.GetAllBlendTrees();
            foreach (var blendTree in blendTrees)
            {
                int blendTreeNameHash = Hash(blendTree.stateName);
                int duplicateBlendTreeNameHash = DupHash(blendTree.stateName);
                map.Add(blendTreeNameHash, blendTree.stateName);
                map.Add(duplicateBlendTreeNameHash, blendTree.stateName);
                hashToDupHash.Add(blendTreeNameHash, duplicateBlendTreeNameHash);
                blendTreeParameterNames.Add(blendTreeNameHash, blendTree.parameterName);
                blendTreeParameterNames.Add(duplicateBlendTreeNameHash, blendTree.parameterName);
            }
        }

        /// <summary>
        /// Only the original hash is checked; a name already added through another hash would still
        /// make the duplicate Add throw.
        /// </summary>
        private void InjectBaseLayerState(int hash, string name)
        {
            if (!map.ContainsKey(hash))
            {
                int dupHash = DupHash(name);
                map.Add(hash, name);
                map.Add(dupHash, name);
                hashToDupHash.Add(hash, dupHash);
            }
        }

        /// <summary>
        /// No guard here, so a name listed twice, including the idle name inside the clip list,
        /// makes Dictionary.Add throw.
        /// </summary>
        private void InjectUpperBodyLayerState(string name)
        {
            int hash = UpperBodyHash(name);
            int dupHash = UpperBodyDupHash(name);
            map.Add(hash, name);
            map.Add(dupHash, name);
            hashToDupHash.Add(hash, dupHash);
        }

        private void HandleSingleClip()
        {
            // Keys come from the loader and are used as given; only the duplicate hash is
            // recomputed from the clip name.
            Dictionary<int, AnimationClipAttribute> clipNamesHashesBaseLayer = RuntimeAnimationClipLoader.GetInstance().GetBaseLayerClips();
            foreach (int hash in clipNamesHashesBaseLayer.Keys)
            {
                InjectBaseLayerState(hash, clipNamesHashesBaseLayer[hash].name);
            }

            // UpperBodyLayer 1st position is always idle state.
            InjectUpperBodyLayerState(RuntimeAnimationClipLoader.UPPER_BODY_LAYER_IDLE);

            List<string> clipNamesUpperBodyLayer = RuntimeAnimationClipLoader.GetInstance().GetUpperBodyLayerClips();
            foreach (string name in clipNamesUpperBodyLayer)
            {
                InjectUpperBodyLayerState(name);
            }
        }

        public bool IfExist(int nameHash)
        {
            return map.ContainsKey(nameHash);
        }

        public string GetNameByHash(int nameHash)
        {
            if (map.ContainsKey(nameHash))
            {
                return map[nameHash];
            }
            else
            {
                Debug.LogError(string.Format("Name Hash [{0}] doesn't exist!", nameHash));
                return null;
            }
        }

        /// <summary>
        /// Returns 0 when nothing is recorded, which includes duplicate hashes and the zombie move
        /// entry.
        /// </summary>
        public int GetDuplicateStateNameHashByOriginStateNameHash(int nameHash)
        {
            if (hashToDupHash.ContainsKey(nameHash))
            {
                return hashToDupHash[nameHash];
            }
            else
            {
                Debug.LogError(string.Format("Name Hash [{0}] doesn't exist!", nameHash));
                return 0;
            }
        }

        public bool IsBlendTree(int nameHash)
        {
            return blendTreeParameterNames.ContainsKey(nameHash);
        }

        /// <summary>
        /// Unlike GetNameByHash, a miss here returns null without logging.
        /// </summary>
        public string GetBlendTreeParameterName(int nameHash)
        {
            if (blendTreeParameterNames.ContainsKey(nameHash))
            {
                return blendTreeParameterNames[nameHash];
            }

            return null;
        }
    }
}
