/// <summary>
/// One friend of the friend list: nickname, level and grade, the day's gift (off once sent today)
/// and the delete button, which asks first.
/// </summary>
public class FriendListCellView : InfinityCell
{
    public UIText m_txtNick;
    public UIText m_txtLevel;
    public UnityEngine.UI.Image m_imgGrade;
    public UnityEngine.UI.Button m_btnGift;

    public FriendData m_FriendData;

    public override void SetData(params object[] data)
    {
        base.SetData(data);

        m_FriendData = data[0] as FriendData;
        if (m_FriendData == null)
            return;

        m_txtNick.text = m_FriendData.strUserNick;
        m_txtLevel.text = m_FriendData.nUserLevel.ToString();
        m_imgGrade.sprite = UIManager.GetCharGradeSprite(m_FriendData.eGrade);
        m_btnGift.interactable = m_FriendData.sendGiftDate.Date != Singleton<TimeManager>.Instance.GetCurrentTime().Date;
    }

    public void OnGiftBtn()
    {
        Singleton<CNetwork>.Instance.GAME_REQ_FRIENDS_DAILY_GIFT(m_FriendData);
    }

    public void OnDeleteBtn()
    {
        new UI_DeleteFriendConfirmMsgBox(m_FriendData, FriendManager.eFriendState.FRIEND);
    }
}
