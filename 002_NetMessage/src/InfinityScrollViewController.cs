using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


/// <summary>
/// Typed adapter: holds the data list and fills each cell with m_Data[index].
/// </summary>
[RequireComponent(typeof(InfinityScrollView))]
public class InfinityScrollViewController<T> : MonoBehaviour where T : class
{
    public InfinityScrollView ScrollView
    {
        get { return m_InfinityScrollView; }
        set { m_InfinityScrollView = value; }
    }

    public List<T> Data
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
        m_InfinityScrollView.DataCount = m_Data.Count;
        m_InfinityScrollView.ReLoadData(resetPosition);
    }

    public virtual void SetData(InfinityCell cell, int Idx)
    {
        cell.SetData(m_Data[Idx]);
    }

    protected InfinityScrollView m_InfinityScrollView;
    protected List<T> m_Data = new List<T>();
}
