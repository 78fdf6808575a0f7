/*
 * Draws one row of a quest list. The row has a background, the quest title with a progress
 * counter, either a character icon or a row of stars, a clear stamp and the reward amount with its
 * icon. The constructor resolves every texture once from the quest's reset flag, reward type, star
 * count and character type, so Draw only reads cached state each frame. Update plays the clear
 * animation once, after the popup queue has emptied, and while it runs Draw holds back the static
 * clear stamp. Every position is a design-unit offset multiplied by the texture manager's scale.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using gs;
using NetMessage;

public class UI_QuestAreaCtrl : GuiControl
{
    /// <summary>
    /// Resolved once in the constructor. _TexGradeBg and _TexGrade are set only for grade rewards,
    /// and _TexRewardIcon comes from SetRewardIcon, which leaves it null for reward types it does
    /// not list.
    /// </summary>
    private TexInfo _TexBG;
    private TexInfo _TexStar;
    private TexInfo _TexClear;
	private TexInfo _TexRewardIcon;
	private TexInfo _TexGradeBg;
	private TexInfo _TexGrade;

	/// <summary>
	/// Quest whose flags and counters drive every draw decision. Update also writes its _clearAni
	/// flag.
	/// </summary>
	private QuestData _questData;

    /// <summary>
    /// Null when the quest has no stars, which is why Draw checks it before reading positions.
    /// </summary>
    private StarPosTable _starPosTable;

	/// <summary>
	/// Non-null only while the clear animation plays. Draw uses that to avoid showing the static
	/// stamp underneath it.
	/// </summary>
	private GuiOneShotAni _aniClear;

	private float fScale;

	/// <summary>
	/// Keys 1 to 3 match the _charType values Draw uses to pick the character icon.
	/// </summary>
	private Dictionary<int, TexInfo> mCharIcons = new Dictionary<int, TexInfo>();

	public UI_QuestAreaCtrl(GuiControl parent, QuestData data, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
		_questData = data;
		// With no quest data the control is destroyed before Init, so it never gets a rect or
		// textures.
		if (_questData == null)
		{
			base.Destroy(false);
			return;
		}
        
		_TexBG = TaiManager.Instance.GetInfo("ios_img_select_quest_list_normal");
        _TexStar = TaiManager.Instance.GetInfo("ios_img_quest_star_clear");
		// Reset quests use a different stamp texture. Update checks the same flag to choose the
		// matching animation.
		if(!_questData._bReset)
			_TexClear = TaiManager.Instance.GetInfo("ios_img_quest_clear");
		else
			_TexClear = TaiManager.Instance.GetInfo("ios_img_quest_friendsclear");

		// For grade rewards the reward count is the grade number itself, and the same value is
		// cast to eCHAR_GRADE in Draw.
		byte grade = 0;
		if(_questData._rewardType == eREWARD_TYPE.eREWARD_TYPE_GRADE)
		{
			// Convert.ToByte throws an OverflowException if the count is outside 0 to 255.
			grade = Convert.ToByte(_questData._rewardCount );
			_TexGradeBg = TaiManager.Instance.GetInfo(gsString.GradeCircleImgName(grade) );
			_TexGrade = TaiManager.Instance.GetInfo(gsString.GradeIconImg(grade) );
		}

		// A zero or negative star count creates no table, so the constructor never builds an array
		// of zero or negative length.
		if(data._starCount > 0)
			_starPosTable = new StarPosTable(data._starCount);

		// The row is as large as the background texture and is placed inside the parent by the
		// alignment option and margins.
		OriginalInfo rect = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, _TexBG.Width, _TexBG.Height);

        base.Init(parent, rect);

		// Cached scale used by Update and Draw to turn design offsets into screen units.
		fScale = TextureMgr.Instance.SCALE;

        // Must run after _questData is set, because it switches on the reward type and reads
        // _rewardValue.
        SetRewardIcon();

		mCharIcons.Add(1, TaiManager.Instance.GetInfo("user_character_1"));
		mCharIcons.Add(2, TaiManager.Instance.GetInfo("user_character_2"));
		mCharIcons.Add(3, TaiManager.Instance.GetInfo("user_character_3"));
	}

    public override void Update(int timeElapsed)
    {
		if (_questData == null)
		{
			CUtil.Instance.CreateMessageBoxOK("This quest is Unabled.", ConstEHeader.EHTYPE.LFRIEND_RELEATION_ACCEPT_WHISPER_N1, null);
			base.Destroy(false);
			return;
		}


		// The animation starts only when the popup queue has ended and is not stopped,
		// QuestManager's global clear-animation switch is on and this quest still has _clearAni
		// set. It is placed at offset (48, 24), the same point where Draw later puts the static
		// stamp.
		if (Singleton<PopUpQueMgr>.Instance.IsEndQueue() && Singleton<QuestManager>.Instance._questClearAni && _questData._clearAni && !Singleton<PopUpQueMgr>.Instance.IsQueueStop())
		{
			if(!_questData._bReset)
				_aniClear = new GuiOneShotAni(this, "TinyAni/quest_clear", new Vector2(mRect.x + 48 * fScale, mRect.y + 24 * fScale), null, false, 0, true);
			else
				_aniClear = new GuiOneShotAni(this, "TinyAni/quest_friendsclear", new Vector2(mRect.x + 48 * fScale, mRect.y + 24 * fScale), null, false, 0, true);
			// The flag lives on the QuestData object, not on this control, so the animation is not
			// replayed while the flag stays false.
			_questData._clearAni = false;
		}

		// Dropping the finished animation sets _aniClear back to null, and that lets Draw show the
		// static clear stamp again.
		if (_aniClear != null && _aniClear.IsEnd())
		{
			_aniClear.Destroy(false);
			_aniClear = null;
		}

        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
		if (_questData == null)
			return;

		// A confirmed clear and a cleared quest (_clearQuest == 1) both draw the row as completed.
		bool bCheck = _questData._clearQuestConfirm;

		bool bClear = _questData._clearQuest == 1 ? true : false;

        string questTitle = "";

		// The tint comes from the division currently selected in the lobby and falls back to white
		// if no such division exists. In both cases alpha is forced to 0.9.
		int index = LobbyActionMgr.Instance.DivisionID;
		Division data = Singleton<DivisionManager>.Instance.GetDivision(index);
		Color color = Color.white;

		if(data != null)
			color = data.m_RoundBtnColor2;
		color.a = 0.9f;

		// A completed row gets the division-tinted background and a bare title.
		if (bClear || bCheck) // 클리어 했다면
		{
			TextureMgr.Instance.DrawInfo(_TexBG, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), color, TextureMgr.AlignOPT.LEFT_TOP );
			questTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(_questData._questTextKey);
		}
		else // 클리어 못했다면.
        {
			
			// An unfinished row uses a 40% white background instead of the tint.
			TextureMgr.Instance.DrawInfo(_TexBG, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), new Color(1f,1f,1f,0.4f), TextureMgr.AlignOPT.LEFT_TOP );
			// The counter appears only for multi-step quests, and progress is capped at the
			// target. With a target of 5 and a progress of 7 the title reads "Title(5/5)".
			if (_questData._count > 1)
            {
                int count = 0;
                if (_questData._questProgress.ProgressCount > _questData._count)
                    count = _questData._count;
                else
                    count = _questData._questProgress.ProgressCount;
                questTitle = String.Format("{0}({1}/{2})", Singleton<LocalizedMgr>.Instance.GetLocalText(_questData._questTextKey), count, _questData._count);
            }
            else
				questTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(_questData._questTextKey);
        }

		// A quest tied to a character other than the player's has its title replaced by a
		// localized message naming that character. A _charType of 1 or 2 picks a specific name
		// key, and any other positive value gets the third key.
		if(_questData._charType > 0 && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType != _questData._charType)
		{
			string charName = string.Empty;
			if(_questData._charType == 1)
				charName = Singleton<LocalizedMgr>.Instance.GetLocalText("PLAYER_eve_KEY");
			else if(_questData._charType == 2)
				charName = Singleton<LocalizedMgr>.Instance.GetLocalText("PLAYER_david_KEY");
			else
				charName = Singleton<LocalizedMgr>.Instance.GetLocalText("PLAYER_chloe_KEY");

			questTitle = String.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1217"), charName);
		}

		// The title starts 121 design units from the left edge and is vertically centred in the
		// row.
		TextureMgr.Instance.DrawFont("font20", mRect.x + 121 * fScale, mRect.y + mRect.height / 2,
							questTitle,
							Color.white,
							TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f, true);

		
		// 캐릭터 퀘스트 아이콘
		if(_questData._charType > 0)
		{
			// Character quests show the character icon in place of stars.
			TextureMgr.Instance.DrawInfo(mCharIcons[_questData._charType], mRect.x + 67 * SCALE, mRect.y + 45 * SCALE, TextureMgr.AlignOPT.CENTER_MID);
		}
		else
		{
			// Star offsets come from StarPosTable and are scaled from the row's top-left corner,
			// and stars are drawn at 70% size.
			for (int i = 0; i < _questData._starCount; ++i)
			{
				if (_starPosTable != null)
				{
					Vector2 pos = _starPosTable.posTable[i];
					TextureMgr.Instance.DrawInfo(_TexStar, new Vector2(mRect.x + pos.x * fScale, mRect.y + pos.y * fScale), new Vector2(0.7f, 0.7f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
				}
			}
		}

        // The static stamp needs a confirmed clear, no animation in progress and no animation
        // still waiting to start.
        if (bCheck && _aniClear == null && !_questData._clearAni)
        {
			TextureMgr.Instance.DrawInfo(_TexClear, new Vector2(mRect.x + 48 * fScale, mRect.y + 24 * fScale), TextureMgr.AlignOPT.CENTER_MID);
        }

        // 보상 정보 그린다.

		if(_questData._rewardType == eREWARD_TYPE.eREWARD_TYPE_EXP)
		{
			// exp.
			Rect expR = TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 550 * fScale, mRect.y + mRect.height / 2 + 3 * fScale,
							_questData._rewardCount.ToString(),
							gsColor.Orange,
							TextureMgr.AlignOPT.RIGHT_MID, 0, 1.0f, true);
			// The amount is drawn right-aligned at x 550, and the icon is right-aligned 3 units
			// left of the text rect's left edge, so it sits just before the number.
			TextureMgr.Instance.DrawInfo(_TexRewardIcon, new Vector2(expR.x - 3 * fScale, mRect.y + mRect.height / 2 ), TextureMgr.AlignOPT.RIGHT_MID);
		}
		else if(_questData._rewardType == eREWARD_TYPE.eREWARD_TYPE_GRADE)
		{
			// license 
			TextureMgr.Instance.DrawGrade(mRect.x + 500 * fScale,  mRect.y + 17 *fScale, (eCHAR_GRADE)_questData._rewardCount,  true, _TexGradeBg, _TexGrade, 0.3f, 1.0f);
		}
		else if(_questData._rewardType == eREWARD_TYPE.eREWARD_TYPE_CHANCE)
		{
			// Chance rewards use the same layout as experience: the number right-aligned at x 550,
			// then the icon in front of it.
			Rect chanceR = TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 550 * fScale, mRect.y + mRect.height / 2 + 3 * fScale,
							_questData._rewardCount.ToString(),
							gsColor.Orange,
							TextureMgr.AlignOPT.RIGHT_MID, 0, 1.0f, true);
			TextureMgr.Instance.DrawInfo(_TexRewardIcon, new Vector2(chanceR.x - 3 * fScale, mRect.y + mRect.height / 2), TextureMgr.AlignOPT.RIGHT_MID);
		}
		else if(_questData._rewardType == eREWARD_TYPE.eREWARD_TYPE_GP)
		{
			// GP rewards use the same number-then-icon layout.
			Rect GpR = TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 550 * fScale, mRect.y + mRect.height / 2 + 3 * fScale,
							_questData._rewardCount.ToString(),
							gsColor.Orange,
							TextureMgr.AlignOPT.RIGHT_MID, 0, 1.0f, true);
			TextureMgr.Instance.DrawInfo(_TexRewardIcon, new Vector2(GpR.x - 3 * fScale, mRect.y + mRect.height / 2), TextureMgr.AlignOPT.RIGHT_MID);
		}
		else if(_questData._rewardType == eREWARD_TYPE.eREWARD_TYPE_RUM)
		{
			// Rewards of type RUM use the same number-then-icon layout.
			Rect CashR = TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 550 * fScale, mRect.y + mRect.height / 2 + 3 * fScale,
							_questData._rewardCount.ToString(),
							gsColor.Orange,
							TextureMgr.AlignOPT.RIGHT_MID, 0, 1.0f, true);
			TextureMgr.Instance.DrawInfo(_TexRewardIcon, new Vector2(CashR.x - 3 * fScale, mRect.y + mRect.height / 2), TextureMgr.AlignOPT.RIGHT_MID);
		}
		else if(_questData._rewardType == eREWARD_TYPE.eREWARD_TYPE_CASH)
		{
			// Cash rewards use the same number-then-icon layout.
			Rect CashR = TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 550 * fScale, mRect.y + mRect.height / 2 + 3 * fScale,
							_questData._rewardCount.ToString(),
							gsColor.Orange,
							TextureMgr.AlignOPT.RIGHT_MID, 0, 1.0f, true);
			TextureMgr.Instance.DrawInfo(_TexRewardIcon, new Vector2(CashR.x - 3 * fScale, mRect.y + mRect.height / 2), TextureMgr.AlignOPT.RIGHT_MID);
		}
		else if(_questData._rewardType == eREWARD_TYPE.eREWARD_TYPE_LICENSE || _questData._rewardType == eREWARD_TYPE.eREWARD_TYPE_REWARD_ITEM)
		{
			// License and item rewards show " xN" only when more than one is given. A single
			// reward shows only the half-size icon at the right edge.
			if(_questData._rewardCount > 1)
			{
				Rect expR = TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 550 * fScale, mRect.y + mRect.height / 2 + 3 * fScale,
								" x" + _questData._rewardCount,
								gsColor.Orange,
								TextureMgr.AlignOPT.RIGHT_MID, 0, 1.0f, true);
				TextureMgr.Instance.DrawInfo(_TexRewardIcon, new Vector2(expR.x - 3 * fScale, mRect.y + mRect.height / 2), new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.RIGHT_MID);
			}
			else
				TextureMgr.Instance.DrawInfo(_TexRewardIcon, new Vector2(mRect.x + 550 * fScale, mRect.y + mRect.height / 2), new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.RIGHT_MID);
		}
		else if (_questData._rewardType == eREWARD_TYPE.eREWARD_TYPE_ASSASSIN)
		{
			// The assassin reward has no amount text, only its icon at 40% size.
			TextureMgr.Instance.DrawInfo(_TexRewardIcon, new Vector2(mRect.x + 550 * fScale, mRect.y + mRect.height / 2), new Vector2(0.4f, 0.4f), Color.white, TextureMgr.AlignOPT.RIGHT_MID);
		}

        base.Draw(mat);
    }

	/// <summary>
	/// Maps the reward type to an icon texture. Grade rewards and any unlisted type leave
	/// _TexRewardIcon unset, because grade rewards draw through DrawGrade instead.
	/// </summary>
	private void SetRewardIcon()
	{
		switch (_questData._rewardType)
		{
		case eREWARD_TYPE.eREWARD_TYPE_CHANCE:
			_TexRewardIcon = TaiManager.Instance.GetInfo("ios_img_main_chancemark");
			break;
		case eREWARD_TYPE.eREWARD_TYPE_EXP:
			_TexRewardIcon = TaiManager.Instance.GetInfo("ios_img_main_exp");
			break;
		case eREWARD_TYPE.eREWARD_TYPE_GP:
			_TexRewardIcon = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
			break;
		case eREWARD_TYPE.eREWARD_TYPE_RUM:
			_TexRewardIcon = TaiManager.Instance.GetInfo("ios_img_main_drink");
			break;
		case eREWARD_TYPE.eREWARD_TYPE_CASH:
			_TexRewardIcon = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
			break;
		case eREWARD_TYPE.eREWARD_TYPE_LICENSE:
			{
				// _rewardValue holds one entry per character and is indexed by the player's
				// charType minus 1, so charType 1 reads index 0.
				int index = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType - 1;
				_TexRewardIcon = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(_questData._rewardValue[index]));
			}
			break;
		case eREWARD_TYPE.eREWARD_TYPE_ASSASSIN:
			{
				// The reward count indexes CConst.SKILLIMAGENAMEHEADBIG, and "_normal" is appended
				// to form the texture name.
				string charName = CConst.SKILLIMAGENAMEHEADBIG[_questData._rewardCount] + "_normal";
				_TexRewardIcon = TaiManager.Instance.GetInfo(charName);
			}
			break;
		case eREWARD_TYPE.eREWARD_TYPE_REWARD_ITEM:
			{
				int charType = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType - 1;
				// The per-character value here is a goods ID, so the item ID for the texture is
				// looked up through GoodsManager.
				int goodID = _questData._rewardValue[charType];
				int itemID = 0;
				GoodsBase cGood = Singleton<GoodsManager>.Instance.GetGoods(goodID);
				// An unknown goods ID leaves itemID at 0, and the texture name is then built from
				// item 0.
				if (cGood != null)
					itemID = cGood.m_iItemID;

				_TexRewardIcon = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(itemID));
			}
			break;
		}
	}

    /// <summary>
    /// Fixed star offsets in design units, relative to the row's top-left corner. One to three
    /// stars form a single row at y 31, and four or five stars form two rows at y 22 and y 41.
    /// Neighbouring stars are 19 units apart, so three stars sit at x 28, 47 and 66.
    /// </summary>
    public class StarPosTable
    {
        public Vector2[] posTable;
        public StarPosTable(int starCount)
        {
            posTable = new Vector2[starCount];
            switch (starCount)
            {
                case 1:
                    posTable[0].x = 46.0f;
                    posTable[0].y = 31.0f;
                    break;
                case 2:
                    posTable[0].x = 37.0f;
                    posTable[0].y = 31.0f;
                    posTable[1].x = 56.0f;
                    posTable[1].y = 31.0f;
                    break;
                case 3:
                    posTable[0].x = 28.0f;
                    posTable[0].y = 31.0f;
                    posTable[1].x = 47.0f;
                    posTable[1].y = 31.0f;
                    posTable[2].x = 66.0f;
                    posTable[2].y = 31.0f;
                    break;
                case 4:
                    posTable[0].x = 37.0f;
                    posTable[0].y = 22.0f;
                    posTable[1].x = 56.0f;
                    posTable[1].y = 22.0f;
                    posTable[2].x = 37.0f;
                    posTable[2].y = 41.0f;
                    posTable[3].x = 56.0f;
                    posTable[3].y = 41.0f;
                    break;
                case 5:
                    posTable[0].x = 28.0f;
                    posTable[0].y = 22.0f;
                    posTable[1].x = 47.0f;
                    posTable[1].y = 22.0f;
                    posTable[2].x = 66.0f;
                    posTable[2].y = 22.0f;
                    posTable[3].x = 37.0f;
                    posTable[3].y = 41.0f;
                    posTable[4].x = 56.0f;
                    posTable[4].y = 41.0f;
                    break;
                default:
                    // Any other count only logs an error, so every entry stays at the default (0,
                    // 0).
                    Debug.LogError("Unknown star count " + starCount);
                    break;
            }
        }
    }
}
