// Stand-in for the Unity engine (UnityEngine.SceneManagement.SceneManager): a load happens at the next
// frame, when the host builds the named scene again.
namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static Scene GetActiveScene() {
            return new Scene(Engine.activeScene);
        }

        public static void LoadScene(string sceneName) {
            Engine.pendingScene = sceneName;
        }
    }
}
