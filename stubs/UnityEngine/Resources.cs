// Stand-in for UnityEngine.Resources and TextAsset (Unity is not available here): text from
// Resources/<name>.txt beside the program, prefabs that the start provides, and a blank placeholder
// GameObject for any other name (art and prefabs are engine assets).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>The folder of the game's text resources. Not a Unity API.</summary>
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Names a prefab that the start builds (once, as a template) when the game loads it. Not a Unity API.</summary>
        public static void Provide(string name, Func<GameObject> build) { prefabs[name] = build; }

        internal static void ResetAll() { loaded.Clear(); }

        public static Object Load(string path)
        {
            Object found;
            if (loaded.TryGetValue(path, out found) && found != null) return found;
            string file = Path.Combine(Folder, path + ".txt");
            Func<GameObject> build;
            if (File.Exists(file)) found = new TextAsset(File.ReadAllText(file)) { name = path };
            else if (prefabs.TryGetValue(path, out build)) found = Engine.Template(build);
            else found = Engine.Template(() => new GameObject(path));
            loaded[path] = found;
            return found;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }
}
