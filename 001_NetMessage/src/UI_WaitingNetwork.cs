/*
 * Waiting screen that hides its packet-name object on Init and closes through UIManager's Pop.
 */
using UnityEngine;

public class UI_WaitingNetwork : UIBase
{
    public GameObject m_objNetworkPacketName;
    public UIText m_txtMessage;

    public void Init(string msg)
    {
        m_objNetworkPacketName.SetActive(false);
    }

    public void Remove()
    {
        UIManager.Instance.Pop(true);
    }
}
