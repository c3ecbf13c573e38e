// Stand-in for the Unity engine (UnityEngine.Debug): the log goes to the console.
namespace UnityEngine {
    public static class Debug {
        public static void Log(object message) { System.Console.WriteLine(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { Log("Warning: " + string.Format(format, args)); }
    }
}
