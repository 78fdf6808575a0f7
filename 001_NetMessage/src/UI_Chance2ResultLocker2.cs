/*
 * Locker button on the chance result screen that carries the player from the result to the lobby
 * locker, with a tab chosen by the item type. When disabled it swaps in greyed images and ignores
 * clicks.
 */
using UnityEngine;

public class UI_Chance2ResultLocker2 : Gui2ImgBtn
{
    private string _strBtn;
    private bool _enable = false;
    private gs.ITEM_TYPE mItemType;

    public UI_Chance2ResultLocker2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, bool enable = true , gs.ITEM_TYPE eType = gs.ITEM_TYPE.NONE) : base(parent, "ios_btn_chance2_sell_normal", "ios_btn_chance2_sell_click", alignOpt, marginx, marginy)
    {
        _strBtn = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_637");
        // A disabled button replaces both its normal and pressed images with the same greyed
        // image, so pressing it shows no change.
        _enable = enable;
        if(enable == false)
        {
            mImageName = TaiManager.Instance.GetInfo("ios_btn_chance2_sell_non");
            mDownImageName = TaiManager.Instance.GetInfo("ios_btn_chance2_sell_non");
        }
        mItemType = eType;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width / 2), mRect.y + (mRect.height / 2), _strBtn, Color.black, TextureMgr.AlignOPT.CENTER_MID);
    }
    public override void ClickAction()
    {
        // Clicks are dropped while disabled or while ChanceMgr2 is still handling a drop.
        if (_enable == false || Singleton<ChanceMgr2>.Instance.IsDropProcessing() == true)
        {
            return;
        }
        // Clear the pending fever difference before closing so the count-down animation does not
        // carry on past the result.
        Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint = 0.0f;
        Singleton<ChanceShopDataManager>.Instance.ResultClose();
        // DRIVER and GOLF_BALL both open the CLUB tab; any type other than the four listed leaves
        // the tab selection as it was.
        switch (mItemType)
        {
            case gs.ITEM_TYPE.DRIVER:
                GolfShopActionMgr.Instance.mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.CLUB;
                break;
            case gs.ITEM_TYPE.APPAREL:
                GolfShopActionMgr.Instance.mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.FASHION;
                break;
            case gs.ITEM_TYPE.USE:
                GolfShopActionMgr.Instance.mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.USE;
                break;
            case gs.ITEM_TYPE.GOLF_BALL:
                GolfShopActionMgr.Instance.mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.CLUB;
                break;
        }
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.LOBBY_EXIT, "aaavvv");
        base.ClickAction();
    }
}
