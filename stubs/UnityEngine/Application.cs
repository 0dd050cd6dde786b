// Stand-in for the Unity engine: Application (always playing; persistent data under the temp folder).
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isPlaying { get { return true; } }
        public static string persistentDataPath { get { return Path.Combine(Path.GetTempPath(), "unity-standin-persistent"); } }
    }
}
