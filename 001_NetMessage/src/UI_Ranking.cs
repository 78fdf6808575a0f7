using System.Collections.Generic;

/// <summary>
/// The ranking list of the lobby's right panel: the friends ranked by their weekly score (with a
/// row to add friends), or, on the PvP tab, the PvP ranking. The lobby reaches it through
/// LobbyActionMgr.mUIRanking while it is up.
/// </summary>
public class UI_Ranking : GuiListCtrl
{
    public UI_Ranking(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float gap)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, gap)
    {
        LobbyActionMgr.Instance.mUIRanking = this;
        ResetFriendList();
    }

    public void ResetFriendList()
    {
        DeleteAllChild();
        CreateFriendList();
    }

    /// <summary>
    /// Rebuilds the friend list with row idx at the top (the last friend at most).
    /// </summary>
    public void ResetFriendList(int idx)
    {
        ResetFriendList();

        int count = Singleton<FriendManager>.Instance.GetMyFriendsForRank().Count;
        if (idx >= count)
            idx = count - 1;
        mPosMgr.SetPos(LineHeight * idx * -1);
    }

    public void ResetWorldList()
    {
        DeleteAllChild();
        CreateWorldList();
    }

    /// <summary>
    /// Ranks the friends that are not deleted from 1, and puts the player's own row in view.
    /// </summary>
    private void CreateFriendList()
    {
        int index = 0;
        List<FriendData> friendsList = Singleton<FriendManager>.Instance.GetMyFriendsForRank();
        for (int i = 0, rank = 1; i < friendsList.Count; i++)
        {
            FriendData friend = friendsList[i];
            if (friend == null || Singleton<DeletedFriendMgr>.Instance.Contains(friend.uid))
                continue;

            friend.rank = rank++;
            new UI_MainFriendRanking(this, friend);

            if (friend.strUserNick == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
            {
                index = System.Math.Max(0, rank - 4);
            }
        }

        if (Singleton<LoginData>.Instance.IsGuestLogin() == false && Singleton<FriendManager>.Instance.GetMyFriends.Count < 99)
            new UI_MainFriendAdd(this);

        mPosMgr.SetPos(LineHeight * index * -1);
    }

    private void CreateWorldList()
    {
        PvPRankData rankData = Singleton<PvPRankMgr>.Instance.GetFirstWorldRank();
        while (rankData != null)
        {
            new UI_MainRankLadderBase_PVP_InfoBase(this, rankData, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f);
            rankData = Singleton<PvPRankMgr>.Instance.GetNextWorldRank();
        }

        ResetPosition();
        mPosMgr.SetPos(0f);
    }

    public override void onDestroy()
    {
        if (LobbyActionMgr.Instance.mUIRanking == this)
            LobbyActionMgr.Instance.mUIRanking = null;

        base.onDestroy();
    }
}
