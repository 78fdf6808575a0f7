/*
 * Draws one row of the world-ranking ladder as a clickable button for a given ranked player, and
 * opens that player's profile when the row is clicked. The constructor resolves everything that
 * does not change per frame: the background for the local player's own row, the avatar and icon
 * textures, the reward tier that matches the player's rank and how many real rewards that tier
 * holds. Draw paints the button background through the base class, then DrawPanel lays out rank,
 * avatar, grade, level, flag, nickname, stat columns and rewards at fixed offsets multiplied by
 * the texture scale. The first DrawReward spreads the tier's rewards using the count found in the
 * constructor, and the second overload draws a single reward.
 */
using System;
using UnityEngine;


public class UI_WorldRankLadderInfoBase : Gui2ImgBtn
{
    /// <summary>
    /// Ranked player shown by this row; it is assigned only when the constructor receives a
    /// non-null player, and ClickAction does nothing while it is null.
    /// </summary>
    protected WorldRankPlayerInfo m_Player;

    protected TexInfo _texDefault;
    protected TexInfo _texProfile;
    protected TexInfo _texAvatar;
    protected TexInfo _texNatinal;
    protected TexInfo _texCourse;
    /// <summary>
    /// Separator image that DrawPanel draws between the stat columns; _texTrophy is the image for
    /// trophy rewards, and mMyBgName replaces the background on the local player's own row.
    /// </summary>
    protected TexInfo _texPartition = TaiManager.Instance.GetInfo("tour_ranking_title_can");
    protected TexInfo _texTrophy = TaiManager.Instance.GetInfo("ios_img_tour_ranking_trophy");
    protected TexInfo mMyBgName = TaiManager.Instance.GetInfo("world_ranking_listbg02");

    /// <summary>
    /// Reward tier whose inclusive rank range contains the player's rank, or null when no tier
    /// matches; m_RewardCount holds how many of its entries are real rewards.
    /// </summary>
    protected WorldRankRewardTitle m_Reward = null;

    protected int m_RewardCount = 0;

    /// <summary>
    /// Nickname width before scaling; DrawPanel truncates the nickname to this value plus 40, and
    /// the constructor lowers it to 105 when an icon is shown so the name leaves room for it.
    /// </summary>
    protected int MAX_NICK_NAME_WIDTH = 140;
    /// <summary>
    /// Indexed by the reward type's integer value; the constructor fills only slots 0 to 3, so the
    /// star, GP, chip and heart branches of DrawReward rely on those types casting to a filled
    /// slot.
    /// </summary>
    protected TexInfo[] REWARD_ICON = new TexInfo[10];

    protected int mTrophyMax = 0;

    /// <summary>
    /// Badge images for ranks 1 to 3, shared by every row; DrawPanel indexes them with rank minus
    /// 1, so rank 2 selects the second entry, and mTrophyMax is copied from this array's length.
    /// </summary>
    protected static TexInfo[] mTrophyInfo = new TexInfo[3] { TaiManager.Instance.GetInfo("ios_img_main_ranking_rank1"),
                                              TaiManager.Instance.GetInfo("ios_img_main_ranking_rank2"),
                                              TaiManager.Instance.GetInfo("ios_img_main_ranking_rank3") };

    /// <summary>
    /// Equipped icon texture; it is set only when the player has a nonzero icon id and the icon
    /// manager returns data for that id.
    /// </summary>
    private TexInfo mIconTex = null;
    private bool mIsShowIcon;


    public UI_WorldRankLadderInfoBase(GuiControl parent, WorldRankPlayerInfo p_Player) :
        base(
            parent,
            "world_ranking_listbg01",
            "world_ranking_listbg01",
            TextureMgr.AlignOPT.LEFT_TOP,
            0,
            0,
            ConstEHeader.EHTYPE.EHTYPE_171,
            1f)
    {
        // Without a player, the constructor reports through a message box and returns before any
        // texture, reward or icon setup, which leaves m_Player null.
        if (null == p_Player)
        {

            CUtil.Instance.CreateMessageBoxOK("Play is null", ConstEHeader.EHTYPE.EHTYPE_171);
            return;
        }

        m_Player = p_Player;

        // The local player's own row uses a different background image for both the normal and the
        // pressed state.
        if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId == m_Player.m_UID)
        {
            mImageName = mMyBgName;
            mDownImageName = mMyBgName;
        }

        _texDefault = TaiManager.Instance.GetInfo("ios_img_myinfo_photo");
        _texProfile = TaiManager.Instance.GetInfo("ios_img_myinfo_profile_photoW");
        // Avatar texture fetched by uid; DrawPanel uses whether it is null to decide whether to
        // draw the profile frame.
        _texAvatar = HUB2.GetUserInfoFromWWW(p_Player.m_UID);

        mTrophyMax = mTrophyInfo.Length;
        REWARD_ICON[0] = TaiManager.Instance.GetInfo("ios_img_hubjoin_star");
        REWARD_ICON[1] = TaiManager.Instance.GetInfo("ios_img_hubjoin_gp");
        REWARD_ICON[2] = TaiManager.Instance.GetInfo("ios_img_hubjoin_chip");
        REWARD_ICON[3] = TaiManager.Instance.GetInfo("ios_img_hubjoin_heart");

        // List.Find returns the first tier with m_MinRank <= rank <= m_MaxRank, so rank 15 matches
        // a tier covering 11 to 20, and overlapping tiers resolve to the earlier entry; no match
        // gives null.
        m_Reward = Singleton<WorldRankManager>.Instance.RewardTitleList.Find(x => x.m_MinRank <= p_Player.m_iWorldRank && x.m_MaxRank >= p_Player.m_iWorldRank);

        m_RewardCount = 0;

        if (null != m_Reward)
        {
            foreach (WorldRankRewardBase.sRewardStruct tt in m_Reward.m_sReward)
            {
                // REWARD_TYPE_MAX marks an unused reward slot and is not counted, so the count
                // equals the number of entries that DrawReward lays out.
                if (tt.m_etype != gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX)
                {
                    m_RewardCount++;
                }
            }
        }

        if(m_Player != null)
        {
            // An icon id of zero means no icon; any other id shows one and narrows the nickname
            // area.
            mIsShowIcon = (p_Player.m_nIconId == 0) ? false : true;
        }
              

        if (mIsShowIcon == true)
        {
            IconData sdata = Singleton<IconManager>.Instance.GetIconData(p_Player.m_nIconId);
            if (sdata != null)
            {
                mIconTex = TaiManager.Instance.GetInfo(sdata.m_strIconImg);
            }
            // The nickname limit becomes (105 + 40) * scale instead of (140 + 40) * scale, which
            // makes room for the icon drawn before the name.
            MAX_NICK_NAME_WIDTH = 105;
        }
    }

    public override void ClickAction()
    {
        if (null != m_Player)
        {

            // If the player is not already a friend, a FriendData is built from the ranking row so
            // the request carries nickname, nation, level, grade and icon; a known friend is
            // requested by uid alone.
            FriendData _data = Singleton<FriendManager>.Instance.GetMyFriend(m_Player.m_UID);

            if (null == _data)
            {
                _data = new FriendData();
                _data.uid = m_Player.m_UID;
                _data.strUserNick = m_Player.m_strNick;
                _data.strNatinalCode = m_Player.m_strNational;
                _data.nUserLevel = m_Player.m_byLevel;
                _data.eGrade = m_Player.m_eGrade;
                _data.rankInfo = new FriendRankData();
                _data.m_nIconId = m_Player.m_nIconId;

                Singleton<FriendsInfoManager>.Instance.RequestFriendInfo(_data);
            }
            else
            {
                Singleton<FriendsInfoManager>.Instance.RequestFriendInfo(m_Player.m_UID);
            }
        }
    }

    public override void Draw(Material mat)
    {
        // The base background is drawn first so the panel content lands on top of it.
        base.Draw(mat);


        DrawPanel();
    }

    public void DrawPanel()
    {

       
        float scale = TextureMgr.Instance.SCALE;

        // Ranks above 3 show as a number, ranks 1 to 3 show the badge at index rank - 1, and rank
        // 0 or below draws nothing here.
        if (m_Player.m_iWorldRank > 3)
        {
            TextureMgr.Instance.DrawFont("font55",
                                        mRect.x + 28f * scale, mRect.y + mRect.height * 0.5f,
                                        m_Player.m_iWorldRank.ToString(),
                                        new Color32(225, 225, 225, 225),
                                        TextureMgr.AlignOPT.CENTER_MID,
                                            -1,
                                            0.7f, true);
        }
        else if (m_Player.m_iWorldRank > 0 && m_Player.m_iWorldRank <= mTrophyMax)
        {
            TextureMgr.Instance.DrawInfo(mTrophyInfo[(int)m_Player.m_iWorldRank - 1],
                                        mRect.x + 29f * scale,
                                        mRect.y + mRect.height * 0.5f,
                                        TextureMgr.AlignOPT.CENTER_MID);
        }

        // Tied players get a localized marker above the rank.
        if (m_Player.m_bTie)
        {
            TextureMgr.Instance.DrawFont("font20OutLine",
                                        mRect.x + ValueTester.GetValue(10, 51) * scale, mRect.y + ValueTester.GetValue(11, 20) * scale,
                                        Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_T", true), Color.white,
                                        TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);
        }

        

        // The default photo, then the profile frame when an avatar exists, then the avatar itself
        // are drawn at the same point and scale, so each later layer covers the earlier ones.
        TextureMgr.Instance.DrawInfo(_texDefault,
                                    new Vector2(mRect.x + 90f * scale,
                                                mRect.y + mRect.height * 0.5f),
                                    new Vector2(0.6f, 0.6f),
                                    Color.white,
                                    TextureMgr.AlignOPT.CENTER_MID);

        if (null != _texAvatar)
        {
            TextureMgr.Instance.DrawInfo(_texProfile,
                                        new Vector2(mRect.x + 90f * scale,
                                                    mRect.y + mRect.height * 0.5f),
                                        new Vector2(0.6f, 0.6f),
                                        Color.white,
                                        TextureMgr.AlignOPT.CENTER_MID);
        }

        TextureMgr.Instance.DrawInfo(	_texAvatar, 								new Vector2(mRect.x + 90f * scale, 								mRect.y + mRect.height * 0.5f),													new Vector2(0.6f, 0.6f), 		Color.white, 							TextureMgr.AlignOPT.CENTER_MID); 


        // The grade background sits at the same point as the level text drawn after it, so the
        // level number appears on top of the grade badge.
        TexInfo _txt = TextureMgr.Instance.GetGradeRankingBG(m_Player.m_eGrade); 
        
        if(null != _txt)
        {
            TextureMgr.Instance.DrawInfo(_txt, 
                                        new Vector2(mRect.x + 60f * scale, 
                                                    mRect.y + mRect.height * 0.8f), 
                                        new Vector2(1f, 1f), 
                                        Color.white, 
                                        TextureMgr.AlignOPT.CENTER_MID);
        }

        TextureMgr.Instance.DrawFont("font20OutLine",
                                     mRect.x + 60f * scale, mRect.y + mRect.height * 0.8f,
                                     m_Player.m_byLevel.ToString(),
                                     gs.gsColor.Orange,
                                     TextureMgr.AlignOPT.CENTER_MID,
                                     0, 1f, true
                                     );



        // The local player's own row takes the nation code from the room manager's current player
        // rather than from the ranking data; a null code falls back to "A1" so the flag lookup
        // still receives a key.
        string nationkey = null;
        if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId == m_Player.m_UID)
        {
            nationkey = Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode;
        }
        else
        {
            nationkey = m_Player.m_strNational;
        }

        if (nationkey == null)
        {
            nationkey = "A1";
        }

        TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetCountryFlag(nationkey),
                                        new Vector2(mRect.x + 154f * scale,
                                                    mRect.y + 38f * GuiControl.SCALE),
                                        new Vector2(0.395f, 0.395f),
                                        Color.white,
                                        TextureMgr.AlignOPT.CENTER_MID);
        // The name starts at (321 - 140 + space) * scale: 181 units without an icon, and 218 with
        // one, because space becomes 37 and the icon is centered at 196.
        float name_x = 321f;
        float name_y = 40f;
        string nick = m_Player.m_strNick;
        // Trailing spaces are trimmed before the nickname is shortened to fit (MAX_NICK_NAME_WIDTH
        // + 40) * scale, for example 180 units at scale 1 when no icon is shown.
        nick = CUtil.Instance.StringReduece("font30_Main", nick.TrimEnd(), (MAX_NICK_NAME_WIDTH + 40) * scale, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);
        float space = 0f;

        if (mIsShowIcon)
        {
            space = 37f;
            TextureMgr.Instance.DrawInfo(mIconTex, new Vector2(mRect.x + 196f * scale, mRect.center.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }

        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + (name_x - 140f + space) * scale, mRect.y + name_y * scale, nick, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f, true);

        // The stat columns sit at name_x plus 101, 179 and 256 units (422, 500 and 577), all
        // centered; rank points are right-aligned at 722.
        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + (name_x + 101f) * scale, mRect.center.y, m_Player.m_iParticipate.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);
        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + (name_x + 179f) * scale, mRect.center.y, m_Player.m_iToprank.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);
        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + (name_x + 256f) * scale, mRect.center.y, m_Player.m_iWinAmount.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);
        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + (name_x + 401f) * scale, mRect.center.y, m_Player.m_iRankPoint.ToString(), Color.white, TextureMgr.AlignOPT.RIGHT_MID, 0, 0.9f, true);
        // The separators at five x positions are drawn only when the player's icon id equals 1.
        if (m_Player.m_nIconId == 1)
        {
            TextureMgr.Instance.DrawInfo(_texPartition, mRect.x + 386f * scale, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawInfo(_texPartition, mRect.x + 463f * scale, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawInfo(_texPartition, mRect.x + 542f * scale, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawInfo(_texPartition, mRect.x + 621f * scale, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawInfo(_texPartition, mRect.x + 735f * scale, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);

        }
        // The reward area origin is (321 + 414) * scale = 735 units from the row's left edge, at
        // the same height as the name.
        DrawReward(m_Player.m_iWorldRank, new Vector2(mRect.x + (name_x + 414f) * scale, mRect.y + name_y * scale));
    }

    public void DrawReward(double ranking, Vector2 Offset)
    {
        float scale = TextureMgr.Instance.SCALE;
        float rewardsize = 158f * scale;
        float _firstoffset = 0f;
        float _nextOffset = 0f;

        // Rank 0 means the player is unranked, so no rewards are drawn.
        if (ranking == 0)
        {
            return;
        }

        // Layout by the number of real rewards, in units times scale: one reward sits at 158 / 2 =
        // 79; two sit at 54 and 117; three sit at 24, 81 and 138. Any other count leaves both
        // offsets at zero, so every reward is drawn at the origin.
        if (m_RewardCount == 1)
        {
            _firstoffset = rewardsize / 2;
        }
        else if (m_RewardCount == 2)
        {
            _firstoffset = 54f * scale;
            _nextOffset = 63f * scale;

        }
        else if (m_RewardCount == 3)
        {
            _firstoffset = 24f * scale;
            _nextOffset = 57f * scale;
        }

        if (null == m_Reward)
        {
            return;
        }

        foreach (WorldRankRewardBase.sRewardStruct tt in m_Reward.m_sReward)
        {
            if (tt.m_etype == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX)
            {
                continue;
            }
            // The offset advances only after a non-MAX entry, which keeps the drawn rewards evenly
            // spaced.
            DrawReward(Offset.x + _firstoffset, Offset.y, tt.m_etype, tt.m_iValue, tt.m_iAmount);
            _firstoffset += _nextOffset;
        }
    }

    public void DrawReward(float fX, float fY, gs.WORLDRANK_REWARD_TYPE eType, int iValue, int iCount)
    {

        float scale = TextureMgr.Instance.SCALE;
        string tt = string.Empty;

        // The count label reads "x3" for a count of 3, and is empty for zero or a negative count.
        if (iCount <= 0)
        {
            tt = string.Empty;
        }
        else
        {
            tt = string.Format("x{0}", iCount);
        }

        // Icons are drawn 11 units above fY with the count 18 units below it; star and heart icons
        // are scaled to 0.52, and GP and chip icons to 0.7.
        if (eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_STAR || eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_HEART)
        {
            TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)eType], fX, fY + -11f * scale, Vector2.one * 0.52f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", fX, fY + 18f * scale, tt, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f, true);
        }
        else if (eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_GP || eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_CHIP)
        {
            TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)eType], fX, fY + -11f * scale, Vector2.one * 0.7f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", fX, fY + 18f * scale, tt, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f, true);
        }
        else if (eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_TROPHY)
        {
            // The trophy is centered on fY at scale 0.81, with no count label.
            TextureMgr.Instance.DrawInfo(_texTrophy, fX, fY, Vector2.one * 0.81f, Color.white, TextureMgr.AlignOPT.CENTER_MID);

        }
        else if (eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_PACKAGE)
        {

            // For package rewards, iValue is a goods id and the image comes from the item that the
            // goods wraps; if either lookup fails, nothing is drawn for this reward.
            GoodsBase pGoods = Singleton<GoodsManager>.Instance.GetGoods(iValue);

            if (null == pGoods)
            {
                return;
            }

            ItemBase item = Singleton<ItemManager>.Instance.GetItem(pGoods.m_Item.m_iID);

            if (null == item)
            {
                return;
            }

            TexInfo texinfo = TaiManager.Instance.GetInfo(item.m_strImageFile);

            TextureMgr.Instance.DrawInfo(texinfo, fX, fY + -11f * scale, Vector2.one * 0.56f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", fX, fY + 18f * scale, tt, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f, true);

        }
        else if (eType != gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX)
        {

            // Any remaining non-MAX type uses iValue directly as an item id, and a missing item
            // draws nothing.
            ItemBase item = Singleton<ItemManager>.Instance.GetItem(iValue);

            if (null == item)
            {
                return;
            }

            TexInfo texinfo = TaiManager.Instance.GetInfo(item.m_strImageFile);

            TextureMgr.Instance.DrawInfo(texinfo, fX, fY + -11f * scale, Vector2.one * 0.56f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", fX, fY + 18f * scale, tt, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f, true);
        }
    }
}
