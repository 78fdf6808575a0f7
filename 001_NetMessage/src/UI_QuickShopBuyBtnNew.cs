using UnityEngine;

/// <summary>
/// The quick shop's buy button that waits for its purchase: a tap sends its event and disables
/// it (UI_QuickShopBuyBtn); the purchase result (the buy complete box) enables it again through
/// BuyComplete. The button shown last is kept in Instance.
/// </summary>
public class UI_QuickShopBuyBtnNew : UI_QuickShopBuyBtn
{
    public static UI_QuickShopBuyBtnNew Instance;

    public UI_QuickShopBuyBtnNew(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, string args, string iconName, string title, int amount)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType, args, iconName, title, amount)
    {
        Instance = this;
    }

    public void BuyComplete()
    {
        mEnable = true;
    }

    public override void onDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
        base.onDestroy();
    }
}
