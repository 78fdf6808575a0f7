using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


/// <summary>
/// Adapter of an InfinityScrollView: a controller adds its rows in AddChild, or holds the data
/// list and fills each cell with m_Data[index].
/// </summary>
[RequireComponent(typeof(InfinityScrollView))]
public class InfinityScrollViewController : MonoBehaviour
{
    public InfinityScrollView ScrollView
    {
        get { return m_InfinityScrollView; }
        set { m_InfinityScrollView = value; }
    }

    public List<object> Data
    {
        get { return m_Data; }
        set { m_Data = value; }
    }

    /// <summary>
    /// Initalize runs in Awake, so the view size must already be laid out; a zero size gives a
    /// spawn budget of 2 lines.
    /// </summary>
    void Awake()
    {
        m_InfinityScrollView = GetComponent<InfinityScrollView>();
        m_InfinityScrollView.Initalize();
        m_InfinityScrollView.SetCallback = this.SetData;
    }

    /// <summary>
    /// DataCount must be refreshed from the list before reload, otherwise the view indexes past the
    /// list.
    /// </summary>
    public void ReLoadData(bool resetPosition = false)
    {
        m_InfinityScrollView.CellArray.Clear();
        AddChild();
        m_InfinityScrollView.DataCount = m_InfinityScrollView.CellArray.Count > 0 ? m_InfinityScrollView.CellArray.Count : m_Data.Count;
        m_InfinityScrollView.ReLoadData(resetPosition);
    }

    /// <summary>
    /// Adds the rows with m_InfinityScrollView.AddChild; ReLoadData calls it after clearing them.
    /// </summary>
    public virtual void AddChild()
    {
    }

    public virtual void SetData(InfinityCell cell, int Idx)
    {
        cell.SetData(m_Data[Idx]);
    }

    protected InfinityScrollView m_InfinityScrollView;
    protected List<object> m_Data = new List<object>();
    /// <summary>
    /// Count of the data a controller holds, set with its data.
    /// </summary>
    protected int m_DataCount;
}
