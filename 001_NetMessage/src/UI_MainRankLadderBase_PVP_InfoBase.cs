/*
 * Draws one row of the PvP ladder ranking: trophy or rank number, avatar, grade and level, flag,
 * login id, grade emblem, ladder points and last week's reward items for that rank. The
 * constructor does every lookup once from the PvPRankData it is given. It picks the bar image and
 * trophy from the rank, the grade from ladder points and the rewards from the rank, and lays the
 * reward icons out in a row. Draw only reads these cached values each frame. A click opens the
 * player's info, by uid for an existing friend or through a temporary FriendData built from the
 * rank entry otherwise.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
///=====================================================================================================
///UI_MainRankLadderBase_PVP_InfoBase
///하나의 유저 정보 컨트롤(이 컨트롤은 0~2위 컨트롤들의 부모 컨트롤이다)
///=====================================================================================================
/// <summary>
/// 하나의 유저 정보 컨트롤(이 컨트롤은 0~2위 컨트롤들의 부모 컨트롤이다)
/// </summary>
public class UI_MainRankLadderBase_PVP_InfoBase : Gui2ImgBtn
{
    /// <summary>
    /// _texTrophy stays null for ranks above 3 unless the rank is within last week's winners; Draw
    /// then prints the rank number in its place.
    /// </summary>
    private TexInfo _texDefault, _texProfile, _texAvatar, _texNatinal, _texTrophy;
    /// <summary>
    /// The constructor replaces this default with its rankInfo argument.
    /// </summary>
    protected PvPRankData _mPvPRankInfo = new PvPRankData();

    /// <summary>
    /// mRewardItems keeps only rewards that resolved to a texture. mRewardSourceIndex holds, at the
    /// same position, that reward's index in mRankingReward.RewardItem, so counts can still be read
    /// after skipped entries.
    /// </summary>
    List<RewardItem> mRewardItems = new List<RewardItem>();
    List<int> mRewardSourceIndex = new List<int>();
    private TexInfo _texPartition = TaiManager.Instance.GetInfo("tour_ranking_title_can");
    public struct RewardItem
    {
        public TexInfo mTexinfo;
        public Vector2 mDrawScale;
    }
    /// <summary>
    /// Holds one position per kept reward, relative to the row; it stays empty when the rank has no
    /// reward.
    /// </summary>
    List<Vector2> mRankingRewardPos = new List<Vector2>();

    TexInfo mIconTex;
    /// <summary>
    /// True for any non-zero icon id, even when IconManager has no data for it and mIconTex stays
    /// null.
    /// </summary>
    bool mIsIconShow;
    VersusRankingReward mRankingReward;
    VersusGrade mGrade;

    public UI_MainRankLadderBase_PVP_InfoBase(GuiControl parent, PvPRankData rankInfo, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) : base(parent, "tour_ranking_title_bar_normal", "tour_ranking_title_bar_select2", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UI_RADIO_BUTTON)
    {
        _mPvPRankInfo = rankInfo;

        _texDefault = TaiManager.Instance.GetInfo("ios_img_myinfo_photo");
        _texProfile = TaiManager.Instance.GetInfo("ios_img_myinfo_profile_photoW");

        _texAvatar = HUB2.GetUserInfoFromWWW(_mPvPRankInfo._rankInfo.rankUserData.uId);

        _texNatinal = TaiManager.Instance.GetCountryFlag(_mPvPRankInfo._strNational);


        // The signed-in player's own row gets the select bar, matched by login id.
        if (CUtilPlugin.Instance.MakeString(_mPvPRankInfo._rankInfo.rankUserData.loginId) == Singleton<RoomManager>.Instance.MyPlayer.LoginID)
        {
            mImageName = TaiManager.Instance.GetInfo("tour_ranking_title_bar_select");
        }

        // The last-week winner bar is set after the self highlight, so it overrides it. Otherwise
        // ranks 1 to 3 get their own trophy; rank 2, for example, loads
        // ios_img_main_ranking_rank2.
        if (_mPvPRankInfo._rankInfo.pvpRankData.rank <= Singleton<PvPRankMgr>.Instance.LastWeekWinnerRank)
        {
            string lastWeekWinnerTrophyName = string.Format("ios_img_main_ranking_rank_win");
            _texTrophy = TaiManager.Instance.GetInfo(lastWeekWinnerTrophyName);
            mImageName = TaiManager.Instance.GetInfo("tour_ranking_title_bar_lastwin");


        }
        else if (_mPvPRankInfo._rankInfo.pvpRankData.rank <= 3)
        {
            string trophyName = string.Format("ios_img_main_ranking_rank{0}", _mPvPRankInfo._rankInfo.pvpRankData.rank);
            _texTrophy = TaiManager.Instance.GetInfo(trophyName);
        }
        if (_mPvPRankInfo != null && _mPvPRankInfo._rankInfo != null)
        {
            if (_mPvPRankInfo._rankInfo.rankUserData.iconId != 0)
            {
                mIsIconShow = true;
                if (Singleton<IconManager>.Instance.GetIconData(_mPvPRankInfo._rankInfo.rankUserData.iconId) != null)
                {
                    mIconTex = TaiManager.Instance.GetInfo(Singleton<IconManager>.Instance.GetIconData(_mPvPRankInfo._rankInfo.rankUserData.iconId).m_strIconImg);
                }
            }
            else
            {
                mIsIconShow = false;
            }
        }
        else
        {
            mIsIconShow = false;
        }




        // The grade comes from ladder points, not rank; Draw skips the emblem lookup when it is
        // null.
        mGrade = Singleton<PVPStreakInfoManager>.Instance.GetGradeIndex(_mPvPRankInfo._rankInfo.pvpRankData.ladderPoint);

        // A null result leaves both reward lists empty, so no reward icons are drawn.
        mRankingReward = Singleton<PVPStreakInfoManager>.Instance.GetRankingReward(_mPvPRankInfo._rankInfo.pvpRankData.rank,
            VersusRankingReward.eRewardCondition.REWARD_CONDITON_LAST_WEEK);

        if (mRankingReward != null)
        {
            List<Bounds> bounds = new List<Bounds>();

            for (int i = 0; i < mRankingReward.RewardItem.Count; i++)
            {
                TexInfo tex = CUtil.Instance.GetRewardTypeTex(mRankingReward.RewardItem[i].Type, mRankingReward.RewardItem[i].ItemID);
                // Rewards without a texture are skipped. With three rewards where the second has
                // none, mRewardItems holds two entries and mRewardSourceIndex is [0, 2].
                if (tex == null)
                {
                    continue;
                }
                RewardItem reward;
                reward = new RewardItem();
                reward.mTexinfo = tex;
                reward.mDrawScale = Singleton<PVPStreakInfoManager>.Instance.GetScale(mRankingReward.RewardItem[i].Type);
                // One bound is added per kept reward, in order, so the positions returned below
                // line up with mRewardItems by index.
                bounds.Add(CUtil.Instance.GetTexInfoToBounds(tex, reward.mDrawScale));
                mRewardItems.Add(reward);
                mRewardSourceIndex.Add(i);
            }
            // Draw adds a fixed row offset to each returned position; no position is computed
            // there.
            mRankingRewardPos = CUtil.Instance.GetUIReposition(bounds, CUtil.UISortType.ROWCENTER, new Vector2(0, 0));
        }
    }
    public override void Draw(Material mat)
    {
        float SCALE = TextureMgr.Instance.SCALE;
        float x = mRect.x, y = mRect.y, h = mRect.height;

        base.Draw(mat);
        // Three column separators are drawn at the row's mid-height, with x positions taken from
        // ValueTester.GetValue.
        TextureMgr.Instance.DrawInfo(_texPartition, mRect.x + ValueTester.GetValue(10, 400) * SCALE, (y + h * 0.5f)
                                                , TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawInfo(_texPartition, mRect.x + ValueTester.GetValue(11, 513) * SCALE, (y + h * 0.5f)
                                                , TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawInfo(_texPartition, mRect.x + ValueTester.GetValue(12, 654) * SCALE, (y + h * 0.5f)
                                                , TextureMgr.AlignOPT.CENTER_MID);

        // Rows with a trophy show the image; other rows print the rank number in its place.
        if (_texTrophy != null)
        {
            TextureMgr.Instance.DrawInfo(_texTrophy, x + 29 * SCALE, y + h * 0.5f
                                               , TextureMgr.AlignOPT.CENTER_MID);
        }
        else
        {
            TextureMgr.Instance.DrawFont(
                "font55"
                , mRect.x + 28 * SCALE, mRect.y + mRect.height * 0.5f
                , _mPvPRankInfo._rankInfo.pvpRankData.rank.ToString()
                , new Color32(225, 225, 225, 225)
                , TextureMgr.AlignOPT.CENTER_MID, -1, 0.7f);
        }


        // The default photo is always drawn, the profile frame only when an avatar texture exists,
        // and then the avatar on top at the same point.
        TextureMgr.Instance.DrawInfo(_texDefault, new Vector2(x + 90 * SCALE, (y + h * 0.5f)), Vector2.one * 0.6f, Color.white
                                                , TextureMgr.AlignOPT.CENTER_MID);

        if (_texAvatar != null)
        {
            TextureMgr.Instance.DrawInfo(_texProfile,
            new Vector2(x + 90 * SCALE, (y + h * 0.5f)),
            Vector2.one * 0.6f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }

        TextureMgr.Instance.DrawInfo(_texAvatar,
        new Vector2(x + 90 * SCALE, (y + h * 0.5f)),
        Vector2.one * 0.6f, Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // The grade background and level text share a point at 80% of the row height, below the
        // avatar's center.
        TexInfo gradeBGinfo = TextureMgr.Instance.GetGradeRankingBG((NetMessage.eCHAR_GRADE)_mPvPRankInfo._rankInfo.rankUserData.grade);
        if (gradeBGinfo != null)
        {
            TextureMgr.Instance.DrawInfo(gradeBGinfo, new Vector2(mRect.x + 60 * SCALE, mRect.y + mRect.height * 0.8f), Vector2.one,
                Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }

        TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + 60 * SCALE, mRect.y + mRect.height * 0.8f,
            _mPvPRankInfo._rankInfo.rankUserData.level.ToString(),
            gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);

        TextureMgr.Instance.DrawInfo(_texNatinal,
        new Vector2(x + 155 * SCALE, (y + h * 0.5f)),
        new Vector2(0.395f, 0.395f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        string loginId = new string(_mPvPRankInfo._rankInfo.rankUserData.loginId);
        // When the icon shows, the id text moves 35 units right to clear it, starting at 217 units
        // instead of 182.
        float iconOffset = 0;
        if (mIsIconShow)
        {
            iconOffset = 35.0f;
            TextureMgr.Instance.DrawInfo(mIconTex,
            new Vector2(x + 196 * SCALE, (y + h * 0.5f)),
            new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }


        TextureMgr.Instance.DrawFont("font30_Main",
            mRect.x + 182 * SCALE + (iconOffset) * SCALE, mRect.y + mRect.height * 0.5f,
            loginId, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);

        // This is the same winner test as in the constructor, so rows with the winner trophy also
        // get this label.
        if (_mPvPRankInfo._rankInfo.pvpRankData.rank <= Singleton<PvPRankMgr>.Instance.LastWeekWinnerRank)
        {
            string endLastSeasonString = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_942");
            TextureMgr.Instance.DrawFont("font30",
            mRect.x + 800 * SCALE, mRect.y + mRect.height * 0.5f,
            endLastSeasonString.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        }

        //계급장 이미지 리소스가 따로 갈릴 수 있으니 체크 후 뿌려
        TexInfo iconInfo = mGrade != null ? TaiManager.Instance.GetInfo(mGrade.m_strImgGradeEmblem) : null;

        TextureMgr.Instance.DrawInfo(iconInfo,
                new Vector2(mRect.x + ValueTester.GetValue(14, 459) * SCALE, mRect.y + mRect.height * 0.5f),
                Vector2.one * 0.4f, Color.white, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font20",
                mRect.x + ValueTester.GetValue(15, 580) * SCALE,
                mRect.y + mRect.height * 0.5f,
                  _mPvPRankInfo._rankInfo.pvpRankData.ladderPoint.ToString(),
                  Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.2f);

        // Each icon sits 35 units below its laid-out position and its count 60 units below. The
        // count is read through mRewardSourceIndex so it matches the icon after skips: source
        // index 2 with a count of 5 shows x5.
        for (int i = 0; i < mRewardItems.Count; i++)
        {
            TextureMgr.Instance.DrawInfo(mRewardItems[i].mTexinfo,
            new Vector2(
                mRect.x + mRankingRewardPos[i].x + ValueTester.GetValue(16, 755) * GuiControl.SCALE,
                mRect.y + mRankingRewardPos[i].y + 35.0f * GuiControl.SCALE),
                mRewardItems[i].mDrawScale, Color.white, TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawFont("font20",
             mRect.x + mRankingRewardPos[i].x + ValueTester.GetValue(16, 755) * GuiControl.SCALE,
             mRect.y + mRankingRewardPos[i].y + 60.0f * GuiControl.SCALE,
                string.Format("x{0}", mRankingReward.RewardItem[mRewardSourceIndex[i]].RewardCount),
                Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        }
    }
    /// <summary>
    /// The base click runs first. For a non-friend, a FriendData is filled from the rank entry with
    /// an empty FriendRankData; an existing friend is requested by uid only.
    /// </summary>
    public override void ClickAction()
    {
        base.ClickAction();

        if (_mPvPRankInfo != null && _mPvPRankInfo._rankInfo != null)
        {
            if (Singleton<FriendManager>.Instance.GetMyFriend(_mPvPRankInfo._rankInfo.rankUserData.uId) == null)
            {
                FriendData _friend = new FriendData();
                _friend.uid = _mPvPRankInfo._rankInfo.rankUserData.uId;
                _friend.strUserNick = CUtilPlugin.Instance.MakeString(_mPvPRankInfo._rankInfo.rankUserData.loginId);
                _friend.strNatinalCode = _mPvPRankInfo._strNational;
                _friend.nUserLevel = _mPvPRankInfo._rankInfo.rankUserData.level;
                _friend.eGrade = (NetMessage.eCHAR_GRADE)_mPvPRankInfo._rankInfo.rankUserData.grade;
                _friend.rankInfo = new FriendRankData();
                _friend.m_nIconId = _mPvPRankInfo._rankInfo.rankUserData.iconId;
                Singleton<FriendsInfoManager>.Instance.RequestFriendInfo(_friend);
            }
            else
            {
                Singleton<FriendsInfoManager>.Instance.RequestFriendInfo(_mPvPRankInfo._rankInfo.rankUserData.uId);
            }
        }
    }
}
