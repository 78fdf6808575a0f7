/*
 * Half-transparent panel at the top center that offers the waiting-room filter choices. Opening
 * creates the single, team and all filter buttons in one row. A "close" event from a child starts
 * the close animation, and the panel destroys itself once that animation ends.
 */
using UnityEngine;

public class UI_FriendlyMatchRemake_WaitingRoom_FilterSelectBase : UI_UpBorder
{
	/// <summary>
	/// Sized for 27 entries, of which only slots 13, 14 and 26 are filled, each in ActionOpenAni.
	/// </summary>
	private UI_FriendlyMatchRemake_WaitingRoom_FilterSelectBtn[] m_UI_FriendlyMatchRemake_WaitingRoom_FilterSelectBtnDatas = new UI_FriendlyMatchRemake_WaitingRoom_FilterSelectBtn[27];

	private bool isAni;

	public UI_FriendlyMatchRemake_WaitingRoom_FilterSelectBase(GuiControl parent)
		: base(parent, TextureMgr.AlignOPT.CENTER_TOP, 0f, 0f, 960f, 200f)
	{
	}

	public override void DrawBG()
	{
		TextureMgr.Instance.DrawSolidRect(mRect, new Color(0f, 0f, 0f, 0.5f));
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		// "close" is the string a filter button sends after a choice; the event is still passed on
		// to the base handler.
		if (args.Equals("close"))
		{
			CloseBoarder();
		}
		base.RunEvent(sender, args);
	}

	protected override void ActionCloseAni()
	{
		base.ActionCloseAni();
		Destroy();
	}

	public override void ActionOpenAni()
	{
		float marginy = -10f;
		m_UI_FriendlyMatchRemake_WaitingRoom_FilterSelectBtnDatas[13] = new UI_FriendlyMatchRemake_WaitingRoom_FilterSelectBtn(this, TextureMgr.AlignOPT.CENTER_MID, -90f, marginy, gs.FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_SINGLE);
		m_UI_FriendlyMatchRemake_WaitingRoom_FilterSelectBtnDatas[14] = new UI_FriendlyMatchRemake_WaitingRoom_FilterSelectBtn(this, TextureMgr.AlignOPT.CENTER_MID, 70f, marginy, gs.FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_TEAM);
		m_UI_FriendlyMatchRemake_WaitingRoom_FilterSelectBtnDatas[26] = new UI_FriendlyMatchRemake_WaitingRoom_FilterSelectBtn(this, TextureMgr.AlignOPT.CENTER_MID, 390f, marginy, gs.FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_ALL);
		base.ActionOpenAni();
	}
}
