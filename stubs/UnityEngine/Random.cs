// Stand-in for the Unity engine: Random (over System.Random with a fixed seed; not Unity's bit sequence).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Rng = new System.Random(0);

        // Both ends inclusive, as Unity's float Range.
        public static float Range(float min, float max)
        {
            return min + (max - min) * (float)(s_Rng.Next(0, 1 << 24) / (double)((1 << 24) - 1));
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.sqrMagnitude <= 1f)
                        return v;
                }
            }
        }
    }
}
