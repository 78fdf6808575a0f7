// Stand-in for Unity's UnityEngine.EventSystems: the pointer of the input script (finger 0 / left mouse button) is
// cast onto the uGUI graphics of the active canvases each frame, and the handler interfaces up the hierarchy get
// pointer down, up, click and drag events, as Unity's EventSystem with a standalone input module sends them (the
// host's "press" sends a tap's to a given object).
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        internal GameObject m_Press;
        internal GameObject m_Drag;
        internal bool m_Dragging;
    }

    public abstract class UIBehaviour : MonoBehaviour
    {
        internal bool IsActive() { return isActiveAndEnabled; }
    }

    public class StandaloneInputModule : UIBehaviour
    {
        public string submitButton { get; set; } = "Submit";
    }

    public class EventSystem : UIBehaviour
    {
        const float DragThreshold = 10f;
        static GameObject s_Selected;
        static PointerEventData s_Pointer;
        static Vector2 s_LastPosition;
        static GameObject s_PressTarget;
        static int s_PressFrame;

        public GameObject currentSelectedGameObject { get { return s_Selected; } }

        internal static void Select(GameObject selected, BaseEventData data)
        {
            if (selected == s_Selected) return;
            s_Selected = selected;
            Execute<ISelectHandler>(selected, h => h.OnSelect(data));
        }

        // Calls the handler on every active component of the target that implements it.
        static void Execute<T>(GameObject target, Action<T> call)
        {
            if (target == null || !target.activeInHierarchy) return;
            foreach (Component c in target.m_Components.ToArray())
            {
                if (!(c is T) || c.m_Destroyed) continue;
                Behaviour b = c as Behaviour;
                if (b != null && !b.isActiveAndEnabled) continue;
                try { call((T)(object)c); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        static GameObject Handler<T>(GameObject root)
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                foreach (Component c in t.gameObject.m_Components)
                {
                    Behaviour b = c as Behaviour;
                    if (c is T && !c.m_Destroyed && (b == null || b.isActiveAndEnabled)) return t.gameObject;
                }
            }
            return null;
        }

        static GameObject Raycast(Vector2 position)
        {
            List<UI.Graphic> hits = UI.Graphic.RaycastAll(position, null);
            return hits.Count > 0 ? hits[hits.Count - 1].gameObject : null;
        }

        static bool On() { return Runtime.Behaviours().Exists(b => b is EventSystem && b.isActiveAndEnabled && !b.m_Destroyed); }

        // The host's "press": the pointer goes down on target at this frame and up on it at the next, at the centre of
        // its rectangle, whatever the raycast would hit there; the events then go as for a tap.
        public static void Press(GameObject target)
        {
            if (!On()) throw new InvalidOperationException("no event system is on: uGUI takes no touch now");
            Canvas.FitRootCanvases();
            s_PressTarget = target;
            s_PressFrame = Time.frameCount;
        }

        static Vector2 Centre(GameObject go)
        {
            Vector3[] c = new Vector3[4];
            ((RectTransform)go.transform).GetWorldCorners(c);
            return new Vector2((c[0].x + c[2].x) * 0.5f, (c[0].y + c[2].y) * 0.5f);
        }

        // One frame of the pointer: down, drag, up and click on the topmost graphic (or the host's pressed target).
        internal static void Dispatch()
        {
            // No events without an enabled event system, as in Unity.
            GameObject pressed = s_PressTarget;
            if (!On())
            {
                s_Pointer = null;
                s_PressTarget = null;
                return;
            }
            Canvas.FitRootCanvases();
            Vector2 pos = pressed != null ? Centre(pressed) : Input.mousePosition;
            if (Input.PointerDown || pressed != null && s_PressFrame == Time.frameCount)
            {
                GameObject hit = pressed ?? Raycast(pos);
                PointerEventData e = new PointerEventData(null);
                e.position = pos;
                e.pressPosition = pos;
                GameObject down = Handler<IPointerDownHandler>(hit);
                Execute<IPointerDownHandler>(down, h => h.OnPointerDown(e));
                e.m_Press = down ?? Handler<IPointerClickHandler>(hit);
                e.m_Drag = Handler<IDragHandler>(hit);
                if (e.m_Press == null || Handler<ISelectHandler>(e.m_Press) != e.m_Press) s_Selected = null;
                s_Pointer = e;
                s_LastPosition = pos;
            }
            PointerEventData p = s_Pointer;
            if (p == null) return;
            p.delta = pos - s_LastPosition;
            p.position = pos;
            s_LastPosition = pos;
            if (p.m_Drag != null && !p.m_Dragging && Vector2.Distance(p.position, p.pressPosition) >= DragThreshold)
            {
                p.m_Dragging = true;
                Execute<IBeginDragHandler>(p.m_Drag, h => h.OnBeginDrag(p));
            }
            if (p.m_Dragging && p.delta != Vector2.zero) Execute<IDragHandler>(p.m_Drag, h => h.OnDrag(p));
            if (!Input.PointerUp && (pressed == null || s_PressFrame == Time.frameCount)) return;
            s_PressTarget = null;
            Execute<IPointerUpHandler>(p.m_Press, h => h.OnPointerUp(p));
            GameObject click = Handler<IPointerClickHandler>(pressed ?? Raycast(pos));
            if (p.m_Press != null && p.m_Press == click && !p.m_Dragging) Execute<IPointerClickHandler>(click, h => h.OnPointerClick(p));
            if (p.m_Dragging) Execute<IEndDragHandler>(p.m_Drag, h => h.OnEndDrag(p));
            s_Pointer = null;
        }
    }
}
