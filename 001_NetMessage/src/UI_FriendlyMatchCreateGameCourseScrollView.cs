/*
 * Shows a list of course preset values as cells in an infinite scroll view and marks the cell at
 * the current index as selected. AddChild builds one cell per value and stores the popup's current
 * preset. SetCurrCourse then, when roomSetting is true, scrolls to that preset, and in every case
 * turns selection on. The previous and next handlers move the index by one and reselect through
 * OnSetStep, which does nothing until SetCurrCourse has run.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

public class UI_FriendlyMatchCreateGameCourseScrollView : InfinityScrollViewController
{
    public ToggleGroup m_ToggleGroup;
    private bool m_bInit = false;
    private int m_iCurrCoursePreset;

    private List<int> m_Data = new List<int>();
    public List<int> Data
    {
        get { return m_Data; }
        // Assigning Data also updates m_DataCount. Changing the list in place leaves that count
        // stale.
        set
        {
            m_Data = value;
            m_DataCount = m_Data.Count;
        }
    }

    public override void AddChild()
    {
        // Blocks selection while cells are rebuilt, until SetCurrCourse runs again.
        m_bInit = false;

        for (int i = 0; i < m_Data.Count; i++)
        {
            // Each cell receives its preset value and its index.
            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, new object[] { m_Data[i], i });
        }

        if( Singleton<FriendlyMatchRemakeMgr>.Instance.m_UI_FriendlyMatchCreateGamePopup != null )
            m_iCurrCoursePreset = Singleton<FriendlyMatchRemakeMgr>.Instance.m_UI_FriendlyMatchCreateGamePopup.CurrCoursePreset;
    }

    public void SetCurrCourse( bool roomSetting = false)
    {
        if( roomSetting == false )
        {
            m_bInit = true;
            OnSetStep();
            return;
        }

        int iIndex = 0;
        // If the preset appears more than once, the last match wins, and if it is absent, index 0
        // is used. For example, data {3,5,7} with preset 5 gives index 1.
        for (int i = 0; i < m_Data.Count; i++) {
            if (m_Data[i] == m_iCurrCoursePreset)
            {
                iIndex = i;
            }
        }

        m_InfinityScrollView.MoveIndex(iIndex, true);
        m_bInit = true;

        OnSetStep();
    }

    public void OnSetStep()
    {
        if (m_bInit == false)
            return;

        // Selection needs the current index in range and its cell currently drawn. Otherwise it
        // returns without selecting.
        if (m_InfinityScrollView.CellArray.Count > m_InfinityScrollView.CurIndex)
        {
            if (m_InfinityScrollView.DrawObject.ContainsKey(m_InfinityScrollView.CurIndex) == false)
                return;
            UI_FriendlyMathCreateGameCourseCell cell = m_InfinityScrollView.DrawObject[m_InfinityScrollView.CurIndex].GetComponent<UI_FriendlyMathCreateGameCourseCell>();

            if (cell == null)
                return;

            cell.OnSelect();
            
        }
    }

    public void OnPrevCourse()
    {
        // At index 0 nothing moves, but the current cell is still reselected.
        if (m_InfinityScrollView.CurIndex > 0)
        {            
            m_InfinityScrollView.MoveIndex(m_InfinityScrollView.CurIndex - 1, true);
        }

        OnSetStep();
    }

    public void OnNextCourse()
    {
        if (m_InfinityScrollView.CurIndex < m_InfinityScrollView.CellArray.Count)
        {
            m_InfinityScrollView.MoveIndex(m_InfinityScrollView.CurIndex + 1, true);
        }

        OnSetStep();
    }

}
