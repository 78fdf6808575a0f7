/*
 * Base component for one row drawn by InfinityScrollView. The view sets Index and ScrollView when
 * it places the cell, then calls SetData, which subclasses override. SendMessageObject passes a
 * method name on to the view's MessageObj.
 */
using UnityEngine;
using UnityEngine.UI;


public class InfinityCell : MonoBehaviour
{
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

    void Start()
    {
    }
    public virtual void SetData(object data)
    {
    }
    public void OnSelect()
    {
    }
    public virtual void SendMessageObject(string funcName)
    {
        if (m_InfinityScrollView.MessageObj == null)
        {
            Debug.LogError("Null MessageObj");
            return;
        }

        m_InfinityScrollView.MessageObj.SendMessage(funcName);
    }

    void LateUpdate()
    {

    }
    RectTransform m_RectTransform;
    InfinityScrollView m_InfinityScrollView;
    UnityEngine.UI.Selectable[] m_selectable;
    UnityEngine.UI.Selectable m_BGSelectable;
    /// <summary>
    /// Stays -1 until the scroll view places the cell.
    /// </summary>
    int m_Index = -1;
}
