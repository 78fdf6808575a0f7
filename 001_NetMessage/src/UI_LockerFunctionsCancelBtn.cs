/*
 * Cancel button for the locker function modes. Draw is empty, so the owner must call DrawBtn to
 * show it. Each Update turns the button on once any mode other than NONE is active. A click
 * returns the shared mode to NONE, resets the right border, clears the checked items and closes
 * the sorting panel.
 */
using gs;
using UnityEngine;

public class UI_LockerFunctionsCancelBtn : UI_LockerLeftBtn
{
    private string mTitle;

    public UI_LockerFunctionsCancelBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_inven_btn_top_cancel", "ios_inven_btn_top_cancel_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_NONE)
    {
        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2069");
    }

    public override void Draw(Material mat)
    {
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        SettingEnable();
    }

    /// <summary>
    /// This only ever sets mEnable to true. Going back to NONE does not clear it here.
    /// </summary>
    void SettingEnable()
    {
        if (Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE != eLOCKER_FUNCTIONS_MODE.NONE)
        {
            mEnable = true;
        }
    }

    /// <summary>
    /// Returns without drawing while disabled; otherwise it draws the base button and the black
    /// title centred on it at 0.87 scale.
    /// </summary>
    public void DrawBtn(Material mat)
    {
        if (!mEnable)
        {
            return;
        }

        base.Draw(mat);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y,
            mTitle, Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.87f);
    }

    /// <summary>
    /// The mode is set to NONE first, then the border, checked items and sorting panel are reset,
    /// and base.ClickAction runs last.
    /// </summary>
    public override void ClickAction()
    {
        Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE = eLOCKER_FUNCTIONS_MODE.NONE;
        Singleton<LockerFunctionsManager>.Instance.m_UI_LockerRightBorder.ResetUI();
        Singleton<LockerFunctionsManager>.Instance.CheckingClear();
        UI_SortingPanel.Instance.CloseUI();
        base.ClickAction();
    }
}
