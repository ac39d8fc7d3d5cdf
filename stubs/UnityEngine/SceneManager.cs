// Stand-in for Unity's scene loading: a scene is what the player stand-in registered under its name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Builds each scene by name; filled by the player stand-in.
        /// </summary>
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>
        /// Destroys the scene's objects and builds the named scene.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject g in Engine.objects.ToArray())
            {
                Object.Destroy(g);
            }
            scenes[sceneName]();
        }
    }
}
