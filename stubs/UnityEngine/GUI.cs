// Stand-in for Unity's immediate-mode GUI (UnityEngine.Event, EventType, GUI, GUILayout, GUIStyle, GUISkin,
// GUIContent, TextAnchor, FontStyle): OnGUI runs once per mouse event of the input and then for Layout and
// Repaint; in Repaint, labels, boxes and buttons go to the frame's draw record. GUI.Button answers true on a mouse
// release inside it. Text size is estimated from the font size (there are no fonts here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum EventType
    {
        MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, Repaint = 7, Layout = 8, Used = 12,
        // Unity 4 names.
        mouseDown = 0, mouseUp = 1, mouseDrag = 3,
    }

    public sealed class Event
    {
        internal static Event s_Current;

        internal Event(EventType type) { this.type = type; }

        public static Event current { get { return s_Current; } }

        public EventType type { get; set; }
        public Vector2 mousePosition { get; set; }
        public Vector2 delta { get; set; }
        public int button { get; set; }
        public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseMove || type == EventType.MouseDrag; } }

        public void Use() { type = EventType.Used; }
    }

    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum TextAlignment { Left = 0, Center = 1, Right = 2 }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
    public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }

    // Estimated text size: no fonts here, so each character is half the font size wide.
    internal static class TextMetrics
    {
        internal static Vector2 Size(string text, int fontSize)
        {
            if (fontSize <= 0) fontSize = 13;
            if (string.IsNullOrEmpty(text)) return new Vector2(0f, Mathf.Ceil(fontSize * 1.2f));
            string[] lines = text.Split('\n');
            int longest = 0;
            foreach (string l in lines) longest = Math.Max(longest, l.Length);
            return new Vector2(Mathf.Ceil(longest * fontSize * 0.5f), Mathf.Ceil(lines.Length * fontSize * 1.2f));
        }

        internal static float Height(string text, int fontSize, float width, bool wrap)
        {
            if (fontSize <= 0) fontSize = 13;
            Vector2 s = Size(text, fontSize);
            if (!wrap || width <= 0f || s.x <= width) return s.y;
            return Mathf.Ceil(s.x / width) * Mathf.Ceil(fontSize * 1.2f);
        }
    }

    public class GUIContent
    {
        public static GUIContent none = new GUIContent("");

        public GUIContent() : this("") { }
        public GUIContent(string text) { this.text = text; }

        public string text { get; set; }
    }

    public sealed class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; } = Color.black;
    }

    public sealed class GUIStyle
    {
        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            normal.background = other.normal.background;
            normal.textColor = other.normal.textColor;
            font = other.font;
            fontSize = other.fontSize;
            fontStyle = other.fontStyle;
            alignment = other.alignment;
            wordWrap = other.wordWrap;
            richText = other.richText;
        }

        public static GUIStyle none { get { return new GUIStyle(); } }

        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }
        public bool richText { get; set; }

        public Vector2 CalcSize(GUIContent content) { return TextMetrics.Size(content != null ? content.text : "", fontSize); }
        public float CalcHeight(GUIContent content, float width) { return TextMetrics.Height(content != null ? content.text : "", fontSize, width, wordWrap); }
    }

    public sealed class GUISkin : Object
    {
        public Font font { get; set; }
        public GUIStyle box { get; set; } = Light();
        public GUIStyle label { get; set; } = Light();
        public GUIStyle button { get; set; } = Light();
        public GUIStyle horizontalScrollbar { get; set; } = new GUIStyle();
        public GUIStyle verticalScrollbar { get; set; } = new GUIStyle();

        // The default skin writes in white.
        static GUIStyle Light()
        {
            GUIStyle s = new GUIStyle();
            s.normal.textColor = Color.white;
            return s;
        }
    }

    public class GUI
    {
        static GUISkin s_Skin;
        static readonly Stack<Vector2> s_Groups = new Stack<Vector2>();
        static Vector2 s_Offset;
        internal static float s_LayoutY;

        public static GUISkin skin
        {
            get { if (s_Skin == null) s_Skin = new GUISkin(); return s_Skin; }
        }

        /// <summary>
        /// Only stored in this stub, so it does not order the OnGUI calls of different scripts,
        /// unlike Unity, where a script with a lower depth draws on top.
        /// </summary>
        public static int depth { get; set; }
        public static Color color { get; set; } = Color.white;

        internal static void BeginPass()
        {
            s_Groups.Clear();
            s_Offset = Vector2.zero;
            s_LayoutY = 0f;
            color = Color.white;
        }

        static Rect Place(Rect position) { return new Rect(position.x + s_Offset.x, position.y + s_Offset.y, position.width, position.height); }

        internal static void Record(string kind, Rect position, GUIContent content, GUIStyle style)
        {
            if (Event.current == null || Event.current.type != EventType.Repaint) return;
            FrameDraw.Gui(kind, content.text, Place(position), style.normal.textColor * color);
        }

        public static void Label(Rect position, string text) { Label(position, text, skin.label); }
        public static void Label(Rect position, string text, GUIStyle style) { Record("label", position, new GUIContent(text), style); }

        public static void Box(Rect position, string text) { Box(position, text, skin.box); }
        public static void Box(Rect position, string text, GUIStyle style) { Record("box", position, new GUIContent(text), style); }

        public static bool Button(Rect position, string text) { return Button(position, new GUIContent(text), skin.button); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, new GUIContent(text), style); }

        /// <summary>
        /// Here a left-button release anywhere inside the placed rectangle counts as a click, even
        /// when the press began elsewhere; Unity's button answers true only when the press also
        /// began on it.
        /// </summary>
        public static bool Button(Rect position, GUIContent content, GUIStyle style)
        {
            Record("button", position, content, style);
            Event e = Event.current;
            if (e == null || e.type != EventType.MouseUp || e.button != 0) return false;
            if (!Place(position).Contains(e.mousePosition)) return false;
            e.Use();
            return true;
        }

        public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }

        /// <summary>
        /// The scale mode is ignored in this stub, which records only the rectangle and the texture
        /// name, unlike Unity, which fits or crops the image by it.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
            if (image != null && Event.current != null && Event.current.type == EventType.Repaint) FrameDraw.Gui("texture", image.name, Place(position), color);
        }

        public static void BeginGroup(Rect position)
        {
            s_Groups.Push(s_Offset);
            s_Offset += position.position;
        }

        public static void EndGroup()
        {
            if (s_Groups.Count > 0) s_Offset = s_Groups.Pop();
        }
    }

    // Layout flows down from the top left, one control under the other.
    public class GUILayout
    {
        /// <summary>
        /// Unity's GUILayout measures controls in the Layout event and places them in Repaint; this
        /// stub places each label at once under the previous one, with no margins.
        /// </summary>
        public static void Label(string text)
        {
            GUIContent content = new GUIContent(text);
            Vector2 size = GUI.skin.label.CalcSize(content);
            GUI.Record("label", new Rect(0f, GUI.s_LayoutY, size.x, size.y), content, GUI.skin.label);
            GUI.s_LayoutY += size.y;
        }
    }
}
