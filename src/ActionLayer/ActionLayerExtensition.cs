using UnityEngine;

namespace ActionLayer
{
    /// <summary>
    /// Extensions used across the action layer. The simulation works on the ground plane, where
    /// its (x, y) is the world's (x, z).
    /// </summary>
    public static class ActionLayerExtensition
    {
        /// <summary>
        /// Planar (x, y) to world (x, 0, y).
        /// </summary>
        public static Vector3 ToVector3(this Vector2 v)
        {
            return new Vector3(v.x, 0f, v.y);
        }

        public static Vector3 GetProjectOnGround(this Vector3 v)
        {
            return new Vector3(v.x, 0f, v.z);
        }

        public static string ToFormatString(this Vector3 v)
        {
            return string.Format("({0:F3}, {1:F3}, {2:F3})", v.x, v.y, v.z);
        }

        public static int CmpF(this float a, float b)
        {
            return ActionUtils.CmpF(a, b);
        }

        /// <summary>
        /// The state the layer is going to while in a transition, otherwise the current one.
        /// </summary>
        public static AnimatorStateInfo GetAnimatorStateInfoNextPreferred(this Animator anim, int layer)
        {
            return anim.IsInTransition(layer) ? anim.GetNextAnimatorStateInfo(layer) : anim.GetCurrentAnimatorStateInfo(layer);
        }
    }
}
