// Stand-in for Unity's uGUI (UnityEngine.Canvas, CanvasGroup, RectTransformUtility and the UnityEngine.UI
// components): nothing is drawn on a screen, but every component keeps its state; Button, Toggle, Slider,
// ScrollRect and InputField answer the pointer events of EventSystems.cs and call their UnityEvents; the Text and
// Image of active canvases go to the frame's draw record. A root canvas covers the screen in screen pixels (world
// space is screen space here).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        internal bool IsRoot
        {
            get
            {
                for (Transform t = transform.parent; t != null; t = t.parent)
                {
                    foreach (Component c in t.gameObject.m_Components) if (c is Canvas && !c.m_Destroyed) return false;
                }
                return true;
            }
        }

        internal override void OnAttached() { Fit(); }

        // The root canvases of the scene's active objects.
        internal static List<Canvas> RootCanvases()
        {
            List<Canvas> list = new List<Canvas>();
            foreach (GameObject go in Runtime.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components)
                {
                    Canvas cv = c as Canvas;
                    if (cv != null && !cv.m_Destroyed && cv.enabled && cv.IsRoot) { list.Add(cv); break; }
                }
            }
            return list;
        }

        internal static void FitRootCanvases()
        {
            foreach (Canvas c in RootCanvases()) c.Fit();
        }

        // A root canvas is the screen, wherever it hangs: its centre at the screen's, its size the screen's,
        // unscaled and unrotated in the world.
        void Fit()
        {
            if (gameObject.m_IsAsset || !IsRoot) return;
            RectTransform rt = (RectTransform)transform;
            rt.anchorMin = new Vector2(0.5f, 0.5f);
            rt.anchorMax = new Vector2(0.5f, 0.5f);
            rt.pivot = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = new Vector2(Screen.width, Screen.height);
            Vector3 ps = rt.parent != null ? rt.parent.lossyScale : Vector3.one;
            rt.localScale = new Vector3(1f / ps.x, 1f / ps.y, 1f / ps.z);
            rt.rotation = Quaternion.identity;
            rt.position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
    }

    public sealed class RectTransformUtility
    {
        // World space is screen space here, with or without a camera.
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector3 local = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
            return rect.rect.Contains(local);
        }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        Color m_Color = Color.white;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        /// <summary>
        /// With nothing assigned this gives null, where Unity's Graphic.material falls back to the
        /// default material.
        /// </summary>
        public virtual Material material { get; set; }
        public RectTransform rectTransform { get { return (RectTransform)transform; } }

        // Nothing is drawn, so there is no mesh to rebuild.
        public virtual void SetVerticesDirty() { }

        // What the draw record shows for this graphic, or null for nothing.
        internal virtual string DrawDescription() { return null; }

        // The graphics under a screen point, bottom first (all canvases, or the one given).
        internal static List<Graphic> RaycastAll(Vector2 screenPoint, Canvas only)
        {
            List<Graphic> hits = new List<Graphic>();
            foreach (Canvas c in Canvas.RootCanvases())
            {
                if (only == null || c == only) Collect(c.gameObject, screenPoint, hits);
            }
            return hits;
        }

        static void Collect(GameObject go, Vector2 p, List<Graphic> hits)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component comp in go.m_Components)
            {
                Graphic gr = comp as Graphic;
                if (gr != null && !gr.m_Destroyed && gr.enabled && RectTransformUtility.RectangleContainsScreenPoint(gr.rectTransform, p, null)) hits.Add(gr);
            }
            foreach (Transform child in go.transform.m_Children) Collect(child.gameObject, p, hits);
        }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        float m_FillAmount = 1f;

        public Sprite sprite { get; set; }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }

        public void SetNativeSize()
        {
            if (sprite != null) rectTransform.sizeDelta = sprite.rect.size;
        }

        internal override string DrawDescription()
        {
            if (sprite == null) return null;
            return m_FillAmount < 1f ? sprite.name + " fill " + m_FillAmount.ToString("0.##") : sprite.name;
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }

        internal override string DrawDescription() { return texture != null ? texture.name : null; }
    }

    public class Text : MaskableGraphic
    {
        string m_Text = "";

        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; }
        public int resizeTextMaxSize { get; set; } = 40;
        public virtual float preferredWidth { get { return TextMetrics.Size(m_Text, fontSize).x; } }
        public virtual float preferredHeight { get { return TextMetrics.Height(m_Text, fontSize, rectTransform.rect.width, true); } }

        internal override string DrawDescription() { return m_Text.Length > 0 ? m_Text : null; }
    }

    public struct Navigation
    {
        public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
        public Mode mode { get; set; }
    }

    public class Selectable : UIBehaviour, IPointerDownHandler
    {
        public bool interactable { get; set; } = true;
        public Navigation navigation { get; set; } = new Navigation { mode = Navigation.Mode.Automatic };

        // A placeholder prefab's button or toggle has the blank image a prefab's has, which the pointer hits.
        internal override void OnAttached()
        {
            if (!gameObject.m_Placeholder) return;
            foreach (Component c in gameObject.m_Components) if (c is Graphic) return;
            gameObject.AddComponent<Image>();
        }

        // Interactable unless a parent CanvasGroup says otherwise.
        internal bool IsInteractable()
        {
            if (!interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (Component c in t.gameObject.m_Components)
                {
                    CanvasGroup g = c as CanvasGroup;
                    if (g != null && g.enabled && !g.interactable) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike Unity's, this ignores the pointer button and a navigation mode of None, while
        /// Unity's selects only on the left button and never when navigation is None.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable()) EventSystem.Select(gameObject, eventData);
        }

        // The enabled selectables of the active root canvases, in drawing order (the canvases in scene order, each
        // depth first), on objects holding a component of the class named or of one derived from it, or named so (a
        // prefab's object that only its name tells apart, as a top menu's buttons): what the host's "press" counts.
        public static List<Selectable> Shown(string className)
        {
            List<Selectable> list = new List<Selectable>();
            foreach (Canvas c in Canvas.RootCanvases()) CollectShown(c.gameObject, className, list);
            return list;
        }

        static void CollectShown(GameObject go, string className, List<Selectable> list)
        {
            if (!go.activeInHierarchy) return;
            Selectable found = null;
            bool holds = go.name == className;
            foreach (Component c in go.m_Components)
            {
                if (c.m_Destroyed) continue;
                Selectable s = c as Selectable;
                if (s != null && s.enabled && found == null) found = s;
                for (Type t = c.GetType(); t != null; t = t.BaseType) holds |= t.Name == className || t.FullName == className;
            }
            if (found != null && holds) list.Add(found);
            foreach (Transform child in go.transform.m_Children) CollectShown(child.gameObject, className, list);
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        /// <summary>
        /// Any pointer button clicks here, while Unity's Button answers only the left one.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable()) m_OnClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();
        ToggleGroup m_Group;
        bool m_IsOn;

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null) m_Group.m_Toggles.Remove(this);
                m_Group = value;
                if (m_Group == null) return;
                m_Group.m_Toggles.Add(this);
                if (m_IsOn && IsActive()) m_Group.NotifyToggleOn(this);
            }
        }

        // Turning on turns the group's others off; the group keeps one on.
        public bool isOn
        {
            get { return m_IsOn; }
            // The group has no allowSwitchOff here, so it always acts as Unity's does with that
            // flag off: turning the group's last toggle off turns it straight back on.
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                if (m_Group != null && IsActive() && (m_IsOn || !m_Group.AnyTogglesOn()))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable()) isOn = !isOn;
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        internal readonly List<Toggle> m_Toggles = new List<Toggle>();

        /// <summary>
        /// Unity's NotifyToggleOn throws when the toggle is not in the group, and this one does not
        /// check.
        /// </summary>
        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle t in m_Toggles.ToArray()) if (t != toggle && t != null) t.isOn = false;
        }

        internal bool AnyTogglesOn() { return m_Toggles.Exists(t => t != null && t.isOn); }
    }

    /// <summary>
    /// The slider has no onValueChanged here, so neither a drag nor setting value calls anything,
    /// while Unity's Slider invokes it whenever the value changes.
    /// </summary>
    public class Slider : Selectable, IDragHandler
    {
        float m_Value;
        float m_MinValue;
        float m_MaxValue = 1f;

        public float minValue { get { return m_MinValue; } set { m_MinValue = value; this.value = m_Value; } }
        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; this.value = m_Value; } }
        public float value { get { return m_Value; } set { m_Value = Mathf.Clamp(value, Mathf.Min(m_MinValue, m_MaxValue), Mathf.Max(m_MinValue, m_MaxValue)); } }

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            OnDrag(eventData);
        }

        // The value follows the pointer along the slider, left to right.
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            RectTransform area = (RectTransform)transform;
            Vector3 local = area.InverseTransformPoint(new Vector3(eventData.position.x, eventData.position.y, area.position.z));
            Rect r = area.rect;
            value = Mathf.LerpUnclamped(m_MinValue, m_MaxValue, Mathf.InverseLerp(r.xMin, r.xMax, local.x));
        }
    }

    /// <summary>
    /// Here too there is no onValueChanged, unlike Unity's Scrollbar, which calls its listeners
    /// when the value changes.
    /// </summary>
    public class Scrollbar : Selectable
    {
        float m_Value;

        public float value { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
    }

    public class ScrollRect : UIBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public MovementType movementType { get; set; } = MovementType.Elastic;
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        RectTransform ViewRect { get { return viewport != null ? viewport : (RectTransform)transform; } }

        // The content's rectangle in the view's space.
        Rect ContentInView()
        {
            Vector3[] c = new Vector3[4];
            content.GetWorldCorners(c);
            RectTransform view = ViewRect;
            Vector3 a = view.InverseTransformPoint(c[0]), b = view.InverseTransformPoint(c[2]);
            return Rect.MinMaxRect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y));
        }

        float GetNormalized(int axis)
        {
            if (content == null) return 0f;
            Rect cr = ContentInView(), vr = ViewRect.rect;
            float cMin = cr.min[axis], cSize = cr.size[axis], vMin = vr.min[axis], vSize = vr.size[axis];
            if (cSize <= vSize) return vMin > cMin ? 1f : 0f;
            return (vMin - cMin) / (cSize - vSize);
        }

        bool SetNormalized(float value, int axis)
        {
            if (content == null) return false;
            Rect cr = ContentInView(), vr = ViewRect.rect;
            // content smaller than the view counts as the view's size around its pivot, as Unity's bounds do
            float cMin = cr.min[axis], cSize = cr.size[axis];
            if (cSize < vr.size[axis]) { cMin -= (vr.size[axis] - cSize) * content.pivot[axis]; cSize = vr.size[axis]; }
            float delta = vr.min[axis] - value * (cSize - vr.size[axis]) - cMin;
            if (Mathf.Abs(delta) < 0.01f) return false;
            Vector3 p = content.localPosition;
            p[axis] += delta;
            content.localPosition = p;
            return true;
        }

        /// <summary>
        /// Listeners are called at once by these setters, whereas Unity's ScrollRect invokes
        /// onValueChanged from its LateUpdate after the content has moved.
        /// </summary>
        public float verticalNormalizedPosition
        {
            get { return GetNormalized(1); }
            set { if (SetNormalized(value, 1)) m_OnValueChanged.Invoke(normalizedPosition); }
        }

        public float horizontalNormalizedPosition
        {
            get { return GetNormalized(0); }
            set { if (SetNormalized(value, 0)) m_OnValueChanged.Invoke(normalizedPosition); }
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(GetNormalized(0), GetNormalized(1)); }
            set
            {
                bool moved = SetNormalized(value.x, 0);
                moved |= SetNormalized(value.y, 1);
                if (moved) m_OnValueChanged.Invoke(normalizedPosition);
            }
        }

        /// <summary>
        /// Empty here, while Unity's records where the pointer and the content start, and its
        /// OnDrag places the content from those rather than adding each step's delta.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }

        // The content follows the pointer on the allowed axes, kept inside the view unless unrestricted.
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (content == null || !IsActive()) return;
            Vector3 s = content.lossyScale;
            Vector3 old = content.localPosition, p = old;
            if (horizontal) p.x += eventData.delta.x / (s.x != 0f ? s.x : 1f);
            if (vertical) p.y += eventData.delta.y / (s.y != 0f ? s.y : 1f);
            content.localPosition = p;
            // Elastic clamps at once here, just like Clamped, whereas Unity's elastic movement
            // lets the content go past its bounds and springs it back.
            if (movementType != MovementType.Unrestricted)
            {
                if (horizontal) SetNormalized(Mathf.Clamp01(GetNormalized(0)), 0);
                if (vertical) SetNormalized(Mathf.Clamp01(GetNormalized(1)), 1);
            }
            if (content.localPosition != old) m_OnValueChanged.Invoke(new Vector2(GetNormalized(0), GetNormalized(1)));
        }
    }

    public class InputField : Selectable, IPointerClickHandler
    {
        static InputField s_Focused;
        protected TouchScreenKeyboard m_Keyboard;
        string m_Text = "";

        public int characterLimit { get; set; }

        /// <summary>
        /// Unity's InputField calls its onValueChanged listeners when the text changes, but this
        /// field has no such event.
        /// </summary>
        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                m_Text = v;
                if (m_Keyboard != null) m_Keyboard.text = v;
            }
        }

        // The pointer's down selects the field and focuses it (its click too, as in Unity); focus opens the on-screen
        // keyboard, as on a phone.
        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            OnPointerClick(eventData);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable() || s_Focused == this && m_Keyboard != null) return;
            s_Focused = this;
            m_Keyboard = TouchScreenKeyboard.Open(m_Text, TouchScreenKeyboardType.Default, true, false, false);
        }

        void EndEdit()
        {
            if (s_Focused == this) s_Focused = null;
            if (m_Keyboard != null) m_Keyboard.active = false;
            m_Keyboard = null;
        }

        // Text typed by the input script when no keyboard is open.
        internal static void TypeIntoFocused(string typed)
        {
            InputField f = s_Focused;
            if (f == null || f.m_Keyboard != null) return;
            f.text = typed;
            f.EndEdit();
        }

        // While the keyboard is open its text is the field's; when it is done, editing ends.
        protected virtual void LateUpdate()
        {
            if (m_Keyboard == null || s_Focused != this) return;
            text = m_Keyboard.text;
            if (m_Keyboard.done) EndEdit();
        }
    }

    /// <summary>
    /// No option list opens on a click here, since the class takes no pointer click and shows only
    /// the caption, while Unity's Dropdown opens its list.
    /// </summary>
    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
            public string text { get; set; }
            public Sprite image { get; set; }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        List<OptionData> m_Options = new List<OptionData>();
        int m_Value;
        DropdownEvent m_OnValueChanged = new DropdownEvent();

        public List<OptionData> options { get { return m_Options; } set { m_Options = value; Refresh(); } }
        public DropdownEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public Text captionText { get; set; }

        public int value
        {
            get { return m_Value; }
            set
            {
                int v = Mathf.Clamp(value, 0, Mathf.Max(0, m_Options.Count - 1));
                if (v == m_Value) return;
                m_Value = v;
                Refresh();
                m_OnValueChanged.Invoke(m_Value);
            }
        }

        void Refresh()
        {
            if (captionText != null) captionText.text = m_Value < m_Options.Count ? m_Options[m_Value].text ?? "" : "";
        }

        public void AddOptions(List<OptionData> options) { m_Options.AddRange(options); Refresh(); }
        public void AddOptions(List<string> options) { foreach (string s in options) m_Options.Add(new OptionData(s, null)); Refresh(); }
        public void ClearOptions() { m_Options.Clear(); m_Value = 0; Refresh(); }
    }

    public class LayoutElement : UIBehaviour
    {
        public float minWidth { get; set; } = -1f;
        public float preferredWidth { get; set; } = -1f;
        public float preferredHeight { get; set; } = -1f;
    }

    /// <summary>
    /// The layout groups here place no children, whereas Unity's arrange their children's
    /// rectangles.
    /// </summary>
    public abstract class LayoutGroup : UIBehaviour
    {
        public TextAnchor childAlignment { get; set; }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class GridLayoutGroup : LayoutGroup { }
    /// <summary>
    /// This Mask clips nothing, so graphics outside it are still hit by the pointer, while Unity's
    /// hides them and filters raycasts to its area.
    /// </summary>
    public class Mask : UIBehaviour { }
    /// <summary>
    /// The reference resolution is only kept here, while Unity's CanvasScaler scales the canvas
    /// from it.
    /// </summary>
    public class CanvasScaler : UIBehaviour
    {
        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
    }

    public class Shadow : UIBehaviour
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
    }

    public class Outline : Shadow { }

    public class GraphicRaycaster : UIBehaviour
    {
        // The graphics of this raycaster's canvas under the pointer, topmost first.
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            // Unity's GraphicRaycaster uses the canvas on its own object, skips graphics whose
            // raycastTarget is off and fills depth and distance, but this one takes the outermost
            // canvas among itself and its parents, has no raycastTarget and sets only gameObject.
            Canvas canvas = null;
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (Component c in t.gameObject.m_Components) if (c is Canvas && !c.m_Destroyed) canvas = (Canvas)c;
            }
            List<Graphic> hits = Graphic.RaycastAll(eventData.position, canvas);
            for (int i = hits.Count - 1; i >= 0; i--)
            {
                RaycastResult r = new RaycastResult();
                r.gameObject = hits[i].gameObject;
                resultAppendList.Add(r);
            }
        }
    }
}
