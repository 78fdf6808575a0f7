using UnityEngine;

/// <summary>
/// Message box with OK on the left and Cancel on the right, each sending its own event.
/// </summary>
public class UI_MessageBoxOKCancel : UI_MessageBox
{
    public UI_MessageBoxOKCancel(string msg, ConstEHeader.EHTYPE eOKType, ConstEHeader.EHTYPE eCancelType, bool bigSize = false,
        eMsgBoxAlign align = eMsgBoxAlign.CENTER)
        : base(msg, bigSize, align)
    {
        float marginx = 105f;
        float marginy = bigSize ? 135f : 97f;

        leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, -marginx, marginy, eOKType);
        rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129"), "font30", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, eCancelType);
    }
}
