// Stand-in for Unity's input devices (UnityEngine.Input, Touch, TouchPhase, KeyCode, TouchScreenKeyboard): the
// input is a script of timed events that the host names (PlayerLoop.Init), replayed frame by frame into touches,
// the mouse, keys, virtual buttons, the mouse events of OnGUI and the uGUI pointer.
//
// Input script: one event per line, "FRAME VERB ARGS..."; '#' starts a comment, blank lines are skipped.
// FRAME is the frame number (Time.frameCount; the first Frame() is frame 1). X Y are screen pixels with the
// origin at the top left, as PlayerLoop.FrameText() prints them.
//   down X Y              mouse button 0 pressed at X,Y; it stays held until "up"
//   move X Y              the pointer moves to X,Y (a drag while a button is held)
//   up X Y                mouse button 0 released at X,Y
//   tap X Y               "down X Y" at FRAME and "up X Y" at FRAME+1
//   mouse B down|up X Y   mouse button B (0 left, 1 right, 2 middle) pressed or released
//   touch ID PHASE X Y    finger ID; PHASE is began, moved, stationary, ended or canceled. A finger that began
//                         stays (stationary) until it ends. Finger 0 also drives mouse button 0, as on a phone.
//   key NAME              key NAME (a KeyCode name: Escape, Alpha1, UpArrow, JoystickButton0...) pressed at
//                         FRAME, released at FRAME+1; "keydown NAME" and "keyup NAME" press or release it alone
//   button NAME           virtual button NAME pressed at FRAME, released at FRAME+1 (Input.GetButtonUp)
//   text WORDS...         typed text: the open TouchScreenKeyboard gets it and is done, or else the focused
//                         InputField gets it (the pointer's down on an InputField focuses it and opens the keyboard)
// Any other verb goes to Input.HostVerb, which the host may set for verbs of its own (see host/Program.cs); a verb
// nobody takes is an error at its frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Escape = 27, Alpha1 = 49, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        JoystickButton0 = 330, JoystickButton1 = 331, JoystickButton2 = 332, JoystickButton6 = 336, JoystickButton8 = 338,
        JoystickButton9 = 339,
    }

    public sealed class Input
    {
        struct ScriptEvent
        {
            public int Frame;
            public string Verb;
            public string[] Args;
            public string Rest;
        }

        static readonly List<ScriptEvent> s_Script = new List<ScriptEvent>();
        static int s_Next;
        static readonly bool[] s_Held = new bool[3], s_Down = new bool[3], s_Up = new bool[3];
        static Vector2 s_Mouse;                 // Unity screen space (origin bottom left)
        static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>(), s_KeysDown = new HashSet<KeyCode>(), s_KeysUp = new HashSet<KeyCode>();
        static readonly HashSet<string> s_ButtonsUp = new HashSet<string>();
        static readonly SortedDictionary<int, Touch> s_Touches = new SortedDictionary<int, Touch>();
        static List<Event> s_GuiEvents = new List<Event>();

        // The host's own script verbs, called at the event's frame with the verb and its arguments; false: not one.
        public static Func<string, string[], bool> HostVerb;

        internal static void LoadScript(string path)
        {
            s_Script.Clear();
            s_Next = 0;
            if (path == null) return;
            int n = 0;
            foreach (string raw in File.ReadAllLines(path))
            {
                n++;
                string line = raw;
                int hash = line.IndexOf('#');
                if (hash >= 0) line = line.Substring(0, hash);
                line = line.Trim();
                if (line.Length == 0) continue;
                string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                int frame;
                if (parts.Length < 2 || !int.TryParse(parts[0], out frame)) throw new FormatException(path + ":" + n + ": expected FRAME VERB ARGS");
                string verb = parts[1].ToLowerInvariant();
                string[] args = new string[parts.Length - 2];
                Array.Copy(parts, 2, args, 0, args.Length);
                int verbAt = line.IndexOf(parts[1], parts[0].Length, StringComparison.Ordinal);
                string rest = line.Substring(verbAt + parts[1].Length).Trim();
                switch (verb)
                {
                    case "tap":
                        Add(frame, "down", args, rest);
                        Add(frame + 1, "up", args, rest);
                        break;
                    case "key":
                        Add(frame, "keydown", args, rest);
                        Add(frame + 1, "keyup", args, rest);
                        break;
                    case "button":
                        Add(frame, "buttondown", args, rest);
                        Add(frame + 1, "buttonup", args, rest);
                        break;
                    default:
                        Add(frame, verb, args, rest);
                        break;
                }
            }
            s_Script.Sort((a, b) => a.Frame.CompareTo(b.Frame));
        }

        static void Add(int frame, string verb, string[] args, string rest)
        {
            ScriptEvent e = new ScriptEvent();
            e.Frame = frame;
            e.Verb = verb;
            e.Args = args;
            e.Rest = rest;
            s_Script.Add(e);
        }

        static float Num(string[] a, int i) { return float.Parse(a[i], CultureInfo.InvariantCulture); }

        // Script positions are top-left; Unity's screen space is bottom-left.
        static Vector2 ScreenPos(string[] a, int i) { return new Vector2(Num(a, i), Screen.height - Num(a, i + 1)); }

        internal static void BeginFrame()
        {
            for (int i = 0; i < 3; i++) { s_Down[i] = false; s_Up[i] = false; }
            s_KeysDown.Clear();
            s_KeysUp.Clear();
            s_ButtonsUp.Clear();
            s_GuiEvents = new List<Event>();
            foreach (int id in new List<int>(s_Touches.Keys))
            {
                Touch t = s_Touches[id];
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) { s_Touches.Remove(id); continue; }
                t.phase = TouchPhase.Stationary;
                t.deltaPosition = Vector2.zero;
                s_Touches[id] = t;
            }
            while (s_Next < s_Script.Count && s_Script[s_Next].Frame <= Time.frameCount)
            {
                ScriptEvent e = s_Script[s_Next++];
                try { Apply(e); }
                catch (Exception ex) { Debug.LogError("input script, frame " + e.Frame + " " + e.Verb + ": " + ex.Message); }
            }
        }

        static void Apply(ScriptEvent e)
        {
            string[] a = e.Args;
            switch (e.Verb)
            {
                case "down": Press(0, ScreenPos(a, 0)); break;
                case "up": Release(0, ScreenPos(a, 0)); break;
                case "move": MoveTo(ScreenPos(a, 0)); break;
                case "mouse":
                    if (a[1].ToLowerInvariant() == "down") Press(int.Parse(a[0]), ScreenPos(a, 2));
                    else Release(int.Parse(a[0]), ScreenPos(a, 2));
                    break;
                case "touch": ApplyTouch(int.Parse(a[0]), (TouchPhase)Enum.Parse(typeof(TouchPhase), a[1], true), ScreenPos(a, 2)); break;
                case "keydown": KeyEvent(ParseKey(a[0]), true); break;
                case "keyup": KeyEvent(ParseKey(a[0]), false); break;
                case "buttondown": break;
                case "buttonup": s_ButtonsUp.Add(a[0]); break;
                case "text": TypeText(e.Rest); break;
                default:
                    if (HostVerb == null || !HostVerb(e.Verb, a)) throw new FormatException("unknown verb");
                    break;
            }
        }

        static void Press(int button, Vector2 pos)
        {
            MoveTo(pos);
            s_Held[button] = true;
            s_Down[button] = true;
            GuiEvent(EventType.MouseDown, button, Vector2.zero);
        }

        static void Release(int button, Vector2 pos)
        {
            MoveTo(pos);
            s_Held[button] = false;
            s_Up[button] = true;
            GuiEvent(EventType.MouseUp, button, Vector2.zero);
        }

        static void MoveTo(Vector2 pos)
        {
            Vector2 delta = pos - s_Mouse;
            s_Mouse = pos;
            if (delta == Vector2.zero) return;
            int held = Array.IndexOf(s_Held, true);
            GuiEvent(held >= 0 ? EventType.MouseDrag : EventType.MouseMove, Math.Max(held, 0), new Vector2(delta.x, -delta.y));
        }

        static void GuiEvent(EventType type, int button, Vector2 guiDelta)
        {
            Event ev = new Event(type);
            ev.button = button;
            ev.mousePosition = new Vector2(s_Mouse.x, Screen.height - s_Mouse.y);
            ev.delta = guiDelta;
            s_GuiEvents.Add(ev);
        }

        static void ApplyTouch(int id, TouchPhase phase, Vector2 pos)
        {
            Touch t;
            bool known = s_Touches.TryGetValue(id, out t);
            t.fingerId = id;
            t.deltaPosition = known ? pos - t.position : Vector2.zero;
            t.position = pos;
            t.phase = phase;
            s_Touches[id] = t;
            if (id != 0) return;
            if (phase == TouchPhase.Began) Press(0, pos);
            else if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled) Release(0, pos);
            else MoveTo(pos);
        }

        static KeyCode ParseKey(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

        static void KeyEvent(KeyCode key, bool down)
        {
            if (down) { s_Keys.Add(key); s_KeysDown.Add(key); }
            else { s_Keys.Remove(key); s_KeysUp.Add(key); }
        }

        static void TypeText(string text)
        {
            TouchScreenKeyboard kb = TouchScreenKeyboard.s_Open;
            if (kb != null && kb.active)
            {
                kb.text = text;
                kb.m_Done = true;
                kb.active = false;
            }
            UI.InputField.TypeIntoFocused(text);
        }

        internal static List<Event> TakeGuiEvents() { return s_GuiEvents; }

        // The uGUI pointer: finger 0 or the left mouse button.
        internal static bool PointerDown { get { return s_Down[0]; } }
        internal static bool PointerUp { get { return s_Up[0]; } }
        internal static bool PointerHeld { get { return s_Held[0]; } }

        public static Vector3 mousePosition { get { return new Vector3(s_Mouse.x, s_Mouse.y, 0f); } }
        public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && s_Down[button]; }
        public static bool GetMouseButtonUp(int button) { return button >= 0 && button < 3 && s_Up[button]; }
        public static int touchCount { get { return s_Touches.Count; } }
        public static Touch[] touches { get { return new List<Touch>(s_Touches.Values).ToArray(); } }

        public static Touch GetTouch(int index)
        {
            Touch[] all = touches;
            if (index < 0 || index >= all.Length) throw new ArgumentException("Index out of bounds.");
            return all[index];
        }

        public static bool GetKey(KeyCode key) { return s_Keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_KeysUp.Contains(key); }
        public static bool GetButtonUp(string buttonName) { return s_ButtonsUp.Contains(buttonName); }

        // There is no stick: every axis rests at 0.
        public static float GetAxis(string axisName) { return 0f; }
    }

    public enum TouchScreenKeyboardType { Default = 0, EmailAddress = 7 }

    // The on-screen keyboard: the input script's "text" events type into the open one.
    public class TouchScreenKeyboard
    {
        internal static TouchScreenKeyboard s_Open;
        internal bool m_Done;

        TouchScreenKeyboard(string text) { this.text = text; active = true; }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure) { return Open(text, keyboardType, autocorrection, multiline, secure, false, ""); }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
        {
            s_Open = new TouchScreenKeyboard(text ?? "");
            return s_Open;
        }

        public string text { get; set; }
        public bool active { get; set; }
        public bool done { get { return m_Done; } }
        public bool wasCanceled { get { return false; } }
    }
}
