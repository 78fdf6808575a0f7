/*
 * Draws the local player's own world-ranking row, for the current or the previous week, as a panel
 * anchored to the bottom of its parent, and opens that player's profile on touch. The constructor
 * picks the player record by week, sizes the control, loads avatar, icon and reward textures, and
 * finds the reward tier for the player's rank along with its count of real rewards. Draw paints a
 * partition background, then DrawPanel's rank, avatar, grade, level, flag, nickname, stat columns
 * and rewards, and calls the base draw last. DrawReward spreads the tier's rewards by that count,
 * and its second overload draws a single reward.
 */
using System;
using UnityEngine;

public class UI_WorldRankLadderMyInfo : GuiControl
{
    /// <summary>
    /// The week's record for the local player; when the manager has none, the constructor stops
    /// before setting anything else.
    /// </summary>
    WorldRankPlayerInfo m_Player;

    private TexInfo _texDefault;
    private TexInfo _texProfile;
    private TexInfo _texAvatar;
    private TexInfo _texNatinal;
    private TexInfo _texCourse;
    private TexInfo _texTrophy = TaiManager.Instance.GetInfo("ios_img_tour_ranking_trophy");
    /// <summary>
    /// Background image that Draw places at a fixed offset behind the stat columns; _texTrophy is
    /// the image for trophy rewards.
    /// </summary>
    private TexInfo m_PartitionBG = TaiManager.Instance.GetInfo("ios_img_ranking_bg_partition");

    /// <summary>
    /// Reward tier whose inclusive rank range contains the player's rank, or null when no tier
    /// matches; m_RewardCount counts its non-MAX entries.
    /// </summary>
    WorldRankRewardTitle m_Reward;

    int m_RewardCount;

    private int MAX_NICK_NAME_WIDTH = 140;
    /// <summary>
    /// Indexed by the reward type's integer value; only slots 0 to 3 are filled, and the star, GP,
    /// chip and heart branches of DrawReward rely on those types landing in a filled slot.
    /// </summary>
    private TexInfo[] REWARD_ICON = new TexInfo[10];

    private int mTrophyMax;

    private TexInfo m_IconTex;
    private bool mIsShowIcon;

    /// <summary>
    /// Badge images for ranks 1 to 3; DrawPanel selects one with rank minus 1, and mTrophyMax
    /// copies this array's length.
    /// </summary>
    static TexInfo[] mTrophyInfo = new TexInfo[3] { TaiManager.Instance.GetInfo("ios_img_main_ranking_rank1"),
                                              TaiManager.Instance.GetInfo("ios_img_main_ranking_rank2"),
                                              TaiManager.Instance.GetInfo("ios_img_main_ranking_rank3") };

    public UI_WorldRankLadderMyInfo(GuiControl parent, WORLDRANK_RANK_WEEK p_eWeek)
    {

        // The last-week value reads the manager's last-week record; any other week value reads the
        // current record.
        if (p_eWeek == WORLDRANK_RANK_WEEK.WORLDRANK_RANK_WEEK_LAST)
        {
            m_Player = Singleton<WorldRankManager>.Instance.LastWeekMyPlayer;
        }
        else
        {
            m_Player = Singleton<WorldRankManager>.Instance.MyPlayer;
        }

        if (m_Player == null)
        {
            // Without a record, the constructor logs and returns before Init, so the control's
            // parent and rect are never set up and no textures are loaded.
            Singleton<LogManager>.Instance.LogCrash(p_eWeek == WORLDRANK_RANK_WEEK.WORLDRANK_RANK_WEEK_LAST ? "My Player Info is null in Last Week." : "My Player Info is null");
            return;
        }


        OriginalInfo info = null;
        // The control's area is 905 by 70, offset 160 from the left at the parent's left-bottom
        // corner.
        info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_BOT, 160f, 0f, 905f, 70f);

        Init(parent, info);

    

        _texDefault = TaiManager.Instance.GetInfo("ios_img_myinfo_photo");
        _texProfile = TaiManager.Instance.GetInfo("ios_img_myinfo_profile_photoW");
        _texAvatar = HUB2.GetUserInfoFromWWW(m_Player.m_UID);

        mTrophyMax = mTrophyInfo.Length;
        REWARD_ICON[0] = TaiManager.Instance.GetInfo("ios_img_hubjoin_star");
        REWARD_ICON[1] = TaiManager.Instance.GetInfo("ios_img_hubjoin_gp");
        REWARD_ICON[2] = TaiManager.Instance.GetInfo("ios_img_hubjoin_chip");
        REWARD_ICON[3] = TaiManager.Instance.GetInfo("ios_img_hubjoin_heart");


        // The first tier satisfying m_MinRank <= rank <= m_MaxRank wins; for example, rank 7
        // matches a tier covering 4 to 10. If no tier matches, the result is null.
        m_Reward = Singleton<WorldRankManager>.Instance.RewardTitleList.Find(x => x.m_MinRank <= m_Player.m_iWorldRank && x.m_MaxRank >= m_Player.m_iWorldRank);


        m_RewardCount = 0;

        if (m_Reward != null)
        {
            foreach (WorldRankRewardBase.sRewardStruct tt in m_Reward.m_sReward)
            {
                if (tt.m_etype != gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX)
                {
                    m_RewardCount++;
                }
            }
        }
        // The icon manager's equipped icon takes precedence; only when it is null does the room
        // manager's equipped icon id decide. An index or id of 0 means no icon.
        if (Singleton<IconManager>.Instance.m_EquipedIconData != null)
        {
            mIsShowIcon = (Singleton<IconManager>.Instance.m_EquipedIconData.m_Index == 0) ? false : true;
        }
        else
        {
            mIsShowIcon = (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipIconId == 0) ? false : true;
        }

        if (mIsShowIcon == true)
        {
            if (Singleton<IconManager>.Instance.m_EquipedIconData != null)
            {
                IconData sdata = Singleton<IconManager>.Instance.GetIconData(Singleton<IconManager>.Instance.m_EquipedIconData.m_Index);
                if (sdata != null)
                {
                    m_IconTex = TaiManager.Instance.GetInfo(sdata.m_strIconImg);
                }
            }
            else
            {
                IconData sdata = Singleton<IconManager>.Instance.GetIconData(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipIconId);
                if (sdata != null)
                {
                    m_IconTex = TaiManager.Instance.GetInfo(sdata.m_strIconImg);
                }
            }
            // With an icon, the nickname limit becomes (125 + 40) * scale instead of (140 + 40) *
            // scale.
            MAX_NICK_NAME_WIDTH = 125;
        }
    }

    public override void Draw(Material mat)
    {

        float scale = TextureMgr.Instance.SCALE;

        // The partition background and the panel are both drawn before base.Draw.
        TextureMgr.Instance.DrawInfo(
        m_PartitionBG,
        mRect.x + 373f * scale,
        mRect.y + 10f * scale,
        TextureMgr.AlignOPT.LEFT_TOP);
        DrawPanel();

        base.Draw(mat);
    }

    public void DrawPanel()
    {

       
        float scale = TextureMgr.Instance.SCALE;


        // Ranks above 3 are drawn inside a 74 by 22 box that starts 14 units from the left, at the
        // row's mid-height.
        Rect _temp = new Rect(mRect.x + 14f * scale,
                            mRect.y + mRect.height * 0.5f,
                            74f * scale,
                            22f * scale);
        if (m_Player.m_iWorldRank > 3)
        {
            TextureMgr.Instance.DrawFont("font55",
                                        _temp,
                                        m_Player.m_iWorldRank.ToString(),
                                        new Color32(225, 225, 225, 225),
                                        TextureMgr.AlignOPT.CENTER_MID,
                                        -1,
                                        0.7f, true);
        }
        else if (m_Player.m_iWorldRank > 0 && m_Player.m_iWorldRank <= mTrophyMax)
        {
            // Ranks 1 to 3 show the badge at index rank - 1; rank 0 or below draws no rank at all.
            TextureMgr.Instance.DrawInfo(mTrophyInfo[(int)m_Player.m_iWorldRank - 1],
                                        mRect.x + 29f * scale,
                                        mRect.y + mRect.height * 0.5f,
                                        TextureMgr.AlignOPT.CENTER_MID);
        }



        // The default photo, then the frame when an avatar exists, then the avatar are drawn at
        // the same point, so later layers cover earlier ones.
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


        // The level text is drawn at the grade background's position, on top of it.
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



        string nationkey = null;
        // For the local player, the nation code comes from the room manager rather than the
        // ranking record; a null code falls back to "A1".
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
        // The icon is centered at (321 - 140 + 16) = 197 units. When the icon is shown, the name
        // starts at 181 + 40 = 221; otherwise it starts at 181.
        float name_x = 321f;
        float name_y = 40f;
        string nick = m_Player.m_strNick;
        // Trailing spaces are trimmed, then the nickname is shortened to fit (MAX_NICK_NAME_WIDTH
        // + 40) * scale, which is 165 units at scale 1 when an icon is shown.
        nick = CUtil.Instance.StringReduece("font30_Main", nick.TrimEnd(), (MAX_NICK_NAME_WIDTH + 40) * scale, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);
        float space = 0f;

        if (mIsShowIcon)
        {
            space = 40f;         
            TextureMgr.Instance.DrawInfo(m_IconTex, new Vector2(mRect.x + (name_x - 140f + 16f) * scale, mRect.center.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }

        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + (name_x - 140f + space) * scale, mRect.y + name_y * scale, nick, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f, true);

        // The stat columns sit at 422, 500 and 577 units, centered, and rank points are
        // right-aligned at 722.
        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + (name_x + 101f) * scale, mRect.center.y, m_Player.m_iParticipate.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);
        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + (name_x + 179f) * scale, mRect.center.y, m_Player.m_iToprank.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);
        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + (name_x + 256f) * scale, mRect.center.y, m_Player.m_iWinAmount.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);
        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + (name_x + 401f) * scale, mRect.center.y, m_Player.m_iRankPoint.ToString(), Color.white, TextureMgr.AlignOPT.RIGHT_MID, 0, 0.9f, true);

        // The reward origin is 735 units from the row's left edge, at the name's height.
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

        // Rewards are laid out by count, times scale: one at 79 (half of 158); two at 54 and 117;
        // three at 24, 81 and 138. Any other count keeps both offsets at zero, stacking the
        // rewards at the origin.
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

        if (m_Reward == null)
        {
            return;
        }

        foreach (WorldRankRewardBase.sRewardStruct tt in m_Reward.m_sReward)
        {
            if (tt.m_etype == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX)
            {
                continue;
            }
            // The offset steps forward only after a non-MAX entry is drawn.
            DrawReward(Offset.x + _firstoffset, Offset.y, tt.m_etype, tt.m_iValue, tt.m_iAmount);
            _firstoffset += _nextOffset;
        }
    }

    public void DrawReward(float fX, float fY, gs.WORLDRANK_REWARD_TYPE eType, int iValue, int iCount)
    {

        float scale = TextureMgr.Instance.SCALE;
        string tt = string.Empty;

        // A positive count becomes a label such as "x2"; zero or a negative count leaves the label
        // empty.
        if (iCount <= 0)
        {
            tt = string.Empty;
        }
        else
        {
            tt = string.Format("x{0}", iCount);
        }

        // Icons are drawn 11 units above fY with the count 18 units below; star and heart use
        // scale 0.52, GP and chip use 0.7.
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
        else if (eType != gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX)
        {
            ItemBase item = Singleton<ItemManager>.Instance.GetItem(iValue);

            if (item == null)
            {
                return;
            }

            
            TexInfo texinfo = TaiManager.Instance.GetInfo(item.m_strImageFile);          

            TextureMgr.Instance.DrawInfo(texinfo, fX, fY + -11f * scale, Vector2.one * 0.56f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", fX, fY + 18f * scale, tt, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f, true);
        }
    }


    /// <summary>
    /// Releasing a touch requests the profile by uid when a record exists, then passes the event to
    /// the base handler and returns its result.
    /// </summary>
    public override bool onTouchUp_1(Vector2 position)
    {
        if (null != m_Player)
        {
            Singleton<FriendsInfoManager>.Instance.RequestFriendInfo(m_Player.m_UID);
        }
        return base.onTouchUp_1(position);
    }
}
