// Stand-in for the Unity engine: Application, Resources, PlayerPrefs, WWW, asset bundles, text
// assets, SystemInfo, Screen and Debug, on the files and network of this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        ReachableViaLocalAreaNetwork = 2,
    }

    public static class Application
    {
        internal static string loadedLevelName_;
        internal static string persistentDataPath_;

        // The folder of the program.
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

        // GAME_DATA_DIR, else a folder PersistentData beside the program.
        public static string persistentDataPath
        {
            get
            {
                if (persistentDataPath_ == null)
                {
                    string setting = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                    persistentDataPath_ = Path.GetFullPath(string.IsNullOrEmpty(setting) ? Path.Combine(dataPath, "PersistentData") : setting).TrimEnd('/', '\\');
                    Directory.CreateDirectory(persistentDataPath_);
                }
                return persistentDataPath_;
            }
        }

        /// <summary>
        /// Always local area network here, even offline, where Unity reports the device's actual
        /// connection.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; }
        public static string loadedLevelName { get { return loadedLevelName_; } }

        public static void LoadLevel(string name) { PlayerLoop.RequestScene(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return PlayerLoop.RequestScene(name); }
        /// <summary>
        /// Only prints the address, where Unity's OpenURL opens it in the system's browser or
        /// handler.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
        public static void Quit() { PlayerLoop.RequestQuit(); }
    }

    public class TextAsset : Object
    {
        readonly string text_;

        internal TextAsset(string name, string text) { name_ = name; text_ = text; }

        public string text { get { return text_; } }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache_ = new Dictionary<string, Object>();

        // A real file under Resources/ beside the program (any extension) is a TextAsset; other
        // assets are missing art: under an Audio folder a blank AudioClip, under a Texture folder
        // a blank Texture, else a blank placeholder prefab.
        public static Object Load(string path)
        {
            // Load gives an object for any path, where Unity's Resources.Load returns null when
            // nothing is found there.
            Object asset;
            if (cache_.TryGetValue(path, out asset) && asset) return asset;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            string file = FindFile(path);
            if (file != null) asset = new TextAsset(name, File.ReadAllText(file));
            else if (path.StartsWith("Audio/") || path.Contains("/Audio/")) asset = new AudioClip { name = name };
            else if (path.StartsWith("Texture/") || path.Contains("/Texture/")) asset = new Texture { name = name };
            else asset = new GameObject(name, true, true);
            cache_[path] = asset;
            return asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            Object asset = Load(path);
            if (asset is T) return (T)asset;
            if (asset is GameObject && typeof(Component).IsAssignableFrom(typeof(T))) return ((GameObject)asset).GetComponent<T>();
            if (asset is TextAsset || typeof(T) == typeof(TextAsset) || typeof(T).IsAbstract) return null;
            T blank = (T)Activator.CreateInstance(typeof(T), true);
            blank.name = asset.name;
            return blank;
        }

        static string FindFile(string path)
        {
            string full = Path.Combine(Application.dataPath, "Resources", path);
            string folder = Path.GetDirectoryName(full);
            if (!Directory.Exists(folder)) return null;
            string stem = Path.GetFileName(full);
            // A name that includes its extension also matches here (for example "Config/items.txt"
            // finds items.txt), where Unity's Resources.Load finds nothing unless the extension is
            // left off.
            return Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == stem || Path.GetFileName(f) == stem);
        }
    }

    // Kept in a file PlayerPrefs.txt under persistentDataPath (one "key<TAB>value" a line).
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values_;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Reload() { values_ = null; }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values_ == null)
                {
                    values_ = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) values_[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                }
                return values_;
            }
        }

        public static int GetInt(string key)
        {
            string value;
            int result;
            return Values.TryGetValue(key, out value) && int.TryParse(value, out result) ? result : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString();
            // The whole file is rewritten on each SetInt, so each value is on disk as soon as it
            // is set, where Unity keeps changes in memory until PlayerPrefs.Save or quitting.
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public sealed class AssetBundle : Object
    {
        Object mainAsset_;

        // The content of a bundle is art, which is missing: a blank placeholder named after the bundle.
        public Object mainAsset
        {
            get
            {
                if (mainAsset_ == null) mainAsset_ = new GameObject(name.Replace(".assetbundle", ""), true, true);
                return mainAsset_;
            }
        }
    }

    // Loads file://, jar:file://<dataPath>!/assets/ (the streaming assets, as on Android) and
    // http(s):// addresses in the background; isDone turns true when the answer is there.
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient client_ = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        readonly string url_;
        readonly Task task_;
        byte[] bytes_;
        string error_;
        AssetBundle assetBundle_;

        public WWW(string url)
        {
            url_ = url;
            task_ = Task.Run(Load);
        }

        async Task Load()
        {
            try
            {
                if (url_.StartsWith("http://") || url_.StartsWith("https://"))
                {
                    using (HttpResponseMessage response = await client_.GetAsync(url_))
                    {
                        bytes_ = await response.Content.ReadAsByteArrayAsync();
                        if (!response.IsSuccessStatusCode) error_ = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                else
                {
                    string path = LocalPath(url_);
                    if (path == null || !File.Exists(path)) error_ = "Couldn't open file " + (path ?? url_);
                    else bytes_ = File.ReadAllBytes(path);
                }
            }
            catch (Exception e)
            {
                error_ = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
        }

        static string LocalPath(string url)
        {
            const string jar = "jar:file://";
            if (url.StartsWith(jar))
            {
                int bang = url.IndexOf("!/assets/");
                return bang < 0 ? null : Path.Combine(Application.streamingAssetsPath, Uri.UnescapeDataString(url.Substring(bang + 9)));
            }
            if (!url.StartsWith("file:")) return null;
            string path = Uri.UnescapeDataString(url.Substring(5)).TrimStart('/');
            return Path.IsPathRooted(path) ? path : "/" + path;
        }

        public bool isDone { get { return task_.IsCompleted; } }
        public string error { get { return isDone ? error_ : null; } }
        public byte[] bytes { get { return isDone && bytes_ != null ? bytes_ : new byte[0]; } }

        // UTF-8 without the byte order mark.
        public string text
        {
            get
            {
                byte[] data = bytes;
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (assetBundle_ == null && isDone && error_ == null)
                    assetBundle_ = new AssetBundle { name = Path.GetFileName(new Uri(url_.Replace("jar:", "")).AbsolutePath) };
                return assetBundle_;
            }
        }

        /// <summary>
        /// Does nothing, so a background load carries on, where Unity's Dispose stops a download
        /// still in progress.
        /// </summary>
        public void Dispose() { }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A fixed name, where Unity gives the device's model.
        /// </summary>
        public static string deviceModel { get { return "PC"; } }
        public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }

        // Made once per persistentDataPath and kept in a file there.
        public static string deviceUniqueIdentifier
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "DeviceId.txt");
                if (!File.Exists(file)) File.WriteAllText(file, Guid.NewGuid().ToString("N"));
                return File.ReadAllText(file).Trim();
            }
        }
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
        public static int height { get { return (int)Camera.ScreenHeight; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        internal static void LogException(Exception e) { Console.Error.WriteLine("Exception: " + e); }
    }
}
