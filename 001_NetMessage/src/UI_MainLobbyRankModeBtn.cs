/*
 * A lobby ranking button that rotates through ranking modes on a timer and opens the matching
 * ranking screen when tapped. Update advances m_eState every m_rotateSeconds (default 7) on
 * TimeManager's clock, wraps it to MAIN_RANKING_PVP when it reaches m_iStateMax, and calls
 * Refresh. Each frame it also scans the friend ranking list and latches m_bFriendCongratulate once
 * any friend shows a received or sent congratulation. The button creates a hidden sibling
 * UI_MainLobbyFriendGP. The CalMyRank helpers compute m_iRank per mode, with -1 meaning no rank.
 * ClickAction sends guests to the hub join window; for everyone else it clears the canvas, marks
 * main ranking, and dispatches on the current mode.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using NetMessage;

public class UI_MainLobbyRankModeBtn : Gui2ImgBtn
{

    private DateTime m_CurrentTime = DateTime.MinValue;
    private Int32 m_rotateSeconds = Int32.MinValue;

    private string m_strRank = string.Empty;
    private int m_iRank = -1;
    private string m_strTitle = string.Empty;

    private int m_iRankFR = 0;
    private bool m_bFriendCongratulate;
    private bool m_bFriendSendCongratulate;

    private int m_iStateMax = 3;
    private MainRankActionMgr.eState m_eState;
    private UI_MainLobbyFriendGP m_UI_MainLobbyFriendGP;


    public UI_MainLobbyRankModeBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int mTime = 7, MainRankActionMgr.eState eState = MainRankActionMgr.eState.MAIN_RANKING_PVP)
        : base(parent, "ios_lobby_new_rank_off", "ios_lobby_new_rank_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.MainRank2)
    {
        m_eState = eState;
        m_CurrentTime = Singleton<TimeManager>.Instance.GetCurrentTime();
        m_rotateSeconds = mTime;

        // The panel is added to the parent, not to this button. Its margin is the button width
        // converted back to unscaled units plus 10 to the right, and 60 below.
        m_UI_MainLobbyFriendGP = new UI_MainLobbyFriendGP(parent, alignOpt, marginx + ControlRt.width / TextureMgr.Instance.SCALE + 10, marginy + 60);
        m_UI_MainLobbyFriendGP.Hide();

        Refresh();
    }

    public override void Refresh()
    {
        base.Refresh();

      
    }

	
        public override void Draw(Material mat)
        {
            base.Draw(mat);

            float scale = TextureMgr.Instance.SCALE;

			TextureMgr.Instance.DrawFont("font20", mRect.x + 10f * SCALE, mRect.y + 3f * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1891"), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f);
        
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        TimeSpan imsi = Singleton<TimeManager>.Instance.GetCurrentTime() - m_CurrentTime;

        CheckFriendGP();

        // With a 7-second period, the state advances on the first frame 7 or more seconds after
        // the last change. The timer then restarts from that frame, so a late frame pushes later
        // rotations back.
        if (m_rotateSeconds <= imsi.TotalSeconds)
        {
            ++m_eState;
            if (m_eState == (MainRankActionMgr.eState)m_iStateMax)
                m_eState = MainRankActionMgr.eState.MAIN_RANKING_PVP;

            Refresh();

            m_CurrentTime = Singleton<TimeManager>.Instance.GetCurrentTime();
        }
    }

    public void CheckFriendGP()
    {
        List<FriendData> pList = Singleton<FriendManager>.Instance.GetMyFriendsForRank();
        // The scan is skipped when the list holds at most one entry or the flag is already
        // latched. Nothing in this class clears the flag.
        if (pList.Count <= 1 || m_bFriendCongratulate == true)
        {
            return;
        }

        for (int ii = 0; ii < pList.Count; ++ii)
        {
            FriendData friend = pList[ii];

            if (friend != null)
            {
                // The player's own entry is recognised by nickname and skipped.
                if (friend.strUserNick == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
                    continue;

                // Friends listed in DeletedFriendMgr are ignored.
                if (Singleton<DeletedFriendMgr>.Instance.Contains(friend.uid) == false)
                {
                    if (m_bFriendCongratulate == false)
                    {
                        if (IsCheckCongratulate(friend) == true || IsCheckSendCongratulate(friend) == true)
                        {
                            m_bFriendCongratulate = true;
                        }
                    }
                }


            }
        }
    }

    public void CalMyRankTour()
    {
        // When there is no trial for the current grade, the trial for eCHAR_M is used instead. A
        // TP of 0 counts as unranked.
        TourTrial pkTrial = Singleton<TourManager>.Instance.GetTrial(Singleton<TourManager>.Instance.m_eCurGrade);

        if (pkTrial == null)
            pkTrial = Singleton<TourManager>.Instance.GetTrial(NetMessage.eCHAR_GRADE.eCHAR_M);

        if (pkTrial == null || pkTrial.m_kMyRank == null || pkTrial.m_kMyRank.m_iTP == 0)
        {
            m_iRank = -1;
            return;
        }
        else
        {
            m_iRank = pkTrial.m_kMyRank.m_iRank;
        }
    }

    public void CalMyRankWC()
    {
        // Both PlayerRate and PlayerList must be nonempty, and a world rank of 0 means unranked.
        if (Singleton<WorldRankManager>.Instance.PlayerRate.Count > 0
            && Singleton<WorldRankManager>.Instance.PlayerList.Count > 0)
        {
            m_iRank = Mathf.FloorToInt((float)Singleton<WorldRankManager>.Instance.MyPlayer.m_iWorldRank);
            if (Singleton<WorldRankManager>.Instance.MyPlayer.m_iWorldRank == 0)
                m_iRank = -1;
        }
        else m_iRank = -1;
    }

    public void CalMyRankPVP()
    {
        m_iRank = Singleton<PvPRankMgr>.Instance.MyPvPRankInfo._nMyRank;

        // A PvP rank of 0 means unranked.
        if (Singleton<PvPRankMgr>.Instance.MyPvPRankInfo._nMyRank == 0)
            m_iRank = -1;
    }

    public void CalMyRankFR()
    {
        m_iRank = -1;

        List<FriendData> pList = Singleton<FriendManager>.Instance.GetMyFriendsForRank();
        // With fewer than two entries, no friend rank exists and m_iRank stays -1.
        if (pList.Count <= 1)
        {
            return;
        }
        int rank = 0;
        int friendRank = 1;
        // Walks the list in order, numbering non-deleted friends 1, 2, 3 and writing each number
        // back into FriendData.rank. The player's position is the counter before it increments.
        // For example, [A, deleted B, me] gives A=1 and me=2, while B keeps its old rank. If the
        // player's nickname is not found, m_iRankFR keeps its previous value, which is 0 at first.
        while (rank < pList.Count)
        {
            FriendData friend = pList[rank];

            if (friend != null)
            {
                if (friend.strUserNick == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
                {
                    m_iRankFR = friendRank;
                }

                //삭제 되었다면 순위를 올려주지 않는다
                if (Singleton<DeletedFriendMgr>.Instance.Contains(friend.uid) == false)
                {
                    friend.rank = friendRank++;
                }
            }
            rank++;
        }

        m_iRank = m_iRankFR;
    }

    public void CalSupportRank()
    {
        m_iRank = -1;
        if (Singleton<SupportSystemManager>.Instance.RankInfo == null)
        {
            return;
        }

        // The first sponsorship entry whose hubUid matches the player's uId supplies the rank.
        foreach (SponsorshipRankingInfo ranking in Singleton<SupportSystemManager>.Instance.RankInfo.sponsorshipRanks)
        {
            if (ranking.hubUid == Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId)
            {
                m_iRank = ranking.rank;
                break;
            }
        }

    }

    public bool IsCheckCongratulate(FriendData pFriend)
    {
        if (pFriend.strUserNick == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
            return false;

        // Any nonzero received-congratulation count counts as a congratulation.
        if (pFriend.nRecvCongratulate != 0)
            return true;

        return false;
    }

    public bool IsCheckSendCongratulate(FriendData pFriend)
    {
        if (pFriend.strUserNick == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
            return false;

        // 칭찬을 보냈는지
        if (Singleton<FriendManager>.Instance.GetMyFriends.ContainsKey(pFriend.uid) == false)
            return false;

        // Returns true when any value in the friend's sent-congratulation dictionary is one of the
        // six congratulation gallery categories. The loop keeps running after a match, but the
        // result stays true.
        Dictionary<int, int>.Enumerator it = Singleton<FriendManager>.Instance.GetMyFriends[pFriend.uid].dicSendCongratulate.GetEnumerator();
        bool bCheck = false;
        while (it.MoveNext())
        {
            switch (it.Current.Value)
            {
                case (int)GALLERY_IMG_CATEGORY.GALLERY_IMG_CATEGORY_CONGRATULATE1:
                case (int)GALLERY_IMG_CATEGORY.GALLERY_IMG_CATEGORY_CONGRATULATE2:
                case (int)GALLERY_IMG_CATEGORY.GALLERY_IMG_CATEGORY_CONGRATULATE3:
                case (int)GALLERY_IMG_CATEGORY.GALLERY_IMG_CATEGORY_CONGRATULATE4:
                case (int)GALLERY_IMG_CATEGORY.GALLERY_IMG_CATEGORY_CONGRATULATE5:
                case (int)GALLERY_IMG_CATEGORY.GALLERY_IMG_CATEGORY_CONGRATULATE6:
                    bCheck = true;
                    break;
            }
        }

        return bCheck;
    }

    public void CalMyRankGuild()
    {
        m_strRank = "-";
        if (Singleton<GuildManager>.Instance.guildInfo == null)
        {
            return;
        }

        // The first rankHistory entry is used as the rank only when it is positive; otherwise
        // m_iRank keeps its previous value.
        if (Singleton<GuildManager>.Instance.guildInfo.rankHistory[0] > 0 )
        {
            m_iRank = Singleton<GuildManager>.Instance.guildInfo.rankHistory[0];
        }        
    }

    public override void ClickAction()
    {
        if (Singleton<LoginData>.Instance.IsGuestLogin())
        {
            Singleton<HubJoinInductionManager>.Instance.OpenHubJoinWindow();

            return;
        }

        // The whole canvas is cleared before the ranking screen for the current mode opens.
        GuiManager.Instance.Canvas.DestroyAll();

        Singleton<MainRankActionMgr>.Instance.IsMainRank = true;

        DateTime CurrentTime = Singleton<TimeManager>.Instance.GetCurrentTime();

        
        switch (m_eState)
        {
            case MainRankActionMgr.eState.MAIN_RANKING_TOUR:
                Singleton<TourRankingMgr>.Instance.m_tapState = TourRankingMgr.eState.RANKING_NORMAL;
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.TOUR_RANKING, "aaavv");
                break;
            case MainRankActionMgr.eState.MAIN_RANKING_WR:
                Singleton<WorldRankLadderActionManager>.Instance.m_bMore = false;
                Singleton<CNetwork>.Instance.GAME_REQ_WORLDRANK_RANK_INFO(1);
                break;
            case MainRankActionMgr.eState.MAIN_RANKING_PVP:
                // When the loading flag is set, a fresh PVP ranking request is sent instead of
                // opening the screen directly.
                if (Singleton<PlayShopMgr>.Instance.WorldRankingLoadingFlag == true)
                {
                    Singleton<CNetwork>.Instance.GAME_REQ_PVP_RANKING();
                    // WORLD RANKING 데이터 새로받아올때마다 체크함
                    Singleton<PlayShopMgr>.Instance.WorldRankingLoadingFlag = false;
                }
                else
                {
                    CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.PVP_RANKING, "aaavv");
                }
                
                break;
            
            case MainRankActionMgr.eState.MAIN_RANKING_GUILD:
                // An open guild mission window is destroyed before the guild list is requested
                // with the current locale as a byte.
                if (UI_GuildMission.Instance != null)
                {
                    UI_GuildMission.Instance.Destroy(false);
                }

                Singleton<CNetwork>.Instance.GAME_REQ_GUILD_LIST(
					(byte)Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale
                    , 0
                    , 0);
                break;
            // Any other state only sets placeholder title and rank text.
            default:
                m_strTitle = "none";
                m_strRank = "-";
                break;
        }

        // Non-guests always reach the base click action after the dispatch; guests return before
        // it.
        base.ClickAction();
    }
}
