/*
 * A join-hub button that draws a localized label and hub icon over its base image and opens the
 * hub-join benefit message box when clicked.
 */
using UnityEngine;

public class UI_MainJoinHub : Gui2ImgBtn
{
	TexInfo m_texHubIcon;
	//////////////////////////////////////////////////////
	// public 생성자/파괴자
	//////////////////////////////////////////////////////
	public UI_MainJoinHub(
		GuiControl parent
		)
		: base(parent
		, "ios_btn_main_ranking_list_plus_normal"
		, "ios_btn_main_ranking_list_plus_click"
		, TextureMgr.AlignOPT.LEFT_TOP
		, 0f
		, 0f
		, ConstEHeader.EHTYPE.EH_UNKNOWN
		, 1f)
	{
		OriginalInfo info = TextureMgr.AdjRect(parent
			, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, mImageName.Width, mImageName.Height);
		Init(parent, info);
		m_texHubIcon = TaiManager.Instance.GetTexInfo("ios_btn_congratulation_c2shub");
	}

	public override void Draw(Material mat)
	{
	    float scale = TextureMgr.Instance.SCALE;
		base.Draw(mat);

		// The label is centered 25 scaled units right of the button center; its returned rect lets
		// the icon be right-aligned 10 scaled units left of the label.
		Rect rect = TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width * 0.5f) + 25f * scale
			, mRect.y + (mRect.height * 0.5f)
			, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_616"), Color.white
			, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
		TextureMgr.Instance.DrawInfo(m_texHubIcon, rect.x - 10f * scale, mRect.y + 11f * scale, TextureMgr.AlignOPT.RIGHT_TOP);
	}
	//////////////////////////////////////////////////////
	// public 함수
	//////////////////////////////////////////////////////
	/// <summary>
	/// 버튼을 눌렀을때 액션
	/// </summary>
	public override void ClickAction()
	{
		base.ClickAction();
		// Opens a new box only when LobbyActionMgr has none, so repeated clicks do not stack
		// boxes.
		if (LobbyActionMgr.Instance.mUIJoinHubBenefitMsgBox == null)
		{
			new UI_MainJoinHubBenefitMsgBox(gs.eBENEFIT_CONFIRM_TYPE.eHUB_JOIN);
		}
	}
}
