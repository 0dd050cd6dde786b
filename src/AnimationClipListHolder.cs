/*
 * Asset holding base-layer clip records and upper-body layer clip names.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationClipListHolder : ScriptableObject {

    public List<AnimationClipAttribute> baseLayerClips;
    public List<string> upperBodyLayerClips;
}
