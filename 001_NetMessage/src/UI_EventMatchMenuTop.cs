/*
 * Builds an event-match waiting screen: a tiled title bar that shows the current event name, a
 * two-column board of ten player slots, a start button and a tip button. Room callbacks registered
 * by the scroll set add or delete player buttons through EventMatchBtnList. That list keeps player
 * buttons and empty placeholder buttons together: an added player replaces a placeholder, and a
 * removed player has one added back. AlignChild then redistributes buttons so the first five go to
 * the left column and the rest to the right, orders players before placeholders, and repositions
 * them. Static Instance fields link the border, the scroll set and the per-button emotion updates.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using static ConstEHeader;
using gs;

public class UI_EventMatchMenuTop : GuiControl
{
	/// <summary>
	/// Title-bar texture, fetched once in the constructor and tiled across the width on every Draw.
	/// </summary>
	TexInfo mBgTexInfo;
	//--------------------------------------------------------------------------------
	public UI_EventMatchMenuTop(GuiControl parent)
	{
		// Full screen width, 82 units high scaled by the texture manager's SCALE, anchored at the
		// top-left corner.
		OriginalInfo info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, 82f * TextureMgr.Instance.SCALE ));
		Init( parent, info );
		mBgTexInfo = TaiManager.Instance.GetInfo( "ios_img_titlebar" );
		new UI_LobbyMenuTopBtnSet(this, TextureMgr.AlignOPT.LEFT_TOP, 0,0);
		
		// Child controls attach themselves to this bar through their constructors, so the results
		// need not be kept.
		new UI_EventMatchCounter(this, TextureMgr.AlignOPT.CENTER_MID, 0, 0);
	}

	//--------------------------------------------------------------------------------
	public override void Draw(Material mat)
	{
		float SCALE = TextureMgr.Instance.SCALE;
		// The bound runs one tile past the screen edge so the last partial tile is covered. For
		// example, with a 100-pixel tile, SCALE 1 and a 250-pixel screen, tiles are drawn at x =
		// 0, 100, 200 and 300.
		for( float x = 0; x <= Screen.width + mBgTexInfo.Width * SCALE; x += mBgTexInfo.Width * SCALE)
		{
			TextureMgr.Instance.DrawInfo( mBgTexInfo, new Vector2( mRect.x + x,  mRect.y),
			                         new Vector2( 1,  1), new Color( 1f, 1f, 1f, 1f),
			                         TextureMgr.AlignOPT.LEFT_TOP );
		}

		// The event name is left-aligned at 250 scaled units left of the bar's centre and
		// vertically centred, at 0.95 scale.
		TextureMgr.Instance.DrawFont( "font30", mRect.x + mRect.width / 2 - 250 * SCALE, mRect.y + mRect.height / 2f,
		                             GetEventMatchName(), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.95f );

		base.Draw(mat);
	}
	
	
	
	/// <summary>
	/// Resolves the title from the room's current event match, using its title key as the
	/// localization key, and falls back to a fixed localized text when no event match is set.
	/// </summary>
	public string GetEventMatchName()
	{
		EventMatchCompetitionInfo 
			currentEventMatchInfo = RoomManager.Instance.CurrentEventMatch;
		
		if( currentEventMatchInfo == null )
		{
			return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1483", false); // 정보없습니다.
		}
		
		return Singleton<LocalizedMgr>.Instance.GetLocalText(currentEventMatchInfo.m_strTitleKey, false);
	}
}

/// <summary>
/// One slot in the waiting board; a level and grade of zero marks it as an empty placeholder rather
/// than a player.
/// </summary>
public class UI_LobbyEventMatchBtn : UI_LobbyBaseBtn
{
	protected TexInfo mPhotoTex;
    protected TexInfo mPhotoTex2;
    protected TexInfo mVipTex;
	
	/// <summary>
	/// National code passed in at construction, used for the flag only when the room has no player
	/// with this button's join id.
	/// </summary>
	protected string mNatinalCode;
	
	/// <summary>
	/// Room player looked up by the name passed to the constructor; null disables emotion creation.
	/// </summary>
	public NetPlayerBase m_pNetPlayer;
	
	/// <summary>
	/// Set from which half of the screen the button's centre falls in.
	/// </summary>
	public bool m_IsLeft = true;
	
	public UI_LobbyEventMatchBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
	                             ConstEHeader.EHTYPE eType, int nIndex, string name, int level, int grade, ushort uniqueid, long hubid, string natinalcode,
				JOIN_INFO kInfo ) : base(parent,  imgName, downImage,  alignOpt, marginx, marginy,  eType,  nIndex,  name,  level,  grade,  uniqueid,  hubid,  natinalcode,  kInfo)
	{
		// Profile photo is resolved from the hub id; a placeholder passes 0 here.
		mPhotoTex = HUB2.GetUserInfoFromWWW(hubid);
		mPhotoTex2 = TaiManager.Instance.GetInfo( "ios_img_myinfo_profile_photoW" );
        mVipTex = TaiManager.Instance.GetInfo("vippopup_vipmembership");
		mNatinalCode = natinalcode;
		
		// Flag consumed by Update, which attaches an emotion receiver when it is set and then
		// clears it.
		mCreateEmotion = true;
		
		m_pNetPlayer = RoomManager.Instance.GetPlayerByLoginId(name);
		
		
		
		if( m_pNetPlayer == null )
		{
			mCreateEmotion = false;
		}
		
		// Compares the rect centre with half the screen width multiplied by SCALE; the result only
		// affects m_IsLeft.
		if( mRect.center.x < (Screen.width/2) * TextureMgr.Instance.SCALE)
		{
			m_IsLeft = true;
		}
		else
		{
			m_IsLeft = false;
		}
		
		SetPingCheckUI();

        // Name is shortened to fit 300 scaled units in font20_Main before it is stored for
        // drawing.
        mPrintName = CUtil.Instance.StringReduece("font20_Main", name, 300 * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_BOT, 0, 1.5f);
	}
	
	/// <summary>
	/// True for placeholders built with level 0 and grade 0; SortBtn and Draw both branch on it.
	/// </summary>
	public bool IsEmptyBtn
	{
		get{
			return (mLevel == 0) && (0 == mGrade);
		}
	}

	/// <summary>
	/// Each frame, re-arms emotion creation when no emotion-receive button is found, then creates
	/// the receiver once conditions allow.
	/// </summary>
	public override void Update (int timeElapsed)
	{
		base.Update (timeElapsed);
		
		
		UI_EmotionRecvBtn removeBtn=null;
		for(int i =0; i < mChildren.Count; i++)
		{
			removeBtn = mChildren[i] as UI_EmotionRecvBtn;

		}

        // When the scan leaves removeBtn null and the button has a room player, any pending
        // received emotion for this unique id is dropped and creation is flagged again.
        if ((null == removeBtn) && (m_pNetPlayer != null))
        {
            Singleton<EmotionMgr>.Instance.RemoveRecvEmotion(mUniqueId);
            
            mCreateEmotion = true;
        }
		
		// A receiver is created only while the waiting border exists and is not animating, so an
		// emotion is not placed while the panel moves.
		if ((UI_EventMatchFriendBorder.Instance != null) &&
            (!UI_EventMatchFriendBorder.Instance.IsAni()) && 
            (mCreateEmotion) )
		{

            Singleton<EmotionMgr>.Instance.AddRecvEmotion(this, mUniqueId, -1, 
				65f, -37, UI_EmotionRecvBtn.eEMORION_DIR.LEFT, 
				TextureMgr.AlignOPT.LEFT_TOP, 1.0f );
			
			// Cleared so only one receiver is requested per arming.
			mCreateEmotion = false;
		}
				
	}

	public override void Draw (Material mat)
	{

	    float startX = mRect.x + 79* GuiControl.SCALE;
		float startY = mRect.y + 48 * GuiControl.SCALE;
		
		// Starts from the constructor's code and is replaced below by the live room player's code
		// when one exists for the join id.
		string nationalCode = mNatinalCode;
		
		NetPlayerBase pAccount = RoomManager.Instance.GetPlayerByUniqueId( mJoinInfo.uniqueId );
		if(pAccount != null )
		{
			nationalCode = pAccount.m_strNatinalCode;
		}
		
		
		TextureMgr.Instance.DrawInfo( mImageName,
		                             new Vector2( mRect.x,  mRect.y),
		                             new Vector2( mImgScale,  mImgScale), new Color(1, 1, 1),
		                             TextureMgr.AlignOPT.LEFT_TOP );
		
		// Placeholders draw only the background bar and a centred localized text; the photo, ping,
		// flag, name and VIP badge are skipped.
		if(IsEmptyBtn)
		{
			TextureMgr.Instance.DrawFont( "font20", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2,
			                             Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1513", false), Color.white,
			                             TextureMgr.AlignOPT.CENTER_MID );
		}
		else
		{
			
			TextureMgr.Instance.DrawInfo( mPhotoBGTex,
			                             new Vector2( mRect.x + 12 * GuiControl.SCALE, mRect.y + mRect.height / 2),
			                             new Vector2( 1, 1), Color.white,
			                             TextureMgr.AlignOPT.LEFT_MID );

            // The frame texture is drawn under the photo only when a photo was resolved.
            if (mPhotoTex != null)
            {
                TextureMgr.Instance.DrawInfo(mPhotoTex2,
                                   new Vector2(mRect.x + 15 * TextureMgr.Instance.SCALE, mRect.y + mRect.height / 2),
                                   new Vector2(0.5f, 0.5f), Color.white,
                                   TextureMgr.AlignOPT.LEFT_MID);
            }
			
			TextureMgr.Instance.DrawInfo( mPhotoTex,
			                             new Vector2( mRect.x + 15 * TextureMgr.Instance.SCALE, mRect.y + mRect.height / 2),
			                             new Vector2( 0.5f, 0.5f ), Color.white,
			                             TextureMgr.AlignOPT.LEFT_MID );
			
			
			// With network status active, the flag is raised 15 scaled units to make room for the
			// ping gauge below it; otherwise it sits 4 units lower.
			if(NetworkStatusManager.Instance.m_bActive)
			{
				if(mIsMyPlayer)
				{
					
					// The local player's grade comes from the current network status, while other
					// players' grades are derived from the latency in their join info.
					DrawPingCheck( startX + (-1) * GuiControl.SCALE,
					              startY + 16 * GuiControl.SCALE,
					              TextureMgr.AlignOPT.LEFT_BOT,
					              NetworkStatusManager.Instance.GetCurrentNetworkStatus().m_nGrade,
					              5, -1);
				}
				else
				{
					DrawPingCheck( startX + (-1) * GuiControl.SCALE,
					              startY + 16 * GuiControl.SCALE,
					              TextureMgr.AlignOPT.LEFT_BOT,
					              NetworkStatusManager.Instance.GetGrade(mJoinInfo.networkStatusMs),
					              5, -1);
				}
				
				TextureMgr.Instance.DrawInfo( TaiManager.Instance.GetCountryFlag( nationalCode ),
				                             new Vector2( startX,  startY + (-15) * GuiControl.SCALE), new Vector2( (36*0.01f), (36*0.01f) ), Color.white,
				                             TextureMgr.AlignOPT.LEFT_BOT );
				// Each drawn element advances startX so the following items line up left to right:
				// 39 scaled units after the flag, then 45 after the optional icon, then the name.
				startX += (39) * GuiControl.SCALE;				
			}
			else
			{
				TextureMgr.Instance.DrawInfo( TaiManager.Instance.GetCountryFlag( nationalCode ),
				                             new Vector2( startX,  startY + 4 * GuiControl.SCALE), new Vector2( (36*0.01f), (36*0.01f) ), Color.white,
				                             TextureMgr.AlignOPT.LEFT_BOT );
				startX += (39) * GuiControl.SCALE;
				
			}
			
			if(mIsIconShow)
			{
				
				TextureMgr.Instance.DrawInfo( mIconTex, new Vector2( startX + 5 * GuiControl.SCALE,  startY + 7 * GuiControl.SCALE),
			                             new Vector2( 0.9f,  0.9f), Color.white,
			                             TextureMgr.AlignOPT.LEFT_BOT );
				startX += 45 * GuiControl.SCALE;				
			}
			TextureMgr.Instance.DrawFont( "font20", startX, startY + 4 * GuiControl.SCALE, mPrintName, Color.white,
			                             TextureMgr.AlignOPT.LEFT_BOT );

            // The VIP badge is drawn at a fixed 330 scaled units from the left edge, independent
            // of startX.
            if (VIPManager.Instance.GetPresentTypewithMembershipID(mJoinInfo.membershipId)
                == MEMBERSHIPTYPE.TYPE_VIP)
            {
                TextureMgr.Instance.DrawInfo(mVipTex, new Vector2(mRect.x + 330 * GuiControl.SCALE, mRect.y + mRect.height / 2),
                                         new Vector2(0.5f, 0.5f), Color.white,
                                         TextureMgr.AlignOPT.LEFT_MID);
            }
		}
		
		// Children, such as the emotion receiver, are drawn after the button so they appear on
		// top.
		for( int i = 0; i < mChildren.Count; i++ )
		{
			mChildren[i].DrawControl( mat );
		}

	}
}
/// <summary>
/// One column of the waiting board; 74 is passed to the base scroll and the height offset is stored
/// in screen scale.
/// </summary>
public class UI_LobbyEventMatchScroll : UI_LobbyBaseScroll
{
	//--------------------------------------------------------------------------------
	public UI_LobbyEventMatchScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
	                              float sizex, float sizey, float heightOffset)
		: base( parent, alignOpt, marginx, marginy, sizex, sizey, 74)
	{
		mHeightOffset = heightOffset * TextureMgr.Instance.SCALE;
		
	}

	//--------------------------------------------------------------------------------
	public void SortBtn()
	{
		// Splits button children into players and placeholders, then detaches and re-attaches them
		// in that order, players first. Children that are not event-match buttons are left
		// untouched.
		List<UI_LobbyEventMatchBtn> userBtnList= new List<UI_LobbyEventMatchBtn>();
		List<UI_LobbyEventMatchBtn> defaultBtnList= new List<UI_LobbyEventMatchBtn>();
		
		foreach( GuiControl control in mChildren )
		{
			UI_LobbyEventMatchBtn userBtn = control as UI_LobbyEventMatchBtn;
			
			if( userBtn != null )
			{
				if( userBtn.IsEmptyBtn )
				{
					defaultBtnList.Add( userBtn );
				}
				else
				{
					userBtnList.Add( userBtn );
				}
			}
		}
		
		foreach( UI_LobbyEventMatchBtn userBtn in userBtnList )
		{
			DelChild( userBtn );
			userBtn.SetParent( this );
		}
		
		foreach( UI_LobbyEventMatchBtn userBtn in defaultBtnList )
		{
			DelChild( userBtn );
			userBtn.SetParent( this );
		}
	}
}

/// <summary>
/// Owns the player and placeholder buttons for both columns, keyed by unique id, with placeholders
/// keyed by DUMMY_UID.
/// </summary>
public class EventMatchBtnList
{
	/// <summary>
	/// Key given to every placeholder; GetUserBtn and DeleteUserBnt search only the player list, so
	/// this key is never matched there.
	/// </summary>
	private const int DUMMY_UID = 0;
	
	List<KeyValuePair<ushort, UI_LobbyEventMatchBtn>> mLobbyFriendBtnList;
	List<KeyValuePair<ushort, UI_LobbyEventMatchBtn>> mLobbyFriendDefaultBtnList;
	
	UI_LobbyEventMatchScroll mLobbyEventMatchScrollLeft;
	UI_LobbyEventMatchScroll mLobbyEventMatchScrollRight;
	
	/// <summary>
	/// Cap on players plus placeholders together; it also equals two columns of five.
	/// </summary>
	private const int MAX_FRIEND_BTN_COUNT = 10;
	
	//--------------------------------------------------------------------------------
	public EventMatchBtnList(UI_LobbyEventMatchScroll left, UI_LobbyEventMatchScroll right)
	{
		mLobbyFriendBtnList = new List<KeyValuePair<ushort, UI_LobbyEventMatchBtn>>();
		mLobbyFriendDefaultBtnList = new List<KeyValuePair<ushort, UI_LobbyEventMatchBtn>>();
		
		mLobbyEventMatchScrollLeft = left;
		mLobbyEventMatchScrollRight = right;
		
	}
	
	//--------------------------------------------------------------------------------
	public bool AddDefaultBtn( UI_LobbyEventMatchBtn userBtn )
	{
		// Refuses a placeholder once the combined count reaches ten and logs both list sizes.
		if( BtnCnt < MAX_FRIEND_BTN_COUNT )
		{
			mLobbyFriendDefaultBtnList.Add( new KeyValuePair<ushort, UI_LobbyEventMatchBtn>( DUMMY_UID, userBtn ) );
			return true;
		}
		else
		{
			Singleton<LogManager>.Instance.LogWarning( "AddDefaultBtn >> Bnt count is invailid." );
			Singleton<LogManager>.Instance.LogWarning( "mLobbyFriendBtnList.Count : " + mLobbyFriendBtnList.Count );
			Singleton<LogManager>.Instance.LogWarning( "mLobbyFriendDefaultBtnList.Count : " + mLobbyFriendDefaultBtnList.Count );
		}
		
		return false;
	}
	
	//--------------------------------------------------------------------------------
	public bool AddUserBtn( ushort uniqueId, UI_LobbyEventMatchBtn userBtn )
	{
		// A player is added only if fewer than ten players exist and a placeholder could be
		// removed first, which keeps the combined count unchanged. Short-circuit evaluation means
		// no placeholder is deleted when the player list is already full.
		if( ( mLobbyFriendBtnList.Count < MAX_FRIEND_BTN_COUNT ) &&
		   this.DeleteDefaultBnt() )
		{
			mLobbyFriendBtnList.Add( new KeyValuePair<ushort, UI_LobbyEventMatchBtn>( uniqueId, userBtn ) );
			return true;
		}
		else
		{
			Singleton<LogManager>.Instance.LogWarning( "AddUserBtn >> Bnt count is invailid." );
			Singleton<LogManager>.Instance.LogWarning( "mLobbyFriendBtnList.Count : " + mLobbyFriendBtnList.Count );
		}
		
		return false;
	}
	
	//--------------------------------------------------------------------------------
	bool DeleteDefaultBnt()
	{
		// Fails when no placeholder is left, so AddUserBtn then rejects the player.
		if( mLobbyFriendDefaultBtnList.Count == 0 )
		{
			Singleton<LogManager>.Instance.LogWarning( "DeleteDefaultBnt >> mLobbyFriendDefaultBtnList.Count == 0." );
			return false;
		}
		
		
		// The oldest placeholder is removed from both columns because either one may hold it; it
		// is then destroyed and dropped from the list.
		mLobbyEventMatchScrollLeft.DelChild( mLobbyFriendDefaultBtnList[0].Value );
		
		mLobbyEventMatchScrollRight.DelChild( mLobbyFriendDefaultBtnList[0].Value );
		
		mLobbyFriendDefaultBtnList[0].Value.DestroyAll();
		
		mLobbyFriendDefaultBtnList.RemoveAt( 0 );
		
		return true;
	}
	
	/// <summary>
	/// Detaches every button from both columns, then reattaches them in order, players followed by
	/// placeholders: the first five go to the left column and the rest to the right.
	/// </summary>
	public void ResetBtnParent()
	{
		foreach( KeyValuePair<ushort, UI_LobbyEventMatchBtn> mk in mLobbyFriendBtnList )
		{
			mLobbyEventMatchScrollLeft.DelChild( mk.Value );
			mLobbyEventMatchScrollRight.DelChild( mk.Value );
		}
		
		foreach( KeyValuePair<ushort, UI_LobbyEventMatchBtn> mk in mLobbyFriendDefaultBtnList )
		{
			mLobbyEventMatchScrollLeft.DelChild( mk.Value );
			mLobbyEventMatchScrollRight.DelChild( mk.Value );
		}
		
		// The counter runs across both loops. For example, with 3 players and 7 placeholders, the
		// players and 2 placeholders go left and the other 5 placeholders go right.
		int i = 0;
		foreach( KeyValuePair<ushort, UI_LobbyEventMatchBtn> mk in mLobbyFriendBtnList )
		{
			if( i < 5 )
			{
				mk.Value.SetParent( mLobbyEventMatchScrollLeft );
			}
			else
			{
				mk.Value.SetParent( mLobbyEventMatchScrollRight );
			}
			i++;
			
		}
		
		foreach( KeyValuePair<ushort, UI_LobbyEventMatchBtn> mk in mLobbyFriendDefaultBtnList )
		{
			if( i < 5 )
			{
				mk.Value.SetParent( mLobbyEventMatchScrollLeft );
			}
			else
			{
				mk.Value.SetParent( mLobbyEventMatchScrollRight );
			}
			i++;
			
		}
	}
	
	//--------------------------------------------------------------------------------
	public bool DeleteUserBnt( ushort uniqueId )
	{
		// Removes the first player with a matching id. Returning right after List.Remove keeps the
		// foreach from continuing over the modified list.
		foreach( KeyValuePair<ushort, UI_LobbyEventMatchBtn> mk in mLobbyFriendBtnList )
		{
			if( mk.Key == uniqueId )
			{
				mLobbyEventMatchScrollLeft.DelChild( mk.Value );
				mLobbyEventMatchScrollRight.DelChild( mk.Value );
				
				mk.Value.DestroyAll();
				
				mLobbyFriendBtnList.Remove( mk );
				
				// The replacement placeholder goes to the left column while fewer than five
				// players remain, otherwise to the right; AlignChild later redistributes it
				// anyway.
				int dummyCount = mLobbyFriendBtnList.Count;
				if( dummyCount < 5 )
				{
					AddDefaultBtn( new UI_LobbyEventMatchBtn( mLobbyEventMatchScrollLeft, "friendship_wait_hold_bar", "friendship_wait_hold_bar", 
				                                              TextureMgr.AlignOPT.LEFT_TOP, 100, 100,
				                                              ConstEHeader.EHTYPE.E_HEADER_LOGIN, 0, "DummyUser", 0, 0, 0, 0, "",
				                                              new JOIN_INFO() ));
				}
				else
				{
					AddDefaultBtn( new UI_LobbyEventMatchBtn( mLobbyEventMatchScrollRight, "friendship_wait_hold_bar", "friendship_wait_hold_bar", 
				                                              TextureMgr.AlignOPT.LEFT_TOP, 100, 100,
				                                              ConstEHeader.EHTYPE.E_HEADER_LOGIN, 0, "DummyUser", 0, 0, 0, 0, "",
				                                              new JOIN_INFO() ));
				}
				
				return true;
			}
		}
		
		// An unknown id logs an error and changes nothing.
		Singleton<LogManager>.Instance.LogError( "DeleteUserBnt >> " + uniqueId + " is not exist." );
		return false;
	}
	
	//--------------------------------------------------------------------------------
	public UI_LobbyEventMatchBtn GetUserBtn( ushort uniqueId )
	{
		// Linear search over players only, returning the first match or null.
		foreach( KeyValuePair<ushort, UI_LobbyEventMatchBtn> mk in mLobbyFriendBtnList )
		{
			if( mk.Key == uniqueId )
			{
				return mk.Value;
			}
		}
		
		return null;
	}
	
	//--------------------------------------------------------------------------------
	public int nUserCnt
	{
		get{ return mLobbyFriendBtnList.Count; }
	}
	
	//--------------------------------------------------------------------------------
	public int BtnCnt
	{
		// Players plus placeholders; AddDefaultBtn checks this against the cap.
		get{ return mLobbyFriendBtnList.Count + mLobbyFriendDefaultBtnList.Count; }
	}
	
	//--------------------------------------------------------------------------------
	public void Init()
	{
		
		// Fills the board with ten placeholders, indices 0 to 4 on the left column and 5 to 9 on
		// the right.
		for( int i = 0; i < MAX_FRIEND_BTN_COUNT; i++ )
		{
			
			if( i < 5 )
			{
				
				AddDefaultBtn( new UI_LobbyEventMatchBtn( mLobbyEventMatchScrollLeft, "friendship_wait_hold_bar", "friendship_wait_hold_bar", 
				                                          TextureMgr.AlignOPT.LEFT_TOP, 100, 100,
				                                          ConstEHeader.EHTYPE.E_HEADER_LOGIN, 0, "DummyUser", 0, 0, 0, 0, "",
				                                          new JOIN_INFO() ));
			}
			else
			{
				AddDefaultBtn( new UI_LobbyEventMatchBtn(  mLobbyEventMatchScrollRight, "friendship_wait_hold_bar", "friendship_wait_hold_bar", 
				                                         TextureMgr.AlignOPT.LEFT_TOP, 100, 100,
				                                         ConstEHeader.EHTYPE.E_HEADER_LOGIN, 0, "DummyUser", 0, 0, 0, 0, "",
				                                         new JOIN_INFO() ));
			}
			
		}
	}
	
	//--------------------------------------------------------------------------------
	public void AlignChild()
	{
		
		// The order matters: columns are repopulated, then sorted so players come first, then
		// positioned.
		this.ResetBtnParent();
		
		mLobbyEventMatchScrollLeft.SortBtn();
		mLobbyEventMatchScrollRight.SortBtn();
		
		mLobbyEventMatchScrollLeft.AlignChild();
		mLobbyEventMatchScrollRight.AlignChild();
	}
}

/// <summary>
/// Waiting board panel of 900 by 455 units that hosts both columns and feeds room join and leave
/// events into the button list.
/// </summary>
public class UI_LobbyEventMatchScrollSet : GuiControl
{
	const int MAX_FRIEND_BTN_COUNT = 10;
	
	EventMatchBtnList mLobbyFriendBtnList;
	
	UI_LobbyEventMatchScroll mLobbyEventMatchScrollLeft;
	
	UI_LobbyEventMatchScroll mLobbyEventMatchScrollRight;
	
	/// <summary>
	/// Declared here but not read or written by the code shown.
	/// </summary>
	protected int mUserCount = 0;
	
	public UI_LobbyEventMatchScrollSet( GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy )
	{
		OriginalInfo info = TextureMgr.AdjRect( parent, alignOpt, marginx, marginy, 900, 455 );
		Init( parent, info );
		
		this.InitScroll();

		// Room join and leave events are routed to AddUser and DelUser from here on.
		RoomManager.Instance.Init( AddUser,
								   DelUser );
	}
	
	/// <summary>
	/// Set by UI_EventMatchFriendBorder when it builds this panel.
	/// </summary>
	public static UI_LobbyEventMatchScrollSet Instance = null;
	
	public void InitScroll()
	{
		TexInfo joinInfoTexInfo1 = TaiManager.Instance.GetInfo( "friendship_wait_hold_bar" );
		
		
		// Column height is five rows of bar height plus 13. For example, a 70-unit bar gives (70 +
		// 13) * 10 / 2 = 415. The right column differs only in its x margin of 460.
		mLobbyEventMatchScrollLeft = new UI_LobbyEventMatchScroll( this, TextureMgr.AlignOPT.LEFT_TOP, 10, 5,
		                                                          joinInfoTexInfo1.Width,
		                                                          ( joinInfoTexInfo1.Height + 13 ) * MAX_FRIEND_BTN_COUNT / 2,
		                                                          13
		                                                          );
		
		
		
		mLobbyEventMatchScrollRight = new UI_LobbyEventMatchScroll( this, TextureMgr.AlignOPT.LEFT_TOP, 460, 5,
		                                                           joinInfoTexInfo1.Width,
		                                                           ( joinInfoTexInfo1.Height + 13 ) * MAX_FRIEND_BTN_COUNT / 2,
		                                                           13
		                                                           );
		
		
		mLobbyFriendBtnList = new EventMatchBtnList( mLobbyEventMatchScrollLeft, mLobbyEventMatchScrollRight );
		
		// Placeholders must exist before any AddUser call, because each player added consumes one.
		mLobbyFriendBtnList.Init();
	}
	
	public void ResetParent()
	{
		// Button lookups use unique ids and search only player buttons, so placeholders are never
		// returned and there may be no button for 0.
		UI_LobbyEventMatchBtn userBtn = mLobbyFriendBtnList.GetUserBtn( 0 );
		if( userBtn == null )
		{
			return;
		}
		// Moves a player button with unique id 0 from the left column to the right column.
		mLobbyEventMatchScrollLeft.DelChild( userBtn );
		userBtn.SetParent( mLobbyEventMatchScrollRight );
	}
	
	public void ResetPosition()
	{
		mLobbyEventMatchScrollLeft.AlignChild();
		mLobbyEventMatchScrollRight.AlignChild();	
	}
	
	int dummyUserNum = 1;
	
	/// <summary>
	/// Adds numbered dummy players with unique ids 100 + n. The counter starts at 1 and is
	/// incremented first, so the first call uses 102. Level is cast to byte and wraps after 255.
	/// </summary>
	public void TestAddUser()
	{
		
		dummyUserNum++;
		
		JOIN_INFO kInfo = new JOIN_INFO();
		kInfo.uniqueId = (ushort)(100 + dummyUserNum);
		Singleton<LogManager>.Instance.Log( "uniqueId : " + kInfo.uniqueId );
		
		AddUser( "Dummy" + dummyUserNum, (byte)dummyUserNum, dummyUserNum, kInfo.uniqueId, dummyUserNum, "", kInfo );
		
	}
	
	/// <summary>
	/// Deletes by unique id and realigns, as DelUser does.
	/// </summary>
	public void TestDelUser( ushort n )
	{
		mLobbyFriendBtnList.DeleteUserBnt( n );
		
		mLobbyFriendBtnList.AlignChild();
	}
	
	//--------------------------------------------------------------------------------
	public void AddUser( string name, byte level, int grade , ushort uniqueid, long hubid, string natinalcode, JOIN_INFO kInfo)
	{
		
		UI_LobbyEventMatchBtn friendBtn = null;
		
		
			string imfName = string.Empty;
					// The local player's slot uses a different bar image, chosen by matching the
					// hub id with the logged-in uid.
					if( hubid == Singleton<LoginData>.Instance.uid)
					{
						// 내정보
						 imfName = "friendship_wait_user_bar";

					}
					else
					{
						imfName = "friendship_wait_hold_bar";
					}
	 
		
		// The initial parent follows the current player count, fewer than five going left, but
		// AlignChild immediately reassigns columns from list order. At ten players no button is
		// created and an error is logged.
		if( mLobbyFriendBtnList.nUserCnt < 5 )
		{
			
			friendBtn = new UI_LobbyEventMatchBtn( mLobbyEventMatchScrollLeft, imfName, imfName, 
				                                      TextureMgr.AlignOPT.LEFT_TOP, 100, 100,
				                                      ConstEHeader.EHTYPE.E_HEADER_LOGIN, 0, name, level, grade , uniqueid, hubid, natinalcode, kInfo);
			mLobbyFriendBtnList.AddUserBtn( kInfo.uniqueId, friendBtn );
		
			mLobbyFriendBtnList.AlignChild();
		}
		else if( mLobbyFriendBtnList.nUserCnt < MAX_FRIEND_BTN_COUNT )
		{
			friendBtn = new UI_LobbyEventMatchBtn( mLobbyEventMatchScrollRight, imfName, imfName, 
				                                      TextureMgr.AlignOPT.LEFT_TOP, 100, 100,
				                                      ConstEHeader.EHTYPE.E_HEADER_LOGIN, 0, name, level, grade , uniqueid, hubid, natinalcode, kInfo);
			mLobbyFriendBtnList.AddUserBtn( kInfo.uniqueId, friendBtn );
		
			mLobbyFriendBtnList.AlignChild();
		}
		else
		{
			Singleton<LogManager>.Instance.LogError( "AddUser >> mLobbyFriendBtnList.nUserCnt >= MAX_FRIEND_BTN_COUNT" );
		}
		
	}
	
	//--------------------------------------------------------------------------------
	public void DelUser( string name, byte level, int grade , ushort uniqueid, long hubid, string natinalcode, JOIN_INFO kInfo)
	{
		// The id comes from the join info, not the uniqueid parameter.
		mLobbyFriendBtnList.DeleteUserBnt( kInfo.uniqueId );
		
		mLobbyFriendBtnList.AlignChild();
		
	}
}

//--------------------------------------------------------------------------------
public class UI_EventMatchFriendBorder : UI_UpBorder
{
	/// <summary>
	/// Set in the constructor and cleared in onDestroy; UI_LobbyEventMatchBtn.Update checks it
	/// before creating emotions.
	/// </summary>
	public static UI_EventMatchFriendBorder Instance = null;	
	
	public UI_EventMatchFriendBorder(GuiControl parent )
		: base( parent, TextureMgr.AlignOPT.CENTER_TOP, 0, ValueTester.GetValue(0), 955, 569 )
	{
		mInfo1 = TaiManager.Instance.GetInfo( "friendship_wait_bg" );
		
		
		// The scroll set is created as a child of this border and published through its own static
		// Instance.
		UI_LobbyEventMatchScrollSet.Instance = new UI_LobbyEventMatchScrollSet( this, TextureMgr.AlignOPT.CENTER_MID, 0, 48);
		
		Instance = this;
			
	}
	
	public override void ActionOpenAni()
	{
		// Emotion drawing is clipped to this border's vertical extent before the open animation
		// starts.
		Singleton<EmotionMgr>.Instance.EmotionClipYMin = mRect.y;
		Singleton<EmotionMgr>.Instance.EmotionClipYMax = mRect.y + mRect.height;
		
		base.ActionOpenAni();
		
	}
	
	public override void onDestroy()
	{
		Instance = null;
		
		base.onDestroy();
	}
	
	/// <summary>
	/// Returns false for every key event without acting on it.
	/// </summary>
	public override bool OnKeyEvent(KeyEvent e)
	{
		return false;
	}
}

//--------------------------------------------------------------------------------
public class UI_EventMatchFriendScroll : UI_LobbyBaseScroll
{
	protected TexInfo mReadyTex;
	protected TexInfo mMasterTex;
	
	
	
	//--------------------------------------------------------------------------------
	public UI_EventMatchFriendScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
	                                 float sizex, float sizey)
		: base( parent, alignOpt, marginx, marginy, sizex, sizey, 74)
	{
		mReadyTex = TaiManager.Instance.GetInfo( "ios_img_playerlist_ready" );
		mMasterTex = TaiManager.Instance.GetInfo( "ios_img_playerlist_roommaster" );
		
		// Sets the emotion clip range from this scroll's rect, starting ValueTester.GetValue(20)
		// scaled units above its top.
		Singleton<EmotionMgr>.Instance.EmotionClipYMin = mRect.y - ValueTester.GetValue(20) * TextureMgr.Instance.SCALE;
		Singleton<EmotionMgr>.Instance.EmotionClipYMax = mRect.y + mRect.height;
		
		// Registers this scroll's AddUser and DelUser as the room callbacks.
		RoomManager.Instance.Init( AddUser,
								   DelUser );
	}
	
	//--------------------------------------------------------------------------------
	public override void AddUser( string name, byte level, int grade , ushort uniqueid, long hubid, string natinalcode, JOIN_INFO kInfo)
	{
		
		// AI player names are treated as localization keys and replaced by their localized text
		// before display.
		if(kInfo.aiPlayer)
		{
			name = Singleton<LocalizedMgr>.Instance.GetLocalText(name, false);
		}
		
		base.AddUser( name, level, grade , uniqueid, hubid, natinalcode, kInfo);
		 // Each user gets a world-rank row button indexed by the running mUserCount, which is
		 // incremented afterwards before the rows are realigned.
		 new UI_LobbyWorldRankBtn( this, "ios_btn_game_roomlist_normal", "ios_btn_game_roomlist_click", TextureMgr.AlignOPT.LEFT_TOP, 0, 0,
					                              ConstEHeader.EHTYPE.E_HEADER_LOGIN, mUserCount, name, level, grade , uniqueid, hubid, natinalcode, kInfo);

		mUserCount++;
		AlignChild();
	}
}
//--------------------------------------------------------------------------------
public class UI_EventMatchStartBtn : Gui2ImgBtn
{
	public UI_EventMatchStartBtn(GuiControl parent)
		: base(  parent,  "ios_btn_archive_clear_receive",  "ios_btn_archive_clear_receive",
		     TextureMgr.AlignOPT.RIGHT_BOT, ValueTester.GetValue(30, 420), ValueTester.GetValue(31), ConstEHeader.EHTYPE.E_HEADER_LOGIN, 1f )
	{

	}
	
	public override void Draw(Material mat)
	{
		base.Draw( mat );
		
		// Label is drawn centred over the button image, black, at 0.9 scale.
		TextureMgr.Instance.DrawFont( "font20", mRect.x + mRect.width/2 , mRect.y + mRect.height/2,
		                             "QA Start", Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f );
		
	}
	
	public override void ClickAction()
	{
		base.ClickAction();
		
		// Sends the room start request after the base click handling.
		Singleton<CNetwork>.Instance.GAME_REQ_ROOM_START();
		
	}
	
}
//--------------------------------------------------------------------------------
public class UI_RemainTimeTipBtn : Gui2ImgBtn
{
	/// <summary>
	/// 잔여 인원수
	/// </summary>
	int m_iMinuser;
	
	/// <summary>
	/// Anchored at the right middle of its parent with margins 50 and 0.
	/// </summary>
	public UI_RemainTimeTipBtn(GuiControl parent, int minUser)
		: base(  parent,  "ios_btn_main_ranking_start_click",  "ios_btn_main_ranking_start_click",
		     TextureMgr.AlignOPT.RIGHT_MID, 50,0, ConstEHeader.EHTYPE.E_HEADER_LOGIN, 1f )
	{
		m_iMinuser = minUser;
		
		// Alpha 0 is set at construction.
		mAlpha = 0;
		
	}
	
	public override void Draw(Material mat)
	{
		base.Draw( mat );
	
	}
	
	public override void ClickAction()
	{
		 // Opens a tip message on the parent, with the stored count substituted into the localized
		 // wait-count format, before running the base click handling.
		 new UI_EventMatch_TipMsg(Parent, TextureMgr.AlignOPT.RIGHT_MID,
		                     40, 100,  string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_WaitCount_Detail", false), m_iMinuser), 7.0f);
		base.ClickAction();
		
	}
	
}
