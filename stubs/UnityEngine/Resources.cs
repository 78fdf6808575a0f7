// Stand-in for Unity's asset loading and downloads (UnityEngine.Resources, TextAsset, AssetBundle, WWW, WWWForm,
// Caching, UnityEngine.Networking.UnityWebRequest). Resources.Load reads TextAssets from the data folders the host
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
            if (p.Contains("font")) return typeof(Font);
            if (first.StartsWith("texture")) return typeof(Texture2D);
            return typeof(GameObject);
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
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

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest r = new ResourceRequest();
            r.m_Asset = Load(path, type);
            r.Finish();
            return r;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.Finish();
            return op;
        }

        public static void UnloadAsset(Object assetToUnload) { }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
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

        AssetBundle(byte[] data) { m_Data = data; }

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            AssetBundle b = new AssetBundle(File.ReadAllBytes(path));
            b.name = Path.GetFileNameWithoutExtension(path);
            return b;
        }

        public static AssetBundle LoadFromMemory(byte[] binary) { return binary != null ? new AssetBundle(binary) : null; }
        internal static AssetBundle FromBytes(byte[] data, string name) { AssetBundle b = new AssetBundle(data); b.name = name; return b; }

        public Object mainAsset { get { return null; } }
        public bool Contains(string name) { return false; }
        public string[] GetAllAssetNames() { return new string[0]; }
        [Obsolete("Method Load has been deprecated. Use LoadAsset instead")]
        public Object Load(string name) { return null; }
        [Obsolete("Method Load has been deprecated. Use LoadAsset instead")]
        public Object Load(string name, Type type) { return null; }
        public Object LoadAsset(string name) { return null; }
        public Object LoadAsset(string name, Type type) { return null; }
        public T LoadAsset<T>(string name) where T : Object { return null; }
        public Object[] LoadAllAssets() { return new Object[0]; }
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, byte[]>> m_Fields = new List<KeyValuePair<string, byte[]>>();

        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, byte[]>(fieldName, Encoding.UTF8.GetBytes(value ?? ""))); }
        public void AddField(string fieldName, string value, Encoding e) { m_Fields.Add(new KeyValuePair<string, byte[]>(fieldName, e.GetBytes(value ?? ""))); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents) { m_Fields.Add(new KeyValuePair<string, byte[]>(fieldName, contents)); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { AddBinaryData(fieldName, contents); }

        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }

        public byte[] data
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, byte[]> f in m_Fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(Encoding.UTF8.GetString(f.Value)));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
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

        public WWW(string url) : this(url, (byte[])null) { }
        public WWW(string url, WWWForm form) : this(url, form != null ? form.data : null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData) { }

        public WWW(string url, byte[] postData)
        {
            this.url = url;
            m_Bytes = LocalFetch.Read(url, out m_Error);
        }

        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }

        public override bool keepWaiting { get { return false; } }

        public string url { get; private set; }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public float uploadProgress { get { return 1f; } }
        public int bytesDownloaded { get { return m_Bytes != null ? m_Bytes.Length : 0; } }
        public string error { get { return m_Error; } }
        public byte[] bytes { get { return m_Bytes ?? new byte[0]; } }
        public string text { get { return m_Bytes != null ? new TextAsset(m_Bytes).text : ""; } }
        public Dictionary<string, string> responseHeaders { get { return new Dictionary<string, string>(); } }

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

        public Texture2D textureNonReadable { get { return texture; } }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle == null && m_Bytes != null) m_Bundle = AssetBundle.FromBytes(m_Bytes, Path.GetFileNameWithoutExtension(url));
                return m_Bundle;
            }
        }

        public void LoadImageIntoTexture(Texture2D tex) { if (m_Bytes != null) tex.LoadImage(m_Bytes); }
        public void Dispose() { }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s); }
    }

    // There is no download cache: nothing is ever cached.
    public sealed class Caching
    {
        public static bool ready { get { return true; } }
        public static bool enabled { get; set; } = true;
        public static long maximumAvailableDiskSpace { get; set; } = long.MaxValue;
        public static long spaceFree { get { return maximumAvailableDiskSpace; } }
        public static long spaceOccupied { get { return 0; } }
        public static int expirationDelay { get; set; } = 12960000;
        public static bool CleanCache() { return true; }
        public static bool IsVersionCached(string url, int version) { return false; }
        public static bool MarkAsUsed(string url, int version) { return false; }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] m_Data;

        public byte[] data { get { return m_Data; } }
        public string text { get { return m_Data != null ? new TextAsset(m_Data).text : null; } }
        public bool isDone { get { return m_Data != null; } }
        public void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www) { return www.downloadHandler != null ? www.downloadHandler.text : null; }
    }

    public class UploadHandler : IDisposable
    {
        internal byte[] m_Data;

        public byte[] data { get { return m_Data; } }
        public string contentType { get; set; }
        public void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_Data = data; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbCREATE = "CREATE";
        public const string kHttpVerbDELETE = "DELETE";

        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        string m_Error;
        bool m_Done;

        public UnityWebRequest() : this(null, kHttpVerbGET) { }
        public UnityWebRequest(string url) : this(url, kHttpVerbGET) { }
        public UnityWebRequest(string url, string method) : this(url, method, null, null) { }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }

        public static UnityWebRequest Post(string uri, string postData)
        {
            UploadHandlerRaw up = new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? ""));
            up.contentType = "application/x-www-form-urlencoded";
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), up);
        }

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public long responseCode { get; private set; }
        public string error { get { return m_Error; } }
        public bool isDone { get { return m_Done; } }
        public bool isNetworkError { get { return m_Error != null; } }
        public bool isHttpError { get { return responseCode >= 400; } }
        [Obsolete("UnityWebRequest.isError has been renamed to isNetworkError for clarity.")]
        public bool isError { get { return isNetworkError; } }
        public int timeout { get; set; }
        public bool chunkedTransfer { get; set; }
        public int redirectLimit { get; set; } = 32;
        public float downloadProgress { get { return m_Done ? 1f : 0f; } }
        public float uploadProgress { get { return m_Done ? 1f : 0f; } }
        public ulong downloadedBytes { get { return downloadHandler != null && downloadHandler.m_Data != null ? (ulong)downloadHandler.m_Data.Length : 0; } }

        public void SetRequestHeader(string name, string value) { m_Headers[name] = value; }
        public string GetRequestHeader(string name) { string v; return m_Headers.TryGetValue(name, out v) ? v : null; }
        public string GetResponseHeader(string name) { return null; }
        public Dictionary<string, string> GetResponseHeaders() { return new Dictionary<string, string>(); }

        [Obsolete("Use SendWebRequest.  It returns a UnityWebRequestAsyncOperation which contains a reference to the WebRequest object.")]
        public AsyncOperation Send() { return SendWebRequest(); }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            byte[] data = LocalFetch.Read(url, out m_Error);
            if (data != null)
            {
                responseCode = 200;
                if (downloadHandler != null) downloadHandler.m_Data = data;
            }
            m_Done = true;
            UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation();
            op.webRequest = this;
            op.Finish();
            return op;
        }

        public void Abort() { }
        public void Dispose() { }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
    }
}

namespace UnityEngine.Networking.PlayerConnection
{
    // The editor connection; files import its namespace and use nothing of it.
    public class PlayerConnection : ScriptableObject { }
}
