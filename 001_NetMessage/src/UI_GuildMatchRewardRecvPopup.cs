/*
 * Shows a popup with a guild's guild-match reward for a given rank and league. The constructor
 * precomputes everything shown: trophy image, guild emblem, two reward icons with their counts,
 * league title, rank caption, and a scrolling line of members' last ranks. Draw renders only those
 * fields plus the guild name, which it reads live. Pressing OK sends the receive-reward request
 * and then closes. The back key or gamepad button 0 closes the popup without sending that request.
 */
using gs;
using NetMessage;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UI_GuildMatchRewardRecvPopup : GuiControl
{
    
    TexInfo mBGImg = null;
    TexInfo mSubBG = null;
    TexInfo mTrophyImg = null;
    TexInfo mEmblemImg = null;
    TexInfo mEmblemBG = null;

    TexInfo mItemIcon1 = null;
    TexInfo mItemIcon2 = null;
    TexInfo mItemIcon3 = null;
    TexInfo mItemIcon4 = null;

    TexInfo mScrollBG = null;
    TexInfo mRewardBG = null;
    /// <summary>
    /// Counts for the two reward slots; they stay empty when no reward data exists for the rank.
    /// </summary>
    string mCount1 = string.Empty;
    string mCount2 = string.Empty;

    string mTitle = string.Empty;
    string mRank = string.Empty;
    string mDesc1 = string.Empty;

    /// <summary>
    /// The popup is centred in and attached to parent. rank is the guild's place, with 1 handled
    /// apart from every other value. leagueID selects the league's reward table.
    /// </summary>
    public UI_GuildMatchRewardRecvPopup(GuiControl parent, int rank, int leagueID)
    {
        mBGImg = TaiManager.Instance.GetInfo("tour_bg");
        mSubBG = TaiManager.Instance.GetInfo("guild_match_rank_reward_bg");
        mScrollBG = TaiManager.Instance.GetInfo("tour_roundscrollbg");
        mRewardBG = TaiManager.Instance.GetInfo("tour_itembg");

        // Unlike the record popup, this one is centred inside the given parent rather than the
        // canvas.
        OriginalInfo rcResult = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, mBGImg.Width, mBGImg.Height);
        Init(parent, rcResult);

        new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_817"), "OK", TextureMgr.AlignOPT.CENTER_BOT, 0, 25 );

        // The trophy always comes from the rank-1 entry, while the items come from the actual
        // rank; for rank 3, rankData is entry (leagueID, 1) and guildData is entry (leagueID, 3).
        GuildMatchRewardData rankData = Singleton<GuildMatchMgr>.Instance.GetRewardData(leagueID, 1);
        GuildMatchRewardData guildData = Singleton<GuildMatchMgr>.Instance.GetRewardData(leagueID, rank);

        // The trophy ID is the value stored in the first reward slot of the rank-1 entry.
        TrophyXmlData tData = Singleton<TrophyMgr>.Instance.GetData(rankData.mReward_Value_1);
        string imgName = tData.imgName;
        // Any rank above 1 uses the trophy image name with "_b" appended; rank 1, and also 0 or
        // negative ranks, keep the plain name.
        if (rank > 1)
        {
            imgName += "_b";
        }

        mTrophyImg = TaiManager.Instance.GetInfo(imgName);
        mEmblemBG = TaiManager.Instance.GetInfo(Singleton<GuildManager>.Instance.GetEmblemBG());
        mEmblemImg = TaiManager.Instance.GetInfo(Singleton<GuildManager>.Instance.GetEmblemImgName());

        // Without reward data both icons stay null and both counts stay empty strings.
        if (guildData != null)
        {
            // Rank 1 shows reward slots 3 and 4; every other rank shows slots 1 and 2 of its own
            // entry.
            if (rank == 1)
            {
                // Type-to-icon mapping used for all four slots: NONE, GP, HEART and CHIP get fixed
                // icons, and ITEM gets the texture named after the slot's reward value; any other
                // type leaves the icon null.
                if (guildData.mReward_Type_3 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_NONE)
                {
                    mItemIcon1 = TaiManager.Instance.GetInfo("ios_img_hubjoin_star");
                }
                else if (guildData.mReward_Type_3 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_GP)
                {
                    mItemIcon1 = TaiManager.Instance.GetInfo("ios_img_hubjoin_gp");
                }
                else if (guildData.mReward_Type_3 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_HEART)
                {
                    mItemIcon1 = TaiManager.Instance.GetInfo("ios_img_hubjoin_heart");
                }
                else if (guildData.mReward_Type_3 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_CHIP)
                {
                    mItemIcon1 = TaiManager.Instance.GetInfo("ios_img_hubjoin_chip");
                }
                else if (guildData.mReward_Type_3 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_ITEM)
                {
                    mItemIcon1 = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(guildData.mReward_Value_3) );
                }

                if (guildData.mReward_Type_4 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_NONE)
                {
                    mItemIcon2 = TaiManager.Instance.GetInfo("ios_img_hubjoin_star");
                }
                else if (guildData.mReward_Type_4 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_GP)
                {
                    mItemIcon2 = TaiManager.Instance.GetInfo("ios_img_hubjoin_gp");
                }
                else if (guildData.mReward_Type_4 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_HEART)
                {
                    mItemIcon2 = TaiManager.Instance.GetInfo("ios_img_hubjoin_heart");
                }
                else if (guildData.mReward_Type_4 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_CHIP)
                {
                    mItemIcon2 = TaiManager.Instance.GetInfo("ios_img_hubjoin_chip");
                }
                else if (guildData.mReward_Type_4 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_ITEM)
                {
                    mItemIcon2 = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(guildData.mReward_Value_4));
                }

                // The count is converted whatever the type, so a NONE slot still displays its
                // count under the star icon.
                mCount1 = guildData.mReward_Count_3.ToString();
                mCount2 = guildData.mReward_Count_4.ToString();
            }
            else
            {
                if (guildData.mReward_Type_1 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_NONE)
                {
                    mItemIcon1 = TaiManager.Instance.GetInfo("ios_img_hubjoin_star");
                }
                else if (guildData.mReward_Type_1 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_GP)
                {
                    mItemIcon1 = TaiManager.Instance.GetInfo("ios_img_hubjoin_gp");
                }
                else if (guildData.mReward_Type_1 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_HEART)
                {
                    mItemIcon1 = TaiManager.Instance.GetInfo("ios_img_hubjoin_heart");
                }
                else if (guildData.mReward_Type_1 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_CHIP)
                {
                    mItemIcon1 = TaiManager.Instance.GetInfo("ios_img_hubjoin_chip");
                }
                else if (guildData.mReward_Type_1 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_ITEM)
                {
                    mItemIcon1 = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(guildData.mReward_Value_1));
                }

                if (guildData.mReward_Type_2 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_NONE)
                {
                    mItemIcon2 = TaiManager.Instance.GetInfo("ios_img_hubjoin_star");
                }
                else if (guildData.mReward_Type_2 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_GP)
                {
                    mItemIcon2 = TaiManager.Instance.GetInfo("ios_img_hubjoin_gp");
                }
                else if (guildData.mReward_Type_2 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_HEART)
                {
                    mItemIcon2 = TaiManager.Instance.GetInfo("ios_img_hubjoin_heart");
                }
                else if (guildData.mReward_Type_2 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_CHIP)
                {
                    mItemIcon2 = TaiManager.Instance.GetInfo("ios_img_hubjoin_chip");
                }
                else if (guildData.mReward_Type_2 == GUILDMATCH_REWARD_TYPE.REWARD_TYPE_ITEM)
                {
                    mItemIcon2 = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(guildData.mReward_Value_2));
                }

                mCount1 = guildData.mReward_Count_1.ToString();
                mCount2 = guildData.mReward_Count_2.ToString();
            }
        }

        // Title, description and rank caption are resolved once here; the rank is put into the
        // localized template wherever that template's format placeholder sits.
        mTitle = Singleton<GuildMatchMgr>.Instance.GetLeagueName(leagueID);
        mDesc1 = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1853", true);
        mRank = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207"), rank);

        // Builds one string in which each member's rank, nick and score are each wrapped in a pair
        // of markers (###4, ###8 and ###0). Each wrapped field is followed by a space, and each
        // member's group ends with seven spaces, so two members give two such groups back to back.
        // An empty list leaves the string empty.
        string tempString = string.Empty;
        for (int i = 0; i < Singleton<GuildMatchMgr>.Instance.mMemberLastRankList.Count; i++)
        {
            tempString += "###4";
            tempString += Singleton<GuildMatchMgr>.Instance.mMemberLastRankList[i].mRank;
            tempString += "###4 ";
            tempString += "###8";
            tempString += Singleton<GuildMatchMgr>.Instance.mMemberLastRankList[i].mNick;
            tempString += "###8 ";
            tempString += "###0";
            tempString += Singleton<GuildMatchMgr>.Instance.mMemberLastRankList[i].mScore;
            tempString += "###0       ";
        }

        // The scroll view sits top-centred 300 units down, in a 784 by 50 area, and receives the
        // string built above.
        new UI_ScrollTextView(this, TextureMgr.AlignOPT.CENTER_TOP, 0, 300, 784, 50, tempString, Color.white, false, 0.1f, false);

        

    }

    /// <summary>
    /// Claiming every point makes the popup modal over the whole screen.
    /// </summary>
    public override bool IsContains(Vector2 pos)
    {
        return true;
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));

        TextureMgr.Instance.DrawInfo(mBGImg, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(mSubBG, mRect.center.x, mRect.y + 10*SCALE, TextureMgr.AlignOPT.CENTER_TOP);

        // The two reward tiles at x 336 and 509 match the columns where the icons and counts are
        // drawn below.
        TextureMgr.Instance.DrawInfo(mScrollBG, mRect.x + 423 * SCALE, mRect.y + 309 * SCALE, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawInfo(mRewardBG, mRect.x + 336 * SCALE, mRect.y + 361 * SCALE, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawInfo(mRewardBG, mRect.x + 509 * SCALE, mRect.y + 361 * SCALE, TextureMgr.AlignOPT.CENTER_TOP);

        TextureMgr.Instance.DrawFont("font55", mRect.x + 541 * SCALE, mRect.y + 140 * SCALE, mRank, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
        // The emblem background and emblem share a centre and a 0.4 scale, so the emblem lies on
        // its background.
        TextureMgr.Instance.DrawInfo(mEmblemBG, new Vector2(mRect.x + 393 * SCALE, mRect.y + 238 * SCALE), new Vector2(0.4f, 0.4f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mEmblemImg, new Vector2(mRect.x + 393 * SCALE, mRect.y + 238 * SCALE), new Vector2(0.4f, 0.4f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mTrophyImg, mRect.x + 152 * SCALE, mRect.y + 167 * SCALE, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mItemIcon1, mRect.x + 336 * SCALE, mRect.y + 401 * SCALE, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mItemIcon2, mRect.x + 509 * SCALE, mRect.y + 401 * SCALE, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 336 * SCALE, mRect.y + 452 * SCALE, mCount1, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 509 * SCALE, mRect.y + 452 * SCALE, mCount2, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 41 * SCALE, mTitle, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
        // The guild name is queried each frame rather than cached with the other text.
        TextureMgr.Instance.DrawFont("font20", mRect.x + 467 * SCALE, mRect.y + 239 * SCALE, Singleton<GuildManager>.Instance.GetMyGuildName(), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f, true, -1, true);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 479 * SCALE, mDesc1, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
        base.Draw(mat);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        switch (args)
        {
            case "OK":
                // The reward request is sent before Destroy, so it goes out even though the popup
                // closes immediately.
                Singleton<CNetwork>.Instance.GAME_REQ_GUILD_MATCH_RECV_REWARD();
                Destroy();
                break;
            default:
                base.RunEvent(sender, args);
                break;
        }
    }

    #region [KeyEvent]
    /// <summary>
    /// Closing by key skips the receive-reward request that the OK button sends.
    /// </summary>
    public override bool OnKeyEvent(KeyEvent e)
    {
        switch (e.keyType)
        {
            case KeyEventType.BackKey_Up:
            case KeyEventType.GamepadButton0_Up:
                {
                    Destroy();
                    return true;
                }
        }

        return false;
    }

    #endregion
}
