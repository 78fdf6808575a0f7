using UnityEngine;

/// <summary>
/// The hearts button of the result pages: the player's hearts, and a touch opens the heart shop.
/// </summary>
public class UI_DrinkBuy : Gui2ImgBtn
{
	public UI_DrinkBuy(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
		: base(parent, imgName, downImage, alignOpt, marginx, marginy, eType)
	{
	}

	public override void ClickAction()
	{
		Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_DRINK, 0, true);
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink.ToString(),
			Color.white, TextureMgr.AlignOPT.CENTER_MID);
	}
}
