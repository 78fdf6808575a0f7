/*
 * Draws one row of a guild war ranking list: background bar, guild emblem, rank, guild name,
 * ladder points, stars gained and the reward for that rank. A touch on the row opens guild
 * details. The constructor resolves the textures and the ranking reward row once from the rank
 * record it is given, so each frame's draw only reads cached fields. The background name picks the
 * small or big bar layout, which shifts the text, emblem and reward positions. Rewards are spaced
 * by how many there are, as counted by the ranking reward row.
 */
using UnityEngine;
using NetMessage;
using gs;

public class UI_GuildWarListBase : GuiControl {
    /// <summary>
    /// Icons for the star, GP, chip and heart rewards, stored at indexes 0 to 3 so that the reward
    /// type's integer value indexes them directly.
    /// </summary>
    public TexInfo[] REWARD_ICON = new TexInfo[10];
    private TexInfo mBG;
    private TexInfo mEmblemBG, mEmblemImg, mRewardEmblemImg;
    EmblemInfo mEmbleminfo;
    EmblemInfo mRewardEmblemInfo;
    GUILDWAR_RANK mGuildWarRankListInfo;
    string mClubName;
    TexInfo mArrowImg;
    int mRankGap;
    /// <summary>
    /// True for any background other than the default small bar; selects the big layout offsets in
    /// Draw.
    /// </summary>
    bool mUseBig;
    /// <summary>
    /// Reward row matching this guild's rank, or null when no row covers it; null leaves
    /// mRewardCount at 0 and suppresses reward drawing.
    /// </summary>
    GuildWarRankingReward mRankingReward;
    int mRewardCount;

    TexInfo mTexTrophy;

    public UI_GuildWarListBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GUILDWAR_RANK aGuildWarRankInfo, string bgName = "ios_guild_vs_ranking_bar_01", bool aGuildWarBeforeRankList = false) {
        mBG = TaiManager.Instance.GetInfo(bgName);
        if (bgName == "ios_guild_vs_ranking_bar_01") {
            mUseBig = false;
        } else {
            mUseBig = true;
        }
        mGuildWarRankListInfo = aGuildWarRankInfo;
        
        // The row's rect is sized from the background texture, so the chosen bar decides both the
        // draw and touch area.
        OriginalInfo rect = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, mBG.Width, mBG.Height);
        Init(parent, rect);

        // The emblem textures stay null when the emblem ID has no info.
        mEmbleminfo = Singleton<GuildManager>.Instance.GetEmblemInfo((int)aGuildWarRankInfo.emblemId);
        if(mEmbleminfo != null) {
            mEmblemBG = TaiManager.Instance.GetInfo(mEmbleminfo.mBGImg);
            mEmblemImg = TaiManager.Instance.GetInfo(mEmbleminfo.mImg);
        }
        
        mClubName = CUtilPlugin.Instance.MakeString(aGuildWarRankInfo.guildName);
        
        REWARD_ICON[0] = TaiManager.Instance.GetInfo("ios_img_hubjoin_star");
        REWARD_ICON[1] = TaiManager.Instance.GetInfo("ios_img_hubjoin_gp");
        REWARD_ICON[2] = TaiManager.Instance.GetInfo("ios_img_hubjoin_chip");
        REWARD_ICON[3] = TaiManager.Instance.GetInfo("ios_img_hubjoin_heart");
        mTexTrophy = TaiManager.Instance.GetInfo("ios_img_tour_ranking_trophy");
        mRankingReward = Singleton<GuildWarMgr>.Instance.GetGuildWarRankingReward(aGuildWarRankInfo.rank);
        GuildWarEmblemReward guildWarEmblemReward = null;
        if (mRankingReward != null) {
            mRewardCount = mRankingReward.GetRewardCount();
            guildWarEmblemReward = Singleton<GuildWarMgr>.Instance.GetGuildWarEmblemReward(mRankingReward.m_nEmblemRewardID);
        }

        // Stays 0 when the reward row has no emblem reward entry.
        int iRewardEmblemID = 0;            
        if (guildWarEmblemReward != null) {            
            // The ranking cycle count chooses which of the emblem reward's ten entries applies,
            // and the previous-ranking list looks one cycle back, clamped at 0. Example: a count
            // of 12 for the previous list gives 11, which is entry 1; a count of 0 gives -1, which
            // is clamped to entry 0.
            int iIndex = Singleton<GuildWarMgr>.Instance.GetGuildWarRankingCycleCount();
            if (aGuildWarBeforeRankList) {
                iIndex--;
            }

            if (iIndex < 0) {
                iIndex = 0;
            }
            iRewardEmblemID = guildWarEmblemReward.m_nEmblemIndex[iIndex % 10];
        }

        // The image goes into the mRewardEmblemImg field that DrawReward uses, and that field
        // stays null when the ID has no emblem info.
        EmblemInfo mRewardEmblemInfo = Singleton<GuildManager>.Instance.GetEmblemInfo(iRewardEmblemID);            
        if (mRewardEmblemInfo != null) {                        
            string path = mRewardEmblemInfo.mImg;
            mRewardEmblemImg = TaiManager.Instance.GetInfo(path);
        }        
    }

    /// <summary>
    /// 랭킹에 따른 보상 그려줌.
    /// </summary>
    /// <param name="ranking"></param>
    public void DrawReward(int ranking, Vector2 Offset) {                    
        // Unranked rows (rank 0 or below) draw no reward.
        if (ranking <= 0) {
            return;
        }

        // The start offset and spacing depend on the reward count, emblem included. Example at
        // scale 1 with three rewards: the slots sit at x+24, x+81 and x+138. A single reward sits
        // at 79, half the 158 width. Counts outside 1 to 4 keep both offsets at 0.
        float fScale = TextureMgr.Instance.SCALE;
        float fMovePos = 158.0f * fScale;
        float fOffsetX = 0.0f;
        float fNextOffset = 0.0f;
        if (mRewardCount == 1) {
            fOffsetX = fMovePos / 2;
        } else if (mRewardCount == 2) {
            fOffsetX =  54 * fScale;
            fNextOffset = 63 * fScale;
        } else if (mRewardCount == 3) {
            fOffsetX = 24 * fScale;
            fNextOffset = 57 * fScale;
        } else if (mRewardCount == 4) {
            fOffsetX = -5 * fScale;
            fNextOffset = 60 * fScale;
        }

        if (mRankingReward == null) {
            return;
        }

        // Slots are drawn in order, and the first NONE or MAX slot ends the row; the emblem, if
        // there is one, takes the next position after the last drawn slot.
        DrawReward(Offset.x + fOffsetX, Offset.y, mRankingReward.m_eRewardType1, mRankingReward.m_iRewardValue1, mRankingReward.m_iRewardCount1);
        if (mRankingReward.m_eRewardType2 == eGUILDWAR_REWARD_TYPE.REWARD_TYPE_MAX || mRankingReward.m_eRewardType2 == eGUILDWAR_REWARD_TYPE.REWARD_TYPE_NONE) {            
            if (mRankingReward.m_nEmblemRewardID > 0) {               
                TextureMgr.Instance.DrawInfo(mRewardEmblemImg, Offset.x + fOffsetX + fNextOffset, Offset.y, Vector2.one * 0.3f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            }            
            return;
        }

        DrawReward(Offset.x + fOffsetX + fNextOffset, Offset.y, mRankingReward.m_eRewardType2, mRankingReward.m_iRewardValue2, mRankingReward.m_iRewardCount2);
        if (mRankingReward.m_eRewardType3 == eGUILDWAR_REWARD_TYPE.REWARD_TYPE_MAX || mRankingReward.m_eRewardType3 == eGUILDWAR_REWARD_TYPE.REWARD_TYPE_NONE) {            
            if (mRankingReward.m_nEmblemRewardID > 0) {                
                TextureMgr.Instance.DrawInfo(mRewardEmblemImg, Offset.x + fOffsetX + fNextOffset + fNextOffset, Offset.y, Vector2.one * 0.3f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            }            
            return;
        }
        DrawReward(Offset.x + fOffsetX + fNextOffset + fNextOffset, Offset.y, mRankingReward.m_eRewardType3, mRankingReward.m_iRewardValue3, mRankingReward.m_iRewardCount3);
        if (mRankingReward.m_nEmblemRewardID > 0) {           
            TextureMgr.Instance.DrawInfo(mRewardEmblemImg, Offset.x + fOffsetX + fNextOffset + fNextOffset + fNextOffset, Offset.y, Vector2.one * 0.3f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
        return;    
    }


    /// <summary>
    /// Draws one reward centred at fX, with its icon above centre and an "xN" count below; the
    /// count is blank when iCount is 0 or less. Star and heart icons use 0.52 scale and GP and chip
    /// icons 0.7. A trophy draws a single 0.81 icon with no count. Other real types look up the
    /// item by iValue and draw its image, and an unknown item draws nothing.
    /// </summary>
    void DrawReward(float fX, float fY, eGUILDWAR_REWARD_TYPE eType, int iValue, int iCount) {
        float fScale = TextureMgr.Instance.SCALE;
        string countStr = string.Empty;
        if (iCount <= 0) {
            countStr = string.Empty;
        } else {
            countStr = string.Format("x{0}", iCount);
        }
        if (eType == eGUILDWAR_REWARD_TYPE.REWARD_TYPE_STAR || eType == eGUILDWAR_REWARD_TYPE.REWARD_TYPE_HEART) {
            // The enum value doubles as the REWARD_ICON index, which works because star through
            // heart are 0 to 3.
            TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)eType], fX, fY + -11 * fScale, Vector2.one * 0.52f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", fX, fY + 18 * fScale, countStr, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        } else if (eType == eGUILDWAR_REWARD_TYPE.REWARD_TYPE_GP || eType == eGUILDWAR_REWARD_TYPE.REWARD_TYPE_CHIP) {
            TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)eType], fX, fY + -11 * fScale, Vector2.one * 0.7f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", fX, fY + 18 * fScale, countStr, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        } else if (eType == eGUILDWAR_REWARD_TYPE.REWARD_TYPE_TROPHY) {
            TextureMgr.Instance.DrawInfo(mTexTrophy, fX, fY, Vector2.one * 0.81f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        } else if (eType != eGUILDWAR_REWARD_TYPE.REWARD_TYPE_MAX && eType != eGUILDWAR_REWARD_TYPE.REWARD_TYPE_NONE) {
            ItemBase itemBase = Singleton<ItemManager>.Instance.GetItem(iValue);
            if (itemBase == null) {
                return;
            }
            TexInfo imageinfo = TaiManager.Instance.GetTexInfo(itemBase.m_strImageFile);
            TextureMgr.Instance.DrawInfo(imageinfo, fX, fY + -11 * fScale, Vector2.one * 0.56f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", fX, fY + 18 * fScale, countStr, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        }
    }
    /// <summary>
    /// ios_img_hubjoin_chip          칩(플러스 머니) 아이콘    
    /// ios_img_hubjoin_gp          노피스(GP) 아이콘
    /// ios_img_hubjoin_heart          러프(하트) 아이콘
    /// ios_img_hubjoin_star          별 칩(골드) 아이콘
    /// </summary>
    public override void Draw(Material mat) {
        // The margins stay 0 for the small bar; the big bar shifts the rank, name and emblem right
        // and down, and moves the point columns right.
        float starMargin = 0;
        float fontYMargin = 0;
        float emblemMargin = 0;
        float emblemYMargin = 0;
        TextureMgr.Instance.DrawInfo(mBG, new Vector2(mRect.x, mRect.y), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        if(mUseBig) {
            starMargin = 27 * SCALE;
            fontYMargin = 5 * SCALE;
            emblemMargin = 15 * SCALE;
            emblemYMargin = 5 * SCALE;
        }
        // The emblem background and image share a position and scale, so the image overlays its
        // background.
        TextureMgr.Instance.DrawInfo(mEmblemBG, new Vector2(mRect.x + (75 * SCALE) + emblemMargin, mRect.center.y + emblemYMargin), new Vector2(0.32f, 0.32f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
        TextureMgr.Instance.DrawInfo(mEmblemImg, new Vector2(mRect.x + (75 * SCALE) + emblemMargin, mRect.center.y + emblemYMargin), new Vector2(0.32f, 0.32f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
        // A rank of 0 or below shows a dash in place of a number.
        if (mGuildWarRankListInfo.rank > 0) {
            TextureMgr.Instance.DrawFont("font30_Main", mRect.x + (28 * SCALE) + emblemMargin, mRect.center.y + fontYMargin, mGuildWarRankListInfo.rank.ToString(), Color.white, TextureMgr.AlignOPT.LEFT_MID);
        } else {
            TextureMgr.Instance.DrawFont("font30_Main", mRect.x + (28 * SCALE) + emblemMargin, mRect.center.y + fontYMargin, "-", Color.white, TextureMgr.AlignOPT.LEFT_MID);
        }

        TextureMgr.Instance.DrawFont("font20_Main", mRect.x + (175 * SCALE) + emblemMargin, mRect.center.y + fontYMargin, mClubName, Color.white, TextureMgr.AlignOPT.LEFT_MID);
        
        // Ladder points and stars are centred on their columns, unlike the left-aligned rank and
        // name.
        TextureMgr.Instance.DrawFont("font20_Main", mRect.x + (430f * SCALE) + starMargin, mRect.center.y + fontYMargin, mGuildWarRankListInfo.ladderPoint.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font20_Main", mRect.x + (557 * SCALE) + starMargin, mRect.center.y + fontYMargin, mGuildWarRankListInfo.gainStar.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        
        // The reward anchor is measured back from the bar's right edge, so it follows the bar
        // width.
        if(mUseBig) {
            DrawReward(mGuildWarRankListInfo.rank, new Vector2(mRect.xMax -  247f* SCALE, mRect.center.y + 5 * SCALE));
        } else {
            DrawReward(mGuildWarRankListInfo.rank, new Vector2(mRect.xMax - 230f * SCALE, mRect.center.y + 3 * SCALE));
        }
        base.Draw(mat);
    }

    /// <summary>
    /// A touch on the player's own guild opens its details from local data, while any other guild
    /// is requested from the server by name. Either way the touch is reported as handled.
    /// </summary>
    public override bool onTouchUp_1(Vector2 position) {
        //클럽 상세 정보
        if(Singleton<GuildManager>.Instance.guildInfo != null && mGuildWarRankListInfo.guildUniqueId == Singleton<GuildManager>.Instance.guildInfo.guildUniqueId) {
            new UI_GuildInfo(GuiManager.Instance.Canvas, Singleton<GuildManager>.Instance.guildInfo);
        } else {
            Singleton<CNetwork>.Instance.GAME_REQ_GUILD_INFO(mGuildWarRankListInfo.guildName);
        }
        base.onTouchUp_1(position);
        return true;
    }
}
