/*
 * Draws the information board for the currently selected PVP tournament round and keeps it in step
 * with that selection. Each frame it reads PVPTournamentMgr for the round grade, the player's
 * grades, the closing time and the champion count. It holds two child scroll views, one for course
 * icons and one for a reward description. Update compares the shown tournament ID with the
 * selected round and calls Refresh, which swaps the tournament and rebuilds the children through
 * MakeChild. The description text needs the course scroll's average wind, so MakeChild must run
 * before any draw where a tournament is set.
 */
using System;

using UnityEngine;

public class UI_PVPTournamentRoundBoard : GuiControl
{
	private Tournament							mTournament			= null;

	private TexInfo 							mCourseTex			= null;
	private TexInfo								mRoundBGTex			= null;
	private TexInfo								mRoundBGTexDisable	= null;
	
	private TexInfo 							mBGTex				= null;
	private TexInfo 							mBGTex2				= null;
	private TexInfo 							mBGTex3				= null;

	private TexInfo 							mMyInfoBG				= null;

	private bool		 						mIsLock				= false;
	private float								mStartx;
	
	private Rect								m_TouchInfoRect		= new Rect();
	
	private Vector2 m_kIconScale = new Vector2(0.55f, 0.55f);
	
	private UI_PVPTournamentRoundBoardCourseScrollY m_UI_PVPTournamentRoundBoardCourseScrollY = null;
	
	public UI_PVPTournamentRoundBoard(GuiControl parent, TextureMgr.AlignOPT align, float marginx, float marginy, float sizex, float sizey)
    {
		OriginalInfo orgInfo = TextureMgr.AdjRect(parent, align, marginx, marginy, sizex, sizey);
		Init(parent, orgInfo);

		mRoundBGTex = TaiManager.Instance.GetTexInfo("ios_img_tournament_roominfobg");
		mRoundBGTexDisable = TaiManager.Instance.GetTexInfo("ios_img_tournament_roominfobg_lock");
		
		mBGTex = TaiManager.Instance.GetInfo("ios_img_tournament_bg_01");
		mBGTex2 = TaiManager.Instance.GetInfo("ios_img_tournament_bg_02");
		mBGTex3 = TaiManager.Instance.GetInfo("ios_img_tournament_bg_03");

		// Only logged: with a null SelectedRound, mTournament stays null until Refresh.
		if( PVPTournamentMgr.Instance.SelectedRound == null )
		{
			LogManager.Instance.LogError( "PVPTournamentMgr.Instance.SelectedRound is null!!" );
		}

		if( PVPTournamentMgr.Instance.SelectedRound != null )
		{
			mTournament			= PVPTournamentMgr.Instance.SelectedRound.m_Tour;
		}
    }

	public void SetStartX()
	{
		mStartx = mRect.x;
	}

#region Build
	public void MakeChild()
	{
		// Old children are destroyed first so that repeated refreshes do not stack course and
		// description scrolls.
		DestroyAllChild();
		
		// The course scroll is kept in a field because GetDescString asks it for the average wind.
		m_UI_PVPTournamentRoundBoardCourseScrollY = new UI_PVPTournamentRoundBoardCourseScrollY(this, TextureMgr.AlignOPT.LEFT_TOP, 50f, 50f, 160f, 220f);
		new UI_PVPTournamentRoundBoardDescScrollY(this, TextureMgr.AlignOPT.CENTER_TOP, 125f, 125f, 663f, 220f);
    }
#endregion

#region Draw
	public override void Draw(Material mat)
	{
		// Without a tournament nothing is drawn, children included, because base.Draw is skipped
		// as well.
		if(mTournament == null)
		{
			return;
		}
		
		float scale = TextureMgr.Instance.SCALE; 
		float starty = mRect.y + 18f * scale;
		float startx = mRect.x + 11f * scale;
		
		TextureMgr.Instance.DrawInfo(mBGTex2, startx + 7f * scale, starty + 7f * scale, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawInfo(mBGTex3, mRect.right - 18f * scale, mRect.top + 25f * scale , Vector2.one, Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
		
		DrawTournamentDesc();
		
		DrawTourDesc();
		DrawRoundBG();
		DrawMyInfo();
		
		base.Draw(mat);
	}
#endregion

#region Action
	public override void Update(int timeElapsed)
	{
		if(mTournament == null)
		{
			return;
		}
		
		// A changed selection is detected by tournament ID, so selecting a round whose tournament
		// has the same ID does not rebuild the board.
		if(PVPTournamentMgr.Instance.SelectedRound != null && mTournament.ID != PVPTournamentMgr.Instance.SelectedRound.m_Tour.ID)
		{
            Refresh();
        }
        
		base.Update(timeElapsed);
	}
#endregion

#region UTILL
	public void DrawMyInfo()
	{
		TexInfo texBG = PVPTournamentMgr.Instance.SelectedRound.Grade > (int)PVPTournamentMgr.Instance.MyGrade ? mRoundBGTexDisable : mRoundBGTex;
		TexInfo imgRank = TaiManager.Instance.GetInfo(PVPTournamentMgr.Instance.GetPVPTournamentRound(PVPTournamentMgr.Instance.MyGrade).m_strImgName);
		
		// The icon for the player's own grade is drawn left of centre, with the reward title to
		// its right.
		TextureMgr.Instance.DrawInfo(imgRank, mRect.center.x + -174f * SCALE, mRect.y + 66 * SCALE, TextureMgr.AlignOPT.CENTER_MID);
		
		string sbScoreSum = LocalizedMgr.Instance.GetLocalText("Tournament_Reward_Title");
		
		TextureMgr.Instance.DrawFont("font20", mRect.center.x + 45f * SCALE, mRect.y + 69 * SCALE, sbScoreSum, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.2f);
	}

	public void DrawRoundBG()
	{
		// A round whose grade is above the player's current grade gets the locked background.
		TexInfo texBG = PVPTournamentMgr.Instance.SelectedRound.Grade > (int)PVPTournamentMgr.Instance.MyGrade ? mRoundBGTexDisable : mRoundBGTex;
		TextureMgr.Instance.DrawInfo(texBG, mRect.center.x, mRect.top + 35 * SCALE, TextureMgr.AlignOPT.CENTER_TOP);
	}
	protected virtual void DrawTourDesc()
	{
		string sCloseTitle = string.Empty;
		string sCloseTime = string.Empty;
		
		bool bIsopen = PVPTournamentMgr.Instance.CheckOpenTournament();
		
		if( bIsopen )
		{
			sCloseTitle = LocalizedMgr.Instance.GetLocalText( "Tournament_Closetime_02", false );
				
			TimeSpan CloseTime = PVPTournamentMgr.Instance.CurrentTournament.m_CloseTourTime - TimeManager.Instance.GetCurrentTime();
				
			// TotalHours is cast to int, so long spans keep counting hours past 24; 1 day, 2
			// hours, 5 minutes and 9 seconds formats as "26:05:09".
			sCloseTime = string.Format( "{0:00}:{1:00}:{2:00}", (int)CloseTime.TotalHours, CloseTime.Minutes, CloseTime.Seconds );
		}
		else
		{
			// When the tournament is not open, both close labels stay empty and this event is sent
			// to the lobby scene on every draw.
			CSceneMgr.Instance.UIEvent( ConstEHeader.EHTYPE.TOURNAMENTLOBBY, "NotMove" );
		}

		TextureMgr.Instance.DrawFont("font20", mRect.right - 128 * SCALE, mRect.y + 36 * SCALE, sCloseTitle, new Color32(150, 176, 248, 255), TextureMgr.AlignOPT.CENTER_TOP, 0, 1f);
		TextureMgr.Instance.DrawFont("font55", mRect.right - 133 * SCALE, mRect.y + 59 * SCALE, sCloseTime, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.65f);

		float starx = -223f;
		
		// DrawFont returns the rect it drew, so each value line is placed 1 scaled unit below its
		// heading and indented 10 units.
		Rect rectColum =TextureMgr.Instance.DrawFont("font20", mRect.right + starx * SCALE, mRect.y + 125 * SCALE, LocalizedMgr.Instance.GetLocalText("Tournament_Match_Info04"),new Color32(150, 176, 248, 255), TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f);
		TextureMgr.Instance.DrawFont("font20", mRect.right + (starx+10) * SCALE, rectColum.yMax + 1f * SCALE, LocalizedMgr.Instance.GetLocalText( PVPTournamentMgr.Instance.GetTextKey_withRound( PVPTournamentMgr.Instance.MyPreGrade ) ), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.1f);
		
		rectColum = TextureMgr.Instance.DrawFont("font20", mRect.right + starx * SCALE, mRect.y + 200 * SCALE, LocalizedMgr.Instance.GetLocalText("Tournament_Match_Info05"), new Color32(150, 176, 248, 255), TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f);
		TextureMgr.Instance.DrawFont("font20", mRect.right + (starx+10) * SCALE, rectColum.yMax + 1f * SCALE, LocalizedMgr.Instance.GetLocalText( PVPTournamentMgr.Instance.GetTextKey_withRound( PVPTournamentMgr.Instance.MyBestGrade ) ), gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.1f);
	
		rectColum = TextureMgr.Instance.DrawFont("font20", mRect.right + starx * SCALE, mRect.y + 278 * SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1375"), new Color32(150, 176, 248, 255), TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f);
		// The third column shows TotalChamp as a plain number rather than a localized round name.
		TextureMgr.Instance.DrawFont("font20", mRect.right + (starx+10) * SCALE, rectColum.yMax + 1f * SCALE, PVPTournamentMgr.Instance.TotalChamp.ToString(), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.1f);
	}
	protected virtual void DrawTournamentDesc()
	{
		string desc = GetDescString();
		
		TextureMgr.Instance.DrawFont("font20", mRect.x + 132 * SCALE, mRect.y + 282 * SCALE, GetDescString(), new Color32(229, 224, 255, 255), TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f, true, 8);
	}

	protected string GetDescString()
	{
		string txt = string.Empty;
        float fWind = m_UI_PVPTournamentRoundBoardCourseScrollY.CalAvgWind();
		// The course scroll's average wind is formatted with one decimal, so 4.26 becomes "4.3".
		string fWindAsText = string.Format("{0:0.0}", fWind);

		// Lines are joined with gs.gsString.LineFeedMacro; the first line takes the hole count and
		// the second takes the round's minimum and maximum tee values.
		txt += string.Format( LocalizedMgr.Instance.GetLocalText( "Tournament_Match_Info01", false ), mTournament.m_byHoleCount ) + gs.gsString.LineFeedMacro;
		txt += string.Format( LocalizedMgr.Instance.GetLocalText( "Tournament_Match_Info02", false ), PVPTournamentMgr.Instance.SelectedRound.m_iMinTee, PVPTournamentMgr.Instance.SelectedRound.m_iMaxTee ) + gs.gsString.LineFeedMacro;
		// The wind value sits between two localized fragments.
		txt = txt + LocalizedMgr.Instance.GetLocalText("SOURCECODE_158", false) + " " + fWindAsText + LocalizedMgr.Instance.GetLocalText("SOURCECODE_159", false);

		return txt;
	}
#endregion
	
#region Util
	public void DestroyAllChild()
	{
		foreach(GuiControl child in mChildren)
		{
			if(child != null)
			{
				child.Destroy(false);
			}
		}
	}
#endregion
	
#region override
	public override void Refresh()
	{
		// Without a selected round, the current tournament and children are left as they are.
		if(PVPTournamentMgr.Instance.SelectedRound == null)
		{
			return;
		}

		mTournament	= PVPTournamentMgr.Instance.SelectedRound.m_Tour;
		MakeChild();
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		return base.onTouchUp_1(position);
	}
#endregion
}
