// Stand-in for Unity's Resources: reads Resources/ beside the running program. A prefab is a text file,
// one component a line, "TypeName field=value ..."; a sprite is a PNG file, named after it.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

    public static class Resources {

        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// Null where the file is missing. A prefab is built once and kept out of the scene.
        /// </summary>
        public static T Load<T>(string path) where T : Object {
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
            string key = typeof(T).Name + ":" + path;
            if (!loaded.ContainsKey(key)) {
                if (typeof(T) == typeof(Sprite)) {
                    loaded[key] = File.Exists(file + ".png") ? new Sprite { name = Path.GetFileName(path) } : null;
                } else {
                    loaded[key] = File.Exists(file + ".txt") ? Prefab(Path.GetFileName(path), File.ReadAllLines(file + ".txt")) : null;
                }
            }
            return loaded[key] as T;
        }

        static GameObject Prefab(string name, string[] lines) {
            GameObject prefab = new GameObject(name, false);
            foreach (string line in lines) {
                string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) {
                    continue;
                }
                Component component = prefab.AddComponent(FindType(words[0]));
                for (int i = 1; i < words.Length; i++) {
                    string[] pair = words[i].Split('=');
                    var field = component.GetType().GetField(pair[0]);
                    field.SetValue(component, System.Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture));
                }
            }
            return prefab;
        }

        static System.Type FindType(string name) {
            foreach (var assembly in System.AppDomain.CurrentDomain.GetAssemblies()) {
                System.Type type = assembly.GetType(name) ?? assembly.GetType("UnityEngine." + name);
                if (type != null) {
                    return type;
                }
            }
            return null;
        }
    }
}
