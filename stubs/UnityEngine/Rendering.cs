// Stand-in for Unity's rendering (UnityEngine.Camera, Renderer and its kinds, Material, Shader, Texture,
// Texture2D, RenderTexture, Sprite, Font, Mesh, MeshFilter, Light, Projector, Skybox, RenderSettings, GL,
// Graphics): nothing is drawn on a screen. Objects keep the state the program reads back, cameras project points
// for real, and GL quads and Graphics.DrawTexture go to the frame's draw record with their texture names.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public sealed class Camera : Behaviour
    {
        static readonly List<Camera> s_All = new List<Camera>();
        float m_Aspect = -1f;

        internal override void OnAttached() { if (!gameObject.m_IsAsset) s_All.Add(this); }
        internal override void OnRemoved() { s_All.Remove(this); }

        public static Camera main
        {
            get
            {
                foreach (Camera c in s_All) if (!c.m_Destroyed && c.isActiveAndEnabled && c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }

        internal static Camera[] allCameras
        {
            get
            {
                List<Camera> list = new List<Camera>();
                foreach (Camera c in s_All) if (!c.m_Destroyed && c.isActiveAndEnabled) list.Add(c);
                return list.ToArray();
            }
        }

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture { get; set; }

        Rect pixelRect
        {
            get
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width;
                float h = targetTexture != null ? targetTexture.height : Screen.height;
                Rect r = rect;
                return new Rect(r.x * w, r.y * h, r.width * w, r.height * h);
            }
        }

        public float aspect
        {
            get
            {
                if (m_Aspect > 0f) return m_Aspect;
                Rect r = pixelRect;
                return r.height > 0f ? r.width / r.height : 1f;
            }
            set { m_Aspect = value; }
        }

        // Nothing is rendered.
        public void Render() { }
        /// <summary>
        /// Empty, unlike Unity, which renders the view with the replacement shader: nothing is
        /// drawn and both arguments are ignored.
        /// </summary>
        public void RenderWithShader(Shader shader, string replacementTag) { }

        float HalfHeightAt(float z) { return orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

        /// <summary>
        /// This conversion is private in this stub, as are the other viewport and screen
        /// conversions, ScreenToWorldPoint and ViewportPointToRay, while Unity makes them public;
        /// outside the class only WorldToScreenPoint and ScreenPointToRay can be called.
        /// </summary>
        Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float hh = HalfHeightAt(local.z);
            if (hh == 0f) return new Vector3(0.5f, 0.5f, local.z);
            return new Vector3((local.x / (hh * aspect) + 1f) * 0.5f, (local.y / hh + 1f) * 0.5f, local.z);
        }

        Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float hh = HalfHeightAt(position.z);
            Vector3 local = new Vector3((position.x * 2f - 1f) * hh * aspect, (position.y * 2f - 1f) * hh, position.z);
            return transform.position + transform.rotation * local;
        }

        Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
        }

        Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
        Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

        Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 dir = orthographic ? transform.forward : origin - transform.position;
            return new Ray(origin, dir);
        }

        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
    }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];

        public bool enabled { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
        [Obsolete]
        public bool castShadows { get; set; } = true;

        // A renderer without art gets one blank material on first use.
        public Material sharedMaterial
        {
            get
            {
                if (m_Materials.Length == 0) m_Materials = new[] { new Material((Shader)null) };
                return m_Materials[0];
            }
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                m_Materials[0] = value;
            }
        }

        /// <summary>
        /// Unity's getter clones the shared material into an instance for this renderer; here it
        /// gives the shared material itself, so a change made through it reaches every renderer
        /// that shares it.
        /// </summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }

        public Material[] materials
        {
            // Unity's getter makes an instance of each material for this renderer; here only the
            // array is copied, and its elements stay the shared materials.
            get { if (m_Materials.Length == 0) sharedMaterial = new Material((Shader)null); return (Material[])m_Materials.Clone(); }
            set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones { get; set; } = new Transform[0];
        public bool updateWhenOffscreen { get; set; }
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
    }

    public class Material : Object
    {
        Dictionary<string, object> m_Props = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : "Default-Material";
        }

        internal override void AfterCopy() { m_Props = new Dictionary<string, object>(m_Props); }

        public Shader shader { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return Get("_MainTex.offset", Vector2.zero); } set { SetTextureOffset("_MainTex", value); } }

        T Get<T>(string key, T fallback)
        {
            object v;
            return m_Props.TryGetValue(key, out v) && v is T ? (T)v : fallback;
        }

        /// <summary>
        /// Unity answers from the shader's properties; here a name counts once it has been set, and
        /// _Color and _MainTex always count, whatever the shader.
        /// </summary>
        public bool HasProperty(string propertyName) { return m_Props.ContainsKey(propertyName) || propertyName == "_Color" || propertyName == "_MainTex"; }
        public void SetColor(string propertyName, Color color) { m_Props[propertyName] = color; }
        public Color GetColor(string propertyName) { return Get(propertyName, propertyName == "_Color" ? Color.white : Color.clear); }
        public void SetFloat(string propertyName, float value) { m_Props[propertyName] = value; }
        public void SetTexture(string propertyName, Texture texture) { m_Props[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
        public void SetTextureOffset(string propertyName, Vector2 offset) { m_Props[propertyName + ".offset"] = offset; }

        // Binds the material for the GL calls that follow: the draw record names its texture.
        public bool SetPass(int pass)
        {
            Texture t = mainTexture;
            GL.s_Texture = t != null ? t.name : null;
            return true;
        }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Found = new Dictionary<string, Shader>();

        internal Shader() { }

        // Shaders are blank placeholders, one per name.
        public static Shader Find(string name)
        {
            // Unlike Unity, which gives null for a shader it cannot find, any name gives a shader
            // here.
            Shader s;
            if (!s_Found.TryGetValue(name, out s))
            {
                s = new Shader();
                s.name = name;
                s_Found[name] = s;
            }
            return s;
        }
    }

    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public enum RenderTextureFormat { ARGB32 = 0, RGB565 = 4, Default = 7 }

    // A texture without art is a blank placeholder of a nominal size.
    public class Texture : Object
    {
        internal int m_Width = 64;
        internal int m_Height = 64;

        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        public TextureWrapMode wrapMode { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        Color[] m_Pixels;

        internal Texture2D() { }

        public Texture2D(int width, int height)
        {
            m_Width = width;
            m_Height = height;
        }

        internal override void AfterCopy() { if (m_Pixels != null) m_Pixels = (Color[])m_Pixels.Clone(); }

        public void SetPixels(Color[] colors)
        {
            if (m_Pixels == null || m_Pixels.Length != m_Width * m_Height) m_Pixels = new Color[m_Width * m_Height];
            Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length));
        }

        public void Apply() { }

        // Only the image size is read (PNG header); the pixels stay blank.
        internal void LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return;
            m_Width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            m_Height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            m_Pixels = null;
        }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            // The depth and format arguments are ignored.
            m_Width = width;
            m_Height = height;
            name = "RenderTexture";
        }
    }

    public sealed class Sprite : Object
    {
        internal Sprite() { }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        internal static Sprite Placeholder(string name)
        {
            Texture2D t = new Texture2D();
            t.name = name;
            Sprite s = new Sprite();
            s.texture = t;
            s.rect = new Rect(0f, 0f, t.width, t.height);
            s.name = name;
            return s;
        }
    }

    public sealed class Font : Object { }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];

        internal override void AfterCopy()
        {
            vertices = (Vector3[])vertices.Clone(); triangles = (int[])triangles.Clone();
            uv = (Vector2[])uv.Clone(); colors = (Color[])colors.Clone();
        }

        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; colors = new Color[0]; }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_Mesh;

        public Mesh mesh
        {
            get { if (m_Mesh == null) m_Mesh = new Mesh(); return m_Mesh; }
            set { m_Mesh = value; }
        }
    }

    public sealed class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public int cullingMask { get; set; } = -1;
    }

    public sealed class Projector : Behaviour
    {
        public Material material { get; set; }
    }

    public sealed class Skybox : Behaviour
    {
        public Material material { get; set; }
    }

    public sealed class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
    }

    // Immediate-mode drawing: vertices go to the draw record, quads with the texture of the last SetPass.
    public sealed class GL
    {
        public const int TRIANGLES = 4;
        public const int QUADS = 7;
        public const int LINES = 1;

        internal static string s_Texture;
        static int s_Mode = -1;
        static readonly List<Vector3> s_Vertices = new List<Vector3>();
        static UnityEngine.Color s_Color = UnityEngine.Color.white;
        static UnityEngine.Color s_FirstColor = UnityEngine.Color.white;
        static Matrix4x4 s_ModelView = Matrix4x4.identity;
        static Rect s_Viewport;
        static readonly Stack<Matrix4x4> s_Stack = new Stack<Matrix4x4>();

        public static void PushMatrix() { s_Stack.Push(s_ModelView); }
        public static void PopMatrix() { if (s_Stack.Count > 0) s_ModelView = s_Stack.Pop(); }

        // Vertices are taken as screen pixels.
        public static void LoadPixelMatrix() { s_ModelView = Matrix4x4.identity; }

        public static void Viewport(Rect pixelRect) { s_Viewport = pixelRect; }

        public static void Begin(int mode)
        {
            s_Mode = mode;
            s_Vertices.Clear();
        }

        public static void End()
        {
            s_Mode = -1;
            s_Vertices.Clear();
        }

        public static void Color(UnityEngine.Color c) { s_Color = c; }
        /// <summary>
        /// Empty, unlike Unity's: texture coordinates are ignored.
        /// </summary>
        public static void TexCoord3(float x, float y, float z) { }
        public static void Vertex(Vector3 v) { Vertex3(v.x, v.y, v.z); }

        public static void Vertex3(float x, float y, float z)
        {
            if (s_Mode < 0) return;
            Vector3 p = s_ModelView.MultiplyPoint(new Vector3(x, y, z));
            p += new Vector3(s_Viewport.x, s_Viewport.y, 0f);
            if (s_Vertices.Count == 0) s_FirstColor = s_Color;
            s_Vertices.Add(p);
            // Each finished primitive makes one entry in the draw record: a line keeps its two end
            // points, and a triangle or quad keeps only the axis-aligned rectangle around its
            // vertices, all in the colour current at its first vertex, where Unity draws the real
            // shape with each vertex's colour.
            int n = s_Mode == QUADS ? 4 : s_Mode == TRIANGLES ? 3 : s_Mode == LINES ? 2 : 0;
            if (n == 0 || s_Vertices.Count < n) return;
            if (s_Mode == LINES) FrameDraw.Line(s_Vertices[0], s_Vertices[1], s_FirstColor);
            else if (s_Mode == QUADS) FrameDraw.Quad(s_Texture, Bounds2D(), s_FirstColor);
            else FrameDraw.Triangle(s_Texture, Bounds2D(), s_FirstColor);
            s_Vertices.Clear();
        }

        static Rect Bounds2D()
        {
            float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
            foreach (Vector3 v in s_Vertices)
            {
                x0 = Mathf.Min(x0, v.x); y0 = Mathf.Min(y0, v.y);
                x1 = Mathf.Max(x1, v.x); y1 = Mathf.Max(y1, v.y);
            }
            return Rect.MinMaxRect(x0, y0, x1, y1);
        }
    }

    public sealed class Graphics
    {
        public static void DrawTexture(Rect screenRect, Texture texture) { DrawTexture(screenRect, texture, new Rect(0f, 0f, 1f, 1f), 0, 0, 0, 0, Color.white); }

        // Inside OnGUI the rectangle is in GUI space (top left), elsewhere in screen pixels (bottom left).
        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder, Color color)
        {
            // The source rectangle and the four borders are ignored, and only the rectangle,
            // colour and texture name are recorded, where Unity uses them to crop and slice the
            // image.
            string name = texture != null ? texture.name : null;
            if (Event.current != null)
            {
                if (Event.current.type == EventType.Repaint) FrameDraw.Gui("texture", name, screenRect, color);
            }
            else
            {
                FrameDraw.Quad(name, screenRect, color);
            }
        }
    }
}
