/*
 * Adds a locker button and a golf shop button to the top menu button set. Both are aligned
 * bottom-left with localized labels and enchant-specific header types.
 */
using UnityEngine;

public class UI_EnchantTopMenuBtn : UI_MenuTopBtnSet
{
    public UI_EnchantTopMenuBtn(GuiControl parent)
        : base(parent)
    {
        // 자물쇠
        new UI_MainMenuTopLockerBtn(this, "ios_icon_locker_normal", "ios_icon_locker_click", "SOURCECODE_80", TextureMgr.AlignOPT.LEFT_BOT, 0, 0, ConstEHeader.EHTYPE.ENCHANT_LOCK);

        // 상점
        new UI_MainMenuTopGolfShopBtn(this, "ios_icon_golfshop_normal", "ios_icon_golfshop_click", "SOURCECODE_75", TextureMgr.AlignOPT.LEFT_BOT, 0, 0, ConstEHeader.EHTYPE.ENCHANT_SHOP);
    }
}
