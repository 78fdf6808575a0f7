/*
 * A course cell in the infinite scroll list of the custom-competition creation popup. SetData
 * stores the cell's course preset and list position, then loads its image. Selection is owned by
 * the popup's CurrCoursePreset, not by the cell. Refresh runs every frame to sync the toggle with
 * it. A tap sets that preset and scrolls to the cell. Drag events go to the scroll view and block
 * taps until the drag ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_CustomUserCreateConpetitionCourseCEll : InfinityCell, UnityEngine.EventSystems.IBeginDragHandler, UnityEngine.EventSystems.IDragHandler, UnityEngine.EventSystems.IEndDragHandler
{
	CCourseIndexEntity m_CourseDataEntity;
	int m_CoursePresetIndex;
	
	public bool m_bSelect = false;
	public Toggle m_Toggle;
	public Image m_ImgCourse;
	public GameObject m_objSelf;

	/// <summary>
	/// Holds the list position from data[1], which OnSelectClick passes to MoveIndex. It stays at
	/// -1 until SetData receives data.
	/// </summary>
	private int m_iIndex = -1;

	public bool m_bCanTouch = true;

	public int CourseDataPresetID
	{
		get { return m_CourseDataEntity.m_nCourseIndex; }
	}
	
	public override void SetData(params System.Object[] data)
	{
		base.SetData(data);
		// data[0] is expected to be a boxed int course preset, and data[1] a boxed int list index.
		if (data[0] == null)
			return;

		int nCoursePresetIndex = (int)data[0];
		m_iIndex = (int)data[1];

		m_CoursePresetIndex = nCoursePresetIndex;

		// A random-course cell has no course entity, so it shows the random image and returns
		// before any lookup.
		if (nCoursePresetIndex == CustomConpetitionMgr.Instance.RANDOM_COURSE)
		{
			m_CourseDataEntity = null;
			m_ImgCourse.sprite = UIManager.GetSprite("Career/img_course_random");
			return;
		}

		// A preset of -1 skips the lookup, so the entity from this cell's previous SetData stays
		// in place.
		if (nCoursePresetIndex != -1)
			m_CourseDataEntity = CCourseData.Instance.GetCourseIndexData(nCoursePresetIndex);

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
		if (CustomConpetitionMgr.Instance.m_UI_CustomUserCreateConpetitionPopup == null)
			return;

		// Any value written to m_bSelect by OnSelect is replaced here by the comparison with the
		// popup's current preset.
		if (CustomConpetitionMgr.Instance.m_UI_CustomUserCreateConpetitionPopup.CurrCoursePreset != m_CoursePresetIndex)
			m_bSelect = false;
		else m_bSelect = true;

		if (!m_bSelect)
			m_Toggle.isOn = false;
		else m_Toggle.isOn = true;
	}

	public void OnSelect()
	{
		m_bSelect = true;
		SetCourse();
		Refresh();
	}

	public void OnSelectClick()
	{
		// m_bCanTouch is false between OnBeginDrag and OnEndDrag, so a tap that arrives mid-drag
		// is ignored.
		if (!m_bCanTouch)
			return;

		m_bSelect = true;
		SetCourse();
		if (CustomConpetitionMgr.Instance.m_UI_CustomUserCreateConpetitionPopup != null)
			CustomConpetitionMgr.Instance.m_UI_CustomUserCreateConpetitionPopup.mUI_CustomUserCreateConpetitionCourseScrollView.ScrollView.MoveIndex(m_iIndex, true);

		Refresh();
	}

	public void SetCourse()
	{
		if (CustomConpetitionMgr.Instance.m_UI_CustomUserCreateConpetitionPopup == null)
			return;
		CustomConpetitionMgr.Instance.m_UI_CustomUserCreateConpetitionPopup.CurrCoursePreset = m_CoursePresetIndex;
	}

	public void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
	{
		m_bCanTouch = false;
		// Each drag event goes to both the infinity scroll view and its inner scroll, so dragging
		// on a cell moves the list.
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
