// Stand-in for the Unity engine's scene management. Not scene files: the host registers each scene
// with a builder that makes its objects (host-side: AddScene).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        private static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        private static int active = -1;
        private static int pending = -1;

        /// <summary>Host-side: adds a scene at the next build index.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        internal static void Reset()
        {
            scenes.Clear();
            active = pending = -1;
        }

        public static Scene GetActiveScene() =>
            new Scene { name = active < 0 ? "" : scenes[active].name, buildIndex = active };

        /// <summary>Loads at the end of the frame; an unknown name is logged and the scene stays.</summary>
        public static void LoadScene(string sceneName)
        {
            int index = scenes.FindIndex(s => s.name == sceneName);
            if (index < 0) Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            else pending = index;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenes.Count)
                Debug.LogError("Cannot load scene: Invalid scene build index " + sceneBuildIndex);
            else pending = sceneBuildIndex;
        }

        internal static void LoadPending()
        {
            if (pending < 0) return;
            active = pending;
            pending = -1;
            PlayerLoop.DestroyAll();
            scenes[active].build();
            foreach (GameObject g in PlayerLoop.objects.ToArray())
                if (g.activeInHierarchy) PlayerLoop.Activated(g, false);
        }
    }
}
