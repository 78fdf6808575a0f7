/*
 * Button that shows one guild member's war match state. The constructor picks the tint, text
 * colors and image scale from the member's state. Draw uses the base drawing for raw state 2 and a
 * tinted custom drawing for every other state. Clicking with raw state 0 opens the war start popup
 * before the base click handling runs.
 */
using gs;
using NetMessage;
using UnityEngine;

public class UI_GuildWarMatchStateButton : Gui2ImgTextBtn
{
	private GuildMemberListData mGuildMemberInfo;

	private Color mbuttonColor;

	private bool mIsWin;

	public UI_GuildWarMatchStateButton(GuiControl parent, string aImageName, string aDownImageName, TextureMgr.AlignOPT alignOpt, string aBtnText, float marginx, float marginy, GuildMemberListData aGuildMemeberInfo, bool aIsWin) : base(parent, aImageName, aDownImageName, aBtnText, "font20", gsColor.FadeBlack, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.BUTTON, 1f, true)
	{
		this.mGuildMemberInfo = aGuildMemeberInfo;
		this.mIsWin = aIsWin;
		// The tint captures mAlpha once at construction. MATCH_BEFORE and MATCH_COMPLETE set
		// colors and return at once, MATCH_ING only shrinks the image to 0.75, and other values
		// keep the base defaults.
		switch ((NetMessage.eGUILDWAR_MATCH_STATE)this.mGuildMemberInfo.m_nGuildWarMatchState)
		{
		case NetMessage.eGUILDWAR_MATCH_STATE.MATCH_BEFORE:
			this.mbuttonColor = new Color(1f, 1f, 1f, this.mAlpha);
			this.mTextColor = Color.black;
			this.mTextDownColor = gsColor.CaptureBlack;
			this.mTextScale = 1f;
			return;
		case NetMessage.eGUILDWAR_MATCH_STATE.MATCH_COMPLETE:
			this.mbuttonColor = new Color(0.5f, 0.5f, 0.6f, this.mAlpha);
			this.mTextColor = Color.gray;
			this.mTextDownColor = Color.gray;
			this.mTextScale = 1f;
			return;
		case NetMessage.eGUILDWAR_MATCH_STATE.MATCH_ING:
			break;
		default:
			return;
		}
		this.mImgScale = 0.75f;
	}

	public override void Draw(Material mat)
	{
		TexInfo imgName = base.GetImgName();
		// Raw state 2 uses the base drawing; every other state draws the image with mbuttonColor,
		// which is left at its default for states the constructor did not color.
		if (this.mGuildMemberInfo.m_nGuildWarMatchState == 2)
		{
			base.Draw(mat);
		}
		else
		{
			TextureMgr.Instance.DrawInfo(imgName, new Vector2(this.mRect.x, this.mRect.y), new Vector2(this.mImgScale, this.mImgScale), this.mbuttonColor, TextureMgr.AlignOPT.LEFT_TOP);
			this.DrawText();
		}
		if (this.mDrawNewMark)
		{
			this.DrawNewMark(mat);
		}
	}

	public override void ClickAction()
	{
		// Raw state 0 opens the start popup for this member, and the base click action runs for
		// every state.
		if (this.mGuildMemberInfo.m_nGuildWarMatchState == 0)
		{
			new UI_GuildWarStartPopup(true, this.mGuildMemberInfo);
		}
		base.ClickAction();
	}
}
