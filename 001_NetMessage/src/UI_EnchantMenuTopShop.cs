using UnityEngine;
using NetMessage;

public class UI_EnchantMenuTopShop : UI_MenuTop
{
    public UI_EnchantMenuTopShop(GuiControl parent) : base(parent)
	{
        // A back button and an enchant menu button form the top bar of the enchant shop.
        new UI_MainMenuTopBackBtn(this, "SOURCECODE_234" , ConstEHeader.EHTYPE.TOP);
        new UI_EnchantTopMenuBtn(this);
	}
}
