/*
 * A list cell component that stores its item index and owning InfinityScrollView. Its setup tags
 * every child Selectable with an InfinitySelectable that links back to this cell. It also adds a
 * new child GameObject carrying a background Selectable. Subclasses fill the cell through SetData,
 * and SendMessageObject forwards a named call to the scroll view's MessageObj.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class InfinityCell : MonoBehaviour
{
    private RectTransform m_RectTransform;
    private InfinityScrollView m_InfinityScrollView;

    /// <summary>
    /// Starts at -1 until the Index setter assigns a value.
    /// </summary>
    private int m_Index = -1;
    private Selectable[] m_selectable = null;
    private Selectable m_BGSelectable;

    private bool mInit = false;


    public int Index
    {
        get { return m_Index; }
        set { m_Index = value; }
    }

    public InfinityScrollView ScrollView
    {
        get { return m_InfinityScrollView; }
        set { m_InfinityScrollView = value; }
    }

    void Initalize()
    {
        m_RectTransform = GetComponent<RectTransform>();
        InfinitySelectable tInfinitySelectable = null;
        // The true argument includes inactive children, so controls hidden during setup are also
        // linked to this cell.
        m_selectable = GetComponentsInChildren<Selectable>(true);
        for (int i = 0; i < m_selectable.Length; i++)
        {
            tInfinitySelectable = m_selectable[i].GetComponent<InfinitySelectable>();
            // An existing InfinitySelectable is reused rather than duplicated, and its parent link
            // is overwritten either way.
            if (tInfinitySelectable == null)
            {
                tInfinitySelectable = m_selectable[i].gameObject.AddComponent<InfinitySelectable>();
            }
            tInfinitySelectable.m_ParentCell = this;
        }
        // The background object is created after the child scan, so that loop never sees it and it
        // is linked separately below.
        GameObject go = new GameObject("Selectable");
        go.transform.SetParent(transform, false);
        RectTransform rectTransform = go.AddComponent<RectTransform>();
        rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
        rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
        rectTransform.anchorMin = new Vector2(0.5f, 0.5f);

        m_BGSelectable = go.AddComponent<Selectable>();
        tInfinitySelectable = go.GetComponent<InfinitySelectable>();
        if (tInfinitySelectable == null)
        {
            tInfinitySelectable = go.AddComponent<InfinitySelectable>();
            tInfinitySelectable.m_ParentCell = this;
        }
    }

    /// <summary>
    /// 设置Cell的数据
    /// </summary>
    /// <param name="data"></param>
    public virtual void SetData(params object[] data) { }

    public void OnSelect() { }

    public virtual void SendMessageObject(string funcName)
    {
        if (m_InfinityScrollView.MessageObj == null)
        {
            Debug.LogError("Null MessageObj");
            return;
        }
        // SendMessage calls every method named funcName on that GameObject's components, without
        // an argument.
        m_InfinityScrollView.MessageObj.SendMessage(funcName);
    }

    void LateUpdate()
    {
    }
}
