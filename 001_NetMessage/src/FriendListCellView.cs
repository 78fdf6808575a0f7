/// <summary>
/// One friend of the friend list: nickname, level and grade.
/// </summary>
public class FriendListCellView : InfinityCell
{
    public UIText m_txtNick;
    public UIText m_txtLevel;
    public UnityEngine.UI.Image m_imgGrade;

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
    }
}
