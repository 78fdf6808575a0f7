/*
 * Protect action button for the locker's left panel. Draw is empty, so the owner must call
 * DrawBtn. Each Update turns the button on whenever any mode other than NONE is active. A click
 * sends the item-lock request directly, with no confirmation step.
 */
using gs;
using UnityEngine;

public class UI_LockerProtectingBtn : UI_LockerLeftBtn
{
    private string mTitle;

    public UI_LockerProtectingBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_inven_top_protect", "ios_inven_top_protect_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_NONE)
    {
        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2065");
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
    /// This only ever sets mEnable to true; returning to NONE does not clear it here.
    /// </summary>
    void SettingEnable()
    {
        if (Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE != eLOCKER_FUNCTIONS_MODE.NONE)
        {
            mEnable = true;
        }
    }

    /// <summary>
    /// Returns early while disabled; otherwise it draws the base button and the black title at 0.87
    /// scale.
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

    public override void ClickAction()
    {
        // The lock request takes no arguments, so the button passes no item data itself.
        Singleton<CNetwork>.Instance.GAME_REQ_ITEM_LOCK();

        base.ClickAction();
    }
}
