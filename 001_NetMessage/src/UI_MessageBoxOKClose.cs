using UnityEngine;

/// <summary>
/// Message box with one OK button titled okText and an X button in the corner.
/// </summary>
public class UI_MessageBoxOKClose : UI_MessageBox
{
    public UI_MessageBoxOKClose(string msg, string okText, ConstEHeader.EHTYPE eOKType, ConstEHeader.EHTYPE eCloseType, bool bigSize = false)
        : base(msg, bigSize, eMsgBoxAlign.CENTER)
    {
        float marginy = bigSize ? 135f : 97f;
        float closeX = bigSize ? 345f : 270f;
        float closeY = bigSize ? -205f : -180f;

        leftButton = new UI_MessageBoxSmallBtn(this, okText, "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, marginy, eOKType);
        rightButton = new UI_MessageBoxCloseBtn(this, TextureMgr.AlignOPT.CENTER_MID, closeX, closeY, eCloseType);
    }
}
