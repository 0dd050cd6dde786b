// Stand-in for the Unity engine: Time, a deterministic clock advanced by EngineHost.RunFrame.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float smoothDeltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float fixedTime { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 1f / 3f;

        /// <summary>
        /// Unity has no such call; it puts every clock back to zero and each settable value back to
        /// its default.
        /// </summary>
        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
            smoothDeltaTime = timeSinceLevelLoad = fixedTime = 0f;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            maximumDeltaTime = 1f / 3f;
        }
    }
}
