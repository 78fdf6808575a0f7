/*
 * Builds the guild match screens: a scrolling description panel, a scrolling reward list, and
 * three modal popups for join confirmation, reward info and the league-select result. Each popup
 * dims the whole screen at 30% alpha, draws its background image and localized text, then its
 * child buttons. Buttons send the strings "OK" or "Cancel" to RunEvent, which may send a join
 * request through CNetwork or switch UI_GuildMatch to its main view, and then destroys the popup.
 * Releasing the back key or gamepad button 0 also closes a popup. UI_GuildMatchJoinConfirm keeps
 * itself in a static Instance that is cleared on destroy.
 */
using UnityEngine;
using System.Collections.Generic;
using NetMessage;

public class UI_GuildMatchDescSub1 : GuiControl
{
	/// <summary>
	/// Localized once in the constructor and reused on every Draw call.
	/// </summary>
	string mStr;

	public UI_GuildMatchDescSub1( GuiControl parent )
	{
		OriginalInfo oPanel = TextureMgr.AdjRect( parent, TextureMgr.AlignOPT.LEFT_TOP, 0.0f,0.0f, 420, 220 );
		Init( parent, oPanel );

		mStr = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1808", true);
	}

	public override void Draw(Material mat)
	{
		// Drawn at 80% scale, 5 units in from the left edge scaled by SCALE.
		TextureMgr.Instance.DrawFont(
			"font20",
			mRect.x + (5) * SCALE,
			mRect.y,
			mStr,
			Color.white,
			TextureMgr.AlignOPT.LEFT_TOP,
			0,
			0.8f,
			0.8f );
		// Called after the text so that child controls draw on top of it.
		base.Draw(mat);
	}
}


public class UI_GuildMatchDesc : GuiScrollY_EX2
{
	public UI_GuildMatchDesc( GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey ) :
		base( parent, alignOpt, marginx, marginy, sizex, sizey, 100f )
	{
		// The constructor attaches the panel to this scroll view, so no reference needs to be
		// kept.
		new UI_GuildMatchDescSub1( this );
	}
}

/////////////////////////
// 리그 보상 UI
/////////////////////////

public class UI_GuildMatchReward : GuiScrollY_EX2
{
	public UI_GuildMatchReward( GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, List<int> rewardlist ) :
		base( parent, alignOpt, marginx, marginy, sizex, sizey, 100f )
	{
		// Each id selects an entry in mRewardDataSet and is also passed to its row, which is added
		// in list order; an empty list gives an empty scroll view.
		for (int i = 0; i < rewardlist.Count; ++i)
		{
			new GuildMatchRewardListDesc( this, Singleton<GuildMatchMgr>.Instance.mRewardDataSet[rewardlist[i]], rewardlist[i] );
		}
	}
}



///////////
// 참가 확인 팝업
///////////

public class UI_GuildMatchJoinConfirm : GuiControl
{
	TexInfo mBGImg;
	/// <summary>
	/// Set at the end of the constructor and cleared in onDestroy, so a second popup replaces the
	/// first popup's reference.
	/// </summary>
	static public UI_GuildMatchJoinConfirm Instance;
	int mLeagueID;
	string mLeagueName;

	public UI_GuildMatchJoinConfirm( GuiControl parent, int leagueID )
	{
		mBGImg = TaiManager.Instance.GetInfo("ios_img_popup_01");
		mLeagueID = leagueID;
		// The league name key is resolved and localized once, then inserted into the prompt on
		// every Draw call.
		mLeagueName = Singleton<LocalizedMgr>.Instance.GetLocalText( Singleton<GuildMatchMgr>.Instance.GetLeagueName(mLeagueID), true );
		OriginalInfo oPanel = TextureMgr.AdjRect( parent, TextureMgr.AlignOPT.CENTER_MID, 0.0f,0.0f, mBGImg.Width, mBGImg.Height );
		Init( parent, oPanel );

		// Both buttons sit 80 units in from their side and 65 up from the bottom; their "OK" and
		// "Cancel" args are the strings RunEvent matches.
		new UI_TextBtn( this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_817"), "OK", TextureMgr.AlignOPT.LEFT_BOT, 80, 65, false );
		new UI_TextBtn( this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_816"), "Cancel", TextureMgr.AlignOPT.RIGHT_BOT, 80, 65, false );

		Instance = this;
	}

	public override bool IsContains( Vector2 pos )
	{
		// Every position counts as inside the popup, so it takes hits anywhere on screen.
		return true;
	}

	public override void Draw( Material mat )
	{
		TextureMgr.Instance.DrawSolidRect( 0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f) );
		TextureMgr.Instance.DrawInfo( mBGImg, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP );
		TextureMgr.Instance.DrawFont( "font20", mRect.center.x, mRect.center.y - 34*SCALE, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1830", true), mLeagueName), Color.white, TextureMgr.AlignOPT.CENTER_MID );

		base.Draw( mat );
	}

	protected override void RunEvent( GuiControl sender, string args )
	{
		if ( args == "OK" )
		{
			// The request is sent and the popup closes at once, without waiting for a reply.
			Singleton<CNetwork>.Instance.GAME_REQ_GUILD_MATCH_JOIN( mLeagueID );
			Destroy();
		}
		else if( args == "Cancel" )
		{
			Destroy();
		}
		else
		{
			// Args that are neither OK nor Cancel go to the base handler.
			base.RunEvent( sender, args );
		}
	}

	public override bool OnKeyEvent( KeyEvent e )
	{
		// Acts like Cancel and sends no request; returning true marks the key as handled.
		if (KeyEventType.BackKey_Up == e.keyType  ||  KeyEventType.GamepadButton0_Up == e.keyType)
		{
			Destroy();
			return true;
		}
		return false;
	}

	public override void onDestroy()
	{
		Instance = null;
	}
}


public class UI_GuildMatchRewardInfoPopup : GuiControl
{
	TexInfo mBGImg;
	TexInfo mSubBG;
	int mLeagueID;
	string mTitle;
	bool mUseOK;

	public UI_GuildMatchRewardInfoPopup( GuiControl parent, int leagueID, bool useOK=false )
	{
		// When true, OK also returns UI_GuildMatch to its main view.
		mUseOK = useOK;
		mBGImg = TaiManager.Instance.GetInfo("ios_img_popup_dailybonus_bg");
		mSubBG = TaiManager.Instance.GetInfo("0_guild_match_reward2_popup_bg");
		mLeagueID = leagueID;
		mTitle = Singleton<GuildMatchMgr>.Instance.GetLeagueName(leagueID);
		OriginalInfo oPanel = TextureMgr.AdjRect( parent, TextureMgr.AlignOPT.CENTER_MID, 0.0f,0.0f, mBGImg.Width, mBGImg.Height );
		Init( parent, oPanel );

		new UI_TextBtn( this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_817"), "OK", TextureMgr.AlignOPT.CENTER_BOT, 0, 25, false );

		// A one-item list, so the reward scroll view shows only this league's row.
		List<int> rewardlist = new List<int>();
		rewardlist.Add( leagueID );
		// Placed at offset (112, 115) with a 591x313 area inside the popup.
		new UI_GuildMatchReward( this, TextureMgr.AlignOPT.LEFT_TOP, 112, 115, 591, 313, rewardlist );

	}

	public override bool IsContains( Vector2 pos )
	{
		return true;
	}

	public override void Draw( Material mat )
	{
		TextureMgr.Instance.DrawSolidRect( 0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f) );
		TextureMgr.Instance.DrawInfo( mBGImg, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP );
		TextureMgr.Instance.DrawInfo( mSubBG, mRect.center.x, mRect.y + 93*SCALE, TextureMgr.AlignOPT.CENTER_TOP );
		TextureMgr.Instance.DrawFont( "font20", mRect.center.x, mRect.y + 32*SCALE, mTitle, Color.white, TextureMgr.AlignOPT.CENTER_TOP );

		base.Draw( mat );
	}

	protected override void RunEvent( GuiControl sender, string args )
	{
		if ( args == "OK" )
		{
			if( mUseOK )
			{
				// Requires UI_GuildMatch.Instance to be set while this popup is open.
				UI_GuildMatch.Instance.ChangeMainView();
			}

			Destroy();
		}
		else
		{
			base.RunEvent( sender, args );
		}
	}

	public override bool OnKeyEvent( KeyEvent e )
	{
		if (KeyEventType.BackKey_Up == e.keyType  ||  KeyEventType.GamepadButton0_Up == e.keyType)
		{
			// Closes without changing the view, even when mUseOK is set.
			Destroy();
			return true;
		}
		return false;
	}
}


public class UI_GuildMatchLeagueSelectOK : GuiControl
{
	TexInfo mBGImg;
	string mTitle;

	public UI_GuildMatchLeagueSelectOK( GuiControl parent )
	{
		mBGImg = TaiManager.Instance.GetInfo("ios_img_popup_result_bg");
		OriginalInfo oPanel = TextureMgr.AdjRect( parent, TextureMgr.AlignOPT.CENTER_MID, 0.0f,0.0f, mBGImg.Width, mBGImg.Height );
		Init( parent, oPanel );

		new UI_TextBtn( this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_817"), "OK", TextureMgr.AlignOPT.CENTER_BOT, 0, 35, false );

		mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1832");

	}

	public override bool IsContains( Vector2 pos )
	{
		return true;
	}

	public override void Draw( Material mat )
	{
		TextureMgr.Instance.DrawSolidRect( 0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f) );
		TextureMgr.Instance.DrawInfo( mBGImg, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP );
		TextureMgr.Instance.DrawFont( "font20", mRect.center.x, mRect.y + 41*SCALE, mTitle, Color.white, TextureMgr.AlignOPT.CENTER_TOP );
		base.Draw( mat );
	}

	protected override void RunEvent( GuiControl sender, string args )
	{
		if ( args == "OK" )
		{
			// OK always returns to the main view before closing, unlike the reward popup.
			UI_GuildMatch.Instance.ChangeMainView();
			Destroy();
		}
		else
		{
			base.RunEvent( sender, args );
		}
	}

	public override bool OnKeyEvent( KeyEvent e )
	{
		if (KeyEventType.BackKey_Up == e.keyType  ||  KeyEventType.GamepadButton0_Up == e.keyType)
		{
			// The back key and gamepad button also return to the main view, just like OK.
			UI_GuildMatch.Instance.ChangeMainView();
			Destroy();
			return true;
		}
		return false;
	}
}
