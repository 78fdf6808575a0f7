/// <summary>
/// The kinds of button a friend list row can carry.
/// </summary>
public enum eFriendListBtnType
{
    eBtnType_Friend,
    eBtnType_Linkage,
    eBtnType_MoreFriend,
    eBtnType_SendEMail,
    eBtnType_SendKakao,
    eBtnType_SendSMS,
}
