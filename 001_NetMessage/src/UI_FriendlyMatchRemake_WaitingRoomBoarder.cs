using UnityEngine;

/// <summary>
/// The board of the friendly match waiting rooms: the page of rooms the server listed, paged by
/// the arrow buttons. One is open at a time.
/// </summary>
public class UI_FriendlyMatchRemake_WaitingRoomBoarder : GuiControl
{
    public static UI_FriendlyMatchRemake_WaitingRoomBoarder Instance = null;

    public UI_FriendlyMatchRemake_WaitingRoomBoarder(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, info);
        Instance = this;
    }

    public override void onDestroy()
    {
        if (Instance == this)
            Instance = null;
        base.onDestroy();
    }

    // The list is asked for again; the answer refreshes the board.
    public void RefreshRoomList()
    {
        Singleton<CNetwork>.Instance.GAME_REQ_FRIENDLY_MATCH_ROOM_LIST();
    }

    public void ResetPage()
    {
        Singleton<FriendlyMatchRemakeMgr>.Instance.CurrPage = 0;
        RefreshRoomList();
    }

    public void NextPage()
    {
        ++Singleton<FriendlyMatchRemakeMgr>.Instance.CurrPage;
        RefreshRoomList();
    }

    public void PrevPage()
    {
        if (Singleton<FriendlyMatchRemakeMgr>.Instance.CurrPage <= 0)
            return;
        --Singleton<FriendlyMatchRemakeMgr>.Instance.CurrPage;
        RefreshRoomList();
    }
}
