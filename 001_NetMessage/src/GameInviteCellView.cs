/// <summary>
/// One friend of a sign-in service who can be invited (GameInviteScrollViewController): the nickname and the invite
/// button, which sends the invite once (HUB2.RequestFriendInvite) and is then off.
/// </summary>
public class GameInviteCellView : InfinityCell
{
    public UIText m_txtNick;
    public UnityEngine.UI.Button m_btnInvite;

    private FriendHubData m_Data;

    public override void SetData(params object[] data)
    {
        base.SetData(data);

        m_Data = data[0] as FriendHubData;
        if (m_Data == null)
            return;

        m_txtNick.text = m_Data.strUserNick;
        m_btnInvite.interactable = true;
    }

    public void OnInviteBtn()
    {
        m_btnInvite.interactable = false;
        HUB2.RequestFriendInvite(m_Data, null);
        Singleton<CommunityMgr>.Instance.SendInviteMsg = true;
    }
}
