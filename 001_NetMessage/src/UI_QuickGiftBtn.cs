/*
 * An image button whose rectangle is sized from the gift icon texture at the given alignment and
 * margins. A click runs the base click handling and then asks PostManager to open its UI and its
 * present tab.
 */
using UnityEngine;

public class UI_QuickGiftBtn : Gui2ImgBtn
{
	TexInfo mGiftIcon = TaiManager.Instance.GetTexInfo("ios_img_main_ranking_friendadd_present");
	int itemID;
	int shopID;

	public UI_QuickGiftBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginX, float marginY)
			:base(parent, "ios_img_main_ranking_friendadd_present", "ios_img_main_ranking_friendadd_present2", alignOpt, marginX, marginY, ConstEHeader.EHTYPE.EH_UNKNOWN, 1f)
	{

		OriginalInfo rct = TextureMgr.AdjRect(parent.ControlRt, alignOpt,
												marginX, marginY,
												mGiftIcon.Width, mGiftIcon.Height);

		Init(parent, rct);
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

	}

	public override void ClickAction()
	{
		base.ClickAction();

		Singleton<PostManager>.Instance.OpenUI();
		Singleton<PostManager>.Instance.OpenPresentTap();
	}
}
