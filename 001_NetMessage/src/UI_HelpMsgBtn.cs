using UnityEngine;

/// <summary>
/// A hint button of a help page: tapping it opens its text beside it (one open at a time, see
/// UI_HelpPage.ChildClick).
/// </summary>
public class UI_HelpMsgBtn : Gui2ImgBtn
{
	private HelpBtnData mData;
	private TexInfo mTextBG;

	public UI_HelpMsgBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, HelpBtnData data)
		: base(parent, imgName, downImage, alignOpt, marginx, marginy)
	{
		mData = data;
		mTextBG = TaiManager.Instance.GetInfo("ios_img_help_textbox");
	}

	public override void ClickAction()
	{
		base.ClickAction();
		UI_HelpPage page = mParentControl as UI_HelpPage;
		if (page != null)
			page.ChildClick(this);
	}



	public void DrawClickText(Material mat)
	{
		if (!Clicked)
			return;

		float x = mRect.xMax + 6f * SCALE;
		float y = mRect.center.y;
		TextureMgr.Instance.DrawInfo(mTextBG, new Vector2(x, y), Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawFont("font20", x + 12f * SCALE, y, Singleton<LocalizedMgr>.Instance.GetLocalText(mData.m_sTextKey), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);
	}
}
