using System.Collections.Generic;
using UnityEngine;
using NetMessage;

/// <summary>
/// Waiting room of a friendly match played each for themselves: the players of the room in their
/// slots; the master starts the round.
/// </summary>
public class UI_FriendMatch_WaitingRoom_Single : UIBase
{
    public GameObject m_objMySlot;
    public GameObject[] m_objSlot = new GameObject[10];

    protected UI_WaitingRoom_Player m_MySlot = null;
    protected List<UI_WaitingRoom_Player> m_lstSlot = new List<UI_WaitingRoom_Player>();
    protected List<NetPlayerBase> m_lstPlayer = new List<NetPlayerBase>();

    public override void OnEnter()
    {
        base.OnEnter();

        m_MySlot = m_objMySlot.GetComponent<UI_WaitingRoom_Player>();
        m_lstSlot.Clear();
        foreach (GameObject obj in m_objSlot)
            m_lstSlot.Add(obj.GetComponent<UI_WaitingRoom_Player>());

        m_lstPlayer.Clear();
        // Joins and leaves of the room arrive through AddUser and DelUser.
        Singleton<RealRoomManager>.Instance.Init(AddUser, DelUser);
        RefreshList();
    }

    public void AddUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, JOIN_INFO kInfo)
    {
        NetPlayerBase player = Singleton<RealRoomManager>.Instance.GetPlayerByUniqueId(uniqueid);
        if (player != null && !m_lstPlayer.Contains(player))
            m_lstPlayer.Add(player);
        RefreshList();
    }

    public void DelUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, JOIN_INFO kInfo)
    {
        m_lstPlayer.RemoveAll(rx => rx.UniqueID == uniqueid);
        RefreshList();
    }

    // The player's own slot, then the others in the order they came.
    public void RefreshList()
    {
        int iSlot = 0;
        foreach (NetPlayerBase player in m_lstPlayer)
        {
            bool bMine = player.UniqueID == Singleton<RoomManager>.Instance.MyPlayer.UniqueID;
            UI_WaitingRoom_Player slot = bMine ? m_MySlot : (iSlot < m_lstSlot.Count ? m_lstSlot[iSlot++] : null);
            if (slot != null)
                slot.SetData(player.LoginID, player.GetJoinInfo().level, player.GetJoinInfo().grade, player.UniqueID, player.GetJoinInfo().hubUniqueId, player.GetJoinInfo());
        }
        for (; iSlot < m_lstSlot.Count; ++iSlot)
        {
            if (m_lstSlot[iSlot] != null)
                m_lstSlot[iSlot].SetData(string.Empty, 0, 0, 0, -1, null, false);
        }
    }

    public void OnRoomStart()
    {
        if (!Singleton<RealRoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
            return;

        Singleton<CNetwork>.Instance.SetBlockReservation(PROTOCOL.GAME_REQ_ROOM_START, true);
        Singleton<CNetwork>.Instance.GAME_REQ_ROOM_START();
    }

    // Leaving the waiting room leaves the room, once (the emoticon board passes the key to the single and the team
    // room, and a team room is both); the leave's answer shows the rooms' board again.
    public override bool OnBackButton()
    {
        if (Singleton<RealRoomManager>.Instance.RoomInfo == null)
            return true;
        Singleton<CNetwork>.Instance.GAME_REQ_ROOM_LEAVE();
        Singleton<RealRoomManager>.Instance.Reset();
        SceneMainMenu scene = CSceneMgr.Instance.CurrentScene as SceneMainMenu;
        if (scene != null)
            scene.SetMultiRoomLeaveType(ConstEHeader.EHTYPE.EH_LOBBY_FRIENDLYMATCH_START);
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_WAITINGROOM_EXIT, "aaavvv");
        return true;
    }
}
