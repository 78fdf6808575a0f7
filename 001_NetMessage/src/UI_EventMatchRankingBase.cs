/*
 * Builds and draws one row of the event-match ranking table as a clickable image button. With
 * isMyRewardInfo it builds the player's own row instead, which gets a receive-reward button. The
 * constructor stores the player entry, finds the first reward entry of the current competition
 * whose rank or percent range contains that player, and counts its filled reward slots. It then
 * calls the parameterless Init to load textures and the friend and icon state. Draw paints rank,
 * avatar, DrawPanel details and the rewards laid out by DrawReward, reading only what the
 * constructor prepared. Clicking the row requests that player's friend info.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
///  이벤트전 랭킹 테이블 한줄에 해당하는 UI
/// </summary>
public class UI_EventMatchRankingBase : Gui2ImgBtn
{
	/// <summary>
	/// Static, so these three trophy textures are resolved once, the first time the class is used,
	/// and shared by every row; Draw picks mTrophyInfo[rank - 1] for ranks 1 to 3.
	/// </summary>
	private static TexInfo[] mTrophyInfo = new TexInfo[3]{
		TaiManager.Instance.GetInfo("ios_img_main_ranking_rank1"),
		TaiManager.Instance.GetInfo("ios_img_main_ranking_rank2"),
		TaiManager.Instance.GetInfo("ios_img_main_ranking_rank3")
	};

	/// <summary>
	/// 캐릭터 이미지는 WWW를 통해서 다운로드 받으므로 기본 이미지의 TexInfo가 필요하다.
	/// </summary>
	protected TexInfo _texDefault = null;

    /// <summary>
    /// Frame image drawn beneath the avatar, and only while _texAvatar is not null.
    /// </summary>
    protected TexInfo _texProfile = null;

	/// <summary>
	/// 캐릭터 이미지
	/// </summary>
	protected TexInfo _texAvatar = null;

	/// <summary>
	/// 국가코드 이미지 Info
	/// </summary>
	protected TexInfo _texNatinal = null; 

	/// <summary>
	/// 친구 표시 이미지
	/// </summary>
	protected TexInfo _texFriendMark = null;
	
	/// <summary>
	/// 연습곡 이미지
	/// </summary>
	protected TexInfo _texCourse = null;

	/// <summary>
	///  평가 FC SMALL
	/// </summary>
	protected TexInfo _texStarS = null;

	/// <summary>
	/// 평가  FC
	/// </summary>
	protected TexInfo _texStarL = null;

	/// <summary>
	/// 트로피 이미지
	/// </summary>
	TexInfo _texTrophy = TaiManager.Instance.GetInfo("ios_img_tour_ranking_trophy");

	/// <summary>
	/// 점수 배경 이미지
	/// </summary>
	TexInfo mScoreBG = TaiManager.Instance.GetInfo("ios_img_main_ranking_list_pointbg");
	
	/// <summary>
	/// 트로피 최대 수량
	/// </summary>
	int mTrophyMax = 0;

	/// <summary>
	/// ranking type.
	/// </summary>
	TourRankingMgr.eRankState m_rankState = TourRankingMgr.eRankState.RANKING_MAX;

	/// <summary>
	/// Player entry for this row, set by SetInfo; the reward search, Init, Draw and ClickAction all
	/// read it.
	/// </summary>
	EventMatchPlayerInfo mData;

	EventMatchPlayerInfo[] mTrialPlayer;

	GuiControl m_parent;

	/// <summary>
	/// Reward tier matched in the constructor; while null, DrawReward draws no reward icons.
	/// </summary>
	EventMatchRewardInfo mReward;
	/// <summary>
	/// Number of reward slots whose type is not REWARD_TYPE_MAX, 0 to 3; DrawReward uses it to pick
	/// the icon spacing.
	/// </summary>
	int iRewardCount;

	/// <summary>
	/// Only slots 0 to 3 are filled, and the private DrawReward reads them as
	/// REWARD_ICON[(int)eType] for the star, GP, chip and heart types only.
	/// </summary>
	TexInfo[] REWARD_ICON = new TexInfo[9];

	bool mIsFriend;

	/// <summary>
	/// Width budget for the nickname; Init lowers it to 105 when an icon is shown, and DrawPanel
	/// cuts the nick to this value plus 40, scaled.
	/// </summary>
	int MAX_NICK_NAME_WIDTH = 140;

    /// <summary>
    /// Set from the constructor argument; DrawPanel shows the waiting text only on this row and
    /// only with a negative rank.
    /// </summary>
    bool mIsMyReward = false;

	TexInfo m_IconTex;

	/// <summary>
	/// True when the entry has a nonzero icon id; it narrows the nickname and moves it right by 37
	/// units.
	/// </summary>
	bool mIsShowIcon;

	public UI_EventMatchRankingBase(GuiControl parent, EventMatchPlayerInfo data, bool isMyRewardInfo = false) : base(parent, "ios_eventmatch_list", "ios_eventmatch_list", TextureMgr.AlignOPT.LEFT_TOP, 0.0f, 0.0f, (ConstEHeader.EHTYPE)(171), 1.0f)
	{
		// The player's own row is placed 30 and 500 units from the parent's top-left instead of at
		// its corner.
		OriginalInfo temp_Info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, isMyRewardInfo ? 30 : 0, isMyRewardInfo ? 500 : 0, this.mImageName.Width, this.mImageName.Height);
		Init(parent, temp_Info);
		
		m_rankState = TourRankingMgr.eRankState.RANKING_TRIAL;
		// SetInfo must run before the reward search below, which reads mData.m_iRank and
		// mData.m_fRankRange.
		SetInfo(data);
        mIsMyReward = isMyRewardInfo;
		// 보상 이미지 로드
		REWARD_ICON[0] = TaiManager.Instance.GetInfo("ios_img_hubjoin_star");
		REWARD_ICON[1] = TaiManager.Instance.GetInfo("ios_img_hubjoin_gp");
		REWARD_ICON[2] = TaiManager.Instance.GetInfo("ios_img_hubjoin_chip");
		REWARD_ICON[3] = TaiManager.Instance.GetInfo("ios_img_hubjoin_heart");

		// 보상 정보
		List<EventMatchRewardInfo> rewardInfo = Singleton<EventMatchManager>.Instance.m_lstReward;
		// Only entries with the current competition's reward index count, and the loop stops at
		// the first hit, so where ranges overlap the earlier entry in m_lstReward wins.
		foreach (EventMatchRewardInfo _info in rewardInfo)
		{
			if (_info.m_iRewardIndex != Singleton<EventMatchManager>.Instance.CurrentCompetition.m_iRewardIndex)
			{
				continue;
			}

			// Both bounds are inclusive: rank 5 matches a rank entry of 4 to 10, and a rank range
			// of 12.5 matches a percent entry of 10 to 20.
			if (_info.m_eRewardRankType == gs.EVENTMATCH_REWARD_RANK_TYPE.REWARD_RANK_TYPE_RANK &&
				mData.m_iRank >= _info.m_iStartRank && mData.m_iRank <= _info.m_iEndRank)
            {
                mReward = _info;
                break;
            }
            else if (_info.m_eRewardRankType == gs.EVENTMATCH_REWARD_RANK_TYPE.REWARD_RANK_TYPE_PERCENT &&
                     _info.m_fEndPercent >= mData.m_fRankRange && _info.m_fStartPercent <= mData.m_fRankRange)
            {
                mReward = _info;
                break;
            }
		}

        // On the player's own row, a rank above zero with received flag 0 gets the clickable
        // receive button and flag 1 the inactive one. Both cases, and any rank of zero or less,
        // clear mReward, so reward icons stay hidden there unless the flag holds another value.
        if (isMyRewardInfo)
        {
            mImageName = TaiManager.Instance.GetInfo("ios_eventmatch_list_me");
            mDownImageName = TaiManager.Instance.GetInfo("ios_eventmatch_list_me");

            // 보상 수령 버튼
            if (Singleton<EventMatchManager>.Instance.CurrentCompetitionMyPlayerRank.m_iRank > 0 && 
                Singleton<EventMatchManager>.Instance.CurrentCompetition.m_bIsReceiveReward == 0)
            {
                new UI_EventMatchReceiveRewardBtn(this, "ios_guild_info_btn_click", "ios_guild_info_btn_click", TextureMgr.AlignOPT.RIGHT_MID, 6.0f);
                mReward = null;
            }
            else if (Singleton<EventMatchManager>.Instance.CurrentCompetitionMyPlayerRank.m_iRank > 0 &&
                     Singleton<EventMatchManager>.Instance.CurrentCompetition.m_bIsReceiveReward == 1)
            {
                mReward = null;
                new UI_EventMatchReceiveRewardBtn(this, "ios_guild_info_btn_non", "ios_guild_info_btn_non", TextureMgr.AlignOPT.RIGHT_MID, 6.0f);
            }
			else if(Singleton<EventMatchManager>.Instance.CurrentCompetitionMyPlayerRank.m_iRank <= 0)
			{
				mReward = null;
			}
        }
        else
        {
            mImageName = TaiManager.Instance.GetInfo("ios_eventmatch_list");
            mDownImageName = TaiManager.Instance.GetInfo("ios_eventmatch_list");
        }

        // Counts slots 1, 2 and 3 independently, though DrawReward stops drawing at the first slot
        // of type REWARD_TYPE_MAX.
        if (mReward!=null)
        {
			if (mReward.m_eRewardType1 != gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_MAX)
				iRewardCount++;
			if (mReward.m_eRewardType2 != gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_MAX)
				iRewardCount++;
			if (mReward.m_eRewardType3 != gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_MAX)
				iRewardCount++;

        }
		// Runs last because it reads mData for the avatar, friend and icon lookups.
		Init();
	}

	/// <summary>
	/// 이미지 로드
	/// </summary>
	public void Init()
	{
		_texDefault = TaiManager.Instance.GetInfo("ios_img_myinfo_photo");
        _texProfile = TaiManager.Instance.GetInfo("ios_img_myinfo_profile_photoW");

		// Avatar texture looked up by the entry's uid; it may be null, and Draw draws the profile
		// frame only when it is not.
		_texAvatar = HUB2.GetUserInfoFromWWW(mData.m_UID);
		
		_texStarS = TaiManager.Instance.GetInfo("ios_img_quest_star_clear");
		_texStarL = TaiManager.Instance.GetInfo("ios_img_quest_star_clear");

		if (mData != null)
		{
			mIsFriend = Singleton<FriendManager>.Instance.IsMyFriend(mData.m_UID);
			// A nonzero icon id turns the icon on; its texture is fetched below only if
			// IconManager has data for that id.
			mIsShowIcon = mData.m_nIconId != 0 ? true : false;
		}
		
		if (mIsFriend)
		{
			_texFriendMark = TaiManager.Instance.GetInfo("friendmark");	
		}

		// Equals 3, the length of mTrophyInfo, so Draw uses trophy images for ranks 1 to 3.
		mTrophyMax = mTrophyInfo.Length;

		if(mIsShowIcon)
		{
			if (Singleton<IconManager>.Instance.GetIconData (mData.m_nIconId) != null) {
				m_IconTex = TaiManager.Instance.GetInfo (Singleton<IconManager>.Instance.GetIconData (mData.m_nIconId).m_strIconImg);
			}
			// Leaves room for the icon drawn before the nickname.
			MAX_NICK_NAME_WIDTH = 105;
		}
	}
	
	override public void Draw(Material mat)
	{
		TexInfo texName = GetImgName();

		TextureMgr.Instance.DrawInfo(texName, new Vector2(this.mRect.x, mRect.y), new Vector2(mImgScale, mImgScale), new Color(1, 1, 1, mAlpha), TextureMgr.AlignOPT.LEFT_TOP);

		float scale = TextureMgr.Instance.SCALE;
		// The rank picks its look. 10000 and up use font20 at 0.92, 1000 to 9999 font30 at 0.8,
		// and 4 to 999 font55 at 0.7. Ranks 1 to 3 get a trophy image (rank 2 draws
		// mTrophyInfo[1]), negative ranks a localized question mark, and rank 0 draws nothing.
		if (mData.m_iRank >= 10000)
			TextureMgr.Instance.DrawFont("font20_Main", this.mRect.x + (28 * scale), this.mRect.y + mRect.height * 0.5f, mData.m_iRank.ToString(), new Color32(225, 225, 225, 225), TextureMgr.AlignOPT.CENTER_MID, 0, 0.92f);
		
		// 숫자폰트 변경 px
		else if (mData.m_iRank >= 1000)
			TextureMgr.Instance.DrawFont("font30_Main", this.mRect.x + (28 * scale), this.mRect.y + mRect.height * 0.5f, mData.m_iRank.ToString(), new Color32(225, 225, 225, 225), TextureMgr.AlignOPT.CENTER_MID, -1, 0.8f);
		else if (mData.m_iRank > 3)
			TextureMgr.Instance.DrawFont("font55_Main", this.mRect.x + (28 * scale), this.mRect.y + mRect.height * 0.5f, mData.m_iRank.ToString(), new Color32(225, 225, 225, 225), TextureMgr.AlignOPT.CENTER_MID, -1, 0.7f);
		else if (mData.m_iRank > 0 && mData.m_iRank <= mTrophyMax)
			TextureMgr.Instance.DrawInfo(mTrophyInfo[mData.m_iRank -1], this.mRect.x + (29 * scale), this.mRect.y + mRect.height * 0.5f, TextureMgr.AlignOPT.CENTER_MID);
		else if (mData.m_iRank < 0)
			TextureMgr.Instance.DrawFont("font30", this.mRect.x + (29 * scale), this.mRect.y + mRect.height * 0.5f, Singleton<LocalizedMgr>.Instance.GetLocalText("Question_Mark"), new Color32(225, 225, 225, 225), TextureMgr.AlignOPT.CENTER_MID, -1, 1f);
		

		if (_texAvatar != null)
		{
			TextureMgr.Instance.DrawInfo(_texProfile, new Vector2(this.mRect.x + (90 * scale), this.mRect.y + mRect.height * 0.5f), new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		}

        // The avatar is drawn after the frame at the same centre and scale, so it sits on top.
        TextureMgr.Instance.DrawInfo(_texAvatar, new Vector2(this.mRect.x + (90 * scale), this.mRect.y + mRect.height * 0.5f), new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

		// Panel and friend mark follow the avatar, and child controls such as the receive button
		// are drawn last, above the row.
		DrawPanel();
		if (mIsFriend)
			TextureMgr.Instance.DrawInfo(_texFriendMark, new Vector2(this.mRect.x + (100f * scale), this.mRect.y), TextureMgr.AlignOPT.LEFT_TOP);
		

		for (int i = 0; i < mChildren.Count; i++)
			mChildren[i].DrawControl(mat);
	}
	/// <summary>
	/// 표시할 플레이어 정보를 설정한다.
	/// </summary>
	/// <param name="t_data">플레이어 정보</param>
	public void SetInfo(EventMatchPlayerInfo t_data)
	{
		// On null the message box and log run and mData keeps its previous value.
		if (t_data == null)
		{
			CUtil.Instance.CreateMessageBoxOK("ERROR!! Data is null", ConstEHeader.EHTYPE.EH_SEL_COORDINATE, null);
			Singleton<LogManager>.Instance.LogError("ERROR!! Data is null!!");
			return;
		}

		mData = t_data;
	}

	public void DrawStar(NetMessage.eCHAR_GRADE tGrade, Vector2 pos)
	{
		// Grades at or below 4 give offset 0, so no stars are drawn.
		int i_offset = (int)tGrade - 4;
		int i_fc = 0;
		int i_small = 0;

		// Invalid Number count gerade R1 => index 0	
		i_offset = (i_offset > 0) ? i_offset : 0;

		float texWidth = 0.0f;
		float scale = TextureMgr.Instance.SCALE;
		// 1. small 계산해서 draw
		i_fc = i_offset / 5;
		i_small = i_offset - (i_fc * 5);
		
		// ifc
		for (int i = 0; i < i_fc; i++)
		{
			// Large stars overlap by 11 source pixels each.
			texWidth = (_texStarL.Width - 11f) * scale;
			TextureMgr.Instance.DrawInfo(_texStarL, new Vector2(pos.x + (texWidth * i), pos.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
		}
		
		//small
		float fc_pos = pos.x + (texWidth * i_fc) + (-5f * scale);
		for (int i = 0; i < i_small; i++)
		{
			// Small stars are drawn at 0.6 size, 4 scaled units lower, stepping by their width
			// minus 21.
			texWidth = (_texStarS.Width - 21f) * scale;
			TextureMgr.Instance.DrawInfo(_texStarS, new Vector2(fc_pos + (texWidth * i), pos.y + (4.0f) * scale), new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
		}
	}

	public void DrawPanel()
	{
		float scale = TextureMgr.Instance.SCALE;

		// Grade background and level text share one centre, 114 units in and at 80% of the row
		// height, with the level drawn over the image.
		TexInfo temp_grade_image = TextureMgr.Instance.GetGradeRankingBG(mData.m_eGrade);
		if (temp_grade_image != null)
		{
			TextureMgr.Instance.DrawInfo(temp_grade_image,
				new Vector2(mRect.x + (114.0f) * scale, this.mRect.y + mRect.height * 0.8f),
				new Vector2(1f, 1f), Color.white,
				TextureMgr.AlignOPT.CENTER_MID);
		}
		
		TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + (114.0f) * scale, this.mRect.y + mRect.height * 0.8f, mData.m_byLevel.ToString(), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);
		
		//국가코드
		{
			string strGameCountryCode = null;
			// The local player's own row uses the code held on MyPlayer rather than the entry's
			// code.
			if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId == mData.m_UID)
			{
				strGameCountryCode = Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode;
            }
            else
            {
                strGameCountryCode = mData.m_strNational;
            }
			// A missing code falls back to "A1", so GetCountryFlag always gets a value.
			if (strGameCountryCode == null) strGameCountryCode = "A1";//Bad IP
			TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetCountryFlag(strGameCountryCode), new Vector2(mRect.x + (154) * scale, mRect.y + 34.0f * GuiControl.SCALE), new Vector2(0.395f, 0.395f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		}

		// 캐릭터명
		string str_total = string.Empty;
		string str_tt = string.Empty;
		string str_nick = string.Empty;
		string str_eval = string.Empty;
		string strNickName = mData.m_strNick;
		if (!string.IsNullOrEmpty(strNickName))
		{
			// Trailing spaces are removed and the nick is cut to fit 180 scaled units, or 145 when
			// an icon is shown.
			strNickName = CUtil.Instance.StringReduece("font30_Main", strNickName.TrimEnd(), (this.MAX_NICK_NAME_WIDTH + 40f) * scale, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);
		}

		float startPosX = 321f;
		float startPosY = 34f;

		float posX = (startPosX + 78f) * scale;
		float posY = 72f * scale;

		// IconData에 해당하는 Icon이 존재하면 닉네임 UI 좌로 이동
		float icon_offset_X = 0.0f;
		// The icon is centred at 196 and the nick start moves from 181 to 218 units.
		if( mIsShowIcon ) 
		{
			icon_offset_X = 37f;
			TextureMgr.Instance.DrawInfo( m_IconTex, new Vector2( mRect.x + 196.0f * scale, mRect.center.y ), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.CENTER_MID );
		}

		TextureMgr.Instance.DrawFont("font30_Main",this.mRect.x + (startPosX - 140 + icon_offset_X) * scale,this.mRect.y + startPosY * scale,strNickName,Color.white,TextureMgr.AlignOPT.LEFT_MID,0,0.7f);

		// 점수
		TextureMgr.Instance.DrawFont("font30_Main", this.mRect.x + (startPosX + 58f) * scale, this.mRect.y + startPosY * scale, mData.m_iScore.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);

		// 포인트
		TextureMgr.Instance.DrawFont("font30_Main", this.mRect.x + (startPosX + 129f) * scale, this.mRect.y + startPosY * scale, mData.m_iPoint.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);

		// 대기중 표시
		if (mIsMyReward && mData.m_iRank < 0)
			TextureMgr.Instance.DrawFont("font20", this.mRect.x +(startPosX + 258) * scale, this.mRect.y + (startPosY) * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Reward_Wait"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
		// Rewards start at x 501 and 4 units below the text line, right of the score at 379 and
		// points at 450.
		DrawReward(mData.m_iRank, new Vector2(this.mRect.x + (startPosX + 180f) * scale, this.mRect.y + (startPosY + 4f) * scale));
	}

	public void DrawReward(int ranking, Vector2 Offset)
	{
		float scale = TextureMgr.Instance.SCALE;
		float IconWidth = 158f * scale;
		float IconCalcX = 0;
		float IconCalcY = 0;

		// Spacing in scaled units: one reward is centred at 79, two sit at 54 and 117, three at
		// 24, 81 and 138; with a count of zero both offsets stay 0.
		if (iRewardCount == 1)
		{
			IconCalcX = IconWidth / 2.0f;
		}
		else if (iRewardCount == 2)
		{
			IconCalcX = 54f*scale;
			IconCalcY = 63f*scale;
		}
		else if (iRewardCount == 3)
		{
			IconCalcX = 24f * scale;
			IconCalcY = 57f * scale;
		}

		if (mReward == null)
			return;

		DrawReward((Offset.x + IconCalcX), Offset.y, mReward.m_eRewardType1, mReward.m_iRewardValue1, mReward.m_iRewardCount1);

		// Slots are drawn in order and drawing ends at the first slot of type REWARD_TYPE_MAX, so
		// a filled third slot after an empty second is skipped.
		if (mReward.m_eRewardType2 == gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_MAX)
			return;

		DrawReward((Offset.x + IconCalcX+IconCalcY), Offset.y, mReward.m_eRewardType2, mReward.m_iRewardValue2, mReward.m_iRewardCount2);

		if (mReward.m_eRewardType3 == gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_MAX)
			return;

		DrawReward((Offset.x + IconCalcX+IconCalcY+IconCalcY), Offset.y, mReward.m_eRewardType3, mReward.m_iRewardValue3, mReward.m_iRewardCount3);

	}

	private void DrawReward(float fX, float fY, gs.EVENTMATCH_REWARD_TYPE eType, int iValue, int iCount)
	{
		float scale = TextureMgr.Instance.SCALE;
		string value_str = string.Empty;
		// A count of zero or less shows no label; otherwise 5 becomes "x5".
		if (iCount <= 0)
		{
			value_str = string.Empty;
		}
		else
		{
			value_str = string.Format("x{0}", iCount);
		}
		
		// Star and heart icons draw at 0.52 and GP and chip at 0.7, each 11 units up with the
		// count label 18 units down.
		if (eType == gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_STAR || eType == gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_HEART)
		{
			TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)(eType)], fX, fY + (-11f * scale), Vector2.one * (0.52f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font20_Main", fX, fY + (18f * scale), value_str, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
		}
		else if (eType == gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_GP || eType == gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_CHIP)
		{
			TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)(eType)], fX, fY + (-11f * scale), Vector2.one * (0.7f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font20_Main", fX, fY + (18f * scale), value_str, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);

		}
		else if (eType == gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_TROPHY)
		{
			// The trophy is drawn larger at the given point with no count label.
			TextureMgr.Instance.DrawInfo(_texTrophy, fX, fY, Vector2.one * (0.81f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		}
		else if (eType != gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_MAX)
		{
			// Any other non-MAX type is an item whose id is iValue; an unknown id draws nothing.
			ItemBase item_base = Singleton<ItemManager>.Instance.GetItem(iValue);
			if (item_base == null)
				return;

			TexInfo texture = TaiManager.Instance.GetTexInfo(item_base.m_strImageFile);

			TextureMgr.Instance.DrawInfo(texture, fX, fY + (-11 * scale), Vector2.one * (0.56f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font20_Main", fX, fY + (18f * scale), value_str, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);

			
		}
	}

	public override void ClickAction()
	{
		base.ClickAction();

		// A player not in the friend list is requested with a FriendData built from this row's
		// nick, country, level and grade and an empty FriendRankData; a friend is requested by uid
		// alone.
		if (mData != null)
		{
			if ( Singleton<FriendManager>.Instance.GetMyFriend(mData.m_UID) == null)
			{
				FriendData myFriendData = new FriendData();
				myFriendData.uid = mData.m_UID;
				myFriendData.strUserNick = mData.m_strNick;
				myFriendData.strNatinalCode = mData.m_strNational;
				myFriendData.nUserLevel = (byte)mData.m_byLevel;
				myFriendData.eGrade = (NetMessage.eCHAR_GRADE)mData.m_eGrade;
				
				myFriendData.rankInfo = new FriendRankData();
				
				Singleton<FriendsInfoManager>.Instance.RequestFriendInfo(myFriendData);
				
			}
			else
			{
				Singleton<FriendsInfoManager>.Instance.RequestFriendInfo(mData.m_UID);
			}
		}
	}
	
}
