// Stand-in for the Unity engine (UnityEngine.SceneManagement.Scene): the scene's name.
namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name { get; private set; }

        internal Scene(string name) {
            this.name = name;
        }
    }
}
