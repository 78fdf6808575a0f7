/*
 * Shows a world-career stage. UI_WorldCareerOptionArea draws the main quest as a header, with its
 * progress text and reward icons, above a horizontal row of UI_WorldCareerOption cards for the
 * tournament's other quests. SetQuest reloads the quest list and rebuilds the header text and a
 * RewardItem from m_MainQuest; the constructor and Refresh call it before creating cards.
 * RewardItem turns a quest's reward into icon, scale and count entries, expanding a package into
 * its goods and bonus items. Each card draws its background, number, quest name or
 * character-restriction text, and either a clear stamp or its reward.
 */
using System.Collections.Generic;
using gs;
public class UI_WorldCareerOptionArea : GuiScrollX_EX2
{
    /// <summary>
    /// Taken from the lobby's selected tournament and used by SetQuest to reload the quest list.
    /// The main quest is looked up with the constructor's tournamentIdx argument instead.
    /// </summary>
    protected int _tourmentIndex;

    private const int MAIN_QUEST = 0;
    private string m_strMainQuest = string.Empty;
    protected List<QuestData> m_QuestList = new List<QuestData>();

    /// <summary>
    /// When null, SetQuest leaves m_strMainQuest empty and m_RewardItem null, so Draw shows an
    /// empty header line and no header rewards.
    /// </summary>
    private QuestData m_MainQuest;
    private RewardItem m_RewardItem;

    /// <summary>
    /// Drawn by Draw up and to the left of the rect while clipping is off.
    /// </summary>
    private TexInfo _TexStageBG = TaiManager.Instance.GetTexInfo("img_master_stage_back");

    public UI_WorldCareerOptionArea(GuiControl parent,
        int tournamentIdx,
        float marginx,
        float marginy,
        float sizex,
        float sizey,
        TextureMgr.AlignOPT alignOpt)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, 100, 3)
    {
        _tourmentIndex = LobbyActionMgr.Instance.SelectTournament.ID;
        // Fetched before SetQuest, because SetQuest builds the header text and reward from it.
        m_MainQuest = QuestManager.Instance.GetWorldCareerMain(tournamentIdx);

        SetQuest();

        int[] questIndexes = new int[m_QuestList.Count];
        for (int i = 0; i < m_QuestList.Count; i++)
        {
            if (CEngine.Instance.IsInGameState() == false)
            {
                if (i == 0)
                {
                    if (m_QuestList[i]._clearQuest == 1 && m_QuestList[i]._clearQuestConfirm == false)
                        questIndexes[i] = m_QuestList[i].mIndex;
                }
                else
                {
                    if (m_QuestList[0]._clearQuest == 1)
                    {
                        if (m_QuestList[i]._clearQuest == 1)
                            questIndexes[i] = m_QuestList[i].mIndex;
                    }
                    else
                    {
                        questIndexes[i] = 0;
                    }
                }
            }

            // This is a reference comparison. The header's quest gets no card only when the list
            // holds the same QuestData object that GetWorldCareerMain returned.
            if (m_QuestList[i] == m_MainQuest)
                continue;

            // The list position i becomes the number in the card's title. If the main quest is
            // first in the list, the cards are numbered from 1.
            new UI_WorldCareerOption(this, m_QuestList[i], TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, i);
        }
    }

    public override void Refresh()
    {
        base.Refresh();

        // With no cards there is nothing to rebuild, so an area that started without cards stays
        // empty.
        if (mChildren.Count <= 0)
            return;

        // Every card is destroyed before the list is cleared, so no card from the previous build
        // survives.
        for (int i = mChildren.Count - 1; i >= 0; i--)
            mChildren[i].DestroyCtrl(false);
        mChildren.Clear();

        SetQuest();

        for (int i = 0; i < m_QuestList.Count; i++)
        {
            // Here the first quest is skipped by position rather than by the reference check the
            // constructor uses, so position 0 never gets a card after a refresh.
            if (i == 0)
                continue;

            new UI_WorldCareerOption(this, m_QuestList[i], TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, i);
        }
    }

    private void SetQuest()
    {
        // Reloaded on every call, so Refresh picks up current progress; this happens even when
        // there is no main quest.
        m_QuestList = QuestManager.Instance.GetQuestList(_tourmentIndex, 0);
        if (m_MainQuest == null)
            return;

        // Progress is shown only for counted quests and is clamped to the target. With _count 5, a
        // ProgressCount of 7 gives "Name(5/5)" and a ProgressCount of 3 gives "Name(3/5)". A
        // _count of 1 or less shows the plain name.
        if (m_MainQuest._count > 1)
        {
            int count;
            if (m_MainQuest._questProgress.ProgressCount > m_MainQuest._count)
                count = m_MainQuest._count;
            else
                count = m_MainQuest._questProgress.ProgressCount;

            m_strMainQuest = string.Format("{0}({1}/{2})",
                LocalizedMgr.Instance.GetLocalText(m_MainQuest._questTextKey, true),
                count,
                m_MainQuest._count);
        }
        else
            m_strMainQuest = LocalizedMgr.Instance.GetLocalText(m_MainQuest._questTextKey, true);

        // Rebuilt on each call, so the header's reward entries follow the current quest data.
        m_RewardItem = new RewardItem(m_MainQuest);
    }

    /// <summary>
    /// The override is empty, so this area draws nothing for pages.
    /// </summary>
    public override void DrawPage()
    {
    }

    public override void Draw(UnityEngine.Material mat)
    {
        // Clipping is turned off so the background and header text can be drawn above the rect, at
        // negative y offsets, without being cut off.
        TextureMgr.Instance.IgnoreCilp = true;
        TextureMgr.Instance.DrawInfo(_TexStageBG, new UnityEngine.Vector2(mRect.x - ValueTester.GetValue(15, 13) * TextureMgr.Instance.SCALE, mRect.y -ValueTester.GetValue(16, 70) *  TextureMgr.Instance.SCALE));

        // The section label sits 60 scaled units above the rect, and the main quest text 29 units
        // above it in orange.
        TextureMgr.Instance.DrawFont("font20",
            mRect.x + 30f * SCALE,
            mRect.y - 60f * SCALE,
            LocalizedMgr.Instance.GetLocalText("SOURCECODE_1377"),
            UnityEngine.Color.white,
            TextureMgr.AlignOPT.LEFT_TOP,
            0,
            1.1f, true);
        
        TextureMgr.Instance.DrawFont("font20",
            mRect.x + 5f * SCALE,
            mRect.y - 29f * SCALE,
            m_strMainQuest,
            gs.gsColor.Orange,
            TextureMgr.AlignOPT.LEFT_TOP,
            0,
            1.02f);

        if (m_RewardItem != null)
        {
            // Entries are right-aligned from mRect.xMax and step 80 scaled units left each. With
            // SCALE 1, entry 0 ends at xMax and entry 1 ends at xMax - 80. Each count is drawn 33
            // units below its icon's top.
            for (int i = 0; i < m_RewardItem.m_Items.Count; i++)
            {
                TextureMgr.Instance.DrawInfo(m_RewardItem.m_Items[i].m_RewardTex,
                    new UnityEngine.Vector2(mRect.xMax + (-80 * i) * TextureMgr.Instance.SCALE, mRect.y + -55f * TextureMgr.Instance.SCALE),
                    m_RewardItem.m_Items[i].m_Scale,
                    UnityEngine.Color.white,
                    TextureMgr.AlignOPT.RIGHT_TOP);

                // Entries with an empty count string, such as skill rewards, show only the icon.
                if (string.IsNullOrEmpty(m_RewardItem.m_Items[i].m_strRewardCount) == false)
                {
                    TextureMgr.Instance.DrawFont("font20",
                        mRect.xMax + (-80 * i) * SCALE,
                        mRect.y + -22f * SCALE,
                        m_RewardItem.m_Items[i].m_strRewardCount,
                        UnityEngine.Color.white,
                        TextureMgr.AlignOPT.RIGHT_TOP,
                        0,
                        0.8f);
                }
            }
        }
        // Clipping is restored before base.Draw, so the cards drawn by the base class are clipped
        // to the scroll area.
        TextureMgr.Instance.IgnoreCilp = false;
        base.Draw(mat);
    }


    /// <summary>
    /// Turns one quest's reward into drawable entries, each with an icon, a scale and a " xN" count
    /// string. Known simple types add exactly one entry, a package adds one per contained item, and
    /// any other type leaves the list empty.
    /// </summary>
    private class RewardItem
    {
        public List<UIInfo> m_Items = new List<UIInfo>();

        public RewardItem(QuestData data)
        {
            m_Items.Clear();

            UnityEngine.Vector2 scale = UnityEngine.Vector2.one;
            TexInfo reward = null;
            string count = string.Empty;

            // Currency-like rewards use a fixed icon at full scale with the reward count.
            eREWARD_TYPE type = data._rewardType;
            if (type == eREWARD_TYPE.REWARD_CHANCE)
            {
                reward = TaiManager.Instance.GetInfo("ios_img_main_chancemark");
                count = string.Format(" x{0}", data._rewardCount);
                m_Items.Add(new UIInfo(scale, reward, count));
            }
            else if (type == eREWARD_TYPE.REWARD_WEARY)
            {
                count = string.Format(" x{0}", data._rewardCount);
                reward = TaiManager.Instance.GetInfo("ios_img_main_exp");
                m_Items.Add(new UIInfo(scale, reward, count));
            }
            else if (type == eREWARD_TYPE.REWARD_KICK_BONUS)
            {
                count = string.Format(" x{0}", data._rewardCount);
                reward = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
                m_Items.Add(new UIInfo(scale, reward, count));
            }
            else if (type == eREWARD_TYPE.REWARD_DRINK)
            {
                count = string.Format(" x{0}", data._rewardCount);
                reward = TaiManager.Instance.GetInfo("ios_img_main_drink");
                m_Items.Add(new UIInfo(scale, reward, count));
            }
            else if (type == eREWARD_TYPE.REWARD_CASH)
            {
                count = string.Format(" x{0}", data._rewardCount);
                reward = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
                m_Items.Add(new UIInfo(scale, reward, count));
            }
            else if (type == eREWARD_TYPE.REWARD_ITEM)
            {
                // Reward values are stored per character type, and charType starts at 1. A player
                // with charType 2 therefore reads _rewardValue[1].
                int charTypeIndex = RoomManager.Instance.MyPlayer.m_MyInfo.charType - 1;
                reward = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(data._rewardValue[charTypeIndex]));
                scale = new UnityEngine.Vector2(0.5f, 0.5f);
                // A count of zero or less leaves the count string empty, so only the icon is
                // shown.
                if (data._rewardCount > 0)
                    count = string.Format(" x{0}", data._rewardCount);
                m_Items.Add(new UIInfo(scale, reward, count));
            }
            else if (type == eREWARD_TYPE.REWARD_BEAUTY_SKILL)
            {
                // For skill rewards, _rewardCount is an index into the skill image names, not a
                // quantity, so no count text is added.
                string texName = CConst.SKILLIMAGENAMEHEADBIG[data._rewardCount] + "_normal";
                reward = TaiManager.Instance.GetInfo(texName);
                m_Items.Add(new UIInfo(scale, reward, count));
            }
            else if (type == eREWARD_TYPE.REWARD_GOOD)
            {
                int charTypeIndex = RoomManager.Instance.MyPlayer.m_MyInfo.charType - 1;
                // This value is a goods index, which is resolved to the item it sells before the
                // texture is looked up.
                int goodIndex = data._rewardValue[charTypeIndex];

                int iShopIndex = 0;
                GoodsBase pGoods = GoodsManager.Instance.GetGoods(goodIndex);
                if (pGoods != null)
                    iShopIndex = pGoods.m_iItemID;

                reward = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(iShopIndex));
                scale = new UnityEngine.Vector2(0.5f, 0.5f);
                if (data._rewardCount > 0)
                    count = string.Format(" x{0}", data._rewardCount);
                m_Items.Add(new UIInfo(scale, reward, count));
            }
            else if (type == eREWARD_TYPE.REWARD_PACKAGE)
            {
                scale = new UnityEngine.Vector2(0.5f, 0.5f);

                int charTypeIndex = RoomManager.Instance.MyPlayer.m_MyInfo.charType - 1;
                int goodIndex = data._rewardValue[charTypeIndex];

                GoodsBase pGood = GoodsManager.Instance.GetGoods(goodIndex);
                // An unknown package leaves m_Items empty, so the header shows no rewards.
                if (pGood == null)
                    return;

                for (int i = 0; i < pGood.m_iPackage.Length; i++)
                {
                    // A zero entry is an empty package slot and is skipped.
                    if (pGood.m_iPackage[i] == 0)
                        continue;

                    GoodsBase pChildGood = GoodsManager.Instance.GetGoods(pGood.m_iPackage[i]);
                    if (pChildGood == null)
                        continue;

                    reward = TaiManager.Instance.GetItemTexInfo(pChildGood.m_Item.m_iID);

                    // The count is reset when m_iBuyValue is not positive, so a previous child's
                    // count does not carry over to this entry.
                    if (pChildGood.m_iBuyValue > 0)
                        count = string.Format(" x{0}", pChildGood.m_iBuyValue);
                    else
                        count = string.Empty;

                    m_Items.Add(new UIInfo(scale, reward, count));
                }

                for (int i = 0; i < pGood._lstPlusItem.Count; i++)
                {
                    PlusItem pPlus = pGood._lstPlusItem[i];

                    string plusitem = CUtil.Instance.GetPlusItemIconName(pPlus._plusType);
                    // Bonus types without an icon name are left out entirely, count included.
                    if (string.IsNullOrEmpty(plusitem))
                        continue;

                    reward = TaiManager.Instance.GetInfo(plusitem);
                    count = string.Format(" x{0}", pPlus._nPlusCount);

                    m_Items.Add(new UIInfo(scale, reward, count));
                }

            }
        }

        /// <summary>
        /// One drawable reward entry. Draw passes its scale straight to DrawInfo and draws its
        /// count text only when it is non-empty.
        /// </summary>
        public struct UIInfo
        {
            public UnityEngine.Vector2 m_Scale;
            public TexInfo m_RewardTex;
            public string m_strRewardCount;
            public UIInfo(UnityEngine.Vector2 scale, TexInfo reward, string count)
            {
                this.m_Scale = scale;
                this.m_RewardTex = reward;
                this.m_strRewardCount = count;
            }
        }
    }
}

/// <summary>
/// One quest card in the area's row. Its look follows the QuestData it holds, which is read again
/// on every Update and Draw.
/// </summary>
public class UI_WorldCareerOption : GuiControl
{
    private QuestData m_QuestData;
    private TexInfo _TexBG = TaiManager.Instance.GetTexInfo("img_master_option_01");
    private TexInfo _TexClear = TaiManager.Instance.GetTexInfo("img_master_option_02");
    private TexInfo _TexLock = TaiManager.Instance.GetTexInfo("img_worldcareer_stage_lock");
    private TexInfo _TexTryIcon = TaiManager.Instance.GetTexInfo("img_worldcareer_chance");
    private TexInfo _TexTryOutIcon = TaiManager.Instance.GetTexInfo("img_worldcareer_chance_fail");
    /// <summary>
    /// Chosen once by SetRewardIcon in the constructor, so later changes to the quest's reward type
    /// are not reflected.
    /// </summary>
    private TexInfo _TexRewardIcon;
    private float fScale;
    private GuiOneShotAni _aniClear;
    private TexInfo m_ClearIcon = TaiManager.Instance.GetTexInfo("sponsor_contract_clear");
    /// <summary>
    /// Keyed by character type 1 to 3, the same values as QuestData._charType.
    /// </summary>
    private Dictionary<int, TexInfo> mCharIcons = new Dictionary<int, TexInfo>();

    /// <summary>
    /// Copied from _clearQuestConfirm in Update. Draw uses it to choose the cleared background and
    /// to show the clear stamp instead of the reward.
    /// </summary>
    private bool m_blnIsClear;
    /// <summary>
    /// The card's position in the area's quest list, shown through the "Added_Mission_Title"
    /// format.
    /// </summary>
    private int m_Index;

    private TexInfo _TexChance = TaiManager.Instance.GetTexInfo("img_worldcareer_chance");
        
    public UI_WorldCareerOption(GuiControl parent, QuestData tQuest, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int optionNum)
    {
        if (tQuest == null)
        {
            LogManager.Instance.LogWarning("rowan] UI_WorldCareerRound - m_QuestData is null!");
            this.Destroy(false);
        }
        m_QuestData = tQuest;
        m_Index = optionNum;

        // The card is sized by the background texture, which also sets the rect that Draw
        // positions everything against.
        OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, _TexBG.Width, _TexBG.Height);
        base.Init(parent, info);

        fScale = TextureMgr.Instance.SCALE;

        SetRewardIcon();

        // These icons must be in place before Draw, which looks up the icon for any positive
        // _charType.
        mCharIcons.Add(1, TaiManager.Instance.GetInfo("user_character_1"));
        mCharIcons.Add(2, TaiManager.Instance.GetInfo("user_character_2"));
        mCharIcons.Add(3, TaiManager.Instance.GetInfo("user_character_3"));
    }

    /// <summary>
    /// Refreshes the clear flag every frame, so a confirmed clear switches the card's look on the
    /// next Draw.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        m_blnIsClear = m_QuestData._clearQuestConfirm;

        base.Update(timeElapsed);
    }

    /// <summary>
    /// Picks the single icon that Draw shows for the quest's reward. REWARD_PACKAGE and any other
    /// unlisted type leave _TexRewardIcon null.
    /// </summary>
    private void SetRewardIcon()
    {
        eREWARD_TYPE type = m_QuestData._rewardType;
        if (type == eREWARD_TYPE.REWARD_CHANCE)
        {
            _TexRewardIcon = TaiManager.Instance.GetInfo("ios_img_main_chancemark");
        }
        else if (type == eREWARD_TYPE.REWARD_WEARY)
        {
            _TexRewardIcon = TaiManager.Instance.GetInfo("ios_img_main_exp");
        }
        else if (type == eREWARD_TYPE.REWARD_KICK_BONUS)
        {
            _TexRewardIcon = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
        }
        else if (type == eREWARD_TYPE.REWARD_DRINK)
        {
            _TexRewardIcon = TaiManager.Instance.GetInfo("ios_img_main_drink");
        }
        else if (type == eREWARD_TYPE.REWARD_CASH)
        {
            _TexRewardIcon = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
        }
        else if (type == eREWARD_TYPE.REWARD_ITEM)
        {

            // charType 1 maps to _rewardValue[0], and so on, matching the per-character reward
            // values.
            int charTypeIndex = RoomManager.Instance.MyPlayer.m_MyInfo.charType - 1;
            _TexRewardIcon = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(m_QuestData._rewardValue[charTypeIndex]));

        }
        else if (type == eREWARD_TYPE.REWARD_BEAUTY_SKILL)
        {
            // _rewardCount serves here as an index into the skill image names.
            string texName = CConst.SKILLIMAGENAMEHEADBIG[m_QuestData._rewardCount] + "_normal";
            _TexRewardIcon = TaiManager.Instance.GetInfo(texName);
        }
        else if (type == eREWARD_TYPE.REWARD_GOOD)
        {
            int charTypeIndex = RoomManager.Instance.MyPlayer.m_MyInfo.charType - 1;
            int goodIndex = m_QuestData._rewardValue[charTypeIndex];

            int iShopIndex = 0;
            GoodsBase pGoods = GoodsManager.Instance.GetGoods(goodIndex);
            // If the goods are unknown, item id 0 is used for the texture name.
            if (pGoods != null)
                iShopIndex = pGoods.m_iItemID;

            _TexRewardIcon = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(iShopIndex));
        }
    }
        
        
    public override void Draw(UnityEngine.Material mat)
    {
        bool isOwner = m_QuestData._clearQuestConfirm;
        bool isClear = m_QuestData._clearQuest == 1 ? true : false;
        string questName;

        int lobbyDivisionID = LobbyActionMgr.Instance.DivisionID;
        Division division = DivisionManager.Instance.GetDivision(lobbyDivisionID);

        UnityEngine.Color color = UnityEngine.Color.white;
        TexInfo tex = _TexBG;

        // A confirmed clear swaps the background to its cleared variant.
        if (m_blnIsClear)
            tex = _TexClear;

        // Same clamped progress text as the header. For example, _count 3 with a ProgressCount of
        // 4 gives "Name(3/3)".
        if (m_QuestData._count > 1)
        {
            int count;
            if (m_QuestData._questProgress.ProgressCount > m_QuestData._count)
                count = m_QuestData._count;
            else
                count = m_QuestData._questProgress.ProgressCount;

            questName = string.Format("{0}({1}/{2})",
                LocalizedMgr.Instance.GetLocalText(m_QuestData._questTextKey, true),
                count,
                m_QuestData._count);
        }
        else
            questName = LocalizedMgr.Instance.GetLocalText(m_QuestData._questTextKey, true);




        // A quest bound to another character replaces its name, including any progress text, with
        // a localized message naming that character. Type 1 and type 2 have their own names, and
        // any other type falls to the third name.
        if (m_QuestData._charType > 0 && RoomManager.Instance.MyPlayer.m_MyInfo.charType != m_QuestData._charType )
        {



            string contractName;
            if (m_QuestData._charType == 1)
                contractName = LocalizedMgr.Instance.GetLocalText("PLAYER_eve_KEY");
            else if (m_QuestData._charType == 2)
                contractName = LocalizedMgr.Instance.GetLocalText("PLAYER_david_KEY");
            else
                contractName = LocalizedMgr.Instance.GetLocalText("PLAYER_chloe_KEY");

            questName = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_1217"), contractName);
        }

        TextureMgr.Instance.DrawInfo(
            tex,
            new UnityEngine.Vector2(mRect.x, mRect.y),
            new UnityEngine.Vector2(1f, 1f),
            UnityEngine.Color.white,
            TextureMgr.AlignOPT.LEFT_TOP);

        // The card number sits near the top, with the quest name below it in light green.
        TextureMgr.Instance.DrawFont("font20",
            mRect.x + 45f * fScale,
            mRect.y + 25f * fScale,
            string.Format(LocalizedMgr.Instance.GetLocalText("Added_Mission_Title"), m_Index),
            UnityEngine.Color.white,
            TextureMgr.AlignOPT.LEFT_MID,
            0,
            1.1f,
            true);

        TextureMgr.Instance.DrawFont("font20",
            mRect.x + 45f * fScale,
            mRect.y + 40f * fScale,
            questName,
            new UnityEngine.Color(0.73f, 1f, 0.53f),
            TextureMgr.AlignOPT.LEFT_TOP,
            0,
            0.87f);

        if (m_QuestData._charType > 0)
        {
            // A positive _charType must be 1, 2 or 3, the keys added in the constructor, or this
            // dictionary lookup throws.
            TextureMgr.Instance.DrawInfo(mCharIcons[m_QuestData._charType],
                mRect.x + 67f * SCALE, mRect.y + 45f * SCALE,
                TextureMgr.AlignOPT.CENTER_MID);
        }

        if (m_blnIsClear)
        {
            // A confirmed clear shows the stamp in place of the reward, at the same spot.
            TextureMgr.Instance.DrawInfo(m_ClearIcon,
                    mRect.center.x - 10f * SCALE,
                    mRect.y + 166f * SCALE,
                TextureMgr.AlignOPT.CENTER_MID);
        }
        else
        {

            string count = string.Format(" x{0}", m_QuestData._rewardCount);
            if (m_QuestData._rewardType == eREWARD_TYPE.REWARD_WEARY)
            {
                TextureMgr.Instance.DrawInfo(_TexRewardIcon, new UnityEngine.Vector2(mRect.center.x - 10f * fScale, mRect.y + 166f * fScale),            
                TextureMgr.AlignOPT.RIGHT_MID);

                // Each count is drawn twice: black one scaled unit lower, then white on top, which
                // gives the text a drop shadow.
                TextureMgr.Instance.DrawFont("font20",
                    mRect.center.x + 9f * fScale,
                    mRect.y + 178f * fScale,
                    count,
                    UnityEngine.Color.black,
                    TextureMgr.AlignOPT.CENTER_MID,
                    0,
                    1.1f, true);

                TextureMgr.Instance.DrawFont("font20",
                    mRect.center.x + 9f * fScale,
                    mRect.y + 177f * fScale,
                    count,
                    UnityEngine.Color.white,
                    TextureMgr.AlignOPT.CENTER_MID,
                    0,
                    1.1f, true);
            }
            else if (m_QuestData._rewardType == eREWARD_TYPE.REWARD_CHANCE
                || m_QuestData._rewardType == eREWARD_TYPE.REWARD_KICK_BONUS || m_QuestData._rewardType == eREWARD_TYPE.REWARD_CASH || m_QuestData._rewardType == eREWARD_TYPE.REWARD_DRINK)
            {
                TextureMgr.Instance.DrawInfo(_TexRewardIcon, new UnityEngine.Vector2(mRect.center.x - 10f * fScale, mRect.y + 166f * fScale),
                TextureMgr.AlignOPT.CENTER_MID);

                TextureMgr.Instance.DrawFont("font20",
                    mRect.center.x,
                    mRect.y + 178f * fScale,
                    count,
                    UnityEngine.Color.black,
                    TextureMgr.AlignOPT.LEFT_MID,
                    0,
                    1.1f, true);

                TextureMgr.Instance.DrawFont("font20",
                    mRect.center.x,
                    mRect.y + 177f * fScale,
                    count,
                    UnityEngine.Color.white,
                    TextureMgr.AlignOPT.LEFT_MID,
                    0,
                    1.1f, true);
            }
            else if (m_QuestData._rewardType == eREWARD_TYPE.REWARD_ITEM
                || m_QuestData._rewardType == eREWARD_TYPE.REWARD_GOOD)
            {
                // Item and goods rewards show their count only when it is above 1. Otherwise the
                // half-scale icon is centered alone.
                if (m_QuestData._rewardCount > 1)
                {
                    TextureMgr.Instance.DrawInfo(_TexRewardIcon,
                        new UnityEngine.Vector2(mRect.center.x - 10f * fScale, mRect.y + 166f * fScale),
                        new UnityEngine.Vector2(0.5f, 0.5f),
                        UnityEngine.Color.white,
                        TextureMgr.AlignOPT.CENTER_MID);

                    TextureMgr.Instance.DrawFont("font20",
                        mRect.center.x + 0f * fScale,
                        mRect.y + 178f * fScale,
                        count,
                        UnityEngine.Color.black,
                        TextureMgr.AlignOPT.LEFT_MID,
                        0,
                        1.1f, true);

                    TextureMgr.Instance.DrawFont("font20",
                        mRect.center.x + 0f * fScale,
                        mRect.y + 177f * fScale,
                        count,
                        UnityEngine.Color.white,
                        TextureMgr.AlignOPT.LEFT_MID,
                        0,
                        1.1f, true);
                }
                else
                {

                    TextureMgr.Instance.DrawInfo(_TexRewardIcon,
                        new UnityEngine.Vector2(mRect.center.x, mRect.y + 166f * fScale),
                        new UnityEngine.Vector2(0.5f, 0.5f),
                        UnityEngine.Color.white, 
                        TextureMgr.AlignOPT.CENTER_MID);
                }
            }
            else if (m_QuestData._rewardType == eREWARD_TYPE.REWARD_BEAUTY_SKILL)
            {
                // Skill rewards show only a smaller icon and no count. REWARD_PACKAGE has no
                // branch here, so such cards draw no reward.
                TextureMgr.Instance.DrawInfo(_TexRewardIcon, new UnityEngine.Vector2(mRect.center.x, mRect.y + 166f * fScale),
                    new UnityEngine.Vector2(0.4f, 0.4f),
                    UnityEngine.Color.white,
                    TextureMgr.AlignOPT.CENTER_MID);
            }
        }

        // The base class draws last, so its output goes over the card's own drawing.
        base.Draw(mat);
    }

    private void DrawReward(string coun)
    {
    }
}
