using UnityEngine;

/// <summary>
/// The friendly match lobby screen: the room list of the page the manager holds.
/// </summary>
public class UI_FriendlyMatchLobby : UIBase
{
    public UIText m_txtPage;
    public UIText m_txtRoomCount;

    public void SetRoomList()
    {
        FriendlyMatchRemakeMgr mgr = Singleton<FriendlyMatchRemakeMgr>.Instance;
        if (m_txtPage != null)
            m_txtPage.text = (mgr.CurrPage + 1).ToString();
        if (m_txtRoomCount != null)
            m_txtRoomCount.text = mgr.GetRoomInfoList().Count.ToString();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        SetRoomList();
    }
}
