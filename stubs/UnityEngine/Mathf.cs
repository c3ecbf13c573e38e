// Stand-in for the Unity engine (UnityEngine.Mathf).
namespace UnityEngine {
    public static class Mathf {
        public static int Max(int a, int b) { return System.Math.Max(a, b); }
        public static float Round(float f) { return (float)System.Math.Round(f); }
        public static int RoundToInt(float f) { return (int)System.Math.Round(f); }
    }
}
