/*
 * Shows the rounds of the selected world career tournament as a horizontal strip of
 * UI_WorldCareerRound cards, one card per quest from QuestManager. Blank slots fill the strip up
 * to three. Each card rebuilds its clear and lock state every frame from its QuestData and
 * WorldCareerManager. When the popup queue has finished, a card plays its clear animation once and
 * then moves the lobby game board to the next stage. Cards draw the round name, the quest text
 * with progress, the three try icons and the reward, with a lock overlay on top.
 */
using NetMessage;
using System.Collections.Generic;
using gs;
using System;
using UnityEngine;

public class UI_WorldCareerRoundArea : GuiScrollX_EX2
{
    /// <summary>
    /// Tournament id used both to build the quest list and to rebuild it in Refresh.
    /// </summary>
    protected int _tourmentIndex;
    protected List<QuestData> _questList = new List<QuestData>();

    private TexInfo _TexStageBG = TaiManager.Instance.GetTexInfo("img_worldcareer_stage_back");
    private TexInfo _nonQuestBG = TaiManager.Instance.GetTexInfo("img_master_stage_blank");

    public UI_WorldCareerRoundArea(GuiControl parent, int tournamentIdx, float marginx, float marginy, float sizex, float sizey, TextureMgr.AlignOPT alignOpt)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, 100f, 3f)
    {
        // The id is taken from LobbyActionMgr's selected tournament.
        _tourmentIndex = LobbyActionMgr.Instance.SelectTournament.ID;
        _questList = Singleton<QuestManager>.Instance.GetQuestListforWorldCareer(_tourmentIndex);

        foreach (QuestData quest in _questList)
        {
            int currentIndex = _questList.IndexOf(quest);
            string inputString = string.Empty;
            // The name key is 1861 plus the quest's position, and the last card instead gets
            // SOURCECODE_1860. For example, three quests get 1861, 1862 and 1860.
            inputString = string.Format("SOURCECODE_{0}", (1861 + currentIndex));
            if (currentIndex == _questList.Count - 1)
            {
                inputString = "SOURCECODE_1860";
            }
            UI_WorldCareerRound uI_WorldCareerRound = new UI_WorldCareerRound(this, quest, TextureMgr.AlignOPT.LEFT_TOP, 0.0f, 0.0f, inputString);
            // Rewards are created only while the engine is outside the in-game state.
            if (!CEngine.Instance.IsInGameState())
            {
                Singleton<QuestManager>.Instance.CreateReward(quest.mIndex, LobbyActionMgr.Instance.SelectTournament.IsWorldCareer());
            }
        }
        // After all cards are built, one entry is taken off the popup queue.
        Singleton<PopUpQueMgr>.Instance.Dequeue();
    }

    /// <summary>
    /// Rebuilds the cards from a fresh quest list, but only when cards already exist; an empty area
    /// stays empty. Unlike the constructor, it creates no rewards and does not touch the popup
    /// queue.
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();
        if (this.mChildren.Count > 0)
        {
            // Children are destroyed from last to first, and the list is then emptied before the
            // new cards are added.
            for (int i = this.mChildren.Count - 1; i >= 0; i--)
            {
                this.mChildren[i].DestroyCtrl(false);
            }
            this.mChildren.Clear();
            this._questList = Singleton<QuestManager>.Instance.GetQuestListforWorldCareer(_tourmentIndex);
            foreach (QuestData quest in _questList)
            {
                int currentIndex = _questList.IndexOf(quest);
                string inputString = string.Empty;
                inputString = string.Format("SOURCECODE_{0}", (1861 + currentIndex));
                if (currentIndex == _questList.Count - 1)
                {
                    // On rebuild, the last card's name key is SOURCECODE_1863. For example, three
                    // quests get 1861, 1862 and 1863.
                    inputString = "SOURCECODE_1863";
                }
                UI_WorldCareerRound uI_WorldCareerRound = new UI_WorldCareerRound(this, quest, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, inputString);
            }
        }
    }

    /// <summary>
    /// Left empty, so this area draws nothing in the page pass.
    /// </summary>
    public override void DrawPage()
    {

    }

    public override void Draw(Material mat)
    {
        // Clipping is turned off only for the background so it can reach outside the area's rect.
        // Its left and top offsets come from ValueTester and are scaled.
        TextureMgr.Instance.IgnoreCilp = true;
        TextureMgr.Instance.DrawInfo(this._TexStageBG, new Vector2((this.mRect.x - (float)ValueTester.GetValue(15, 13) * TextureMgr.Instance.SCALE), (this.mRect.y - (float)ValueTester.GetValue(16, 5) * TextureMgr.Instance.SCALE)), TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.IgnoreCilp = false;

        base.Draw(mat);

        float scale = TextureMgr.Instance.SCALE;
        float offSet = 0;
        // With fewer than three cards, slot j gets a blank image when the card count is below j.
        // The offset moves on by one blank width times scale plus mWidthOffset for every slot. For
        // example, one card leaves blanks at offsets w+gap and 2(w+gap).
        if (this.mChildren.Count < 3)
        {
            for (int j = 1; j <= 3; j++)
            {
                if (this.mChildren.Count < j)
                {
                    TextureMgr.Instance.DrawInfo(this._nonQuestBG, new Vector2(this.mRect.x + offSet, this.mRect.y + (2 * scale)), TextureMgr.AlignOPT.LEFT_TOP);
                }
                offSet += (this._nonQuestBG.Width * scale) + this.mWidthOffset;
            }
        }
    }
}


/// <summary>
/// One round card, sized to its current-stage background texture. Its clear and lock flags are
/// recomputed in Update and then read by Draw.
/// </summary>
public class UI_WorldCareerRound : GuiControl
{
    private TexInfo _TexBG = TaiManager.Instance.GetTexInfo("img_worldcareer_stage_now");
    private TexInfo _TexClear = TaiManager.Instance.GetTexInfo("img_worldcareer_stage_complete");
    private TexInfo _TexLock = TaiManager.Instance.GetTexInfo("img_worldcareer_stage_lock");
    private TexInfo _TexTryIcon = TaiManager.Instance.GetTexInfo("img_worldcareer_chance");
    private TexInfo _TexTryOutIcon = TaiManager.Instance.GetTexInfo("img_worldcareer_chance_fail");
    private QuestData m_QuestData;
    private float fScale;

    private TexInfo _TexRewardIcon;
    private Dictionary<int, TexInfo> mCharIcons = new Dictionary<int, TexInfo>();
    private TexInfo _TexChance = TaiManager.Instance.GetTexInfo("img_worldcareer_chance");
    private GuiOneShotAni _aniClear;
    private int m_roundIdx;
    private string mName;

    private bool m_blnIsLock = false;
    private bool m_blnIsClear = false;

    public UI_WorldCareerRound(GuiControl parent, QuestData tQuest, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, string rName)
    {
        // A null quest logs a warning and destroys the control.
        if (tQuest == null)
        {
            Singleton<LogManager>.Instance.LogWarning("robin] UI_WorldCareerRound - m_QuestData is null!");
            Destroy();
        }

        m_QuestData = tQuest;
        mName = rName;
        OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, (float)marginx, (float)marginy, (float)_TexBG.Width, (float)_TexBG.Height);
        Init(parent, info);
        fScale = TextureMgr.Instance.SCALE;
        // The reward icon is chosen once here from the quest's reward type. Any later change to
        // the quest's reward does not update it.
        SetRewardIcon();

        // Character icons are keyed 1 to 3, matching the values of the quest's _charType.
        mCharIcons.Add(1, TaiManager.Instance.GetInfo("user_character_1"));
        mCharIcons.Add(2, TaiManager.Instance.GetInfo("user_character_2"));
        mCharIcons.Add(3, TaiManager.Instance.GetInfo("user_character_3"));
    }

    public override void Update(int timeElapsed)
    {
        // The clear animation starts only when the popup queue has ended, it is not stopped, and
        // both QuestManager's flag and this quest's flag are set. The quest's _bReset flag chooses
        // between the two animations.
        if (Singleton<PopUpQueMgr>.Instance.IsEndQueue() && Singleton<QuestManager>.Instance._questClearAni && m_QuestData._clearAni && !Singleton<PopUpQueMgr>.Instance.IsQueueStop())
        {
            if (!m_QuestData._bReset)
            {
                _aniClear = new GuiOneShotAni(this, "TinyAni/quest_clear",
                    new Vector2(mRect.x + (48 * fScale), mRect.y + (24 * fScale)), null, false);
            }
            else
            {
                _aniClear = new GuiOneShotAni(this, "TinyAni/quest_friendsclear",
                    new Vector2(mRect.x + (48 * fScale), mRect.y + (24 * fScale)), null, false);
            }
            // Resetting the quest's flag makes the animation play only once per clear.
            m_QuestData._clearAni = false;
        }

        // When the animation finishes, the lobby board advances to the next stage and the
        // animation is released.
        if (_aniClear != null && _aniClear.IsEnd())
        {
            if (LobbyActionMgr.Instance.mSeletGameBoard != null)
            {
                LobbyActionMgr.Instance.mSeletGameBoard.GoToNextStage();
            }

            _aniClear.Destroy();
            _aniClear = null;
        }

        // A card shows as cleared only after confirmation, and only once no animation is pending
        // or running.
        m_blnIsClear = (m_QuestData._clearQuestConfirm && _aniClear == null && !m_QuestData._clearAni);
        // A card is locked when it is not the current round and is neither confirmed nor cleared.
        // For example, with CurrentRound 2, an uncleared quest with index 3 is locked, while a
        // quest with index 1 and _clearQuest of 1 is not.
        m_blnIsLock = (Singleton<WorldCareerManager>.Instance.CurrentRound != m_QuestData.mIndex) && !(m_QuestData._clearQuestConfirm || m_QuestData._clearQuest == 1);

        base.Update(timeElapsed);
    }

    /// <summary>
    /// Sets the reward icon according to the reward type. Reward types that match no branch leave
    /// the icon null.
    /// </summary>
    private void SetRewardIcon()
    {
        eREWARD_TYPE rewardType = m_QuestData._rewardType;

        if (rewardType == eREWARD_TYPE.REWARD_CHANCE_COUPON)
        {
            _TexRewardIcon = TaiManager.Instance.GetInfo("ios_img_main_chancemark");
        }
        else if (rewardType == eREWARD_TYPE.REWARD_EXP)
        {
            _TexRewardIcon = TaiManager.Instance.GetInfo("ios_img_main_exp");
        }
        else if (rewardType == eREWARD_TYPE.REWARD_GP)
        {
            _TexRewardIcon = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
        }
        else if (rewardType == eREWARD_TYPE.REWARD_DRINK)
        {
            _TexRewardIcon = TaiManager.Instance.GetInfo("ios_img_main_drink");
        }
        else if (rewardType == eREWARD_TYPE.REWARD_STAR)
        {
            _TexRewardIcon = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
        }
        else if (rewardType == eREWARD_TYPE.REWARD_ITEM)
        {
            // Item rewards store one value per character, indexed by charType minus 1. For
            // example, charType 2 reads _rewardValue[1].
            int charIdx = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType - 1;
            _TexRewardIcon = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(m_QuestData._rewardValue[charIdx]));
        }
        else if(rewardType == eREWARD_TYPE.REWARD_SKILL)
        {
            // For skills, _rewardCount is used as an index into the skill image names, and
            // "_normal" is appended to the name.
            string path = gs.CConst.SKILLIMAGENAMEHEADBIG[m_QuestData._rewardCount] + "_normal";
            _TexRewardIcon = TaiManager.Instance.GetInfo(path);
        }
        else if (rewardType == eREWARD_TYPE.REWARD_SKIN)
        {
            int charIdx = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType - 1;
            // For skins, the per-character value is a goods id that is resolved to an item id.
            // Item id 0 is used when the goods is not found.
            int goodsId = m_QuestData._rewardValue[charIdx];
            int itemId = 0;
            GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(goodsId);
            if (goods != null)
                itemId = goods.m_iItemID;

            _TexRewardIcon = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(itemId));
        }
    }

    public override void Draw(Material mat)
    {
        bool confirm = m_QuestData._clearQuestConfirm;
        bool clear = m_QuestData._clearQuest == 1 ? true : false;

        string questText;
        int divisionId = LobbyActionMgr.Instance.DivisionID;
        Division divisionInfo = Singleton<DivisionManager>.Instance.GetDivision(divisionId);

        Color color = Color.white;

        TexInfo texBg = _TexBG;

        // Only the cleared flag from Update switches the background. Cleared or confirmed quests
        // without a finished animation still show the current-stage texture.
        if (m_blnIsClear)
        {
            texBg = _TexClear;
        }

        if (clear || confirm)
        {
            TextureMgr.Instance.DrawInfo(texBg, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), color, TextureMgr.AlignOPT.LEFT_TOP);

            questText = Singleton<LocalizedMgr>.Instance.GetLocalText(m_QuestData._questTextKey);
        }
        else 
        {
            TextureMgr.Instance.DrawInfo(texBg, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

            // Multi-count quests append their progress, capped at the target. For example,
            // progress 7 of 5 shows (5/5), and progress 3 shows (3/5).
            if (m_QuestData._count > 1)
            {
                int subCount;

                if (m_QuestData._questProgress.ProgressCount > m_QuestData._count)
                {
                    subCount = m_QuestData._count;
                }
                else
                {
                    subCount = m_QuestData._questProgress.ProgressCount;
                }


                questText = string.Format("{0}({1}/{2})", Singleton<LocalizedMgr>.Instance.GetLocalText(m_QuestData._questTextKey), subCount, m_QuestData._count);
            }
            else
            {
                questText = Singleton<LocalizedMgr>.Instance.GetLocalText(m_QuestData._questTextKey);
            }
        }

        if (m_QuestData._charType > 0)
        {
            // A quest tied to a character other than the player's own replaces its text with a
            // message built from SOURCECODE_1217 and that character's name. A _charType of 1 or 2
            // selects its own key, and any other value selects the third key.
            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType != m_QuestData._charType)
            {
                string charName;
                if (m_QuestData._charType == 1)
                {
                    charName = Singleton<LocalizedMgr>.Instance.GetLocalText("PLAYER_eve_KEY", false);
                }
                else if (m_QuestData._charType == 2)
                {
                    charName = Singleton<LocalizedMgr>.Instance.GetLocalText("PLAYER_david_KEY", false);
                }
                else
                {
                    charName = Singleton<LocalizedMgr>.Instance.GetLocalText("PLAYER_chloe_KEY", false);
                }
                questText = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1217", false), charName);
            }
        }

        // The round name, a fixed label and the quest text are drawn in that order. Their vertical
        // positions come from ValueTester and are scaled by fScale.
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + ValueTester.GetValue(30, 21) * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText(mName), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + ValueTester.GetValue(31, 58) * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1864"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.93f, true, -1, true);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + ValueTester.GetValue(32, 97) * fScale, questText, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.75f, true, -1, true);

        // The try row appears only on uncleared cards. The three chance icons are placed at
        // firstLoc, firstLoc plus offsetLoc, and firstLoc plus twice offsetLoc.
        if (!m_blnIsClear)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + ValueTester.GetValue(33, 58) * fScale, mRect.y + ValueTester.GetValue(34, 146) * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1865"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.80f, true, -1, true);

            float firstLoc = ValueTester.GetValue(37, 122);
            float offsetLoc = ValueTester.GetValue(38, 31);
            for (int i = 1; i <= 3; i++)
            {
                TextureMgr.Instance.DrawInfo(_TexTryIcon,
                    new Vector2(mRect.x + ((firstLoc + (offsetLoc * (i - 1))) * GuiControl.SCALE), mRect.y + ValueTester.GetValue(36, 146) * GuiControl.SCALE),
                    Vector2.one,
                    Color.white,
                    TextureMgr.AlignOPT.CENTER_MID);

                // On unlocked cards, a failed overlay covers slot i when TryCount is at least i.
                // For example, a TryCount of 2 marks the first two slots.
                if (!m_blnIsLock)
                {
                    if (Singleton<WorldCareerManager>.Instance.TryCount >= i)
                    {
                        TextureMgr.Instance.DrawInfo(_TexTryOutIcon,
                        new Vector2(mRect.x + ((firstLoc + (offsetLoc * (i - 1))) * GuiControl.SCALE), mRect.y + ValueTester.GetValue(36, 146) * GuiControl.SCALE),
                        Vector2.one,
                        Color.white,
                        TextureMgr.AlignOPT.CENTER_MID);
                    }
                }
            }
        }

        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + ValueTester.GetValue(35, 183) * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1866"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.93f, true, -1, true);
        if (m_QuestData._charType > 0)
        {
            // The icon lookup uses _charType as the key, and the dictionary holds keys 1 to 3.
            TextureMgr.Instance.DrawInfo(mCharIcons[m_QuestData._charType], new Vector2((mRect.x + 67 * SCALE), (mRect.y + 45 * SCALE)), TextureMgr.AlignOPT.CENTER_MID);
        }

        Rect r;

        // Count-based rewards draw the count at centre plus 9 and y 229. The icon is then
        // right-aligned 17 scaled units left of the text's rect, so it follows the text's width.
        if (m_QuestData._rewardType == eREWARD_TYPE.REWARD_EXP)
        {
            r = TextureMgr.Instance.DrawFont("font30_Main", mRect.center.x + 9 * fScale, mRect.y + 229 * fScale, m_QuestData._rewardCount.ToString(), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
            TextureMgr.Instance.DrawInfo(_TexRewardIcon, new Vector2(r.x - 17 * fScale, mRect.y + 229 * fScale), TextureMgr.AlignOPT.RIGHT_MID);
        }
        else if (m_QuestData._rewardType == eREWARD_TYPE.REWARD_CHANCE_COUPON)
        {
            r = TextureMgr.Instance.DrawFont("font30_Main", mRect.center.x + 9 * fScale, mRect.y + 229 * fScale, m_QuestData._rewardCount.ToString(), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
            TextureMgr.Instance.DrawInfo(_TexRewardIcon, new Vector2(r.x - 17 * fScale, mRect.y + 229 * fScale), TextureMgr.AlignOPT.RIGHT_MID);
        }
        else if (m_QuestData._rewardType == eREWARD_TYPE.REWARD_GP)
        {
            r = TextureMgr.Instance.DrawFont("font30_Main", mRect.center.x + 9 * fScale, mRect.y + 229 * fScale, m_QuestData._rewardCount.ToString(), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
            TextureMgr.Instance.DrawInfo(_TexRewardIcon, new Vector2(r.x - 17 * fScale, mRect.y + 229 * fScale), TextureMgr.AlignOPT.RIGHT_MID);
        }
        else if (m_QuestData._rewardType == eREWARD_TYPE.REWARD_STAR)
        {
            r = TextureMgr.Instance.DrawFont("font30_Main", mRect.center.x + 9 * fScale, mRect.y + 229 * fScale, m_QuestData._rewardCount.ToString(), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
            TextureMgr.Instance.DrawInfo(_TexRewardIcon, new Vector2(r.x - 17 * fScale, mRect.y + 229 * fScale), TextureMgr.AlignOPT.RIGHT_MID);
        }
        else if (m_QuestData._rewardType == eREWARD_TYPE.REWARD_DRINK)
        {
            r = TextureMgr.Instance.DrawFont("font30_Main", mRect.center.x + 9 * fScale, mRect.y + 229 * fScale, m_QuestData._rewardCount.ToString(), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
            TextureMgr.Instance.DrawInfo(_TexRewardIcon, new Vector2(r.x - 17 * fScale, mRect.y + 229 * fScale), TextureMgr.AlignOPT.RIGHT_MID);
        }
        else if (m_QuestData._rewardType == eREWARD_TYPE.REWARD_ITEM || m_QuestData._rewardType == eREWARD_TYPE.REWARD_SKIN)
        {
            // Item and skin rewards with more than one unit draw " xN" and a half-scale icon
            // beside it. A single unit draws only the centred half-scale icon.
            if (m_QuestData._rewardCount > 1)
            {
                string str = string.Format(" x{0}", m_QuestData._rewardCount);
                r = TextureMgr.Instance.DrawFont("font30_Main", mRect.center.x + 9 * fScale, mRect.y + 229 * fScale, str, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
                TextureMgr.Instance.DrawInfo(_TexRewardIcon,
                    new Vector2(r.x - 17 * fScale, mRect.y + 229 * fScale),
                    new Vector2(0.5f, 0.5f),
                    Color.white,
                    TextureMgr.AlignOPT.CENTER_MID);
            }
            else
            {
                TextureMgr.Instance.DrawInfo(_TexRewardIcon,
                    new Vector2(mRect.center.x, mRect.y + 229 * fScale),
                    new Vector2(0.5f, 0.5f),
                    Color.white,
                    TextureMgr.AlignOPT.CENTER_MID);
            }
        }
        else if (m_QuestData._rewardType == eREWARD_TYPE.REWARD_SKILL)
        {
            // Skill rewards show only the icon at 0.4 scale, without a count.
            TextureMgr.Instance.DrawInfo(_TexRewardIcon,
                    new Vector2(mRect.center.x, mRect.y + 229 * fScale),
                    new Vector2(0.4f, 0.4f),
                    Color.white,
                    TextureMgr.AlignOPT.CENTER_MID);
        }

        // The lock overlay is drawn after all card content, so it covers it. Children drawn by
        // base.Draw still render above the overlay.
        if (m_blnIsLock)
        {
            TextureMgr.Instance.DrawInfo(_TexLock, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), color, TextureMgr.AlignOPT.LEFT_TOP);
        }

        base.Draw(mat);
    }
}
