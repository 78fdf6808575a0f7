// Stand-in for Unity's player loop and UnityEngine.Time: the one entry the host calls. Init names the data folders,
// the PlayerPrefs file and the input script; each Frame() runs one frame (scene load, Start, input, Update,
// coroutines, LateUpdate, camera OnPreRender/OnPostRender, uGUI, OnGUI, end-of-frame coroutines, destroys);
// FrameText() tells what that frame drew.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static bool s_QuitRequested;
        static bool s_HasQuit;

        // Game time that one Frame() advances (Time.deltaTime).
        public static float FrameSeconds = 1f / 30f;

        // Called when a scene loads (Application.LoadLevel, SceneManager.LoadScene...), after the old scene's objects
        // are gone: the host creates the new scene's objects here. The first scene is loaded the same way.
        public static Action<string> SceneBuilder;

        // Called when a placeholder has given a new script of the program the references it makes (see
        // Runtime.FillReferences): the host sets what only the prefab asset knows (a list's row prefabs and their scripts).
        public static Action<Component> PrefabScript;

        // dataFolders: folders that Resources.Load reads TextAssets from ("GAMEDATA/X" finds GAMEDATA/X.xml, .txt,
        // .bytes ...). prefsFile: where PlayerPrefs are kept (null: in memory only). inputScript: the input to replay
        // (see Input.cs; null: no input).
        public static void Init(string[] dataFolders, string prefsFile, string inputScript)
        {
            Resources.SetDataFolders(dataFolders);
            PlayerPrefs.Load(prefsFile);
            Application.s_PersistentDataPath = prefsFile != null ? Path.GetDirectoryName(Path.GetFullPath(prefsFile)) : Directory.GetCurrentDirectory();
            Application.s_DataPath = dataFolders != null && dataFolders.Length > 0 ? Path.GetFullPath(dataFolders[0]) : Directory.GetCurrentDirectory();
            Input.LoadScript(inputScript);
            s_HasQuit = false;          // a run after one that quit
            s_QuitRequested = false;
        }

        // True once Application.Quit (or Shutdown) has run the quit sequence.
        public static bool HasQuit { get { return s_HasQuit; } }

        // Marks a game object as a placeholder: its missing children (Transform.Find, GetChild) and components
        // (GetComponent, GetComponentInChildren) are made on first look-up, as for prefabs from Resources, and a
        // script added to it gets its empty references set to such children.
        public static void MakePlaceholder(GameObject go) { go.m_Placeholder = true; }

        public static void Frame()
        {
            if (s_HasQuit) return;
            Time.Advance(FrameSeconds);
            Input.BeginFrame();
            FrameDraw.Begin();
            Runtime.LoadPendingScene();
            Runtime.StartPhase();
            EventSystems.EventSystem.Dispatch();
            Runtime.UpdatePhase("Update");
            Runtime.RunCoroutines(false);
            Runtime.UpdatePhase("LateUpdate");
            Runtime.ProcessDestroys();
            Runtime.CameraPhase("OnPreRender");
            Runtime.CameraPhase("OnPostRender");
            FrameDraw.RecordCanvases();
            RunGui();
            Runtime.RunCoroutines(true);
            Runtime.ProcessDestroys();
            FrameDraw.End();
            if (s_QuitRequested) Shutdown();
        }

        static void RunGui()
        {
            foreach (Event e in Input.TakeGuiEvents())
            {
                Event.s_Current = e;
                GUI.BeginPass();
                Runtime.UpdatePhase("OnGUI");
            }
            Event.s_Current = new Event(EventType.Layout);
            GUI.BeginPass();
            Runtime.UpdatePhase("OnGUI");
            Event.s_Current = new Event(EventType.Repaint);
            GUI.BeginPass();
            Runtime.UpdatePhase("OnGUI");
            Event.s_Current = null;
        }

        internal static void RequestQuit() { s_QuitRequested = true; }

        // Ends the run as Unity's player does on quit: OnApplicationQuit, every object destroyed, PlayerPrefs saved.
        public static void Shutdown()
        {
            if (s_HasQuit) return;
            s_HasQuit = true;
            Runtime.Broadcast("OnApplicationQuit", null);
            Runtime.DestroyAll();
            PlayerPrefs.Save();
        }

        // What the last frame drew, one line per item in drawing order: GL quads (texture name), uGUI Text and
        // Image under active canvases, and GUI labels, boxes, buttons and textures. Positions are screen pixels
        // with the origin at the top left.
        public static string FrameText() { return FrameDraw.Text(); }
    }

    // Game time and real time both advance by the frame, as on a phone that keeps its frame rate: a swing's gauge
    // (which runs on realtimeSinceStartup) then stops at the script's frames, whatever the load of the machine.
    public static class Time
    {
        static float s_Time;
        static float s_DeltaTime;
        static float s_SmoothDeltaTime;
        static int s_FrameCount;

        internal static void Advance(float seconds)
        {
            s_FrameCount++;
            s_DeltaTime = seconds;
            s_Time += seconds;
            s_SmoothDeltaTime = s_FrameCount == 1 ? seconds : s_SmoothDeltaTime + (seconds - s_SmoothDeltaTime) * 0.2f;
        }

        public static float time { get { return s_Time; } }
        public static float deltaTime { get { return s_DeltaTime; } }
        public static float smoothDeltaTime { get { return s_SmoothDeltaTime; } }
        public static int frameCount { get { return s_FrameCount; } }
        public static float realtimeSinceStartup { get { return s_Time; } }
    }

    // The record of what one frame drew.
    internal static class FrameDraw
    {
        struct Item
        {
            public string Kind;
            public string What;
            public Rect Area;     // top-left origin
            public Color Color;
            public int Count;
            public bool Glyphs;   // a text drawn with blank glyphs (GL quads)
        }

        static List<Item> s_Items = new List<Item>();
        static List<Item> s_Last = new List<Item>();
        static int s_LastFrame;

        internal static void Begin() { s_Items = new List<Item>(); }

        internal static void End()
        {
            s_Last = s_Items;
            s_LastFrame = Time.frameCount;
        }

        static Rect Flip(Rect bottomLeft) { return new Rect(bottomLeft.x, Screen.height - bottomLeft.yMax, bottomLeft.width, bottomLeft.height); }

        // Quads drawn side by side in one row with the same texture and colour (glyphs of a line of text,
        // pieces of a frame) are kept as one item with a count.
        // A blank glyph of a font whose art is not here is named by its character's code (U+0041): glyphs side
        // by side in one row with the same colour are kept as one text item.
        internal static void Quad(string texture, Rect bottomLeft, Color color)
        {
            Rect r = Flip(bottomLeft);
            int n = s_Items.Count;
            int code;
            if (texture != null && texture.StartsWith("U+") && int.TryParse(texture.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
            {
                string ch = char.ConvertFromUtf32(code);
                Item glyphs = n > 0 ? s_Items[n - 1] : default(Item);
                if (n > 0 && glyphs.Glyphs && glyphs.Color == color && Mathf.Abs(glyphs.Area.y - r.y) < 1f && Mathf.Abs(glyphs.Area.height - r.height) < 1f
                    && r.x >= glyphs.Area.xMax - 1f && r.x <= glyphs.Area.xMax + r.height)
                {
                    glyphs.Area = Rect.MinMaxRect(glyphs.Area.xMin, glyphs.Area.yMin, r.xMax, glyphs.Area.yMax);
                    glyphs.What += ch;
                    s_Items[n - 1] = glyphs;
                    return;
                }
                Add("text", ch, r, color);
                glyphs = s_Items[n];
                glyphs.Glyphs = true;
                s_Items[n] = glyphs;
                return;
            }
            if (n > 0)
            {
                Item last = s_Items[n - 1];
                if (last.Kind == "quad" && last.What == texture && last.Color == color
                    && Mathf.Abs(last.Area.y - r.y) < 1f && Mathf.Abs(last.Area.height - r.height) < 1f
                    && r.x >= last.Area.xMax - 1f && r.x <= last.Area.xMax + r.height)
                {
                    last.Area = Rect.MinMaxRect(last.Area.xMin, last.Area.yMin, r.xMax, last.Area.yMax);
                    last.Count++;
                    s_Items[n - 1] = last;
                    return;
                }
            }
            Add("quad", texture, r, color);
        }

        internal static void Line(Vector3 a, Vector3 b, Color color)
        {
            Add("line", null, Flip(Rect.MinMaxRect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y))), color);
        }

        internal static void Triangle(string texture, Rect bottomLeft, Color color) { Add("tri", texture, Flip(bottomLeft), color); }

        // GUI rects are already top-left.
        internal static void Gui(string kind, string what, Rect topLeft, Color color) { Add(kind, what, topLeft, color); }

        static void Add(string kind, string what, Rect r, Color color)
        {
            Item it = new Item();
            it.Kind = kind;
            it.What = what;
            it.Area = r;
            it.Color = color;
            it.Count = 1;
            s_Items.Add(it);
        }

        // Text, Image and RawImage of every active canvas, in hierarchy order.
        internal static void RecordCanvases()
        {
            Canvas.FitRootCanvases();
            Vector3[] corners = new Vector3[4];
            foreach (Canvas c in Canvas.RootCanvases()) RecordTree(c.gameObject, 1f, corners);
        }

        static void RecordTree(GameObject go, float alpha, Vector3[] corners)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component comp in go.m_Components)
            {
                CanvasGroup g = comp as CanvasGroup;
                if (g != null && g.enabled) alpha *= g.alpha;
            }
            foreach (Component comp in go.m_Components)
            {
                UI.Graphic gr = comp as UI.Graphic;
                if (gr == null || !gr.enabled || gr.m_Destroyed) continue;
                string what = gr.DrawDescription();
                if (what == null) continue;
                ((RectTransform)go.transform).GetWorldCorners(corners);
                Rect r = Rect.MinMaxRect(Mathf.Min(corners[0].x, corners[2].x), Mathf.Min(corners[0].y, corners[2].y), Mathf.Max(corners[0].x, corners[2].x), Mathf.Max(corners[0].y, corners[2].y));
                Color col = gr.color;
                col.a *= alpha;
                Add(gr is UI.Text ? "text" : "image", what, Flip(r), col);
            }
            foreach (Transform child in go.transform.m_Children) RecordTree(child.gameObject, alpha, corners);
        }

        internal static string Text()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("frame ").Append(s_LastFrame).Append(" scene ").Append(Runtime.s_SceneName)
              .Append(" (").Append(Screen.width).Append('x').Append(Screen.height).Append(")\n");
            foreach (Item it in s_Last)
            {
                sb.Append("  ").Append(it.Kind);
                if (it.Count > 1) sb.Append(" x").Append(it.Count);
                sb.Append(string.Format(CultureInfo.InvariantCulture, " at {0:0},{1:0} size {2:0}x{3:0}", it.Area.x, it.Area.y, it.Area.width, it.Area.height));
                if (it.Color != Color.white) sb.Append(string.Format(CultureInfo.InvariantCulture, " color {0:0.##},{1:0.##},{2:0.##},{3:0.##}", it.Color.r, it.Color.g, it.Color.b, it.Color.a));
                if (it.What != null) sb.Append(it.Kind == "text" || it.Kind == "label" || it.Kind == "button" || it.Kind == "box" ? " \"" : " ").Append(it.What.Replace("\n", "\\n")).Append(it.Kind == "text" || it.Kind == "label" || it.Kind == "button" || it.Kind == "box" ? "\"" : "");
                sb.Append('\n');
            }
            return sb.ToString();
        }
    }
}
