using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One course of the friendly-match room's course list (UI_FriendlyMatchCreateGameCourseScrollView):
/// its image, and its toggle on while it is the room's course. Drags go on to the scroll view.
/// </summary>
public class UI_FriendlyMathCreateGameCourseCell : InfinityCell, UnityEngine.EventSystems.IBeginDragHandler, UnityEngine.EventSystems.IDragHandler, UnityEngine.EventSystems.IEndDragHandler
{
    CCourseIndexEntity m_CourseDataEntity;
    int m_CoursePresetIndex;

    public bool m_bSelect = false;
    public Toggle m_Toggle;
    public Image m_ImgCourse;

    private int m_iIndex = -1;

    public bool m_bCanTouch = true;

    /// <summary>
    /// data[0] is the course preset id, data[1] the row.
    /// </summary>
    public override void SetData(params object[] data)
    {
        base.SetData(data);
        if (data[0] == null)
            return;

        m_CoursePresetIndex = (int)data[0];
        m_iIndex = (int)data[1];

        m_CourseDataEntity = CCourseData.Instance.GetCourseIndexData(m_CoursePresetIndex);
        if (m_CourseDataEntity == null)
            return;

        m_ImgCourse.sprite = UIManager.GetSprite(string.Format("Career/{0}", m_CourseDataEntity.m_sCourseImage1));
    }

    void Update()
    {
        Refresh();
    }

    public void Refresh()
    {
        UI_FriendlyMatchCreateGamePopup popup = FriendlyMatchRemakeMgr.Instance.m_UI_FriendlyMatchCreateGamePopup;
        if (popup == null)
            return;

        m_bSelect = (popup.CurrCoursePreset == m_CoursePresetIndex);
        m_Toggle.isOn = m_bSelect;
    }

    public void OnSelect()
    {
        m_bSelect = true;
        SetCourse();
        Refresh();
    }

    /// <summary>
    /// Ignored while dragging; otherwise selects the course and centres its row.
    /// </summary>
    public void OnSelectClick()
    {
        if (!m_bCanTouch)
            return;

        OnSelect();
        ScrollView.MoveIndex(m_iIndex, true);
    }

    public void SetCourse()
    {
        UI_FriendlyMatchCreateGamePopup popup = FriendlyMatchRemakeMgr.Instance.m_UI_FriendlyMatchCreateGamePopup;
        if (popup == null)
            return;

        popup.CurrCoursePreset = m_CoursePresetIndex;
    }

    public void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        m_bCanTouch = false;
        ScrollView.OnBeginDrag(eventData);
        ScrollView.Scroll.OnBeginDrag(eventData);
    }

    public void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        ScrollView.OnDrag(eventData);
        ScrollView.Scroll.OnDrag(eventData);
    }

    public void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        m_bCanTouch = true;
        ScrollView.OnEndDrag(eventData);
        ScrollView.Scroll.OnEndDrag(eventData);
    }
}
