/*
 * Draws a fixed background and hosts one scrolling hall-of-fame list sized from the board and
 * trophy textures. When that list raises an event and the manager reports more members in total
 * than are loaded, the panel increments the shared request sequence and asks the network for that
 * page. The list reads the same sequence as its page number when it is built, so the counter links
 * network paging to list paging. The static Instance is set on construction and cleared in
 * onDestroy.
 */
using UnityEngine;
using System;
using System.Linq;

public class UI_HallOfFameListMainPanel : GuiControl 
{
	public static UI_HallOfFameListMainPanel Instance = null;
	private eActiveType		m_eActiveType;

	private string mTitle					= string.Empty;
	private string mCenterText				= string.Empty;
	private string mYearAndMonth			= string.Empty;
	private string mRemainTime				= string.Empty;

	private TexInfo mChildImg				= null;
	private TexInfo mBGPanel				= null;

	private Color lYearAndMonthColor		= new Color(255/255f, 231/255f, 121/255f);
	private DateTime mNextTime				= new DateTime ();
	private UI_HallOfFameMainList mHallOfFameMainList;

	public UI_HallOfFameListMainPanel( GuiControl parent, TextureMgr.AlignOPT aAlign, float aX, float aY, eActiveType aActiveType) 
	{
		Instance		= this;
		mBGPanel		= TaiManager.Instance.GetInfo ("ios_fame_list_l_bg");

		mTitle			= Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_2080" );	// 전당 TIER를 선정하여 보상을 드립니다.
		mCenterText		= Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_2106" );	// 전당 멤버
		mRemainTime		= Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_410" );	// 남은 시간

		OriginalInfo newInfo = TextureMgr.AdjRect( parent, aAlign, aX, aY, mBGPanel.Width, mBGPanel.Height );
		Init( parent, newInfo );

		m_eActiveType	= aActiveType;

		TexInfo lLoungeTexBoardRect		= TaiManager.Instance.GetInfo( "ios_fame_list_l_board" );
		TexInfo lLoungeTexBoardTrophy	= TaiManager.Instance.GetInfo( "ios_fame_list_01" );

		ResetUI();
	}

	public void ResetUI()
	{
		// Removing the old children first lets ResetUI run again without stacking a second list on
		// top of the first.
		DelChild ();

		TexInfo lLoungeTexBoardRect		= TaiManager.Instance.GetInfo( "ios_fame_list_l_board" );
		TexInfo lLoungeTexBoardTrophy	= TaiManager.Instance.GetInfo( "ios_fame_list_01" );
		// The list is 35 units taller than the background, and its page size is five rows of board
		// plus trophy plus 30. For example, a board height of 100 and a trophy height of 60 give
		// (100 + 60 + 30) * 5 = 950.
		mHallOfFameMainList				= new UI_HallOfFameMainList( this, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, mBGPanel.Width, mBGPanel.Height + 35, ((lLoungeTexBoardRect.Height + lLoungeTexBoardTrophy.Height + 30) * 5) );
	}

	protected override void RunEvent( GuiControl sender, string args )
	{
		if( sender == mHallOfFameMainList )
		{
			// A request goes out only while the server total is above the loaded count. With a
			// total of 30 and 20 loaded, the sequence goes from 1 to 2 and page 2 is requested;
			// with 30 and 30, nothing is sent.
			if( Singleton<HallOfFameManager>.Instance.m_HallOfFameMainTotalCount > Singleton<HallOfFameManager>.Instance.m_ListHallOfFameMainMemberListdata.Count )
			{
				Singleton<HallOfFameManager>.Instance.m_HallOfFameMainReqSequence++;
				Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_FAME_MEMBER_LIST( Singleton<HallOfFameManager>.Instance.m_HallOfFameMainReqSequence );
				Singleton<LogManager>.Instance.LogWarning( "############### HallOfFameManager.Instance.m_HallOfFameMainReqSequence : " + Singleton<HallOfFameManager>.Instance.m_HallOfFameMainReqSequence );
			}
		}

		base.RunEvent (sender, args);
	}

	public override void Update( int timeElapsed )
	{
		base.Update( timeElapsed );
	}

	public override void Draw( Material mat )
	{
		// The background is drawn before base.Draw so the list renders over it, centred
		// horizontally on the panel's top edge.
		TextureMgr.Instance.DrawInfo( mBGPanel, new Vector2( mRect.center.x, mRect.y ), new Vector2( 1, 1 ), Color.white, TextureMgr.AlignOPT.CENTER_TOP );

		base.Draw( mat );
	}

	public override void onDestroy()
	{
		Instance = null;

		base.onDestroy();
	}
}
