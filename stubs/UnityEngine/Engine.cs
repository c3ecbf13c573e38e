// Stand-in for the Unity engine's player loop, called by the host (the example program or a test):
// Frame advances one frame (time, pending Start calls, coroutines, tweens) and loads a scene asked for
// by SceneManager.LoadScene with the builder the host registered under its name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public static class Engine {
        internal static readonly List<MonoBehaviour> pendingStarts = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string pendingScene;
        internal static string activeScene;

        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static bool quit { get; internal set; }

        public static IEnumerable<GameObject> roots {
            get { return GameObject.all.Where(go => go.transform.parent == null).ToList(); }
        }

        public static void LoadScene(string sceneName) {
            foreach (GameObject root in roots.Where(go => !go.keptOnLoad)) {
                Object.Destroy(root);
            }
            activeScene = sceneName;
            // An unregistered scene name throws KeyNotFoundException here; Unity's
            // SceneManager.LoadScene only logs an error.
            scenes[sceneName]();
        }

        /// <summary>
        /// No Update or LateUpdate is ever called here, unlike Unity's player loop; only Start,
        /// coroutines and tweens advance.
        /// </summary>
        public static void Frame(float deltaTime = 1f / 60f) {
            if (pendingScene != null) {
                string sceneName = pendingScene;
                pendingScene = null;
                LoadScene(sceneName);
            }
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in pendingStarts.ToList()) {
                if (behaviour == null) {
                    pendingStarts.Remove(behaviour);
                } else if (behaviour.gameObject.activeInHierarchy) {
                    pendingStarts.Remove(behaviour);
                    behaviour.Call("Start");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToList()) {
                if (coroutine.done || coroutine.Ready()) {
                    coroutine.Step();
                }
            }
            coroutines.RemoveAll(coroutine => coroutine.done);
            DG.Tweening.DOTween.Update(deltaTime);
        }

        public static void Run(float seconds) {
            for (float end = Time.time + seconds; Time.time < end && !quit; ) {
                Frame();
            }
        }

        public static void Reset() {
            foreach (GameObject go in GameObject.all.ToList()) {
                Object.Destroy(go);
            }
            pendingStarts.Clear();
            coroutines.Clear();
            pendingScene = null;
            quit = false;
            DG.Tweening.DOTween.KillAll();
        }
    }
}
