// Stand-in for Unity's asset loading and downloads (UnityEngine.Resources, TextAsset, AssetBundle, WWW, Caching,
// UnityEngine.Networking.UnityWebRequest). Resources.Load reads TextAssets from the data folders the host
// names ("GAMEDATA/X" finds GAMEDATA/X.xml, .txt, .bytes ..., case-insensitively); every other asset is a blank
// placeholder named after the path's last part, made once per path: a GameObject prefab makes its children and
// components on first look-up. An untyped Load takes the kind from the path: a data file is a TextAsset; else
// "Shader" in the path gives a Shader, "Material" or a name ending in " Mat" a Material, a first folder naming
// Sound/Audio/BGM an AudioClip, "Font" a Font, a first folder starting with "Texture" a Texture2D, and anything else
// a prefab. WWW and UnityWebRequest read file:// URLs; any other URL fails with an error, as without a network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public sealed class Resources
    {
        static readonly Dictionary<string, string> s_Files = new Dictionary<string, string>();
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
        static readonly string[] s_TextExtensions = { ".txt", ".xml", ".bytes", ".json", ".csv", ".html", ".htm", ".yaml", ".fnt" };

        internal static void SetDataFolders(string[] folders)
        {
            s_Files.Clear();
            s_Loaded.Clear();
            if (folders == null) return;
            foreach (string folder in folders)
            {
                if (!Directory.Exists(folder)) continue;
                string root = Path.GetFullPath(folder);
                foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                {
                    string ext = Path.GetExtension(file).ToLowerInvariant();
                    if (Array.IndexOf(s_TextExtensions, ext) < 0) continue;
                    string rel = file.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/');
                    string key = rel.Substring(0, rel.Length - ext.Length).ToLowerInvariant();
                    if (!s_Files.ContainsKey(key)) s_Files[key] = file;
                }
            }
        }

        static string Key(string path) { return path.Replace('\\', '/').Trim('/').ToLowerInvariant(); }

        static string LastPart(string path)
        {
            string p = path.Replace('\\', '/').TrimEnd('/');
            return p.Substring(p.LastIndexOf('/') + 1);
        }

        internal static TextAsset LoadText(string path)
        {
            string file;
            if (!s_Files.TryGetValue(Key(path), out file)) return null;
            TextAsset t = new TextAsset(File.ReadAllBytes(file));
            t.name = LastPart(path);
            return t;
        }

        static Type KindFromPath(string path)
        {
            string p = Key(path);
            string first = p.Split('/')[0];
            if (s_Files.ContainsKey(p)) return typeof(TextAsset);
            if (p.Contains("shader")) return typeof(Shader);
            if (p.Contains("material") || p.EndsWith(" mat")) return typeof(Material);
            if (first.Contains("sound") || first.Contains("audio") || first.Contains("bgm")) return typeof(AudioClip);
            // Font/ holds the pages of the bitmap fonts the old GUI draws its glyphs from.
            if (first.StartsWith("texture") || first == "font") return typeof(Texture2D);
            if (p.Contains("font")) return typeof(Font);
            return typeof(GameObject);
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        internal static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            Type kind = systemTypeInstance;
            if (kind == typeof(Object)) kind = KindFromPath(path);
            else if (kind == typeof(Texture)) kind = typeof(Texture2D);
            else if (typeof(Component).IsAssignableFrom(kind))
            {
                GameObject prefab = (GameObject)Load(path, typeof(GameObject));
                return prefab.GetComponent(kind);
            }
            string key = kind.Name + ":" + Key(path);
            Object asset;
            if (s_Loaded.TryGetValue(key, out asset) && asset != null) return asset;
            asset = Make(path, kind);
            if (asset != null) s_Loaded[key] = asset;
            return asset;
        }

        static Object Make(string path, Type kind)
        {
            string name = LastPart(path);
            if (kind == typeof(TextAsset)) return LoadText(path);
            if (kind == typeof(GameObject))
            {
                Runtime.BeginAssets();
                try
                {
                    GameObject go = new GameObject(name);
                    go.m_Placeholder = true;
                    return go;
                }
                finally { Runtime.EndAssets(); }
            }
            if (kind == typeof(Sprite)) return Sprite.Placeholder(name);
            if (kind == typeof(Material)) { Material m = new Material((Shader)null); m.name = name; return m; }
            Object o;
            try { o = (Object)Activator.CreateInstance(kind, true); }
            catch (MissingMethodException) { return null; }
            o.name = name;
            return o;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.Finish();
            return op;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

        public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }

        // UTF-8, without a byte order mark.
        public string text
        {
            get
            {
                int start = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, start, m_Bytes.Length - start);
            }
        }

        public override string ToString() { return text; }
    }

    // A bundle file is read, but its packed assets cannot be unpacked here: it holds nothing by name.
    public sealed class AssetBundle : Object
    {
        internal byte[] m_Data;

        internal AssetBundle(byte[] data, string name) { m_Data = data; this.name = name; }

        public bool Contains(string name) { return false; }
        [Obsolete]
        public Object Load(string name) { return null; }
        [Obsolete]
        public Object Load(string name, Type type) { return null; }
        public Object LoadAsset(string name) { return null; }
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    // Reads a local file for file:// URLs, at once.
    internal static class LocalFetch
    {
        internal static byte[] Read(string url, out string error)
        {
            error = null;
            if (url == null || !url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                error = "Cannot resolve destination host";
                return null;
            }
            string path;
            try { path = new Uri(url).LocalPath; }
            catch (UriFormatException) { path = url.Substring("file://".Length); }
            if (!File.Exists(path))
            {
                error = "Couldn't open file " + path;
                return null;
            }
            return File.ReadAllBytes(path);
        }
    }

    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        readonly byte[] m_Bytes;
        readonly string m_Error;
        Texture2D m_Texture;
        AssetBundle m_Bundle;

        public WWW(string url)
        {
            this.url = url;
            m_Bytes = LocalFetch.Read(url, out m_Error);
        }

        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }

        public override bool keepWaiting { get { return false; } }

        public string url { get; private set; }
        public float progress { get { return 1f; } }
        public string error { get { return m_Error; } }
        public string text { get { return m_Bytes != null ? new TextAsset(m_Bytes).text : ""; } }

        public Texture2D texture
        {
            get
            {
                if (m_Texture == null)
                {
                    m_Texture = new Texture2D(8, 8);
                    m_Texture.name = Path.GetFileNameWithoutExtension(url ?? "");
                    if (m_Bytes != null) m_Texture.LoadImage(m_Bytes);
                }
                return m_Texture;
            }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle == null && m_Bytes != null) m_Bundle = new AssetBundle(m_Bytes, Path.GetFileNameWithoutExtension(url));
                return m_Bundle;
            }
        }

        public void Dispose() { }
    }

    // There is no download cache: nothing is ever cached.
    public sealed class Caching
    {
        public static bool ready { get { return true; } }
        [Obsolete]
        public static long maximumAvailableDiskSpace { get; set; } = long.MaxValue;
        [Obsolete]
        public static bool CleanCache() { return true; }
        [Obsolete]
        public static bool IsVersionCached(string url, int version) { return false; }
        [Obsolete]
        public static bool MarkAsUsed(string url, int version) { return false; }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] m_Data;

        public byte[] data { get { return m_Data; } }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public class UploadHandler
    {
        internal byte[] m_Data;
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_Data = data; }
    }

    public class UnityWebRequest
    {
        public const string kHttpVerbPOST = "POST";

        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        readonly string m_Url;

        public UnityWebRequest(string url, string method) { m_Url = url; }

        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public long responseCode { get; private set; }

        public void SetRequestHeader(string name, string value) { m_Headers[name] = value; }

        // A file:// URL answers with the file; any other fails as without a network (response code 0).
        [Obsolete]
        public AsyncOperation Send()
        {
            string error;
            byte[] data = LocalFetch.Read(m_Url, out error);
            if (data != null)
            {
                responseCode = 200;
                if (downloadHandler != null) downloadHandler.m_Data = data;
            }
            AsyncOperation op = new AsyncOperation();
            op.Finish();
            return op;
        }
    }
}

namespace UnityEngine.Networking.PlayerConnection
{
    // The editor connection; files import its namespace and use nothing of it.
    public class PlayerConnection : Object { }
}
