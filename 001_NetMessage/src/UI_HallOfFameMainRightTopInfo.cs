/*
 * Builds the hall-of-fame screen from state kept in the HallOfFameManager singleton: the loaded
 * member list, the server-side total, and the selected member. A detail box shows the selected
 * member's name, guild, flag, icon and four record counts, and swaps the displayed 3D models. A
 * vertical scroll list lays the loaded members out two per row, as count/2 full rows plus one last
 * row. That last row works out from the count's parity and the server total which trophy slots it
 * creates. Dragging so the last row rises well inside the list sets a flag when more members exist
 * on the server.
 */
using UnityEngine;
using System.Linq;

public class UI_HallOfFameMainRightTopInfo : GuiControl 
{
	public static UI_HallOfFameMainRightTopInfo Instance = null;

	private string mName					= string.Empty;
	private string mGuildName				= string.Empty;
	private Color mYearAndMonthColor		= new Color(255/255f, 231/255f, 121/255f);
	private Color mGuildNameColor			= new Color(255/255f, 192/255f, 4/255f);
	private Color mConditionTextColor		= new Color(188/255f, 177/255f, 144/255f);

	private int mConditionMaxCount			= 0;
	private string[] mConditionName			= null;
	private int[] mConditionValue			= null;

	private TexInfo mTexNational			= null;
	private TexInfo mRightTopInfo			= null;
	private TexInfo mIconTex				= null;

	private NetMessage.HOLE_OF_FAME_MEMBER_DETAIL	mHOLE_OF_FAME_MEMBER_DETAIL = null;

	public UI_HallOfFameMainRightTopInfo( GuiControl parent, TextureMgr.AlignOPT aAlign, float aX, float aY)
	{
		Instance				= this;

		mRightTopInfo			= TaiManager.Instance.GetInfo ("ios_fame_info_bg");

		OriginalInfo newInfo	= TextureMgr.AdjRect( parent, aAlign, aX, aY, mRightTopInfo.Width, mRightTopInfo.Height);
		Init( parent, newInfo );
	}

	/// <summary>
	/// Guild name, icon and models change only when a detail is passed. The flag and the name are
	/// taken from the selected member whenever one exists. Before the first call,
	/// mConditionMaxCount is 0, so Draw skips the record rows.
	/// </summary>
	public void ResetUI( NetMessage.HOLE_OF_FAME_DATA aHOLE_OF_FAME_DATA, NetMessage.HOLE_OF_FAME_MEMBER_DETAIL aHOLE_OF_FAME_MEMBER_DETAIL = null )
	{
		DelChild();
		
		mName				= string.Empty;
		mHOLE_OF_FAME_MEMBER_DETAIL = aHOLE_OF_FAME_MEMBER_DETAIL;

		if (mHOLE_OF_FAME_MEMBER_DETAIL != null)
		{
			string lGuildName	= CUtilPlugin.Instance.MakeString(mHOLE_OF_FAME_MEMBER_DETAIL.guildName);
			// An empty or null guild name is replaced by a localized fallback text.
			if (string.IsNullOrEmpty(lGuildName))
			{
				mGuildName	= Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_2108" ); // '' 소속 길드 없음 ''
			}
			else
			{
				mGuildName	= lGuildName;
			}

			if (Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain != null)
			{
				mName		= Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain.m_strLoginID;
			}

			// 캐릭터 아이콘 있을 때 없을 때 나눠서,
			if (Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain != null && Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain.m_nIconID != 0)
			{
				if (Singleton<IconManager>.Instance.GetIconData(Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain.m_nIconID) != null)
				{
					mIconTex = Singleton<IconManager>.Instance.GetIconData(Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain.m_nIconID).m_IconImg;
				}
			}
			else
			{
				mIconTex = null;
			}
		}
		// 국가 텍스쳐
		if (Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain != null)
		{
			mTexNational		= TaiManager.Instance.GetCountryFlag( Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain.m_strNatinalCode );
		}
		
		// Four labelled rows are drawn, but the whole fameRecord array is copied. Draw reads
		// mConditionValue[i+1], so entries 1 to 4 are displayed and the array needs at least five
		// entries. For example, {x, 54, 129, 11, 333} shows 54, 129, 11 and 333.
		mConditionMaxCount		= 4;
		mConditionName			= new string[mConditionMaxCount];
		mConditionValue			= new int[aHOLE_OF_FAME_DATA.fameRecord.Length];
		
		for (int i = 0; i < mConditionValue.Length; i++)
		{
			mConditionValue[i]	= aHOLE_OF_FAME_DATA.fameRecord[i];
		}

		//3D Model
		if( mHOLE_OF_FAME_MEMBER_DETAIL != null )
		{
			// 전당 캐릭터 세팅
			Singleton<HallOfFameManager>.Instance.DelModels();
			// DelModels runs first, so the previous member's models are removed before the new
			// ones are set.
			Singleton<HallOfFameManager>.Instance.SetModels(mHOLE_OF_FAME_MEMBER_DETAIL);
		}
	}
		
	public override void Draw( Material mat )
	{
		TextureMgr.Instance.DrawInfo( mRightTopInfo, new Vector2( mRect.x, mRect.y ), new Vector2( 1, 1 ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );

		float gap						= 15 * SCALE;

		float defaultRightMargin		= -10 * SCALE;
		float defaultConditionGapY		= 95 * SCALE;

		// Font
		// ID, 길드 명
		Rect idx						= TextureMgr.Instance.DrawFont("font30", mRect.xMax + -10*SCALE, mRect.y + 8*SCALE, mName,			Color.white,				TextureMgr.AlignOPT.RIGHT_TOP, 0, 0.75f, true, -1, true, false);
		
		TextureMgr.Instance.DrawFont("font20", mRect.xMax + -10*SCALE, mRect.y + 45*SCALE, mGuildName,			mGuildNameColor,				TextureMgr.AlignOPT.RIGHT_TOP, 0, 0.9f, true, -1, true, false);


		// 좌측 주요 기록 인자들 세팅 및 출력 ========================================================================
		for (int i = 0; i < mConditionMaxCount; i++)
		{
			// Rows start 95*SCALE below the top and are 52*SCALE apart, so row 3 sits at (95 +
			// 156)*SCALE.
			float gapY				= 52 * SCALE * i;
			// The {0:00} format pads the index, giving the keys Fame_Info_List_00 through
			// Fame_Info_List_03.
			string lTxt				= Singleton<LocalizedMgr>.Instance.GetLocalText( string.Format("Fame_Info_List_{0:00}", i) );

			// 씨앗지기 석상	// 부러진 지팡이 탑	// 수상한 정제소	// 버려진 분수대
			TextureMgr.Instance.DrawFont("font20",	mRect.x + gap,				mRect.y + defaultConditionGapY + gapY,	lTxt,	mConditionTextColor,	TextureMgr.AlignOPT.LEFT_MID, 0, 0.83f, true, -1, true, false);

			// 54회	129 회	11 회	333 회
			lTxt					= string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "Fame_Info_Count" ), mConditionValue[i+1] ); // 기록 X회
			TextureMgr.Instance.DrawFont("font20",	mRect.xMax + defaultRightMargin,	mRect.y + defaultConditionGapY + gapY,	lTxt,	mConditionTextColor,	TextureMgr.AlignOPT.RIGHT_MID, 0, 0.83f, true, -1, true, false);
		}

		// 국가 텍스쳐
		TextureMgr.Instance.DrawInfo( mTexNational, new Vector2( mRect.x + 90 * SCALE, mRect.y + 8 * SCALE ), new Vector2( 0.35f, 0.35f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );


		// 아이콘 텍스쳐
		if (mIconTex != null)
		{
			TextureMgr.Instance.DrawInfo( mIconTex, new Vector2( idx.x + -30*SCALE, mRect.y + 8*SCALE ), new Vector2( 0.7f, 0.7f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		}

		base.Draw( mat );
	}

	public override void onDestroy()
	{
		Instance = null;

		base.onDestroy();
	}
}




/// <summary>
/// Scroll list that builds one row control per pair of loaded members plus a final row. It flags
/// when the user drags toward the end while more members remain on the server.
/// </summary>
public class UI_HallOfFameMainList : GuiScrollY_EX2
{
	public static	UI_HallOfFameMainList	Instance;
	/// <summary>
	/// Set during a drag near the end and cleared on touch up.
	/// </summary>
	private	bool							m_bFlagNext = false;
	private	int								m_nMaxTrophyCount;
	private	int								m_nTrophyBottomCount;
	private Rect							mClipRect;

	public UI_HallOfFameMainList( GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize ) : base( parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
	{
		mHeightOffset			= 5;

		Instance				= this;
		// The page follows the manager's request sequence, so it matches the number of member
		// pages already requested.
		SetPage( Singleton<HallOfFameManager>.Instance.m_HallOfFameMainReqSequence );
		
		ResetUI();
	}

	public void ResetUI()
	{
		DelChild();

		m_nMaxTrophyCount		= Singleton<HallOfFameManager>.Instance.m_ListHallOfFameMainMemberListdata.Count;

		if (m_nMaxTrophyCount > 0)
		{
			// Integer division gives the number of full rows. Both 7 and 6 members give rows 0 to
			// 2, covering items 0 to 5, and the last row gets index 3.
			m_nTrophyBottomCount		= m_nMaxTrophyCount / 2;

			for (int i = 0; i < m_nTrophyBottomCount; i++)
			{
				AddChild( new UI_HallOfFameMainElemental( this, i, false ) );
			}
			new UI_HallOfFameMainElemental( this, m_nTrophyBottomCount, true );
		}
		else
		{
			// With no members loaded, a single last row with index -1 is built.
			new UI_HallOfFameMainElemental( this, -1, true );
		}

		// Called after all rows are rebuilt.
		ResetScrolledControl();
	}

	public override void Draw( Material mat )
	{
		base.Draw( mat );
	}

	public override bool onDrag_1(Gesture_1drag h)
	{
		GuiControl lControl	= GetLastChildControl();
		if ( lControl != null )
		{
			// The check passes when the last row's bottom is above 70% of the list's yMax; a yMax
			// of 1000 gives a threshold of 700.
			if ( lControl.ControlRt.yMax < mRect.yMax*0.7 )
			{
				if( Singleton<HallOfFameManager>.Instance.m_HallOfFameMainTotalCount > Singleton<HallOfFameManager>.Instance.m_ListHallOfFameMainMemberListdata.Count )
				{
					m_bFlagNext = true;
				}
			}
		}

		return base.onDrag_1(h);
	}

	public override bool onTouchUp_1( UnityEngine.Vector2 position)
	{
		if( m_bFlagNext )
		{
			m_bFlagNext = false;
		}

		return base.onTouchUp_1(position);
	}

	public override void onDestroy()
	{
		Instance = null;

		base.onDestroy();
	}
}





/// <summary>
/// One row, as wide as the board and as tall as the board plus trophy, anchored centre-bottom. It
/// holds up to two trophy widgets whose item indices are 2*row and 2*row+1.
/// </summary>
public class UI_HallOfFameMainElemental : GuiControl 
{
	private TexInfo mBGImg;
	private TexInfo mTrophyImg;

	private int m_nIndex;
	private bool m_bLast;


	private TexInfo mMyInfoRecord;
	private TexInfo mMyInfoRecordSuccess;
	private TexInfo mMyInfoRecordSuccessBG;

	private	UI_HallOfFameMainTrophy				m_UI_HallOfFameMainTrophyLeft;
	private	UI_HallOfFameMainTrophy				m_UI_HallOfFameMainTrophyRight;

	public UI_HallOfFameMainElemental( GuiControl parent, int aIndex, bool aLast ) 
	{
		m_nIndex	= aIndex;
		m_bLast		= aLast;

		mBGImg			= TaiManager.Instance.GetInfo( "ios_fame_list_l_board" );
		mTrophyImg		= TaiManager.Instance.GetInfo( "ios_fame_list_01" );

		OriginalInfo newInfo = TextureMgr.AdjRect( parent, TextureMgr.AlignOPT.CENTER_BOT, 0, 0, mBGImg.Width, mBGImg.Height + mTrophyImg.Height );
		Init( parent, newInfo );

		ResetUI();
	}

	public override void Update( int timeElapsed )
	{
		base.Update( timeElapsed );
	}

	public void ResetUI()
	{
		mMyInfoRecord			= TaiManager.Instance.GetInfo("ios_record_user_info_02");
		mMyInfoRecordSuccess	= TaiManager.Instance.GetInfo("ios_record_user_info_01");
		mMyInfoRecordSuccessBG	= TaiManager.Instance.GetInfo("ios_record_user_info_03");

		// Rows that are not the last always get two trophies with both flags false. The last row
		// chooses its slots from the loaded count and the server total.
		if( m_bLast )
		{
			// m_nIndex == -1일 때는 처리 못하는 곳. 무조건 왼쪽으로 세팅하게 만듦
			if( m_nIndex == -1 )
			{
				m_UI_HallOfFameMainTrophyLeft	= new UI_HallOfFameMainTrophy( this, 5, 0, TextureMgr.AlignOPT.LEFT_BOT, 0, true, false );
			}
			else if( (Singleton<HallOfFameManager>.Instance.m_ListHallOfFameMainMemberListdata.Count-1) % 2 == 0 )
			{
				// 마지막 행에 왼쪽/오른쪽 트로피 및 리뉴얼 버튼 출력하면 0,1 짝수개일 때임
				m_UI_HallOfFameMainTrophyLeft	= new UI_HallOfFameMainTrophy( this, 5, 0, TextureMgr.AlignOPT.LEFT_BOT, m_nIndex*2, false, false );
				m_UI_HallOfFameMainTrophyRight	= new UI_HallOfFameMainTrophy( this, 5, 0, TextureMgr.AlignOPT.RIGHT_BOT, m_nIndex*2+1, true, false );
			}
			else
			{
				// 마지막 행에 왼쪽 트로피 출력하는 경우 0 홀수개일 때임
				m_UI_HallOfFameMainTrophyLeft	= new UI_HallOfFameMainTrophy( this, 5, 0, TextureMgr.AlignOPT.LEFT_BOT, m_nIndex*2, true, false );
				
				// With an even count such as 6, the left slot 6 is flagged true. A right slot 7 is
				// added only while the server total exceeds the loaded count.
				if( Singleton<HallOfFameManager>.Instance.m_HallOfFameMainTotalCount > Singleton<HallOfFameManager>.Instance.m_ListHallOfFameMainMemberListdata.Count )
				{
					// 마지막 행에 오른쪽 트로피 강제 출력 홀수개일 때임
					m_UI_HallOfFameMainTrophyRight	= new UI_HallOfFameMainTrophy( this, 5, 0, TextureMgr.AlignOPT.RIGHT_BOT, m_nIndex*2+1, false, true );
				}
			}
		}
		else
		{
			// 마지막 행이 아니면
			m_UI_HallOfFameMainTrophyLeft	= new UI_HallOfFameMainTrophy( this, 5, 0, TextureMgr.AlignOPT.LEFT_BOT, m_nIndex*2, false, false );
			m_UI_HallOfFameMainTrophyRight	= new UI_HallOfFameMainTrophy( this, 5, 0, TextureMgr.AlignOPT.RIGHT_BOT, m_nIndex*2+1, false, false );
		}
	}

	public override void Draw( Material mat )
	{
		// The board is drawn from the row's bottom-left before base.Draw, so the trophies render
		// above it.
		TextureMgr.Instance.DrawInfo( mBGImg, new Vector2( mRect.x, mRect.yMax ), new Vector2( 1, 1 ), Color.white, TextureMgr.AlignOPT.LEFT_BOT );

		base.Draw( mat );
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		if( args == "Reward" )
		{

		}
	}
}
