/*
 * One filter choice in the waiting room's filter panel. Its texture follows its filter type. It is
 * disabled, with a localized text drawn over it, when the matching game type is missing or
 * inactive; the all filter is exempt from that check. A click stores the filter in
 * FriendlyMatchRemakeMgr, resets the waiting room's paging if the room exists, and sends "close"
 * to the parent panel.
 */
using UnityEngine;

public class UI_FriendlyMatchRemake_WaitingRoom_FilterSelectBtn : Gui2ImgBtn
{
	private TexInfo m_ImgBtn;

	private gs.FRIENDLY_MATCH_REMAKE_FILTER_TYPE m_eFilter = gs.FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_MAX;

	public UI_FriendlyMatchRemake_WaitingRoom_FilterSelectBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, gs.FRIENDLY_MATCH_REMAKE_FILTER_TYPE filterSelect)
		: base(parent, "ios_btn_friend_enter_top_title_01", "ios_btn_friend_enter_top_title_01", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UI_FRIENDLYMATCH_WAITOPENTYPE, 1f)
	{
		mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_friend_enter_top_title_05");
		// The filter value is cast straight to the game-type enum, so this lookup depends on both
		// enums sharing numeric values for single and team.
		FriendlyMatchRemake gameTypeData = Singleton<FriendlyMatchRemakeMgr>.Instance.GetGameTypeData((gs.FRIENDLY_MATCH_REMAKE_TYPE)filterSelect);
		if ((gameTypeData == null || !gameTypeData.Active) && filterSelect != gs.FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_ALL)
		{
			Enable = false;
		}
		m_eFilter = filterSelect;
		string btnTextureStr = GetBtnTextureStr();
		SetButtonTexInfo(btnTextureStr, btnTextureStr);
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		if (!Enable)
		{
			TextureMgr.Instance.DrawFont("font20", mRect.center.x + 3f * SCALE, mRect.center.y + 1f * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1269"), gs.gsColor.Sand, TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f);
		}
	}

	private string GetBtnTextureStr()
	{
		switch (m_eFilter)
		{
		case gs.FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_SINGLE:
			return "ios_btn_friend_enter_top_title_02";
		case gs.FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_TEAM:
			return "ios_btn_friend_enter_top_title_03";
		case gs.FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_ALL:
			return "ios_btn_friend_enter_top_title_04";
		// Any other filter yields an empty name, which is handed to SetButtonTexInfo unchanged.
		default:
			return string.Empty;
		}
	}

	public override void ClickAction()
	{
		base.ClickAction();
		Singleton<FriendlyMatchRemakeMgr>.Instance.FilterGameType = m_eFilter;
		if (null != UI_FriendlyMatchRemake_WaitingRoomBoarder.Instance)
		{
			UI_FriendlyMatchRemake_WaitingRoomBoarder.Instance.ResetPage();
		}
		RunEvent(mParentControl, "close");
	}
}
