using UnityEngine;

/// <summary>
/// Old GUI: the guild match screen. Two tabs over one content area: the match info (tab 0, the
/// main view) and the guild ranking list (tab 1). The popups of the match (league select, reward
/// info) call ChangeMainView to come back to the info tab.
/// </summary>
public class UI_GuildMatch : GuiControl
{
	public const int TAB_INFO = 0;

	public const int TAB_RANKING = 1;

	public static UI_GuildMatch Instance;

	private GuiControl mView;

	public UI_GuildMatch(GuiControl parent)
	{
		OriginalInfo info = TextureMgr.AdjRect(new Rect(0f, 0f, Screen.width, Screen.height));
		Init(parent, info);
		Instance = this;
		new UI_GuildMatchSubBtn(TAB_INFO, this, "ios_btn_tab_normal", "ios_btn_tab_click",
			Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1806", false), "tab_info", TextureMgr.AlignOPT.LEFT_TOP, 40f, 88f);
		new UI_GuildMatchSubBtn(TAB_RANKING, this, "ios_btn_tab_normal", "ios_btn_tab_click",
			Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1807", false), "tab_ranking", TextureMgr.AlignOPT.LEFT_TOP, 200f, 88f);
		ChangeMainView();
	}

	/// <summary>The tab on show (GuildMatchMgr.mTabPos).</summary>
	public int TabPos
	{
		get { return Singleton<GuildMatchMgr>.Instance.mTabPos; }
	}

	/// <summary>Back to the info tab: the content area is built again from GuildMatchMgr.</summary>
	public void ChangeMainView()
	{
		ChangeView(TAB_INFO);
	}

	/// <summary>Shows the ranking tab from its first row.</summary>
	public void ChangeRankingView()
	{
		ChangeView(TAB_RANKING);
	}

	private void ChangeView(int tab)
	{
		Singleton<GuildMatchMgr>.Instance.mTabPos = tab;
		if (mView != null)
		{
			mView.DestroyCtrl();
			mView = null;
		}
		if (tab == TAB_RANKING)
		{
			mView = new UI_GuildMatchListCtrl(this, TextureMgr.AlignOPT.LEFT_TOP, 40f, 140f, 880f, 460f, 0);
		}
		else
		{
			mView = new UI_GuildMatchInfo(this, TextureMgr.AlignOPT.CENTER_TOP, 0f, 140f);
		}
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "tab_info")
		{
			ChangeMainView();
		}
		else if (args == "tab_ranking")
		{
			ChangeRankingView();
		}
		else
		{
			base.RunEvent(sender, args);
		}
	}

	public override bool OnKeyEvent(KeyEvent e)
	{
		if (e.keyType != KeyEventType.BackKey_Up && e.keyType != KeyEventType.GamepadButton0_Up)
		{
			return false;
		}
		Destroy();
		return true;
	}

	public override void onDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
		base.onDestroy();
	}
}
