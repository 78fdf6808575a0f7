using UnityEngine;

/// <summary>
/// Message box with one OK button that sends eType. The back key presses OK unless backBtnIgnore
/// is set, in which case it is only swallowed.
/// </summary>
public class UI_MessageBoxOK : UI_MessageBox
{
    protected bool mBackBtnIgnore;

    public UI_MessageBoxOK(string msg, ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.ExceptionHandle, bool bigSize = false,
        bool backBtnIgnore = false, float btnMarginY = 100f)
        : base(msg, bigSize, eMsgBoxAlign.CENTER)
    {
        mBackBtnIgnore = backBtnIgnore;

        leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, btnMarginY, eType);
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        if (mBackBtnIgnore && (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up))
            return true;

        return base.OnKeyEvent(e);
    }
}
