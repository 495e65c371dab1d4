// Stand-in for Unity's scene loading: a scene is rebuilt from what the program registered.
using System;
using System.Collections.Generic;

namespace UnityEngine.Audio { }

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name);

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new();
        static Scene active;

        // Stand-in only: the program registers how it builds each scene.
        public static void Register(string name, Action build) => scenes[name] = build;
        public static Scene GetActiveScene() => active;

        public static void LoadScene(string name)
        {
            active = new(name);
            Engine.Load(scenes[name]);
        }
    }
}
