// Stand-in for UnityEngine.SceneManagement and AsyncOperation (Unity is not available here; scenes are
// engine assets): a load, at the end of the frame, destroys what is not kept and builds the scene that
// the start provides for the name (the last part of a path).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get { return isDone ? 1f : 0f; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending, active = "";
        static AsyncOperation pendingOperation;

        /// <summary>Names a scene that the start builds when the game loads it. Not a Unity API.</summary>
        public static void Provide(string name, Action build) { scenes[name] = build; }

        public static Scene GetActiveScene() { return new Scene { name = active }; }

        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            string name = sceneName.Substring(sceneName.LastIndexOf('/') + 1);
            if (!scenes.ContainsKey(name)) throw new ArgumentException("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
            pending = name;
            pendingOperation = new AsyncOperation();
            Engine.Report("scene: loading " + name);
            return pendingOperation;
        }

        /// <summary>Loads a scene now, as the start does for the first one. Not a Unity API.</summary>
        public static void Load(string name)
        {
            Engine.UnloadScene();
            active = name;
            Engine.Build(scenes[name]);
        }

        internal static void FinishFrame()
        {
            if (pending == null) return;
            string name = pending;
            AsyncOperation op = pendingOperation;
            pending = null;
            pendingOperation = null;
            Load(name);
            op.isDone = true;
        }

        internal static void ResetAll()
        {
            pending = null;
            pendingOperation = null;
            active = "";
        }
    }
}
