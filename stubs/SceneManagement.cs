// Stand-in for Unity's SceneManager: the scenes are built in C# by the methods that the program adds by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static void AddScene(string sceneName, Action build)
        {
            scenes[sceneName] = build;
        }

        /// <summary>Empties the scene, builds the named one and wakes it.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Clear();
            Engine.building = true;
            try
            {
                scenes[sceneName]();
            }
            finally
            {
                Engine.building = false;
            }
            Engine.Wake();
        }

        /// <summary>The load moves on over the following frames and is done when the new scene is built.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Engine.loading = new AsyncOperation { sceneName = sceneName };
            return Engine.loading;
        }
    }
}
