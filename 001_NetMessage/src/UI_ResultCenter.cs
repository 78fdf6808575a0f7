/*
 * Builds and draws the end-of-round result panel for the local player. The constructor picks
 * textures by game mode (PvP match, gamble, free guild war, long-putting or near-pin special rule,
 * or the default), loads the rank animation, folds handicap values into the recent friend-ranking
 * record, and for gamble rounds precomputes the reward figures. Update plays the opening rank
 * animation once and, when it ends, starts a new-record animation if the score beats the stored
 * course best. Each Draw renders the header, a nine-column hole scorecard starting at mDrawStart,
 * the totals and stats, and special-rule rewards. RunEvent moves the scorecard window by changing
 * mDrawStart.
 */
using UnityEngine;
using System.Collections.Generic;
using gs;

/// <summary>
/// Result panel control; relies on the base class for mRect, mInfo1, mChildren and the remaining
/// event handling.
/// </summary>
public class UI_ResultCenter : UI_RightBorder4
{
	/// <summary>
	/// Score-table background; the constructor chooses it by game mode, checking PvP match first,
	/// then gamble, free guild war, special rule, and falling back to the plain result background.
	/// </summary>
	private TexInfo _texBg;
	private TexInfo mNationInfo;
	private TexInfo mCircleInfo;
	/// <summary>
	/// Course-name overlay; Draw places it at the same spot as the grade circle, on top of it.
	/// </summary>
	private TexInfo mCircleInfoName;
	/// <summary>
	/// Rank image shown once the opening animation has finished; the texture key ends in the same
	/// ResultViewData.mRank value as the animation path.
	/// </summary>
	private TexInfo mRankInfo;

	private TexInfo mEagleImg;
	private TexInfo mBirdieImg;
	private TexInfo mBogeyImg;
	private TexInfo mDoubleBogeyImg;
    /// <summary>
    /// Mark used when a hole ends more than two under par or in one stroke.
    /// </summary>
    private TexInfo mHoleInOneImg;

	private TexInfo mFairwayMark;
	private TexInfo mNoFairwayMark;

	private TexInfo mAIMark;

	/// <summary>
	/// Background drawn behind the winning-streak number in the MATCH_WIN_2 and MATCH_WIN_3 modes.
	/// </summary>
	private TexInfo mPVPCountBG;

	private TexInfo mTeamWinA;
	private TexInfo mTeamLoseA;
	private TexInfo mTeamWinB;
	private TexInfo mTeamLoseB;
	private TexInfo mTeamDraw;

	private TexInfo	mOfficialmark;
	
	//황금클로버
	private TexInfo	m_ImgBoxRewardBG;
	private TexInfo	m_ImgStarReward;
	private TexInfo	m_ImgGPReward;
	
	
	/// <summary>
	/// Rank reveal animation loaded from "TinyAni/result_" plus the rank; Draw shows its frames
	/// until mStartAniState becomes 1.
	/// </summary>
	protected IKAniState	mOpenAni;
	/// <summary>
	/// 0 while the opening animation plays, 1 after it ends; Update only moves it from 0 to 1,
	/// once.
	/// </summary>
	private int         mStartAniState	= 0;
    /// <summary>
    /// Created only when the finished round beats the stored course best outside gamble and PvP;
    /// stays null otherwise, and Update and Draw both skip it when null.
    /// </summary>
    private IKAniState  mNewRecordAni;
    private UI_NewRecordBoastButton mBoastButton;
	
	/// <summary>
	/// Created at most once, in the same step that creates mNewRecordAni.
	/// </summary>
	private UI_Particle mNewRecordParticle;

	/// <summary>
	/// Handicap adjustment returned by the friend-ranking manager; Draw adds its score and point to
	/// the raw totals for the cyan lines, and skips those lines when it is null.
	/// </summary>
	private NetMessage.RANK_INFO mHandicapRankInfo;

	/// <summary>
	/// True when the result is a long-putting or near-pin result; switches many layout and
	/// formatting branches in Draw, ScoreToString and PointToString.
	/// </summary>
	private bool mSpecialRuleMode;

	//대회
	private CustomConpetitionRoundNormalRewardData m_CustomMatchRewardData;
	/// <summary>
	/// Competition data looked up by tournament id; DrawRewardCustomMatch uses the system entry
	/// when present and only falls back to the user entry.
	/// </summary>
	private CustomConpetitionSystemOpenControlData m_ConpetitionSystemData;
	private CustomConpetitionUserOpenControlData m_ConpetitionUserData;
	
	private TexInfo	mPvpMatchWin;
	private TexInfo	mPvpMatchLose;
	private TexInfo	mPvpMatchDraw;
	
	/// <summary>
	/// One-based hole that the first scorecard column shows; starts at the view's StartHole and
	/// RunEvent sets it to 1 or 10.
	/// </summary>
	private int mDrawStart = 1;

	/// <summary>
	/// Field initializer, so this texture lookup runs before the constructor body.
	/// </summary>
	private TexInfo	m_ImgHoleWin = TaiManager.Instance.GetInfo( "ios_gamble_result_score_win" );
    /// <summary>
    /// Indexed by casting eREWARD_TYPE to int; only the SP, GP and DRINK slots are filled, and
    /// DrawReward reads the array only for those three types.
    /// </summary>
    private TexInfo[] REWARD_ICON = new TexInfo[14];
	
	/// <summary>
	/// Gamble reward type shown in the score column; set in the constructor from the skins reward
	/// data for the match.
	/// </summary>
	private GAMBLE_REWARD_TYPE mSkinsRewardType = GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_GP;
	private int mSkinsRewardCnt = 0;
	/// <summary>
	/// Clover count text: the positive rewardId as digits, otherwise "-".
	/// </summary>
	private string mSkinsCloverCnt = string.Empty;
	
	public UI_ResultCenter( GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount ) : base(parent, alignOpt, marginx, marginy, loopCount)
	{
		// Result view data is initialized first because every later lookup here (nation, grade,
		// course, rank, holes) reads from it.
		ResultViewData.Instance.Init();
		// Fixed for the object's life; Draw does not re-check these two result flags for mode
		// selection.
		mSpecialRuleMode = ResultData.Instance.IsLongPuttingResult() || ResultData.Instance.IsNearPinResult();

        m_ConpetitionSystemData = CustomConpetitionMgr.Instance.GetSystemGameTypeData(ResultData.Instance.kResultData.tournamentId);
		m_ConpetitionUserData = CustomConpetitionMgr.Instance.GetUserGameTypeData(ResultData.Instance.kResultData.tournamentId);

        // The three currency icons are loaded for every game mode, since custom competition
        // rewards can be drawn in any special-rule result.
        REWARD_ICON[(int)eREWARD_TYPE.REWARD_SP] = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
		REWARD_ICON[(int)eREWARD_TYPE.REWARD_GP]   = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
		REWARD_ICON[(int)eREWARD_TYPE.REWARD_DRINK]   = TaiManager.Instance.GetInfo("ios_img_main_drink");
		if(ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_TOURNAMENT)
		{
			WorldRankManager.Instance.CheckRoundReward(ResultData.Instance.kResultData);
		}

		// PvP match is tested before the game type, so a PvP result gets the match background even
		// if its game type is also gamble.
		if( Singleton<PvpMatchMgr>.Instance.IsPvpMatch() ){
			_texBg = TaiManager.Instance.GetInfo("ios_img_match_result_score_bg");
			mPvpMatchWin		= TaiManager.Instance.GetInfo("quickmatch_win");
			mPvpMatchLose		= TaiManager.Instance.GetInfo("quickmatch_lose");
			mPvpMatchDraw		= TaiManager.Instance.GetInfo("ios_guild_record_draw");
		}else if(ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE){
			_texBg = TaiManager.Instance.GetInfo("ios_gamble_result_score_bg");
			mPvpMatchWin		= TaiManager.Instance.GetInfo("quickmatch_win");
			mPvpMatchLose		= TaiManager.Instance.GetInfo("quickmatch_lose");
			mPvpMatchDraw		= TaiManager.Instance.GetInfo("ios_guild_record_draw");
			
			//황금클로버 타이틀	
			m_ImgBoxRewardBG = TaiManager.Instance.GetInfo( "ios_gamble_result_box_clover" );
			m_ImgStarReward = TaiManager.Instance.GetInfo( "ios_gamble_result_box_star" );
			m_ImgGPReward = TaiManager.Instance.GetInfo( "ios_gamble_result_box_gp" );
		}else if(ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GUILDWAR_FREE){
			 _texBg = TaiManager.Instance.GetInfo("ios_img_guildwar_result_score_bg");  //길드전
		}else if( mSpecialRuleMode ){
			// Within special-rule results, the world-career variant gets its own background and
			// every other one uses the long-putting background.
			if (ResultData.Instance.IsWorldCareerSpecialRule() )
			{
				_texBg = TaiManager.Instance.GetInfo("ios_img_match_missioncareer_result_score_bg");
			}
			else
			{
				_texBg = TaiManager.Instance.GetInfo("ios_img_longputting_result_score_bg");
			}
		}else{
			_texBg = TaiManager.Instance.GetInfo("ios_img_result_score_bg");
		}
 
		// Also fetched again on every Draw, so this value is only the initial flag.
		mNationInfo = TaiManager.Instance.GetCountryFlag(ResultViewData.Instance.NationMark);

		mPVPCountBG = TaiManager.Instance.GetInfo("ios_img_vsmode_winningbg");

		mOfficialmark	= TaiManager.Instance.GetInfo("ios_img_officialmark");

		mCircleInfo = TaiManager.Instance.GetInfo(gsString.GradeCircleImgName(ResultViewData.Instance.UserGrade));
		// Indexes below 100 get a leading zero: 5 gives "img_course_05", 37 gives
		// "img_course_037", while 105 gives "img_course_105".
		string name = "img_course_0";
		if(ResultViewData.Instance.CourseIndex >= 100)
			name = "img_course_";
		name = name + ResultViewData.Instance.CourseIndex;
		mCircleInfoName = TaiManager.Instance.GetInfo(name);

		string strRankStr = "ios_img_result_rank_";
		mRankInfo = TaiManager.Instance.GetInfo(strRankStr + ResultViewData.Instance.mRank);

		mEagleImg = TaiManager.Instance.GetInfo("ios_img_result_mark_eagle");
		mBirdieImg = TaiManager.Instance.GetInfo("ios_img_result_mark_birdie");
		mBogeyImg = TaiManager.Instance.GetInfo("ios_img_result_mark_bogey");
		mDoubleBogeyImg = TaiManager.Instance.GetInfo("ios_img_result_mark_doublebogey");
        mHoleInOneImg = TaiManager.Instance.GetInfo("ios_img_result_mark_hole_albat");

		mTeamWinA  = TaiManager.Instance.GetInfo("ios_tm_result_green_win");
		mTeamWinB  = TaiManager.Instance.GetInfo("ios_tm_result_wood_win");

		mTeamLoseA = TaiManager.Instance.GetInfo("ios_tm_result_green_lose");
		mTeamLoseB = TaiManager.Instance.GetInfo("ios_tm_result_wood_lose");
		
		mTeamDraw = TaiManager.Instance.GetInfo("ios_tm_result_draw");

		mAIMark = TaiManager.Instance.GetInfo("ios_img_result_mark_ai");

		// The animation is loaded and initialized here, before CreateChildControl, because
		// CreateChildControl calls mOpenAni.StepBegin().
		IKAnimation pAni = new IKAnimation();
		string path = "TinyAni/result_" + ResultViewData.Instance.mRank;
		pAni.LoadData(path);
		mOpenAni = new IKAniState();
		mOpenAni.Init(pAni, false);

			// Must stay after the mOpenAni setup above; moving it earlier would call StepBegin on
			// a null field.
			CreateChildControl();
		
		int iHoleCount = ResultViewData.Instance.HoleCount;
		// Record of this round used to ask the friend-ranking manager for the handicap adjustment
		// over iHoleCount holes.
		NetMessage.RANK_INFO rankData = new NetMessage.RANK_INFO();
		rankData.courseIndex	= (byte) ResultViewData.Instance.CourseIndex;
		// Tee comes from the raw result when the room has no current game type, otherwise from the
		// tournament in the view data.
		rankData.teePos			= ( Singleton<RoomManager>.Instance.CurGameType == null ) ? ResultData.Instance.kResultData.teeIndex : ResultViewData.Instance.mTour.m_byTee;
		rankData.score 			= ResultViewData.Instance.TotalScore;
		rankData.point 			= (int) ResultViewData.Instance.PlayPoint;

		mHandicapRankInfo = Singleton<FriendRankingManager>.Instance.GetHandicapedInfo(	rankData, iHoleCount);

		// Recent rank record for the player; the block below overwrites its fields with the
		// handicapped values of this round.
		NetMessage.RANK_INFO MyFriendRanking = Singleton<FriendRankingManager>.Instance.RecentMyRankData;
		
		Tournament pTour = DivisionManager.Instance.GetTournament(ResultData.Instance.kResultData.tournamentId);

		// Gamble and free guild war rounds are left out, and both the record and the handicap info
		// must exist before they are combined.
		if(pTour.m_eGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE &&
			pTour.m_eGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_GUILDWAR_FREE && 
			MyFriendRanking != null && 
			mHandicapRankInfo != null)
		{
			MyFriendRanking.courseIndex = rankData.courseIndex;				
			MyFriendRanking.teePos = rankData.teePos;			
			// Stored totals include the handicap, e.g. a raw score of 2 with a handicap score of
			// -3 is written as -1.
			MyFriendRanking.score = rankData.score + mHandicapRankInfo.score;
			MyFriendRanking.point = rankData.point + mHandicapRankInfo.point;
		}
		
		// The scorecard window starts where the round started; RunEvent may move it later.
		mDrawStart = ResultViewData.Instance.StartHole;
		
		// A special-rule round with no points shows an OK message box, except in world-career
		// mission mode.
		if( mSpecialRuleMode && ResultViewData.Instance.PlayPoint <= 0.0f)
		{
            if (Singleton<RoomManager>.Instance.IsWorldCareerGameMode(NetMessage.eGAME_MODE_.MODE_MISSION) == false)
            {
                CUtil.Instance.CreateMessageBoxOK(LocalizedMgr.Instance.GetLocalText("Putt_Local_info8", true), 
                                                  ConstEHeader.EHTYPE.EH_RENEWALRANKING_UI, null);
            }
		}

        // 골드 클로버 완료
		if(pTour.m_eGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE)
		{
			// A null data block or a compensation of 1 both count as 0; any other value is shown
			// as is.
			int gambleCompensation = ResultData.Instance.kResultData.data == null || ResultData.Instance.kResultData.data.gambleCompensation == 1  ? 0 : ResultData.Instance.kResultData.data.gambleCompensation;
			int baseGpCompensation = ResultData.Instance.kResultData.data.baseGpCompensation == 1  ? 0 : ResultData.Instance.kResultData.data.baseGpCompensation;
			
			// Reward type comes from the skins data for the match id in additionalId, while the
			// shown count comes from gambleCompensation.
			GambleMatchSkinsRewardData rKey = GambleMatchManager.Instance.GetRewardSkinsWithMatchID(ResultData.Instance.kResultData.additionalId);

			mSkinsRewardType = rKey.mRewardType;
			mSkinsRewardCnt = gambleCompensation;

			// rewardId holds the clover count in this mode; zero or negative shows "-" instead of
			// a number.
			int cloverCnt = ResultData.Instance.kResultData.rewardId;
			if(cloverCnt > 0)
			{
				mSkinsCloverCnt = cloverCnt.ToString();
			}
			else
			{
				mSkinsCloverCnt = "-";
			}
		}
		
	}
	
	/// <summary>
	/// Adds the child controls the panel owns and starts the rank animation; called once from the
	/// constructor.
	/// </summary>
	protected void CreateChildControl()
	{		

		int index = 1;
		if (ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_TOURNAMENT)
		{
			// Tournament rounds add a world-rank child at a fixed offset; the local is not read
			// again, the control is only attached to this parent.
			UI_ResultWorldRank rankUI = new UI_ResultWorldRank(this, 393, 6f);
		}
		
		// Gamble rounds label the next button "Reward", all others "Score"; RunEvent reacts to the
		// "Score" event after the base class handles it.
		if (ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE)
		{
			UI_NextBtn btn = new UI_NextBtn( this, "ios_btn_01_normal", "ios_btn_01_click", TextureMgr.AlignOPT.RIGHT_BOT, 225f, 7, ConstEHeader.EHTYPE.EH_RENEWALRANKING_UI, "Reward");
		}else{
			UI_NextBtn btn = new UI_NextBtn( this, "ios_btn_01_normal", "ios_btn_01_click", TextureMgr.AlignOPT.RIGHT_BOT, 225f, 7, ConstEHeader.EHTYPE.EH_RENEWALRANKING_UI, "Score");
		}
		
		// Drink purchase button sits at the bottom left of every result panel, whatever the mode.
		UI_DrinkBuy btn2 = new UI_DrinkBuy( this, "ios_btn_result_cash+_normal", "ios_btn_result_cash+_click", TextureMgr.AlignOPT.LEFT_BOT, 100f, 10f, ConstEHeader.EHTYPE.EH_RENEWALRANKING_UI);

		mOpenAni.StepBegin();
	}
	
	/// <summary>
	/// Per-frame update: plays the opening animation to its end, then decides once whether to show
	/// the new-record effects.
	/// </summary>
	public override void Update( int timeElapsed )
	{
		base.Update(timeElapsed);


		// Runs only until the opening animation finishes; afterwards only the new-record animation
		// advances.
		if(mStartAniState == 0)
		{
			mOpenAni.ToNext(timeElapsed);

			if(mOpenAni.IsEnd())
			{
				mStartAniState = 1;
				float TotalMyBest = Singleton<RecordDataManager>.Instance.GetMyCourseData(ResultViewData.Instance.CourseIndex, RecordDataStruct.eCourseRecord.BestScore);

				float CurTotal = ResultViewData.Instance.TotalScore;
				// Lower golf scores are better, so a stored best greater than this round's total
				// means a new record, e.g. best 72 and current 70 starts the effect.
				if(TotalMyBest > CurTotal && ResultData.Instance.mGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE && Singleton<PvpMatchMgr>.Instance.IsPvpMatch() == false)
				{
					mNewRecordAni = new IKAniState("TinyAni/new_record", true);
					
					// Checked so a repeated pass cannot attach a second particle child.
					if(mNewRecordParticle == null)
					{
						mNewRecordParticle = new UI_Particle(this, "prefabs/p_new_record", new Vector3(1.45f, 1.14f, 0.0f));
					}
				}


			}

		}

		if(mNewRecordAni != null)
			mNewRecordAni.ToNext(timeElapsed);

	}
	
	/// <summary>
	/// Draws the whole panel every frame, reading shared singletons directly, so mode checks are
	/// repeated per section rather than cached.
	/// </summary>
	public override void Draw(Material mat)
	{
		// All layout offsets below are in unscaled units multiplied by this factor.
		float scale = TextureMgr.Instance.SCALE;
	
		float x = mRect.x;
		
		TextureMgr.Instance.DrawInfo(mInfo1, 
			new Vector2(x - 50.0f*scale, (mRect.y)), 
			new Vector2(Constants.NewBGScale, Constants.NewBGScale), 
			Color.white, 
			TextureMgr.AlignOPT.LEFT_TOP);
	
		x = mRect.x;
		TextureMgr.Instance.DrawInfo(_texBg, new Vector2(x + 115.0f * scale, mRect.y + 22f * scale), TextureMgr.AlignOPT.LEFT_TOP);

		// Child controls are drawn after the backgrounds and before the text and marks, so the
		// text and marks draw over them.
		for(int i=0;i<mChildren.Count;i++)
			mChildren[i].DrawControl(mat);

		// Shrinks the nickname from 0.8 scale by 0.1 per step until it is narrower than 180 scaled
		// units; after six failed checks it ends near 0.2.
		float length = 0.8f;
		for(int i=0;i<6;i++)
		{
			if(TextureMgr.Instance.GetDrawFontRect("font55_Main", ResultViewData.Instance.CharNick, TextureMgr.AlignOPT.CENTER_MID, 0, length, false).width < 180.0f*TextureMgr.Instance.SCALE)
				break;

			length -= 0.1f;
		}
		
        Rect rt = TextureMgr.Instance.DrawFont("font55_Main", x + 440.0f * scale, mRect.y + 88.0f * scale,
		    ResultViewData.Instance.CharNick, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, length, true);

		// The flag is placed against the left edge of the drawn name rect, right-aligned 10 units
		// to its left, so it follows the shrunken name.
		mNationInfo = TaiManager.Instance.GetCountryFlag(ResultViewData.Instance.NationMark);

		TextureMgr.Instance.DrawInfo(mNationInfo, new Vector2(rt.x - 10.0f * scale, mRect.y + 90.0f * scale), new Vector2(0.4f, 0.4f), Color.white, TextureMgr.AlignOPT.RIGHT_MID);

        string gradename = LocalizedMgr.Instance.GetLocalText("SOURCECODE_136");
		TextureMgr.Instance.DrawFont("font20", 
			x + 420.0f*scale, 
			mRect.y + 120.0f * scale, 
			string.Format(gradename + "{0}  {1}", 
				Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, 
				gsString.UserGrade((NetMessage.eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade)), 
			Color.white, 
			TextureMgr.AlignOPT.CENTER_MID);
		
        // PvP and gamble rounds leave this left column empty; their win, lose or draw badge is
        // drawn further down.
        if( Singleton<PvpMatchMgr>.Instance.IsPvpMatch() || ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE ){
        }else{
    		
            // Two and three win match modes show the PvP result text and the current winning
            // streak on its background.
            if(ResultViewData.Instance.mTour != null && 
                (ResultViewData.Instance.mTour.m_eGameMode == NetMessage.eGAME_MODE_.MODE_MATCH_WIN_2 || 
                ResultViewData.Instance.mTour.m_eGameMode == NetMessage.eGAME_MODE_.MODE_MATCH_WIN_3) )
    		{
    			TextureMgr.Instance.DrawFont("font20", 
    				x + 200.0f * scale, mRect.y + 103.0f * scale, 
    				ResultViewData.Instance.PVPResult, 
    				new Color32(0, 255, 255, 255), 
    				TextureMgr.AlignOPT.CENTER_MID, 0, 1);

				TextureMgr.Instance.DrawInfo(mPVPCountBG, 
					x + 200.0f * scale, 
					mRect.y + 54.0f * scale, 
					TextureMgr.AlignOPT.CENTER_MID);

				TextureMgr.Instance.DrawFont("font55", 
    				x + 200.0f * scale, mRect.y + 54.0f * scale, 
    				(Singleton<RoomManager>.Instance.MyPlayer.m_PvPInfo.currentWinningStreak ).ToString(), 
					gsColor.Orange,
    				TextureMgr.AlignOPT.CENTER_MID, 0,0.85f);
    			
    		}      
            else if(ResultViewData.Instance.mTour != null && 
                (ResultViewData.Instance.mTour.m_eGameMode == NetMessage.eGAME_MODE_.MODE_TEAM_MATCH || 
                ResultViewData.Instance.mTour.m_eGameMode == NetMessage.eGAME_MODE_.MODE_TEAM_STROKE || 
                ResultViewData.Instance.mTour.m_eGameMode == NetMessage.eGAME_MODE_.MODE_TEAM_WIN_2 || 
                ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_CUSTOMCONPETITION_TEAM || 
                ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_CUSTOMCONPETITION_USER))
            {
                NetMessage.eSLOT_TEAM team = ResultViewData.Instance.team;
                NetMessage.eHOLE_RESULT result = ResultViewData.Instance.teamresult;

                // Defaults to the draw badge; any team or result other than the four handled pairs
                // keeps it.
                TexInfo pTeamInfo = mTeamDraw;

                if (team == NetMessage.eSLOT_TEAM.SLOT_TEAM_A)
                {
                    if (result == NetMessage.eHOLE_RESULT.WINNER)
                    {
                        pTeamInfo = mTeamWinA;
                    }
                    else if (result == NetMessage.eHOLE_RESULT.LOSE)
                    {
                        pTeamInfo = mTeamLoseA;
                    }
                }
                else if (team == NetMessage.eSLOT_TEAM.SLOT_TEAM_B)
                {
                    if (result == NetMessage.eHOLE_RESULT.WINNER)
                    {
                        pTeamInfo = mTeamWinB;
                    }
                    else if (result == NetMessage.eHOLE_RESULT.LOSE)
                    {
                        pTeamInfo = mTeamLoseB;
                    }
                }

                TextureMgr.Instance.DrawInfo(pTeamInfo,
                    x + 201.0f * scale, mRect.y + 90.0f * scale,
                    TextureMgr.AlignOPT.CENTER_MID);
            }
            else{
        		TextureMgr.Instance.DrawFont("font20", 
        			x + 200.0f * scale, mRect.y + 53.0f * scale, 
        			LocalizedMgr.Instance.GetLocalText("strkey_RANK"), 
        			new Color32(30, 30, 30, 255), 
        			TextureMgr.AlignOPT.CENTER_MID, 0, 1);
        
        		// Ranks 1 to 3 are drawn in orange, all lower ranks in white.
        		Color strColor = gsColor.Orange;
        		if(ResultViewData.Instance.UserRank > 3)
        			strColor = Color.white;
        
                TextureMgr.Instance.DrawFont("font55", 
                    x + 200.0f * scale, 
                    mRect.y + 87.0f * scale, 
                    string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_207"), ResultViewData.Instance.UserRank), 
				    strColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f);
            }
        }

		TextureMgr.Instance.DrawFont("font20", x + 440.0f * scale, mRect.y + 53.0f * scale, 
			LocalizedMgr.Instance.GetLocalText("strkey_PLAYER"), 
			new Color32(30, 30, 30, 255), 
			TextureMgr.AlignOPT.CENTER_MID, 0, 1);

		// Default score and point column centers; PvP and gamble shift them, and later header,
		// totals and per-column text all use these values.
		float tmpScoreX = 812.0f;
		float tmpPointX = 942.0f;
		
		float tmpScoreY = 87.0f;
		float tmpScoreScale = 0.7f;
		
		if( Singleton<PvpMatchMgr>.Instance.IsPvpMatch() ){
			tmpScoreX = 718.0f;
			tmpPointX = 907.0f;
		}else if(ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE){
			// Gamble keeps the point column but moves the score text lower and larger.
			tmpScoreX = 810.0f;
			tmpScoreY = 99.0f;
			tmpScoreScale = 0.82f;
		}
		
		// Gamble replaces the score and point headers with a reward column: the reward icon and
		// count, then the clover box with the clover count.
		if(ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE){
			TextureMgr.Instance.DrawFont("font20", x + tmpScoreX * scale, mRect.y + 53.0f * scale, 
				LocalizedMgr.Instance.GetLocalText("SOURCECODE_2708"), 
				new Color32(30, 30, 30, 255), 
				TextureMgr.AlignOPT.CENTER_MID, 0, 1);
				
			// GetRewardImg gives a distinct image only for the star type; every other type uses
			// the GP image.
			TextureMgr.Instance.DrawInfo( GetRewardImg( mSkinsRewardType ), x + 672.0f * scale, mRect.y + 98.0f * scale, new Vector2( 0.8f, 0.8f ), Color.white, TextureMgr.AlignOPT.CENTER_MID);

			TextureMgr.Instance.DrawFont("font55", x + 710.0f * scale, mRect.y + 104.0f * scale, 
			mSkinsRewardCnt.ToString(),
			GetRewardTextColor( mSkinsRewardType ),
			TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);

			TextureMgr.Instance.DrawInfo( m_ImgBoxRewardBG, 
			x + 910.0f * scale, mRect.y + 106.0f * scale, TextureMgr.AlignOPT.CENTER_MID);
			
			TextureMgr.Instance.DrawFont("font55", x + 948.0f * scale, mRect.y + 114.0f * scale, 
			mSkinsCloverCnt,
			GetRewardTextColor( GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_GP ),
			TextureMgr.AlignOPT.LEFT_MID, 0, 0.7f);
			
		}else{
			TextureMgr.Instance.DrawFont("font20", x + tmpScoreX * scale, mRect.y + 53.0f * scale, 
				LocalizedMgr.Instance.GetLocalText("strkey_SCORE"), 
				new Color32(30, 30, 30, 255), 
				TextureMgr.AlignOPT.CENTER_MID, 0, 1);
			
			TextureMgr.Instance.DrawFont("font20", x + tmpPointX * scale, mRect.y + 53.0f * scale, 
				LocalizedMgr.Instance.GetLocalText("strkey_POINTS"), 
				new Color32(30, 30, 30, 255), 
				TextureMgr.AlignOPT.CENTER_MID, 0, 1);
		}	

		//내 핸드캡 포인트, 총점				
		if(!Singleton<PvpMatchMgr>.Instance.IsPvpMatch() && ResultData.Instance.mGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE && ResultData.Instance.mGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_GUILDWAR_FREE && mSpecialRuleMode == false && mHandicapRankInfo != null)
		{
			TextureMgr.Instance.DrawFont("font30_Main", 
				x + 817.0f * scale, 
				mRect.y + 128.0f * scale, 
				ScoreToString(mHandicapRankInfo.score + ResultViewData.Instance.TotalScore, false),
				Color.cyan, 
				TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f );
		}


		// Extra vertical offset for guild war and special-rule layouts, whose score row sits 15
		// units lower.
		float addY = 0;

		if(ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GUILDWAR_FREE || mSpecialRuleMode == true)
			addY = 15;

		// Points and score columns are drawn for every mode except PvP and gamble, which draw
		// their own figures later.
		if(!Singleton<PvpMatchMgr>.Instance.IsPvpMatch() && ResultData.Instance.mGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE)
		{
				
			TextureMgr.Instance.DrawFont("font55_Main", 
				x + (tmpPointX+ 2.0f )* scale, 
				mRect.y + (tmpScoreY+addY) * scale, 
				PointToString(ResultViewData.Instance.PlayPoint), 
				Color.white, 
				TextureMgr.AlignOPT.CENTER_MID, 0, tmpScoreScale);

			TextureMgr.Instance.DrawFont("font55_Main", 
				x + (tmpScoreX + 5.0f) * scale, 
				mRect.y + (tmpScoreY+addY) * scale, 
				ScoreToString(ResultViewData.Instance.TotalScore), 
				new Color32(255, 170, 0, 255),
				TextureMgr.AlignOPT.CENTER_MID, 0, tmpScoreScale);
		
			// The handicapped point line needs the same conditions as the handicapped score line
			// above, since both read mHandicapRankInfo.
			if(ResultData.Instance.mGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_GUILDWAR_FREE && mSpecialRuleMode == false && mHandicapRankInfo != null)
			{
				TextureMgr.Instance.DrawFont("font30_Main", 
					x + 946.0f * scale, 
					mRect.y + 128.0f * scale, 
					PointToString(mHandicapRankInfo.point + ResultViewData.Instance.PlayPoint), 
					Color.cyan, 
					TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f );
			}
		}
        // Horizontal distance between scorecard columns; PvP uses wider columns.
        int lineGap = 60;       

		if(Singleton<PvpMatchMgr>.Instance.IsPvpMatch())
			lineGap =75;

        // Nine columns by default; PvP and gamble draw one column per hole counted in the result
        // instead.
        int drawMinNum = 9;       

		if( Singleton<PvpMatchMgr>.Instance.IsPvpMatch() || ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE ){
			drawMinNum = ResultData.Instance.kResultData.count;
		}
		
		// Course length used to wrap hole numbers past the last hole.
		int courseCnt = ResultViewData.Instance.mTour.m_kCourse.m_nHoleCount;

		for(int i = 1 ; i <= drawMinNum; ++i)
		{
			// Maps the column to a one-based hole and wraps past the course end: on a 9-hole
			// course starting at 5, columns give 5,6,7,8,9,1,2,3,4 since n=10 gives 10%10+10/10=1.
			int holeCount = (mDrawStart + i - 1) % (courseCnt + 1) + (mDrawStart + i - 1) / (courseCnt + 1);
			
			// Special-rule results place the hole numbers lower, at the height of the special-rule
			// total title drawn later.
			if( mSpecialRuleMode ){


				TextureMgr.Instance.DrawFont("font20_Main", 
					x + (346 + (lineGap * (i-1))) * scale, mRect.y + 187.0f * scale, 
					holeCount.ToString(), 
					new Color32(77,70,54,255), 
					TextureMgr.AlignOPT.CENTER_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );
					
			}else if(ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE){
				// Gamble numbers its columns 1 to count directly instead of using the wrapped hole
				// number.
				TextureMgr.Instance.DrawFont("font20_Main", 
					x + (346 + (lineGap * (i-1))) * scale, mRect.y + 175.0f * scale, 
					(i).ToString(), 
					new Color32(77,70,54,255), 
					TextureMgr.AlignOPT.CENTER_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );
			}else{
				TextureMgr.Instance.DrawFont("font20_Main", 
					x + (346 + (lineGap * (i-1))) * scale, mRect.y + 175.0f * scale, 
					holeCount.ToString(), 
					new Color32(77,70,54,255), 
					TextureMgr.AlignOPT.CENTER_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );
			}
		}

		// The best-score column is skipped for PvP and gamble.
		if(!Singleton<PvpMatchMgr>.Instance.IsPvpMatch() && ResultData.Instance.mGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE)
		{
			// Guild war and special-rule rounds only reset the offset here and do not draw this
			// label.
			if( ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GUILDWAR_FREE || mSpecialRuleMode == true)
			{
				addY = 15;
				
			}
			else
			{
				TextureMgr.Instance.DrawFont("font20", 
					x + 700.0f * scale, 
					mRect.y + 128.0f * scale, 
					LocalizedMgr.Instance.GetLocalText("SOURCECODE_636"), 
					Color.white, 
					TextureMgr.AlignOPT.CENTER_MID, 0, 1);
			}
			
			// Default best is the stored course best score; the special-rule branches below
			// replace it.
			int BestScore = (int)Singleton<RecordDataManager>.Instance.GetMyCourseData(ResultViewData.Instance.CourseIndex, RecordDataStruct.eCourseRecord.BestScore);
			
			//나인홀 모드(롱퍼팅 모드등) 베스트 텍스트 분기 처리
			if( mSpecialRuleMode ){

				// World-career special rules take their bests from SpecialGameRule and format them
				// here directly instead of going through ScoreToString.
				if(ResultData.Instance.IsWorldCareerSpecialRule())
				{
					string bestText = string.Empty;
					string scoreData = string.Empty;

					if(ResultData.Instance.IsLongPuttingResult())
					{
						BestScore = SpecialGameRule.Instance.m_nMyLastBestLongPuttingCount;
						scoreData = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2770"), BestScore);
						bestText = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2769");
					}
					else if(ResultData.Instance.IsNearPinResult())
					{
						BestScore = SpecialGameRule.Instance.m_nMyLastBestNearPinDistance;
						// Near-pin best is shown as the rule's text for that distance followed by
						// the current distance unit string.
						scoreData = string.Format("{0}{1}", SpecialGameRule.Instance.ScoreToText(BestScore, eGAME_RULE.NEAR_PIN, true, 1 ), (CUnitManager.Instance.GetDistanceUnitString()));
						bestText = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2767");	
					}

					TextureMgr.Instance.DrawFont("font20", 
						x + 683.0f * scale, 
						mRect.y + 53.0f * scale, 
						bestText, 
						new Color32(30, 30, 30, 255), 
						TextureMgr.AlignOPT.CENTER_MID, 0, 1);
					
					TextureMgr.Instance.DrawFont("font30_Main", 
						x + 682.0f * scale, 
						mRect.y + (tmpScoreY+addY) * scale, 
						scoreData, 
						Color.white, 
						TextureMgr.AlignOPT.CENTER_MID, 0, 1);		
				}
				else
				{
					TextureMgr.Instance.DrawFont("font20", 
						x + 683.0f * scale, 
						mRect.y + 53.0f * scale, 
						LocalizedMgr.Instance.GetLocalText("strkey_BEST"), 
						new Color32(30, 30, 30, 255), 
						TextureMgr.AlignOPT.CENTER_MID, 0, 1);

					if(ResultData.Instance.IsLongPuttingResult())
					{
						// Non-world-career special rules read the stored best time or distance;
						// the near-pin distance is multiplied by 100 before the int cast, matching
						// the scale used for per-hole near-pin scores.
						BestScore = (int)Singleton<RecordDataManager>.Instance.GetMyCourseData(ResultViewData.Instance.CourseIndex, RecordDataStruct.eCourseRecord.BestLongPuttingTime);
					}
					else if(ResultData.Instance.IsNearPinResult())
					{
						BestScore = (int)(Singleton<RecordDataManager>.Instance.GetMyCourseData(ResultViewData.Instance.CourseIndex, RecordDataStruct.eCourseRecord.BestNearPinDistance) * 100.0f);
					}
	
					TextureMgr.Instance.DrawFont("font55_Main", 
						x + 682.0f * scale, 
						mRect.y + (tmpScoreY+addY) * scale, 
						ScoreToString(BestScore), 
						Color.white, 
						TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f);	
				}
					
			}else{
				TextureMgr.Instance.DrawFont("font20", 
					x + 683.0f * scale, 
					mRect.y + 53.0f * scale, 
					LocalizedMgr.Instance.GetLocalText("strkey_BEST"), 
					new Color32(30, 30, 30, 255), 
					TextureMgr.AlignOPT.CENTER_MID, 0, 1);
		
				TextureMgr.Instance.DrawFont("font55_Main", 
					x + 682.0f * scale, 
					mRect.y + (tmpScoreY+addY) * scale, 
					ScoreToString(BestScore), 
					Color.white, 
					TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f);
			}
			
		}
		// Three running totals filled by the hole loop: the PvP win balance, the summed par, and
		// the summed strokes of the drawn holes.
		int tmpOwnCharAddLenth = 0;
		int  tmpCount = 0;
		int tmpDrawScore = 0;
		for(int i = 1 ; i <= drawMinNum; ++i)
		{
			// Same wrapped hole mapping as the header loop, so each column's data matches its
			// printed hole number.
			int holeCount = (mDrawStart + i - 1) % (courseCnt + 1) + (mDrawStart + i - 1) / (courseCnt + 1);

			// The count check keeps holeCount-1 inside UseHole, and holes not marked as used leave
			// their column blank.
			if(Singleton<ResultViewData>.Instance.UseHole.Count > holeCount-1 &&
			   Singleton<ResultViewData>.Instance.UseHole[holeCount-1] == true)
			{
				string tmpParText = "";
				string tmpHoleText = "";
				string tmpScoreText = "";
				int tmpPar = CCourseData.Instance.GetParNumberByCourseIndex(ResultViewData.Instance.CourseIndex, holeCount);
				tmpParText = tmpPar.ToString();
	
				// PvP columns show each hole's win, lose or draw and move the running balance up
				// on a win and down on a loss.
				if(Singleton<PvpMatchMgr>.Instance.IsPvpMatch() == true)
				{
					string holeResult = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2216");	// 무승부
					if( Singleton<ResultViewData>.Instance.HoleScore[holeCount-1].score == 1 )
					{
						holeResult = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2215");	// 승리
						tmpOwnCharAddLenth++;
					}
					else if( Singleton<ResultViewData>.Instance.HoleScore[holeCount-1].score == 2 )
					{
						holeResult = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2217");	// 패배
						tmpOwnCharAddLenth--;
					}
					
						
					tmpScoreText = holeResult;
					
					TextureMgr.Instance.DrawFont("font20", 
						x + (346 + (lineGap*(i-1))) * scale, 
						mRect.y + 213.0f * scale, 
						tmpScoreText,
						new Color32(202,200,187,255), 
						TextureMgr.AlignOPT.CENTER_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );
				}
				else if(ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE)
				{
					string holeResult = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2216");	// 무승부
					if( Singleton<ResultViewData>.Instance.HoleScore[holeCount-1].score == 1 )
					{
						holeResult = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2215");	// 승리
					}
					else if( Singleton<ResultViewData>.Instance.HoleScore[holeCount-1].score == 2 )
					{
						holeResult = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2217");	// 패배
					}
					
						
					tmpScoreText = holeResult;
					
					TextureMgr.Instance.DrawFont("font20", 
						x + (346 + (lineGap*(i-1))) * scale, 
						mRect.y + 213.0f * scale, 
						tmpScoreText,
						new Color32(202,200,187,255), 
						TextureMgr.AlignOPT.CENTER_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );
				}
				else if(mSpecialRuleMode == true)
				{
					// Near-pin hole scores are multiplied by 100 and formatted with the one-hole
					// flag; long-putting scores are multiplied by 1000.
					if( ResultData.Instance.IsNearPinResult() )
					{
						tmpHoleText = ScoreToString( Singleton<ResultViewData>.Instance.HoleScore[holeCount-1].score * 100, true );
					}
					else if(ResultData.Instance.IsLongPuttingResult())
					{
						tmpHoleText = ScoreToString( Singleton<ResultViewData>.Instance.HoleScore[holeCount-1].score * 1000 );
					}
					
					TextureMgr.Instance.DrawFont("font20", 
						x + (346 + (lineGap*(i-1))) * scale, 
						mRect.y + 263.0f * scale, 
						tmpHoleText,
						new Color32(202,200,187,255), 
						TextureMgr.AlignOPT.CENTER_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );
				}
				else
				{
					TextureMgr.Instance.DrawFont("font20_Main", 
						x + (346 + (lineGap*(i-1))) * scale, 
						mRect.y + 213.0f * scale, 
						tmpParText,
						new Color32(202,200,187,255), 
						TextureMgr.AlignOPT.CENTER_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );
				}
				
				// Par is summed for every drawn hole, and the totals column below prints it.
				tmpCount += tmpPar;
				
				if(mSpecialRuleMode == false)
				{
					// Stored hole scores are relative to par, so strokes are score plus par, e.g.
					// par 4 with a stored -1 gives 3.
					int tmpHoleScore = ResultViewData.Instance.HoleScore[holeCount - 1].score + tmpPar;
					
					TexInfo pMarkInfo = null;
                    // Mark by strokes against par: more than two under uses the hole-in-one mark,
                    // two under eagle, one under birdie, level none, one over bogey, more over
                    // double bogey.
                    if(tmpHoleScore - tmpPar < -2)
                    {
                        pMarkInfo = mHoleInOneImg;
                    }else if(tmpHoleScore - tmpPar < -1)
                    {
						pMarkInfo = mEagleImg;
					}
					else if(tmpHoleScore - tmpPar == -1)
					{
						pMarkInfo = mBirdieImg;
					}
					else if(tmpHoleScore - tmpPar == 0)
					{
					}
					else if(tmpHoleScore - tmpPar == 1)
					{
						pMarkInfo = mBogeyImg;
					}
					else if(tmpHoleScore - tmpPar > 1)
					{
						pMarkInfo = mDoubleBogeyImg;
					}
                    
                    // A single stroke overrides the mark above, so par 3 with a stored -2 gives 1
                    // stroke and the hole-in-one mark instead of eagle.
                    if(tmpHoleScore == 1)
                    {
                        pMarkInfo = mHoleInOneImg;
                    }

					// Marks are drawn only outside PvP and gamble, whatever mark was chosen.
					if(pMarkInfo != null && Singleton<PvpMatchMgr>.Instance.IsPvpMatch() == false && ResultData.Instance.mGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE)
					{
						TextureMgr.Instance.DrawInfo(pMarkInfo, new Vector2(x + (346 + (lineGap * (i-1))) * scale, mRect.y + 270.0f * scale), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
					}

					// PvP shows the cumulative win balance up to this column instead of a stroke
					// count.
					if(Singleton<PvpMatchMgr>.Instance.IsPvpMatch() == true)
					{
						string holeScore = UI_MatchLeaderBoard.ConvertMatchScore( tmpOwnCharAddLenth );
						
						TextureMgr.Instance.DrawFont("font20_Main", 
						x + (346 + (lineGap*(i-1))) * scale, 
						mRect.y + 270.0f * scale, 
						holeScore, Color.black, 
						TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO  );
					}
					else if(ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE)
					{
					}
					else
					{
						TextureMgr.Instance.DrawFont("font30_Main", 
						x + (346 + (lineGap*(i-1))) * scale, 
						mRect.y + 270.0f * scale, 
						tmpHoleScore.ToString(), 
						Color.black, 
						TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO  );
					}
						
					// Strokes are summed for every drawn hole in every mode outside special rule;
					// only the ordinary totals column prints it.
					tmpDrawScore += tmpHoleScore;

					// Only a value of 1 shows the AI mark, placed left of the hole's score.
					if(ResultViewData.Instance.HoleScore[holeCount - 1].iAiPlay == 1)		// 흙손일때 표시
					{
						TextureMgr.Instance.DrawInfo(mAIMark, new Vector2(x + (316 + (lineGap * (i-1))) * scale, mRect.y + 240.0f * scale), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
					}
					
					if(ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE && 
						ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GUILDWAR_FREE && 
						ResultViewData.Instance.HoleScore[holeCount - 1].win)		// 승리때 표시
					{
						TextureMgr.Instance.DrawInfo(m_ImgHoleWin, new Vector2(x + (346 + (lineGap * (i-1))) * scale, mRect.y + 297.0f * scale), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
					}					
				}
			}
		} 
		
		// PvP and gamble show a result badge chosen from the result rank: 1 gives the win badge, 2
		// the lose badge, any other value the draw badge.
		if(Singleton<PvpMatchMgr>.Instance.IsPvpMatch() == true || ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE){
			
			if( ResultData.Instance.kResultData.data.rank == 1 ){
				TextureMgr.Instance.DrawInfo( mPvpMatchWin, 
				new Vector2( x + 204.0f * GuiControl.SCALE, mRect.y + 76.0f * GuiControl.SCALE), 
				new Vector2(0.7f, 0.7f), 
				Color.white,
				TextureMgr.AlignOPT.CENTER_MID);
			}else if( ResultData.Instance.kResultData.data.rank == 2 ){
				TextureMgr.Instance.DrawInfo( mPvpMatchLose, 
				new Vector2( x + 204.0f * GuiControl.SCALE, mRect.y + 76.0f * GuiControl.SCALE), 
				new Vector2(0.7f, 0.7f), 
				Color.white,
				TextureMgr.AlignOPT.CENTER_MID);
			}else{
				TextureMgr.Instance.DrawInfo( mPvpMatchDraw, 
				new Vector2( x + 204.0f * GuiControl.SCALE, mRect.y + 76.0f * GuiControl.SCALE), 
				new Vector2(0.7f, 0.7f), 
				Color.white,
				TextureMgr.AlignOPT.CENTER_MID);
			}
		}
		
		// PvP draws its point total and final win balance at the same column centers as tmpPointX
		// and tmpScoreX in PvP mode.
		if(Singleton<PvpMatchMgr>.Instance.IsPvpMatch() == true)
		{
			TextureMgr.Instance.DrawFont("font55_Main", 
				x + 907.0f * scale, 
				mRect.y + 102.0f * scale, 
				Singleton<ResultViewData>.Instance.PlayPoint.ToString(), 
				Color.white, 
				TextureMgr.AlignOPT.CENTER_MID, 0, 0.76f);
			TextureMgr.Instance.DrawFont("font55_Main", 
				x + 718.0f * scale, 
				mRect.y + 103.0f * scale, 
				UI_MatchLeaderBoard.ConvertMatchScore( tmpOwnCharAddLenth ), 
				new Color32(255, 170, 0, 255),
				TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f);
		}
		
		// Totals column for ordinary rounds, placed at 310 plus ten line gaps, which is 910 with
		// the 60-unit gap; it sums only the nine drawn holes, not the whole round.
		if(!Singleton<PvpMatchMgr>.Instance.IsPvpMatch() && ResultData.Instance.mGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE && mSpecialRuleMode == false){
			//OUT
			TextureMgr.Instance.DrawFont("font20", 
				x + (310 + (lineGap * 10)) * scale, 
				mRect.y + 175.0f * scale, 
				LocalizedMgr.Instance.GetLocalText("RecordName_Total"), 
				new Color32(77,70,54,255), 
				TextureMgr.AlignOPT.CENTER_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );
			//Out Par
			TextureMgr.Instance.DrawFont("font20_Main", 
				x + (310 + (lineGap * 10)) * scale, 
				mRect.y + 213.0f * scale, 
				tmpCount.ToString(), 
				new Color32(202,200,187,255), 
				TextureMgr.AlignOPT.CENTER_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );
			//Out 스코어
			TextureMgr.Instance.DrawFont("font30_Main", 
				x + (310 + (lineGap * 10)) * scale, 
				mRect.y + 270.0f * scale, 
				tmpDrawScore.ToString(), 
				Color.black, 
				TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		}

		// The stats block (five label and value pairs in two columns) is shown for every game type
		// except tournament, and never in special-rule results.
		if(ResultData.Instance.mGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_TOURNAMENT && mSpecialRuleMode == false)
		{
			TextureMgr.Instance.DrawFont("font20", 
				x + 340.0f * scale, 
				mRect.y + 348.0f * scale, 
				LocalizedMgr.Instance.GetLocalText("SOURCECODE_124"), 
				new Color32(162,162,162,255), 
				TextureMgr.AlignOPT.LEFT_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);	
				
			TextureMgr.Instance.DrawFont("font20_Main", 
				x + 620.0f * scale, 
				mRect.y + 348.0f * scale, 
				ResultViewData.Instance.Fairways, 
				Color.white, 
				TextureMgr.AlignOPT.RIGHT_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );	
				
			TextureMgr.Instance.DrawFont("font20", 
				x + 340.0f * scale, 
				mRect.y + 387.0f * scale, 
				LocalizedMgr.Instance.GetLocalText("SOURCECODE_125"), 
				new Color32(162,162,162,255), 
				TextureMgr.AlignOPT.LEFT_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );	
				
			TextureMgr.Instance.DrawFont("font20_Main", 
				x + 620.0f * scale, 
				mRect.y + 387.0f * scale, 
				ResultViewData.Instance.Greens, 
				Color.white, 
				TextureMgr.AlignOPT.RIGHT_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );	
				
			TextureMgr.Instance.DrawFont("font20", 
				x + 340.0f * scale, 
				mRect.y + 426.0f * scale, 
				LocalizedMgr.Instance.GetLocalText("SOURCECODE_126"), 
				new Color32(162,162,162,255), 
				TextureMgr.AlignOPT.LEFT_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );	
				
			TextureMgr.Instance.DrawFont("font20_Main", 
				x + 620.0f * scale, 
				mRect.y + 426.0f * scale, 
				ResultViewData.Instance.Putts, 
				Color.white, 
				TextureMgr.AlignOPT.RIGHT_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );	
				
				
				
				
			TextureMgr.Instance.DrawFont("font20", 
				x + 660.0f * scale, 
				mRect.y + 348.0f * scale, 
				LocalizedMgr.Instance.GetLocalText("SOURCECODE_205"), 
				new Color32(162,162,162,255), 
				TextureMgr.AlignOPT.LEFT_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );	
				
			TextureMgr.Instance.DrawFont("font20_Main", 
				x + 920.0f * scale, 
				mRect.y + 348.0f * scale, 
				ResultViewData.Instance.PerfectShot, 
				Color.white, 
				TextureMgr.AlignOPT.RIGHT_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );	
				
			TextureMgr.Instance.DrawFont("font20", 
				x + 660.0f * scale, 
				mRect.y + 387.0f * scale, 
				LocalizedMgr.Instance.GetLocalText("SOURCECODE_206"), 
				new Color32(162,162,162,255), 
				TextureMgr.AlignOPT.LEFT_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );

			TextureMgr.Instance.DrawFont("font20_Main", 
				x + 920.0f * scale, 
				mRect.y + 387.0f * scale, 
				ResultViewData.Instance.NiceShot, 
				Color.white, 
				TextureMgr.AlignOPT.RIGHT_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );
				
			// Until mStartAniState turns 1, the current frame of the opening animation is drawn
			// where the static rank image later appears.
			if(!Singleton<PvpMatchMgr>.Instance.IsPvpMatch() && ResultData.Instance.mGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE){
                if (mStartAniState == 1)
                {
				    TextureMgr.Instance.DrawInfo(mRankInfo, new Vector2(x + 220.0f * TextureMgr.Instance.SCALE, mRect.y + 385.0f * TextureMgr.Instance.SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
                }
                else
                {
                    mOpenAni.Draw( new Vector2(x + 220.0f * TextureMgr.Instance.SCALE, mRect.y + 385.0f * TextureMgr.Instance.SCALE) );
                }
            }
		}	
		//내 정보 아이콘
		TextureMgr.Instance.DrawInfo(mCircleInfo, new Vector2(x + 129.0f * TextureMgr.Instance.SCALE, mRect.y + 115.0f * TextureMgr.Instance.SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		// Drawn at the same position and anchor as the grade circle, so the course name sits on
		// it.
		TextureMgr.Instance.DrawInfo(mCircleInfoName, 
			new Vector2( x + 129.0f * TextureMgr.Instance.SCALE, mRect.y + 115.0f * TextureMgr.Instance.SCALE),
			new Vector2(1.0f, 1.0f), 
			Color.white, 
			TextureMgr.AlignOPT.LEFT_TOP);

		// Special-rule results draw their labels, the custom competition rewards, the rank and the
		// nine-hole total here instead of the tee number.
		if(mSpecialRuleMode == true)
		{
			if(ResultData.Instance.IsWorldCareerSpecialRule())
			{}
			else
			{
				TextureMgr.Instance.DrawFont("font20", 
					mRect.x + 395.0f*scale, mRect.y + 333.0f * scale, 
					LocalizedMgr.Instance.GetLocalText("SOURCECODE_1311"), 
					Color.white, 
					TextureMgr.AlignOPT.LEFT_TOP, 0, 1.3f,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );
			}
			

			TextureMgr.Instance.DrawFont("font20", 
				mRect.x + (655.0f) * scale, mRect.y + 335.0f * scale, 
				LocalizedMgr.Instance.GetLocalText("Putt_Local_info6"), 
				Color.white, 
				TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );        
				
			// The result's rewardId is cast to the competition scale used to look up the reward
			// rows.
			DrawRewardCustomMatch(mRect.x + 450.0f*scale, mRect.y + 405.0f * scale, ResultViewData.Instance.mTour.ID, (CUSTOMCONPETITION_SCALE)ResultData.Instance.kResultData.rewardId);
			if(ResultData.Instance.kResultData != null)
			{
				if(ResultData.Instance.IsWorldCareerSpecialRule())
				{}
				else
				{
					TextureMgr.Instance.DrawFont("font20", 
						mRect.x + (390.0f*scale), mRect.y + 405.0f * scale, 
						string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_207"), ResultData.Instance.kResultData.data.rank), 
						gsColor.Orange, 
						TextureMgr.AlignOPT.CENTER_MID, 0, 1.4f,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );
				}
				
			}
			
			//나인홀 스코어
			TextureMgr.Instance.DrawFont("font20", 
				x + (346 + (lineGap * 10)) * scale, mRect.y + 263.0f * scale, 
				ScoreToString(ResultData.Instance.kResultData.data.totalScore), 
				new Color32(202,200,187,255), 
				TextureMgr.AlignOPT.CENTER_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );
			
			//나인홀 전체 타이틀
			TextureMgr.Instance.DrawFont("font20", 
				x + (346 + (lineGap * 10)) * scale, mRect.y + 187.0f * scale, 
				LocalizedMgr.Instance.GetLocalText("RecordName_Total"), 
				new Color32(77,70,54,255), 
				TextureMgr.AlignOPT.CENTER_MID, 0, 1,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );
		}
		else			
		{
			// Ordinary rounds show the tee number over the scorecard area.
			TextureMgr.Instance.DrawFont("font20OutLine", 
				x + 254.0f * scale, 
				mRect.y + 240.0f * scale, 
				ResultViewData.Instance.mTeeNumber, 
				Color.white, 
				TextureMgr.AlignOPT.LEFT_TOP, 0, 1.3f,true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO );
		}

        // The new-record animation exists only after Update finds a new best, and it is never
        // drawn during PvP.
        if (mNewRecordAni != null && Singleton<PvpMatchMgr>.Instance.IsPvpMatch() == false)
        {
            
            mNewRecordAni.Draw(new Vector2(mRect.x + 820.0f * scale , mRect.y + 30.0f * scale));
        }
	}
	
	/// <summary>
	/// Page events move the nine-column scorecard window, and the next Draw uses the new start; all
	/// other events go to the base class first.
	/// </summary>
	protected override void RunEvent( GuiControl sender, string args )
	{
		if (args == "Page_1")
		{	
			Singleton<LogManager>.Instance.LogUnity( "P1" );
			mDrawStart = 1;
		}	
		else if (args == "Page_2")
		{
			Singleton<LogManager>.Instance.LogUnity( "P2" );
			// Setting 10 makes the columns show holes 10 onward, wrapping past the course's last
			// hole as in Draw.
			mDrawStart = 10;
		}
		else
		{
			base.RunEvent(sender, args);
            
            // After the base class handles "Score", the boast button is destroyed if one is set.
            if (args == "Score" && mBoastButton != null)
            {     
                GuiManager.Instance.Destroy( mBoastButton );
            }
		}
	}
	
	/// <summary>
	/// Formats a point value with the default float text; special-rule results append a localized
	/// suffix right after the number.
	/// </summary>
	private string PointToString(float aPoint)
	{
		string text = aPoint.ToString();

		if( mSpecialRuleMode )
		{
			text = string.Format( "{0}{1}", aPoint, LocalizedMgr.Instance.GetLocalText("Putt_Local_info1") );
		}
		
		return text;
	}
	
	/// <summary>
	/// Formats a score: 100 or more gives "-", zero gives a localized text, otherwise the number,
	/// e.g. 105 gives "-" and -3 gives "-3".
	/// </summary>
	private string ScoreToString(int score, bool aNearPinOneHoleSocore = false )
	{
		
		string text;
		if(score >= 100)
			text = "-";
		else if( score == 0 )
		{
			text = LocalizedMgr.Instance.GetLocalText("SOURCECODE_576");
		}
		else
		{
			text = score.ToString();
		}

		// For long-putting and near-pin results the text above is replaced entirely, so the "-"
		// and zero cases apply only to ordinary results.
		if(ResultData.Instance.IsLongPuttingResult())
		{
			text = string.Format(LocalizedMgr.Instance.GetLocalText("Putt_Local_info3"), SpecialGameRule.Instance.ScoreToText(score, eGAME_RULE.LONG_PUTTING ));
		}
		else if(ResultData.Instance.IsNearPinResult())
		{
			if( aNearPinOneHoleSocore )
			{
				// The one-hole flag selects the rule's per-hole distance text; both forms append
				// the current distance unit string.
				text = string.Format("{0}{1}", SpecialGameRule.Instance.ScoreToText(score, eGAME_RULE.NEAR_PIN, true), (CUnitManager.Instance.GetDistanceUnitString()));
			}else
			{
				text = string.Format("{0}{1}", SpecialGameRule.Instance.ScoreToText(score, eGAME_RULE.NEAR_PIN), CUnitManager.Instance.GetDistanceUnitString());
			}
		}

		return text;
	}
	
	/// <summary>
	/// Looks up the custom competition reward rows for this result and draws them as a column
	/// centered near fY.
	/// </summary>
	private void DrawRewardCustomMatch(float fX, float fY, int aTournamentID, CUSTOMCONPETITION_SCALE aScale)
	{
		// The host type stays at its MAX value when neither competition entry exists; both reward
		// lookups are then skipped and nothing is drawn.
		CUSTOMCONPETITION_HOST_TYPE lDataType		= CUSTOMCONPETITION_HOST_TYPE.CUSTOMCONPETITION_HOST_TYPE_MAX;
		CustomConpetitionRoundNormalRewardData lSelf = null;
		CustomConpetitionRoundTeamRewardData lTeam	= null;
		
		// System-hosted competition data takes precedence over user-hosted data for the same
		// tournament.
		if( m_ConpetitionSystemData != null )
		{
			lDataType = CUSTOMCONPETITION_HOST_TYPE.CUSTOMCONPETITION_HOST_TYPE_SYSTEM;
			// Stroke competitions use per-player reward rows by rank; team competitions also pass
			// whether the player's team won.
			if( m_ConpetitionSystemData.GameType == FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE )
			{
				lSelf = CustomConpetitionMgr.Instance.GetRoundNormalRewardData(lDataType, 
																				aScale,	
																				m_ConpetitionSystemData.GameType, 
																				m_ConpetitionSystemData.PlayType, 
																				ResultViewData.Instance.UserRank );
			}
			else if( m_ConpetitionSystemData.GameType == FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM )
			{
			
			    lTeam = CustomConpetitionMgr.Instance.GetRoundTeamRewardData(lDataType, 
																			aScale, 
																			m_ConpetitionSystemData.GameType, 
																			m_ConpetitionSystemData.PlayType, 
																			( NetMessage.eHOLE_RESULT.WINNER == ResultViewData.Instance.teamresult ), 
																			ResultViewData.Instance.UserRank );
			}
		}
		else if( m_ConpetitionUserData != null )
		{
			lDataType = CUSTOMCONPETITION_HOST_TYPE.CUSTOMCONPETITION_HOST_TYPE_USER;
			if( m_ConpetitionUserData.GameType == FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE )
			{
				lSelf = CustomConpetitionMgr.Instance.GetRoundNormalRewardData(lDataType, 
																				aScale,	
																				m_ConpetitionUserData.GameType, 
																				m_ConpetitionUserData.PlayType, 
																				ResultViewData.Instance.UserRank );
			}
			else if( m_ConpetitionUserData.GameType == FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM )
			{
			    Singleton<LogManager>.Instance.Log(" lCUSTOMCONPETITION_HOST_TYPE : " + lDataType);
			    Singleton<LogManager>.Instance.Log(" aScale : " + aScale);
			    Singleton<LogManager>.Instance.Log(" m_ConpetitionUserData.GameType : " + m_ConpetitionUserData.GameType);
			    Singleton<LogManager>.Instance.Log(" m_ConpetitionUserData.PlayType : " + m_ConpetitionUserData.PlayType);
			    Singleton<LogManager>.Instance.Log(" ResultViewData.Instance.UserRank : " + ResultViewData.Instance.UserRank);

				lTeam = CustomConpetitionMgr.Instance.GetRoundTeamRewardData(lDataType, 
																			aScale, 
																			m_ConpetitionUserData.GameType, 
																			m_ConpetitionUserData.PlayType, 
																			( NetMessage.eHOLE_RESULT.WINNER == ResultViewData.Instance.teamresult ),
				                                                           ResultViewData.Instance.UserRank );
			}
		}
	

		List<CustomConpetitionReward> lRewardDatas = null;
		// Per-player rows are used when found; team rows only when no per-player rows exist.
		if (lSelf != null )
		{
			lRewardDatas = lSelf.LstRewardDatas;		
		}
		else if( lTeam != null )
		{
			lRewardDatas = lTeam.LstRewardDatas;
		}
		
		if (lRewardDatas != null)
		{
			for (int i = 0; i < lRewardDatas.Count; i++)
			{
				// Rows step 24 scaled units apart and start 11 units up per extra row, e.g. three
				// rows sit at -22, 2 and 26 times SCALE around fY.
				float t_nSpace = (lRewardDatas.Count - 1) * (-11.0f * GuiControl.SCALE);
				DrawReward(fX, fY + (i * (24.0f * GuiControl.SCALE)) + t_nSpace, 
					lRewardDatas[i].RewardType, lRewardDatas[i].RewardValue, lRewardDatas[i].RewardAmount);
			}
		}
	}
	
	/// <summary>
	/// Draws one reward entry at fX, fY and returns the right edge of the last text drawn, or fX
	/// when nothing is drawn.
	/// </summary>
	private float DrawReward(float fX, float fY, eREWARD_TYPE eType, int iValue, int iCount)
	{
		Vector2 tmpScale			= Vector2.one * 0.8f;
        Vector2 t_ITemScale			= Vector2.one * 0.31f;
		float	t_Icon_Margin		= 39;
		
		// Currency rewards draw the preloaded icon and then their amount 39 scaled units to the
		// right.
		if(eType == eREWARD_TYPE.REWARD_GP || 
			eType == eREWARD_TYPE.REWARD_SP || 
			eType == eREWARD_TYPE.REWARD_DRINK)
				
		{
			TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)eType], 
				fX, 
				fY, 
				tmpScale, 
				Color.white,TextureMgr.AlignOPT.LEFT_MID);
				
			return TextureMgr.Instance.DrawFont("font20", 
				fX + t_Icon_Margin * GuiControl.SCALE , 
				fY, 
				iCount.ToString(), 
				Color.white, 
				TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f).xMax;
		}
		else if(eType == eREWARD_TYPE.REWARD_TROPHY)
		{
			TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetInfo( "ios_img_tour_ranking_trophy" ), 
				fX, 
				fY, 
				t_ITemScale, 
				Color.white,TextureMgr.AlignOPT.LEFT_MID);
				
			return TextureMgr.Instance.DrawFont("font20", 
					fX + t_Icon_Margin * GuiControl.SCALE, 
					fY, 
					LocalizedMgr.Instance.GetLocalText("SOURCECODE_1098"), 
					Color.white, 
					TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f).xMax;
		}
		else if(eType == eREWARD_TYPE.REWARD_NEWRECORD)
        {
        
        }
		else
		{
			// Other types are treated as items looked up by iValue; an unknown item draws nothing
			// and returns fX.
			ItemBase pItemBase = Singleton<ItemManager>.Instance.GetItem(iValue);
			if(pItemBase == null)
				return fX;

			TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetInfo(pItemBase.m_strImageFile), 
				fX, 
				fY, 
				t_ITemScale, 
				Color.white,TextureMgr.AlignOPT.LEFT_MID);
				
			Rect rtText = TextureMgr.Instance.DrawFont("font20", fX + (t_Icon_Margin * GuiControl.SCALE), 
				fY, 
				LocalizedMgr.Instance.GetLocalText(pItemBase.m_strName) + " ", 
				Color.white, 
				TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f);
				
			// The "x" count is drawn starting at the right edge of the name text, so a name like
			// "Ball" is followed by "x3" with the trailing space between them.
			rtText = TextureMgr.Instance.DrawFont("font20", rtText.xMax, 
				fY, 
				"x" + iCount.ToString(), 
				Color.white, 
				TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f);
			
			return rtText.xMax;
		}
		
		return fX;
	}

	/// <summary>
	/// Text color for a gamble reward type: gold for stars, yellow-green for GP, smooth red for
	/// hearts, white for any other type.
	/// </summary>
	private Color GetRewardTextColor( GAMBLE_REWARD_TYPE type  )
	{
		switch( type )
		{
			case GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_STAR: return gsColor.Gold;
			case GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_GP: return gsColor.YellowGreen;
			case GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_HEART: return gsColor.SmoothRed;
			default: return Color.white;
		}
	}

	/// <summary>
	/// Icon for a gamble reward type; only the star type has its own image, every other type,
	/// including unknown ones, uses the GP image.
	/// </summary>
	private TexInfo GetRewardImg( GAMBLE_REWARD_TYPE type  )
	{
		switch( type )
		{
			case GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_STAR: return m_ImgStarReward;
			case GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_GP: return m_ImgGPReward;
			case GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_HEART: return m_ImgGPReward;
			case GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_CHIP: return m_ImgGPReward;
			case GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_ITEM: return m_ImgGPReward;
			default: return m_ImgGPReward;
		}
	}
}
