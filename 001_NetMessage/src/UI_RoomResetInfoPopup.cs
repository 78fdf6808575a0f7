/*
 * Plays its animation on Init; OnDeactive stops it and calls UIManager.Pop to close.
 */
using UnityEngine;

public class UI_RoomResetInfoPopup : UIBase
{
    public Animation    m_Anim;
    public GameObject   m_objSelf;

    const int m_iViewTime = 5;
    public void Init()
    {
        OnActive();
    }

    public void OnActive()
    {
        m_Anim.Play();
    }

    public void OnDeactive()
    {
        m_Anim.Stop();
        UIManager.Instance.Pop();
    }
}
