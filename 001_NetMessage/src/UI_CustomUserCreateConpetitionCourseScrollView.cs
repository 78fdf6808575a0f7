/*
 * Feeds course preset ints into an infinite scroll view of course cells. Setting Data also sets
 * the cell count, and AddChild creates one cell per preset. The previous and next buttons move the
 * scroll index by one, and OnSetStep then selects the cell that is drawn at the new index.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UI_CustomUserCreateConpetitionCourseScrollView : InfinityScrollViewController
{
	bool m_bInit = false;
	public ToggleGroup m_ToggleGroup;
	List<int> m_Data = new List<int>();
	public List<int> Data
	{
		// Assigning a new list keeps m_DataCount equal to its length.
		set
		{
			m_Data = value;
			m_DataCount = m_Data.Count;
		}
		get { return m_Data; }
	}

	int		m_iCurrCoursePreset;

	public override	void		AddChild()
	{
		m_bInit = true;
		for (int n = 0; n < m_Data.Count; ++n)
		{
			// Each cell gets its preset value and its list position, which reach the cell's
			// SetData as data[0] and data[1].
			m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, m_Data[n], n);
		}
		
		if(CustomConpetitionMgr.Instance.m_UI_CustomUserCreateConpetitionPopup != null)
		{
			m_iCurrCoursePreset = CustomConpetitionMgr.Instance.m_UI_CustomUserCreateConpetitionPopup.CurrCoursePreset;
		}
	}
	
	public void OnSetStep()
	{
		// Before AddChild has run there are no cells to select.
		if(!m_bInit)
		{
			return;
		}
		if (m_InfinityScrollView.CellArray.Count > m_InfinityScrollView.CurIndex)
		{
			// Only a cell that is currently drawn at CurIndex can be selected. Otherwise nothing
			// changes.
			if (!m_InfinityScrollView.DrawObject.ContainsKey(m_InfinityScrollView.CurIndex))
				return;
			
			UI_CustomUserCreateConpetitionCourseCEll _iturebase = 
				m_InfinityScrollView.DrawObject[m_InfinityScrollView.CurIndex].GetComponent<UI_CustomUserCreateConpetitionCourseCEll>();
			
			if (_iturebase == null)
				return;
			
			_iturebase.OnSelect();
		}
	}
	
	public void OnPrevCourse()
	{
		// At index 0 there is no move, but the cell at 0 is still reselected.
		if (m_InfinityScrollView.CurIndex > 0)
		{
			m_InfinityScrollView.MoveIndex(m_InfinityScrollView.CurIndex - 1, true);
		}

		OnSetStep();
	}
	
	public void		OnNextCourse()
	{
		if (m_InfinityScrollView.CurIndex < m_InfinityScrollView.CellArray.Count)
		{
			m_InfinityScrollView.MoveIndex(m_InfinityScrollView.CurIndex + 1, true);
		}
		OnSetStep();
	}
}
