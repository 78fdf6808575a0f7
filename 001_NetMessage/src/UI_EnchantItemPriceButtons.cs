/*
 * Three price buttons for the enchant screen. They differ in the bool handed to the base, in the
 * button ID chosen from EnchantActionMgr's current enchant type, and in the banner argument "1",
 * "2" or "3". Club and golf bag types share the club IDs and the fashion type gets the fashion
 * IDs. Any other type leaves mBtnID as the base constructor set it. Each constructor calls
 * CheckItemEnable and CreateEventBanner only after mBtnID has been chosen.
 */
using UnityEngine;

public class UI_EnchantItemGPBtn : UI_EnchantItemBtnBase
{
    public UI_EnchantItemGPBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, string text, float marginx, float marginy, float width, int price, int prePrice)
        : base(parent, alignOpt, text, marginx, marginy, false, price, prePrice)
    {
        if (Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_CLUB)
            mBtnID = EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_GP;
		else if(Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_GOLFBAG)
			 mBtnID = EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_GP;
        else if (Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_FASHION)
            mBtnID = EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_FASHION_GP;

		// Runs after the ID is assigned, so the check sees this button's ID.
		CheckItemEnable();
		CreateEventBanner("1");

    }
}

public class UI_EnchantItemCash1Btn : UI_EnchantItemBtnBase
{
    /// <summary>
    /// Differs from the GP button only in passing true to the base, the CASH1 IDs and banner
    /// argument "2".
    /// </summary>
    public UI_EnchantItemCash1Btn(GuiControl parent, TextureMgr.AlignOPT alignOpt, string text, float marginx, float marginy, float width, int price, int prePrice)
        : base(parent, alignOpt, text, marginx, marginy, true, price, prePrice)
    {
        if (Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_CLUB)
            mBtnID = EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_CASH1;
		else if( Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_GOLFBAG)	
			mBtnID = EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_CASH1;
        else if (Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_FASHION)
            mBtnID = EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_FASHION_CASH1;

		CheckItemEnable();
		CreateEventBanner("2");
    }
}

public class UI_EnchantItemCash2Btn : UI_EnchantItemBtnBase
{
    /// <summary>
    /// Same as the CASH1 button, but with the CASH2 IDs and banner argument "3".
    /// </summary>
    public UI_EnchantItemCash2Btn(GuiControl parent, TextureMgr.AlignOPT alignOpt, string text, float marginx, float marginy, float width, int price, int prePrice)
        : base(parent, alignOpt, text, marginx, marginy, true, price, prePrice)
    {
        if (Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_CLUB)
            mBtnID = EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_CASH2;
		else if(Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_GOLFBAG)
			mBtnID = EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_CASH2;
        else if (Singleton<EnchantActionMgr>.Instance.mEnchantType == EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_FASHION)
            mBtnID = EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_FASHION_CASH2;

		CheckItemEnable();
		CreateEventBanner("3");
    }
}
