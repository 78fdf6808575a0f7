using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The board of the friendly match waiting rooms: a tile for each room of the page the server
/// listed (a tap joins it, a private room's enter button knocks), the create and quick join
/// buttons, the gallery switch (a tap then watches the room), and the refresh and page arrows. One
/// is open at a time.
/// </summary>
public class UI_FriendlyMatchRemake_WaitingRoomBoarder : GuiControl
{
    public static UI_FriendlyMatchRemake_WaitingRoomBoarder Instance = null;

    // Rooms of a page, in rows of four tiles.
    private const int ROOMS_IN_ROW = 4;
    private List<UI_FriendlyMatchRemake_WaitingRoom_RoomInfoBase> m_lstRoom = new List<UI_FriendlyMatchRemake_WaitingRoom_RoomInfoBase>();

    public UI_FriendlyMatchRemake_WaitingRoomBoarder(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, info);
        Instance = this;

        new UI_FriendlyMatchRemake_WaitingRoom_PrevPageBtn(this, TextureMgr.AlignOPT.LEFT_MID, 0f, 0f);
        new UI_FriendlyMatchRemake_WaitingRoom_NextPageBtn(this, TextureMgr.AlignOPT.RIGHT_MID, 0f, 0f);
        new UI_FriendlyMatchRemake_WaitingRoom_RoomRefreshBtn(this, TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f);
        new UI_FriendlyMatchRemake_WaitingRoom_DirectEnterBtn(this, TextureMgr.AlignOPT.RIGHT_BOT, -200f, 0f);
        new UI_FriendlyMatchRemake_WaitingRoom_RoomCreateBtn(this, TextureMgr.AlignOPT.RIGHT_BOT, 0f, 0f);
        // the gallery switch lists the rooms to watch, whose tap observes the room
        new UI_FriendlyMatchRemake_WaitingRoomSwitchGalleryBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f);
        RefreshRoomList();
    }

    public override void onDestroy()
    {
        if (Instance == this)
            Instance = null;
        base.onDestroy();
    }

    // The tiles of the rooms the manager holds (the room list's answer calls this).
    public void RefreshRoomList()
    {
        foreach (UI_FriendlyMatchRemake_WaitingRoom_RoomInfoBase room in m_lstRoom)
            room.Destroy(false);
        m_lstRoom.Clear();

        List<FriendlyMatchRemake_RoomInfo> rooms = Singleton<FriendlyMatchRemakeMgr>.Instance.GetRoomInfoList();
        for (int i = 0; i < rooms.Count; i++)
            m_lstRoom.Add(new UI_FriendlyMatchRemake_WaitingRoom_RoomInfoBase(this, TextureMgr.AlignOPT.LEFT_TOP, 80f + 200f * (i % ROOMS_IN_ROW), 20f + 200f * (i / ROOMS_IN_ROW), rooms[i]));
    }

    public void ResetPage()
    {
        Singleton<FriendlyMatchRemakeMgr>.Instance.CurrPage = 0;
        Singleton<FriendlyMatchRemakeMgr>.Instance.ReqRoomList();
    }

    public void NextPage()
    {
        ++Singleton<FriendlyMatchRemakeMgr>.Instance.CurrPage;
        Singleton<FriendlyMatchRemakeMgr>.Instance.ReqRoomList();
    }

    public void PrevPage()
    {
        if (Singleton<FriendlyMatchRemakeMgr>.Instance.CurrPage <= 0)
            return;
        --Singleton<FriendlyMatchRemakeMgr>.Instance.CurrPage;
        Singleton<FriendlyMatchRemakeMgr>.Instance.ReqRoomList();
    }
}
