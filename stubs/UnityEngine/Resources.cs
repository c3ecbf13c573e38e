// Stand-in for the Unity engine (UnityEngine.Resources): loads from the Resources folder beside the
// program; a text file gives a TextAsset, any other file a blank asset of the asked type named after it.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public static class Resources {
        public static T Load<T>(string path) where T : Object {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string file = Directory.Exists(Path.GetDirectoryName(full))
                ? Directory.GetFiles(Path.GetDirectoryName(full), Path.GetFileName(full) + ".*").FirstOrDefault()
                : null;
            if (file == null) {
                return null;
            }
            if (typeof(T) == typeof(TextAsset)) {
                return (T)(Object)new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = Path.GetFileName(path);
            return asset;
        }

        public static T[] FindObjectsOfTypeAll<T>() {
            return GameObject.all.SelectMany(go => go.components.OfType<T>()).ToArray();
        }
    }
}
