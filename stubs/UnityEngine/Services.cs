// Stand-in for Unity's services (PlayerPrefs, SceneManager, Resources, Debug, Screen, ScreenCapture),
// UnityEngine.UI (Text, Image), the Unity Ads service (Advertisement) and the namespaces TMPro,
// DG.Tweening and Facebook.Unity, which the scripts only name in `using` lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
    /// <summary>Kept in a file: UNITY_PLAYERPREFS names it (else playerprefs.txt in the temp folder).</summary>
    public static class PlayerPrefs {
        static string loadedFrom;
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string Path {
            get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "playerprefs.txt"); }
        }
        static Dictionary<string, string> Values {
            get {
                if (loadedFrom != Path) {
                    loadedFrom = Path;
                    values = File.Exists(Path) ? File.ReadAllLines(Path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
                }
                return values;
            }
        }
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static float GetFloat(string key, float defaultValue = 0) {
            return Values.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        }
        public static void SetFloat(string key, float value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void Save() { File.WriteAllLines(Path, Values.Select(p => p.Key + "\t" + p.Value)); }
    }

    /// <summary>Holds what the game registers under a path, as Unity holds the assets of a Resources folder.</summary>
    public static class Resources {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        /// <summary>Stand-in only: the game registers an asset; a GameObject becomes a template outside the scene.</summary>
        public static void Register(string path, Object asset) {
            if (asset is GameObject go) go.prefab = true;
            assets[path] = asset;
        }
        internal static bool Holds(GameObject go) { return assets.Values.Contains(go); }
        public static Object Load(string path) {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Host).TypeHandle);
            return assets.TryGetValue(path, out var a) ? a : null;
        }
    }

    public static class Debug {
        /// <summary>Stand-in only: where the log goes (the console by default).</summary>
        public static Action<string> output = Console.WriteLine;
        public static void Log(object message) { output(message?.ToString() ?? "Null"); }
        public static void LogError(object message) { output("Error: " + message); }
    }

    public static class Screen {
        public static int width = 1080, height = 1920;
    }

    public static class ScreenCapture {
        /// <summary>No renderer here: writes an empty picture file under that name.</summary>
        public static void CaptureScreenshot(string filename) { File.WriteAllBytes(filename, new byte[0]); }
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }
    public enum LoadSceneMode { Single }
    public static class SceneManager {
        static Scene active = new Scene { name = "", buildIndex = -1 };
        static readonly List<string> scenes = new List<string>();
        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(scenes[sceneBuildIndex]); }
        public static void LoadScene(string sceneName) {
            Activate(sceneName);
            Host.nextScene = sceneName;
        }
        internal static void Activate(string sceneName) {
            if (!scenes.Contains(sceneName)) scenes.Add(sceneName);
            active = new Scene { name = sceneName, buildIndex = scenes.IndexOf(sceneName) };
        }
    }
}

namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text = "";
        public Color color = Color.white;
    }
    public class Image : Behaviour { public Color color = Color.white; }
}

namespace UnityEngine.Advertisements {
    /// <summary>Stand-in for the Unity Ads service: an ad is ready once one has been loaded.</summary>
    public static class Advertisement {
        static bool ready;
        public static void Load(string placementId) { ready = true; }
        public static bool IsReady() { return ready; }
    }
}

namespace TMPro { internal static class Named { } }
namespace DG.Tweening { internal static class Named { } }
namespace Facebook.Unity { internal static class Named { } }
