/*
 * Draws the friendly match title bar. The constructor sizes it to the full screen width and 82
 * scaled units high, and adds the menu buttons as children. Draw tiles the bar background and,
 * whenever RealRoomManager reports a game type, overlays the room's details. DrawTourInfo rereads
 * RoomInfo every frame, so the mode icon, course icon, texts and rule icons follow changes to the
 * room without a rebuild.
 */
using UnityEngine;
using gs;


public class UI_FriendlyMatchMenuTop : GuiControl 
{
	public UI_FriendlyMatchMenuTop(GuiControl parent) 
	{
		OriginalInfo aResultInfo = 
			TextureMgr.AdjRect( new Rect (0 , 0, Screen.width, 82 * TextureMgr.Instance.SCALE ) );
		
		Init( parent, aResultInfo );
		
		mBgTexInfo = TaiManager.Instance.GetInfo( "ios_img_titlebar" );
		
		new UI_LobbyMenuTopBtnSet( this, TextureMgr.AlignOPT.LEFT_TOP, 0, 0 );
		
		new UI_FriendlyMatchRoomSettingBtn( this );
		new UI_FriendlyMatchGalleryBtn( this );
		new UI_FriendlyMatchInviteBtn( this );
	}	
	
	private TexInfo mBgTexInfo;

	private TexInfo mImgTourInfo;
	private TexInfo m_ImgCourse;
	
	private TexInfo m_IconNoItem = TaiManager.Instance.GetInfo("ios_friend_enter_room_no_item");
	private TexInfo m_IconNoSkill = TaiManager.Instance.GetInfo("ios_friend_enter_room_no_skill");
	private TexInfo m_IconNoGallery = TaiManager.Instance.GetInfo("ios_friend_enter_room_no_view");

	
	public override void Draw (Material mat)
	{
		float pw = TextureMgr.Instance.SCALE;

		// Tiles step by the scaled texture width and run one tile past the screen edge: a 100-unit
		// tile on a 1024-wide screen at scale 1 draws 12 tiles, at 0 through 1100.
		for (float i = 0; i <= Screen.width + (mBgTexInfo.Width*pw); i += mBgTexInfo.Width*pw) 
		{
			TextureMgr.Instance.DrawInfo (mBgTexInfo, new Vector2 (mRect.x + i, mRect.y), new Vector2 (1,1), new Color (1,1,1,1), TextureMgr.AlignOPT.LEFT_TOP);
		}

		if( Singleton<RealRoomManager>.Instance.CurGameType != null )
		{
			DrawTourInfo();
		}

		
		base.Draw(mat);
	}

	public void DrawTourInfo()
	{
		float pw = GuiControl.SCALE;

		//트로피
		string strTex = "ios_btn_friend_wait_info_";
		// Stroke mode selects suffix 01 and team mode selects 02; any other mode leaves the
		// texture name without a suffix.
		switch( (FRIENDLY_MATCH_REMAKE_TYPE)Singleton<RealRoomManager>.Instance.RoomInfo.gameMode )
		{
		case FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE:
			strTex += "01";
			break;
		case FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM:
			strTex += "02";
			break;
			
		}
		mImgTourInfo = TaiManager.Instance.GetInfo( strTex );
		
		// Fills Buddy_Match_42 with the hole count and the tee id.
		string tmpStr = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_42", true),Singleton<RealRoomManager>.Instance.RoomInfo.holeCount, Singleton<RealRoomManager>.Instance.RoomInfo.teeId );
		TextureMgr.Instance.DrawInfo( mImgTourInfo, mRect.center.x + -56*pw, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont( "font20",
		                              mRect.center.x + -40*pw - 174*pw, // drawX
		                              mRect.center.y + (18 * pw  ),  //  drawY
		                              tmpStr, Color.white,TextureMgr.AlignOPT.LEFT_MID,0,0.9f,true);
		
		//코스 
		if( Singleton<RealRoomManager>.Instance.RoomInfo.courseId == -1 )
		{
			// A courseId of -1 means no course, so no course icon is drawn; otherwise the icon
			// name comes from the course's ranking-icon entry, drawn at 0.7 scale.
			m_ImgCourse = null;
		}
		else 
		{
			CCourseIndexEntity pCCourseIndexEntity = CCourseData.Instance.GetCourseIndexData( Singleton<RealRoomManager>.Instance.RoomInfo.courseId );
			m_ImgCourse = TaiManager.Instance.GetInfo( pCCourseIndexEntity.m_sCourseRankingIcon );
		}
		
		float m_addPosX = -17*pw;
		if( Singleton<RealRoomManager>.Instance.RoomInfo.courseId != -1 )
		{
			TextureMgr.Instance.DrawInfo( m_ImgCourse,new Vector2(mRect.center.x + m_addPosX, mRect.center.y), Vector2.one * 0.7f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
		}
		
		// Fills Buddy_Match_43 with the login channel index and the room id.
		tmpStr = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_43", true), Singleton<LoginData>.Instance.channelIndex, Singleton<RealRoomManager>.Instance.RoomInfo.roomId );
		TextureMgr.Instance.DrawFont( "font20",
		                              mRect.center.x + 42*pw, // drawX
		                              mRect.center.y + (-15 * pw  ),  //  drawY
		                              tmpStr, Color.white,TextureMgr.AlignOPT.LEFT_MID,0,0.9f,true);
		
		
		//아이템 스킬 여부 표시 
		m_addPosX = 37*pw;		
		// Rule icons pack from left to right, and each one drawn moves the next by 44 scaled
		// units. So when items are allowed, the no-skill icon takes the first slot at +37 instead
		// of +81.
		if( Singleton<RealRoomManager>.Instance.RoomInfo.itemUse == false )
		{
			TextureMgr.Instance.DrawInfo( m_IconNoItem,new Vector2(mRect.center.x + m_addPosX, mRect.center.y + 12*pw), Vector2.one * 0.83f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
			m_addPosX += 44*pw;
		}
		
		if( Singleton<RealRoomManager>.Instance.RoomInfo.skillUse == false )
		{
			TextureMgr.Instance.DrawInfo( m_IconNoSkill,new Vector2(mRect.center.x + m_addPosX, mRect.center.y + 12*pw), Vector2.one * 0.83f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
			m_addPosX += 44*pw;
		}
	}


	public string GetFriendlyMatchName()
	{
		// Returns the localized text for SOURCECODE_1483 from LocalizedMgr.
		return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1483", false);
	}
}
