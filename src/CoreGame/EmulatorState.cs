using UnityEngine;

namespace CoreGame
{
    /// <summary>
    /// 模拟器 横竖屏切换功能丢失，用此类替换。
    /// </summary>
    public static class EmulatorState
    {
        /// <summary>
        /// 模拟器当前是否该分类停止
        /// </summary>
        public static bool NeedToStop()
        {
            // Always returns false, so callers never stop for the emulator.
            return false;
        }
    }
}
