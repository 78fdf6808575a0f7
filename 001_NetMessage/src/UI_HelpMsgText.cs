using UnityEngine;

/// <summary>
/// A text box that always shows on a help page.
/// </summary>
public class UI_HelpMsgText : GuiControl
{
	private HelpTextData mData;
	private TexInfo mTextBG;

	public UI_HelpMsgText(GuiControl parent, float marginx, float marginy, HelpTextData data)
	{
		mData = data;
		mTextBG = TaiManager.Instance.GetInfo("ios_img_help_textbox");
		OriginalInfo rt = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, (float)mTextBG.Width, (float)mTextBG.Height);
		Init(parent, rt);
	}

	// the page draws its children in passes: the box, then the text over every box
	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(mTextBG, new Vector2(mRect.x, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);
	}

	public void DrawText(Material mat)
	{
		TextureMgr.Instance.DrawFont("font20", mRect.x + 12f * SCALE, mRect.center.y, Singleton<LocalizedMgr>.Instance.GetLocalText(mData.m_sTextKey), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);
	}
}
