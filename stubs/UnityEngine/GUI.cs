// Stand-in for Unity's immediate-mode GUI (UnityEngine.Event, EventType, GUI, GUILayout, GUIStyle, GUISkin,
// GUIContent, TextAnchor, FontStyle, RectOffset): OnGUI runs once per input event and for Layout and Repaint;
// in Repaint, labels, boxes, buttons and textures go to the frame's draw record. GUI.Button answers true on a
// mouse release inside it. Text size is estimated from the font size (there are no fonts here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum EventType
    {
        MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7,
        Layout = 8, DragUpdated = 9, DragPerform = 10, Ignore = 11, Used = 12, ValidateCommand = 13, ExecuteCommand = 14,
        DragExited = 15, ContextClick = 16, MouseEnterWindow = 20, MouseLeaveWindow = 21,
        // Unity 4 names.
        mouseDown = 0,
        mouseUp = 1,
        mouseMove = 2,
        mouseDrag = 3,
        keyDown = 4,
        keyUp = 5,
        repaint = 7,
        layout = 8,
        used = 12,
    }

    [Flags]
    public enum EventModifiers { None = 0, Shift = 1, Control = 2, Alt = 4, Command = 8, Numeric = 16, CapsLock = 32, FunctionKey = 64 }

    public sealed class Event
    {
        internal static Event s_Current;

        public Event() { }
        public Event(Event other) { type = other.type; mousePosition = other.mousePosition; delta = other.delta; button = other.button; keyCode = other.keyCode; character = other.character; clickCount = other.clickCount; modifiers = other.modifiers; }
        internal Event(EventType type) { this.type = type; }

        public static Event current { get { return s_Current; } set { s_Current = value; } }

        public EventType type { get; set; }
        public EventType rawType { get { return type; } }
        public Vector2 mousePosition { get; set; }
        public Vector2 delta { get; set; }
        public int button { get; set; }
        public int clickCount { get; set; }
        public KeyCode keyCode { get; set; }
        public char character { get; set; }
        public EventModifiers modifiers { get; set; }
        public string commandName { get; set; }
        public bool shift { get { return (modifiers & EventModifiers.Shift) != 0; } }
        public bool control { get { return (modifiers & EventModifiers.Control) != 0; } }
        public bool alt { get { return (modifiers & EventModifiers.Alt) != 0; } }
        public bool command { get { return (modifiers & EventModifiers.Command) != 0; } }
        public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseMove || type == EventType.MouseDrag; } }
        public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }

        public void Use() { type = EventType.Used; }
    }

    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum TextAlignment { Left = 0, Center = 1, Right = 2 }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
    public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }
    public enum TextClipping { Overflow = 0, Clip = 1 }
    public enum ImagePosition { ImageLeft = 0, ImageAbove = 1, ImageOnly = 2, TextOnly = 3 }

    [Serializable]
    public class RectOffset
    {
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }

        public int left { get; set; }
        public int right { get; set; }
        public int top { get; set; }
        public int bottom { get; set; }
        public int horizontal { get { return left + right; } }
        public int vertical { get { return top + bottom; } }

        public Rect Add(Rect rect) { return new Rect(rect.x - left, rect.y - top, rect.width + horizontal, rect.height + vertical); }
        public Rect Remove(Rect rect) { return new Rect(rect.x + left, rect.y + top, rect.width - horizontal, rect.height - vertical); }
    }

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
        public GUIContent(string text) : this(text, null, "") { }
        public GUIContent(Texture image) : this("", image, "") { }
        public GUIContent(string text, Texture image) : this(text, image, "") { }
        public GUIContent(string text, string tooltip) : this(text, null, tooltip) { }
        public GUIContent(Texture image, string tooltip) : this("", image, tooltip) { }
        public GUIContent(string text, Texture image, string tooltip) { this.text = text; this.image = image; this.tooltip = tooltip; }
        public GUIContent(GUIContent src) : this(src.text, src.image, src.tooltip) { }

        public string text { get; set; }
        public Texture image { get; set; }
        public string tooltip { get; set; }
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
            name = other.name;
            normal = Copy(other.normal);
            hover = Copy(other.hover);
            active = Copy(other.active);
            focused = Copy(other.focused);
            font = other.font;
            fontSize = other.fontSize;
            fontStyle = other.fontStyle;
            alignment = other.alignment;
            wordWrap = other.wordWrap;
            richText = other.richText;
            clipping = other.clipping;
            imagePosition = other.imagePosition;
            fixedWidth = other.fixedWidth;
            fixedHeight = other.fixedHeight;
            stretchWidth = other.stretchWidth;
            stretchHeight = other.stretchHeight;
            contentOffset = other.contentOffset;
            padding = new RectOffset(other.padding.left, other.padding.right, other.padding.top, other.padding.bottom);
            margin = new RectOffset(other.margin.left, other.margin.right, other.margin.top, other.margin.bottom);
            border = new RectOffset(other.border.left, other.border.right, other.border.top, other.border.bottom);
        }

        static GUIStyleState Copy(GUIStyleState s)
        {
            GUIStyleState c = new GUIStyleState();
            c.background = s.background;
            c.textColor = s.textColor;
            return c;
        }

        public static GUIStyle none { get { return new GUIStyle(); } }

        public string name { get; set; } = "";
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState hover { get; set; } = new GUIStyleState();
        public GUIStyleState active { get; set; } = new GUIStyleState();
        public GUIStyleState focused { get; set; } = new GUIStyleState();
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }
        public bool richText { get; set; }
        public TextClipping clipping { get; set; }
        public ImagePosition imagePosition { get; set; }
        public float fixedWidth { get; set; }
        public float fixedHeight { get; set; }
        public bool stretchWidth { get; set; } = true;
        public bool stretchHeight { get; set; }
        public Vector2 contentOffset { get; set; }
        public RectOffset padding { get; set; } = new RectOffset();
        public RectOffset margin { get; set; } = new RectOffset();
        public RectOffset border { get; set; } = new RectOffset();
        public float lineHeight { get { return Mathf.Ceil((fontSize > 0 ? fontSize : 13) * 1.2f); } }

        public Vector2 CalcSize(GUIContent content)
        {
            Vector2 s = TextMetrics.Size(content != null ? content.text : "", fontSize);
            if (content != null && content.image != null)
            {
                s.x += content.image.width;
                s.y = Mathf.Max(s.y, content.image.height);
            }
            return new Vector2(s.x + padding.horizontal, s.y + padding.vertical);
        }

        public float CalcHeight(GUIContent content, float width)
        {
            return TextMetrics.Height(content != null ? content.text : "", fontSize, width - padding.horizontal, wordWrap) + padding.vertical;
        }

        public void CalcMinMaxWidth(GUIContent content, out float minWidth, out float maxWidth)
        {
            minWidth = maxWidth = CalcSize(content).x;
        }

        public static implicit operator GUIStyle(string str) { GUIStyle s = new GUIStyle(); s.name = str; return s; }
    }

    public sealed class GUISkin : ScriptableObject
    {
        public Font font { get; set; }
        public GUIStyle box { get; set; } = new GUIStyle();
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle textField { get; set; } = new GUIStyle();
        public GUIStyle textArea { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle toggle { get; set; } = new GUIStyle();
        public GUIStyle window { get; set; } = new GUIStyle();
        public GUIStyle horizontalSlider { get; set; } = new GUIStyle();
        public GUIStyle horizontalSliderThumb { get; set; } = new GUIStyle();
        public GUIStyle verticalSlider { get; set; } = new GUIStyle();
        public GUIStyle verticalSliderThumb { get; set; } = new GUIStyle();
        public GUIStyle horizontalScrollbar { get; set; } = new GUIStyle();
        public GUIStyle verticalScrollbar { get; set; } = new GUIStyle();
        public GUIStyle scrollView { get; set; } = new GUIStyle();
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
    }

    public sealed class GUILayoutOption
    {
        internal GUILayoutOption() { }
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
            set { s_Skin = value; }
        }

        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static bool changed { get; set; }
        public static int depth { get; set; }
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        internal static void BeginPass()
        {
            s_Groups.Clear();
            s_Offset = Vector2.zero;
            s_LayoutY = 0f;
            matrix = Matrix4x4.identity;
            color = Color.white;
            enabled = true;
        }

        static bool Repainting { get { return Event.current != null && Event.current.type == EventType.Repaint; } }

        static Rect Place(Rect position)
        {
            Vector3 p = matrix.MultiplyPoint(new Vector3(position.x + s_Offset.x, position.y + s_Offset.y, 0f));
            Vector3 q = matrix.MultiplyPoint(new Vector3(position.xMax + s_Offset.x, position.yMax + s_Offset.y, 0f));
            return Rect.MinMaxRect(Mathf.Min(p.x, q.x), Mathf.Min(p.y, q.y), Mathf.Max(p.x, q.x), Mathf.Max(p.y, q.y));
        }

        internal static void Record(string kind, Rect position, GUIContent content)
        {
            if (!Repainting) return;
            string what = content.text;
            if (string.IsNullOrEmpty(what) && content.image != null) what = "[" + content.image.name + "]";
            else if (content.image != null) what += " [" + content.image.name + "]";
            FrameDraw.Gui(kind, what, Place(position), color * contentColor);
        }

        public static void Label(Rect position, string text) { Label(position, new GUIContent(text), skin.label); }
        public static void Label(Rect position, Texture image) { Label(position, new GUIContent(image), skin.label); }
        public static void Label(Rect position, GUIContent content) { Label(position, content, skin.label); }
        public static void Label(Rect position, string text, GUIStyle style) { Label(position, new GUIContent(text), style); }
        public static void Label(Rect position, Texture image, GUIStyle style) { Label(position, new GUIContent(image), style); }
        public static void Label(Rect position, GUIContent content, GUIStyle style) { Record("label", position, content); }

        public static void Box(Rect position, string text) { Box(position, new GUIContent(text), skin.box); }
        public static void Box(Rect position, Texture image) { Box(position, new GUIContent(image), skin.box); }
        public static void Box(Rect position, GUIContent content) { Box(position, content, skin.box); }
        public static void Box(Rect position, string text, GUIStyle style) { Box(position, new GUIContent(text), style); }
        public static void Box(Rect position, Texture image, GUIStyle style) { Box(position, new GUIContent(image), style); }
        public static void Box(Rect position, GUIContent content, GUIStyle style) { Record("box", position, content); }

        public static bool Button(Rect position, string text) { return Button(position, new GUIContent(text), skin.button); }
        public static bool Button(Rect position, Texture image) { return Button(position, new GUIContent(image), skin.button); }
        public static bool Button(Rect position, GUIContent content) { return Button(position, content, skin.button); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, new GUIContent(text), style); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, new GUIContent(image), style); }

        public static bool Button(Rect position, GUIContent content, GUIStyle style)
        {
            Record("button", position, content);
            Event e = Event.current;
            if (e == null || e.type != EventType.MouseUp || e.button != 0 || !enabled) return false;
            if (!Place(position).Contains(e.mousePosition)) return false;
            e.Use();
            return true;
        }

        public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill, true, 0f); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image, scaleMode, true, 0f); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image, scaleMode, alphaBlend, 0f); }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
        {
            if (image != null && Repainting) FrameDraw.Gui("texture", image.name, Place(position), color);
        }

        public static void BeginGroup(Rect position) { BeginGroup(position, GUIContent.none, GUIStyle.none); }
        public static void BeginGroup(Rect position, string text) { BeginGroup(position, new GUIContent(text), GUIStyle.none); }
        public static void BeginGroup(Rect position, GUIStyle style) { BeginGroup(position, GUIContent.none, style); }

        public static void BeginGroup(Rect position, GUIContent content, GUIStyle style)
        {
            if (!string.IsNullOrEmpty(content.text) || content.image != null) Record("box", position, content);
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
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
        public static GUILayoutOption MinWidth(float minWidth) { return new GUILayoutOption(); }
        public static GUILayoutOption MaxWidth(float maxWidth) { return new GUILayoutOption(); }
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }

        public static void Label(string text, params GUILayoutOption[] options) { Label(new GUIContent(text), GUI.skin.label, options); }
        public static void Label(Texture image, params GUILayoutOption[] options) { Label(new GUIContent(image), GUI.skin.label, options); }
        public static void Label(GUIContent content, params GUILayoutOption[] options) { Label(content, GUI.skin.label, options); }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { Label(new GUIContent(text), style, options); }
        public static void Label(Texture image, GUIStyle style, params GUILayoutOption[] options) { Label(new GUIContent(image), style, options); }

        public static void Label(GUIContent content, GUIStyle style, params GUILayoutOption[] options)
        {
            Vector2 size = style.CalcSize(content);
            GUI.Record("label", new Rect(0f, GUI.s_LayoutY, size.x, size.y), content);
            GUI.s_LayoutY += size.y;
        }
    }
}
