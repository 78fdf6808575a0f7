using UnityEngine;

/// <summary>
/// The two-answer box that leads to the friend (hub) registration: OK sends eOKType, cancel
/// eCancelType. bigSize picks the tall box; bRegistText labels OK as the registration.
/// </summary>
public class UI_MessageBoxFriend : UI_MessageBox
{
    public UI_MessageBoxFriend(string msg, bool bRegistText, ConstEHeader.EHTYPE eOKType, ConstEHeader.EHTYPE eCancelType, bool bigSize)
        : base(msg, bigSize, eMsgBoxAlign.CENTER)
    {
        float marginx = 105f;
        float marginy = bigSize ? 135f : 97f;
        string okText = Singleton<LocalizedMgr>.Instance.GetLocalText(bRegistText ? "SOURCECODE_289" : "SOURCECODE_72");
        leftButton = new UI_MessageBoxSmallBtn(this, okText, "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -marginx, marginy, eOKType);
        rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129"), "font30", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, eCancelType);
    }
}
