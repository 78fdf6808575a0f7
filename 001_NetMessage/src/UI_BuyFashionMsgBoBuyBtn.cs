using gs;
using UnityEngine;

/// <summary>
/// Adds no behaviour beyond the base button.
/// </summary>
public class UI_BuyFashionMsgBoBuyBtn : UI_BuyPriceBuyBtn
{
	public UI_BuyFashionMsgBoBuyBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GoodsBase kGoods) : base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, kGoods)
	{
	}

	public override void ClickAction()
	{
		base.ClickAction();
	}
}
