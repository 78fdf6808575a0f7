using UnityEngine;

/// <summary>
/// Message box with two buttons: okText on the left and Close on the right.
/// </summary>
public class UI_MessageBoxOKCloseEX : UI_MessageBox
{
    public UI_MessageBoxOKCloseEX(string msg, string okText, ConstEHeader.EHTYPE eOKType, ConstEHeader.EHTYPE eCloseType, bool bigSize = false)
        : base(msg, bigSize, eMsgBoxAlign.CENTER)
    {
        float marginx = 105f;
        float marginy = bigSize ? 135f : 97f;

        leftButton = new UI_MessageBoxSmallBtn(this, okText, "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -marginx, marginy, eOKType);
        rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_250"), "font30", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, eCloseType);
    }
}
