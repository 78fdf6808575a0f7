/*
 * A button built with empty base images, sized from the help background texture. Draw paints that
 * texture centred in the rectangle after the base draw, and a click creates a UI_HelpBG window.
 */
using UnityEngine;

public class UI_QuickHelpBtn : Gui2ImgBtn
{
	TexInfo mHelpIcon = TaiManager.Instance.GetTexInfo("ios_img_main_ranking_quickhelpbg");
	int itemID;
	int shopID;

	public UI_QuickHelpBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginX, float marginY)
			:base(parent, string.Empty, string.Empty, alignOpt, marginX, marginY, ConstEHeader.EHTYPE.EH_UNKNOWN, 1f)
	{

		OriginalInfo rct = TextureMgr.AdjRect(parent.ControlRt, alignOpt,
												marginX, marginY,
												mHelpIcon.Width, mHelpIcon.Height);

		Init(parent, rct);
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		float scale = TextureMgr.Instance.SCALE;

		// The centre is mRect's midpoint, so a rect at x 100 with width 80 draws the icon centred
		// at x 140.
		TextureMgr.Instance.DrawInfo(mHelpIcon, new Vector2(mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f), new Vector2(1f, 1f),
									Color.white, TextureMgr.AlignOPT.CENTER_MID);
	}

	public override void ClickAction()
	{
		base.ClickAction();

		new UI_HelpBG();
		
	}
}
