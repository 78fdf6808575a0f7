/*
 * Draws one seat of the friendly match player list. A seat whose level and grade are both zero is
 * empty and shows only a placeholder text. A filled seat shows the photo, ping grade, country
 * flag, optional icon, name, VIP badge and, for the room master, a master badge, with children
 * drawn last. The constructor links the seat to its NetPlayerBase by login name, and Update uses
 * that link to keep an emotion receive button attached once the friend border has stopped
 * animating. SetTeam picks the bar texture from the team number and whether the seat is the local
 * user's.
 */
using UnityEngine;
using System;

using gs;

public class UI_LobbyFriendlyMatchBtn : UI_LobbyBaseBtn
{
	protected TexInfo mPhotoTex;

    protected TexInfo mPhotoTex2;
    
	protected TexInfo mVipTex;
	protected TexInfo mMasterTex;
	
	/// <summary>
	/// Fallback country code for Draw, used when RoomManager no longer finds the player by unique
	/// id.
	/// </summary>
	protected string mNatinalCode;  
	
	/// <summary>
	/// Null when no room player has this login name; such seats never get an emotion button.
	/// </summary>
	public NetPlayerBase m_pNetPlayer;
    public bool m_IsLeft = true;
    public int idx = -1;

    public UI_LobbyFriendlyMatchBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, int nIndex, string name, int level, int grade, UInt16 uniqueid, Int64 hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType, nIndex, name, level, grade, uniqueid, hubid, natinalcode, kInfo)
	{
		mPhotoTex = HUB2.GetUserInfoFromWWW( hubid );

        mPhotoTex2 = TaiManager.Instance.GetInfo("ios_img_myinfo_profile_photoW");

		mVipTex = TaiManager.Instance.GetInfo( "vippopup_vipmembership" );
		mMasterTex = TaiManager.Instance.GetInfo( "ios_tm_wait_master" );
		
		mNatinalCode = natinalcode;
	
		mCreateEmotion = true;

		m_pNetPlayer = Singleton<RoomManager>.Instance.GetPlayerByLoginId( name );

		if( m_pNetPlayer == null )
		{		
			mCreateEmotion = false;
		}
		
		// Seats whose centre lies left of half the screen width, scaled, count as left; on a
		// 1280-wide screen at scale 1 the split is at 640. Refresh repeats this test after layout
		// changes.
		if( this.mRect.center.x < Screen.width/2 * TextureMgr.Instance.SCALE )
		{
            m_IsLeft = true;
		}
		else
		{
            m_IsLeft = false;
		}

		SetPingCheckUI();

		// The name is shortened to fit within 350 scaled units in font20_Main.
		mPrintName = CUtil.Instance.StringReduece( "font20_Main", name, 350 * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_BOT );
	}

    public bool IsEmptyBtn
    {
        get
        {
        	// Both level and grade must be zero; SortBtn in the scroll list sorts seats by this
        	// test.
        	return mLevel == 0 && 0 == mGrade;
        }
    }

	public override void Refresh()
	{
		if( this.mRect.center.x < Screen.width/2 * TextureMgr.Instance.SCALE )
		{
			m_IsLeft = true;
		}
		else
		{
			m_IsLeft = false;
		}
		
		base.Refresh();
	}

	public void SetTeam()
	{
		string strTex = string.Empty;

		// The local user, matched by hub id against the login uid, gets its own bar textures; only
		// teams 1 and 2 have a bar name.
		if( mHubID == Singleton<LoginData>.Instance.uid)
		{
			//본인 
			if( JoinInfo.team == 1 )
			{
				strTex = "ios_tm_wait_green_user_bar";
			}
			else if( JoinInfo.team == 2 )
			{
				strTex = "ios_tm_wait_wood_user_bar";
			}

		}
		else
		{
			if( JoinInfo.team == 1 )
			{
				strTex = "friendship_wait_user_bar";
			}
			else if( JoinInfo.team == 2 )
			{
				strTex = "ios_tm_wait_wood_bar";
			}
		}
		
		mImageName = TaiManager.Instance.GetInfo( strTex );
	}

	public override void Update( int timeElapsed )
	{
		UI_EmotionRecvBtn pRecvBtn = null;


		// pRecvBtn ends as the cast of the last child only, so it is null when there are no
		// children or when the last child is not an emotion receive button.
		for( int nIndex = 0; nIndex < mChildren.Count; nIndex++ )
		{
			pRecvBtn = mChildren[nIndex] as UI_EmotionRecvBtn;
		}

		
		// Clears any registered emotion for this unique id and flags the seat for re-creation.
		if( pRecvBtn == null && m_pNetPlayer != null )
		{
			Singleton<EmotionMgr>.Instance.RemoveRecvEmotion( mUniqueId );
			mCreateEmotion = true;
		}
		
		if( UI_FriendlyMatchFriendTeamBorder.Instance != null &&
			UI_FriendlyMatchFriendTeamBorder.Instance.IsAni() == false &&
		    mCreateEmotion == true )
		{
			// 자식 재귀 처리 부분에서 조금의 딜레이 시간이 필요해서 아래와 같이 처리함.
			Singleton<EmotionMgr>.Instance.AddRecvEmotion( this, mUniqueId, -1, 65, -7, UI_EmotionRecvBtn.eEMORION_DIR.LEFT, TextureMgr.AlignOPT.LEFT_TOP );
			// Clearing the flag makes creation happen once, and since the block below tests the
			// same flag, at most one button is added per frame.
			mCreateEmotion = false;
		}
		
		
		// Applies the same rule for the normal friend border, which takes over when the team
		// border is absent or still animating.
		if( UI_FriendlyMatchFriendBorder.Instance != null &&
			UI_FriendlyMatchFriendBorder.Instance.IsAni() == false &&
		    mCreateEmotion == true )
		{
			Singleton<EmotionMgr>.Instance.AddRecvEmotion( this, mUniqueId, -1, 65, -7, UI_EmotionRecvBtn.eEMORION_DIR.LEFT, TextureMgr.AlignOPT.LEFT_TOP );
			mCreateEmotion = false;
		}

		base.Update( timeElapsed );
		
	}

	public override void Draw ( Material mat )
	{
        float x = mRect.x + 79 * GuiControl.SCALE;
        float y = mRect.y + 48 * GuiControl.SCALE;

        string nationCode = mNatinalCode;

        // A live room player's country code takes priority over the one given at construction.
        NetPlayerBase pBase = Singleton<RoomManager>.Instance.GetPlayerByUniqueId( mJoinInfo.uniqueId );

        if( pBase != null )
        {
        	nationCode = pBase.m_strNatinalCode;
        }

        TextureMgr.Instance.DrawInfo( mImageName, new Vector2(mRect.x, mRect.y), new Vector2(mImgScale, mImgScale), new Color(1f, 1f, 1f), TextureMgr.AlignOPT.LEFT_TOP);

		if( IsEmptyBtn == true )
		{
			TextureMgr.Instance.DrawFont ("font20",
			                              mRect.x + mRect.width/2,
			                              mRect.y + mRect.height/2,
			                              Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1513", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true);
		}
		else
		{
            TextureMgr.Instance.DrawInfo( mPhotoBGTex, new Vector2(mRect.x + 12 * GuiControl.SCALE, mRect.y + mRect.height/2), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.LEFT_MID);

            // The profile frame is drawn under the photo only when a photo texture exists.
            if( mPhotoTex != null )
            {
                TextureMgr.Instance.DrawInfo( mPhotoTex2, new Vector2(mRect.x + 15 * TextureMgr.Instance.SCALE, mRect.y + mRect.height/2), new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
            }

			TextureMgr.Instance.DrawInfo( mPhotoTex, new Vector2(mRect.x + 15 * TextureMgr.Instance.SCALE, mRect.y + mRect.height/2), new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.LEFT_MID);

			/*** 핑체크 ***/
			if( Singleton<NetworkStatusManager>.Instance.m_bActive == true )
			{
				if( mIsMyPlayer )
				{
					DrawPingCheck(x -1* GuiControl.SCALE, y + 16*GuiControl.SCALE , TextureMgr.AlignOPT.LEFT_BOT, Singleton<NetworkStatusManager>.Instance.GetCurrentNetworkStatus().m_nGrade );
				}
				else
				{
					DrawPingCheck(x -1* GuiControl.SCALE, y + 16*GuiControl.SCALE , TextureMgr.AlignOPT.LEFT_BOT, Singleton<NetworkStatusManager>.Instance.GetGrade( mJoinInfo.networkStatusMs ) );
				}

                TextureMgr.Instance.DrawInfo( TaiManager.Instance.GetCountryFlag( nationCode ), new Vector2(x, y + -15 * GuiControl.SCALE), new Vector2(0.36f, 0.36f), Color.white, TextureMgr.AlignOPT.LEFT_BOT);
                x += 39  * GuiControl.SCALE;
			}
			else
			{
                TextureMgr.Instance.DrawInfo( TaiManager.Instance.GetCountryFlag( nationCode ), new Vector2(x, y + 4*GuiControl.SCALE), new Vector2(0.36f, 0.36f), Color.white, TextureMgr.AlignOPT.LEFT_BOT);
                x += 39 * GuiControl.SCALE;
			}
			/*** 핑체크 ***/
			
			if( mIsIconShow == true )
			{
				TextureMgr.Instance.DrawInfo( mIconTex, new Vector2(x + 5*GuiControl.SCALE, y + 7*GuiControl.SCALE), new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.LEFT_BOT);

				// The icon pushes the name a further 45 scaled units right.
				x += 45 * GuiControl.SCALE;
			}

			TextureMgr.Instance.DrawFont ("font20",
			                              x,
			                              y + 4*GuiControl.SCALE,
			                              mPrintName, Color.white, TextureMgr.AlignOPT.LEFT_BOT, 0, 1f, true);

			if( Singleton<VIPManager>.Instance.GetPresentTypewithMembershipID( mJoinInfo.membershipId ) == gs.MEMBERSHIPTYPE.MEMBERSHIPTYPE_VIP  )
			{
				TextureMgr.Instance.DrawInfo( mVipTex,           new Vector2(mRect.x + 330 * GuiControl.SCALE, mRect.y + mRect.height/2), new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
			}

			// 방장 표시
			if( Singleton<RoomManager>.Instance.IsMaster( mJoinInfo.uniqueId ) == true )
			{
				// The master badge starts 10 units left of the seat, so clipping is switched off
				// around it and then restored.
				TextureMgr.Instance.IgnoreCilp = true;
				TextureMgr.Instance.DrawInfo( mMasterTex,        new Vector2(mRect.x + -10 * GuiControl.SCALE, mRect.y + 23 * GuiControl.SCALE), Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_MID);
				TextureMgr.Instance.IgnoreCilp = false;
			}
		}

		// Children are drawn here directly instead of through base.Draw.
		for( int nIndex = 0; nIndex < mChildren.Count; nIndex++ )
		{
			mChildren[ nIndex ].DrawControl (mat);
		}
	}
}
