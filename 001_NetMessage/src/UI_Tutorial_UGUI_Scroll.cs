/*
 * Tutorial step for scrolling. It takes pointer events itself and relays them to the ScrollRect
 * found by raycasting under the pointer, so the list below scrolls while the tutorial stays on
 * top. Each handler first requires the pointer to be inside the touch area and off the skip and
 * setting buttons. A release with no drag in between counts as a tap and goes through OnTouch; on
 * drag steps, motion in the wrong direction is not relayed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UI_Tutorial_UGUI_Scroll : UI_Tutorial_UGUI ,  IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    public ScrollRect		_parentScroll;
    /// <summary>
    /// Set by OnDrag and cleared on release and in Initalize; it tells a tap from a drag. It is a
    /// separate field from the base class's private one of the same name.
    /// </summary>
    private bool			m_bIsDrag;

    public override void Initalize(TutorialDataInfo data)
    {
        base.Initalize(data);
        m_bIsDrag = false;
    }

    public bool CheckPointerEnd()
    {
        return true;
    }

	//====================================================================================
	// Virtual
	//====================================================================================
    protected override void OnTutorialUpdate()
    {
        // No per-frame input here; the pointer handlers do all the work.
        if (UIManager.Instance.GetLastUIBase() != this)
            return;
    }

    public void OnPointerDown (PointerEventData eventData)
    {
        if (RectTransformUtility.RectangleContainsScreenPoint(m_TouchRect, eventData.position, UIManager.Instance.uicamera) == false)
            return;

        if (IsIgnoreBtn(eventData.position) == true)
            return;


        List<RaycastResult> results = new List<RaycastResult>();
        UIManager.Instance.Raycaster.Raycast(eventData, results);
        // Takes the first raycast hit that has a ScrollRect; when none matches, Find returns a
        // default RaycastResult whose gameObject is null, which the next check catches.
        RaycastResult result = results.Find(rx => rx.gameObject.GetComponent<ScrollRect>() != null);
        if (result.gameObject == null)
            return;

        _parentScroll = result.gameObject.GetComponent<ScrollRect>();
        if ( _parentScroll == null )
        {
             Debug.LogError("Not ScrollRect");
            return;
        }

        // Starts the scroll's drag with this press so later OnDrag calls can move it.
        _parentScroll.OnBeginDrag(eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (RectTransformUtility.RectangleContainsScreenPoint(m_TouchRect, eventData.position, UIManager.Instance.uicamera) == false)
            return;

        if (IsIgnoreBtn(eventData.position) == true)
            return;


        List<RaycastResult> results = new List<RaycastResult>();
        UIManager.Instance.Raycaster.Raycast(eventData, results);
        RaycastResult result = results.Find(rx => rx.gameObject.GetComponent<ScrollRect>() != null);
        if (result.gameObject == null)
            return;

        _parentScroll = result.gameObject.GetComponent<ScrollRect>();
        if (_parentScroll == null)
        {
            Debug.LogError("Not ScrollRect");
            return;
        }

        // No drag since the press means a tap, handled like a base touch; the scroll's drag is
        // ended either way.
        if ( m_bIsDrag == false )
        {
            OnTouch(eventData.position);
        }

        m_bIsDrag = false;
        _parentScroll.OnEndDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (RectTransformUtility.RectangleContainsScreenPoint(m_TouchRect, eventData.position, UIManager.Instance.uicamera) == false)
            return;

        if (IsIgnoreBtn(eventData.position) == true)
            return;


        List<RaycastResult> results = new List<RaycastResult>();
        UIManager.Instance.Raycaster.Raycast(eventData, results);
        RaycastResult result = results.Find(rx => rx.gameObject.GetComponent<ScrollRect>() != null);
        if (result.gameObject == null)
            return;

        _parentScroll = result.gameObject.GetComponent<ScrollRect>();
        if (_parentScroll == null)
        {
            Debug.LogError("Not ScrollRect");
            return;
        }
        m_bIsDrag = true;


        // Example: on a DRAG_LEFT step, a pointer right of the press point (pressPosition.x <
        // position.x) is dropped, so the list only follows leftward drags; DRAG_RIGHT is the
        // mirror case.
        if (eventData.pressPosition.x < eventData.position.x
            && m_tutorialData.m_EventType == TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_DRAG_LEFT)
        {
            return;
        }
        else if (eventData.pressPosition.x > eventData.position.x
            && m_tutorialData.m_EventType == TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_DRAG_RIGHT)
        {
            return;
        }

        _parentScroll.OnDrag(eventData);
    }
}
