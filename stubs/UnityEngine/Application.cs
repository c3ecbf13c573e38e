// Stand-in for the Unity engine (UnityEngine.Application): OpenURL prints the address, Quit ends the
// host's loop.
namespace UnityEngine {
    public static class Application {
        public static int targetFrameRate { get; set; }

        public static void OpenURL(string url) {
            System.Console.WriteLine("OpenURL " + url);
        }

        public static void Quit() {
            Engine.quit = true;
        }
    }
}
