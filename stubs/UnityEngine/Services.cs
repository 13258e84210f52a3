// Stand-in for the Unity engine: time, input, screen, application, saved prefs, resources and the
// scene list. What the host sets (input given, prefabs, scenes) is the stand-in's own, not Unity's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 mousePosition;

        /// <summary>What the host gives for the next frame only: "up0", "down1", "Escape", "Jump".</summary>
        public static readonly HashSet<string> given = new HashSet<string>();

        public static bool GetMouseButtonDown(int button) => given.Contains("down" + button);
        public static bool GetMouseButtonUp(int button) => given.Contains("up" + button);
        public static bool GetKeyDown(KeyCode key) => given.Contains(key.ToString());
        public static bool GetButtonDown(string buttonName) => given.Contains(buttonName);
    }

    public static class Screen
    {
        public static int width;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName => SceneManager.scenes[loadedLevel].name;

        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        public static void OpenURL(string url) => Console.WriteLine("url " + url);
    }

    /// <summary>Kept in a plain file of key=value lines, so a restart keeps what was saved.</summary>
    public static class PlayerPrefs
    {
        public static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, int> Read() => File.Exists(file)
            ? File.ReadLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> all = Read();
            all[key] = value;
            File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Resources
    {
        /// <summary>The prefabs the host gave, by the name they are loaded with.</summary>
        public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static Object Load(string path) => prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The build list: each scene's name and the host's code that builds it.</summary>
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int pending = -1;

        public static void LoadScene(string sceneName) => LoadScene(scenes.FindIndex(s => s.name == sceneName));

        /// <summary>The scene loads once the frame is over.</summary>
        public static void LoadScene(int sceneBuildIndex) =>
            pending = sceneBuildIndex >= 0 && sceneBuildIndex < scenes.Count ? sceneBuildIndex : throw new ArgumentException("Scene " + sceneBuildIndex + " couldn't be loaded");

        /// <summary>Every object not kept by DontDestroyOnLoad goes, then the scene's build runs.</summary>
        internal static void Flush()
        {
            if (pending < 0)
                return;
            Application.loadedLevel = pending;
            pending = -1;
            Host.objects.ForEach(o => o.destroyed |= !o.kept);
            Host.objects.RemoveAll(o => !o.kept);
            scenes[Application.loadedLevel].build();
        }
    }
}
