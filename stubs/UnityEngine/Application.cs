// Stand-in for the Unity engine: Application (always playing; the persistent data folder is made under the temp folder on use).
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isPlaying { get { return true; } }
        public static string persistentDataPath { get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "unity-standin-persistent")).FullName; } }
    }
}
