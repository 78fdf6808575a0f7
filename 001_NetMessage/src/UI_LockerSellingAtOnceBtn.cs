/*
 * Sell-at-once button for the locker's left panel. Update enables it in any mode other than NONE,
 * then disables it whenever no items are checked, so an empty checked list always wins. A click
 * while enabled opens the selling-at-once confirmation popup.
 */
using gs;
using UnityEngine;

public class UI_LockerSellingAtOnceBtn : UI_LockerLeftBtn
{
    private string mTitle;

    public UI_LockerSellingAtOnceBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float fontsize = 1f)
        : base(parent, "ios_inven_btn_top_sell_02", "ios_inven_btn_top_sell_02_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_NONE, fontsize)
    {
        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2068");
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
    /// Because the count check comes second, an empty checked list disables the button even in an
    /// active mode. With a non-empty list and mode NONE, the previous value is kept.
    /// </summary>
    void SettingEnable()
    {
        if (Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE != eLOCKER_FUNCTIONS_MODE.NONE)
        {
            mEnable = true;
        }

        if (Singleton<LockerFunctionsManager>.Instance.m_ListCheckingItemInventoryInfo.Count <= 0)
        {
            mEnable = false;
        }
    }

    /// <summary>
    /// Unlike the protect and cancel buttons, this draws even while disabled. It uses mFontSize for
    /// the title instead of a fixed 0.87.
    /// </summary>
    public void DrawBtn(Material mat)
    {
        base.Draw(mat);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y,
            mTitle, Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, mFontSize);
    }

    public override void ClickAction()
    {
        // The enabled check sits here, so base.ClickAction is skipped entirely when nothing is
        // checked.
        if (!mEnable)
            return;

        new UI_LockerFunctionsSellingAtOncePopup(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2071"));

        base.ClickAction();
    }
}
