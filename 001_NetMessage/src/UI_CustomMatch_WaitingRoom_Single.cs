/*
 * Drives the custom-competition waiting room for stroke play in two phases: waiting in the
 * competition room, then matching in the real room. Init and InitMatchingRoom set the phase on the
 * competition room manager, rebuild the slots and register AddUser and DelUser with that phase's
 * manager. Those callbacks keep m_lstPlayer current and redraw the slots through RefreshList.
 * While waiting, Update (once SetTime has loaded the schedule) recomputes an hourly start window
 * each frame and makes the start button usable only while matching may begin. OnRoomMatching lets
 * only the master begin matching, and OnRoomStartCount pushes the ready countdown, whose finish
 * calls OnRoomStart.
 */
using gs;
using NetMessage;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_CustomMatch_WaitingRoom_Single : UIBase
{
    #region field

    /// <summary>
    /// The slot for the local player, or for the first listed player when the local player is an
    /// observer.
    /// </summary>
    private UI_WaitingRoom_Player m_MySlot = null;
    private bool m_bGameStart = false;
    private NetPlayerBase m_MyPlayer;

    public GameObject m_objWaiting;
    public GameObject m_objMatching;
    public GameObject m_objSelf;

    public GameObject m_objStartBtn;

    public GameObject m_objMySlot;

    public GameObject m_objGallatInvite;

    public GameObject[] m_objSlot = new GameObject[10];

    public UnityEngine.UI.Button m_btnStartBtn;

    public UIText m_txtStart;
    public UIText m_txtStartRemainTime;
    public UIText m_txtVIP;
    public UIText m_txtVIPMatching;
    public UIText m_txtConpetitionName;

    private DateTime conpetitionStartTime;
    private DateTime conpetitionEndTime;
    protected TimeSpan m_RemainTime;
    protected TimeSpan m_MatchingTime;
    protected TimeSpan m_OpenTime;
    /// <summary>
    /// Stops the end-of-competition popup from reopening every frame; it is reset by OnRoomKick and
    /// by each phase's init.
    /// </summary>
    private bool isEndPopup = false;

    /// <summary>
    /// Set only after SetTime finds match info; until then Update returns at once.
    /// </summary>
    private bool isSetTime = false;
    #endregion

    #region util

    private NetPlayerBase showPlayer;

    #endregion

    private List<UI_WaitingRoom_Player> m_lstSlot = new List<UI_WaitingRoom_Player>();

    private DateTime StartTime = new DateTime();
    private DateTime StartGameTime = new DateTime();

    /// <summary>
    /// Starts at 2 and is replaced by the stroke game type's JoinMin when that data exists.
    /// </summary>
    private int MAX_AVAILABLE_USER = 2;

    private List<NetPlayerBase> m_lstPlayer = new List<NetPlayerBase>();

    /// <summary>
    /// The minute past the hour at which each start window opens, taken from the preparation time
    /// in SetTime.
    /// </summary>
    private int minute = 10;


    public void Init()
    {
        m_objWaiting.SetActive(true);
        m_objMatching.SetActive(false);
        // The phase must be set before InitList, because RefreshPlayerList branches on it.
        Singleton<CustomConpetitionRoomManager>.Instance.RoomState = CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING;
        InitList();
        // From here on, the competition room manager reports joins and leaves through AddUser and
        // DelUser.
        Singleton<CustomConpetitionRoomManager>.Instance.Init(AddUser, DelUser);
        if (Singleton<CustomConpetitionMgr>.Instance.GetGameTypeData(FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE, PLAY_TYPE.PLAY_TYPE_STROKE) != null)
        {
            MAX_AVAILABLE_USER = Singleton<CustomConpetitionMgr>.Instance.GetGameTypeData(FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE, PLAY_TYPE.PLAY_TYPE_STROKE).JoinMin;
        }
        m_bGameStart = false;
        isEndPopup = false;
        m_objStartBtn.SetActive(true);

        m_MyPlayer = Singleton<RoomManager>.Instance.MyPlayer;
        // showPlayer was chosen by RefreshList inside InitList above, so the avatar shown follows
        // that choice.
        SetCharacter(true);
        // Update does nothing until this call succeeds.
        SetTime();
    }

    public void InitMatchingRoom()
    {
        // Entering matching hides the avatar and club, hands the callbacks to the real room
        // manager and hides the start button.
        Singleton<OutGameEntityManager>.Instance.HideAvatar();
        Singleton<OutGameEntityManager>.Instance.DestroyClub();

        m_objWaiting.SetActive(false);
        m_objMatching.SetActive(true);
        Singleton<CustomConpetitionRoomManager>.Instance.RoomState = CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING;
        InitList();
        Singleton<RealRoomManager>.Instance.Init(AddUser, DelUser);
        m_bGameStart = false;
        isEndPopup = false;
        m_objStartBtn.SetActive(false);
    }

    public void InitList()
    {
        m_MySlot = m_objMySlot.GetComponent<UI_WaitingRoom_Player>();

        foreach (GameObject obj in m_objSlot)
        {
            // A slot object without a UI_WaitingRoom_Player adds a null entry, which ResetList and
            // RefreshList skip.
            m_lstSlot.Add(obj.GetComponent<UI_WaitingRoom_Player>());
        }

        m_lstPlayer.Clear();

        // The player list is rebuilt first, and the slots are then drawn from it.
        RefreshPlayerList();
        RefreshList();
    }
    public void SetTime()
    {
        CUSTOM_MATCH_INFO info = Singleton<CustomConpetitionRoomManager>.Instance.CustomMatchInfo;
        if (info == null)
        {
            return;
        }
        // Both system-run and user-hosted competitions supply timings. When both exist, the user
        // data is read second and wins, and the title is set to the host-name format.
        CustomConpetitionSystemOpenControlData data = Singleton<CustomConpetitionMgr>.Instance.GetSystemGameTypeData(info.tournamentId);
        if (data != null)
        {
            m_MatchingTime = data.EnterTime;
            m_OpenTime = data.OpenTime;
            m_txtConpetitionName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(data.Title, true);
        }
        CustomConpetitionUserOpenControlData userdata = Singleton<CustomConpetitionMgr>.Instance.GetUserGameTypeData(info.tournamentId);
        if (userdata != null)
        {
            m_MatchingTime = userdata.EnterTime;
            m_OpenTime = userdata.OpenTime;
            m_txtConpetitionName.text = String.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open02", true), CUtilPlugin.Instance.MakeString(info.hostLoginId));
        }

        TimeSpan preparationtime = Singleton<CustomConpetitionMgr>.Instance.GetMatchingTime((eCUSTOM_MATCHING_START)info.matchingStartId);
        // Only the Minutes part is kept: a span of 1 hour 15 minutes gives 15, and the hour is
        // dropped.
        minute = preparationtime.Minutes;

        // The competition ends at the game's creation time plus the open duration.
        conpetitionStartTime = Singleton<TimeManager>.Instance.SetTime(info.gameCreateTime);

        conpetitionEndTime = conpetitionStartTime + m_OpenTime;
        isSetTime = true;
    }
    public void Refresh()
    {
        m_bGameStart = false;
    }

    private void Update()
    {
        if (!isSetTime)
        {
            return;
        }
        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
            m_objStartBtn.SetActive(true);
            m_txtVIP.text = Singleton<CustomConpetitionRoomManager>.Instance.GetMembershipTotalReward() + "% " + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_UP");

            // Only the room master sees the start button, and the gallery invite while the gallery
            // count is below the maximum.
            if (!Singleton<CustomConpetitionRoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
            {
                m_btnStartBtn.gameObject.SetActive(false);
            }
            else if (Singleton<CustomConpetitionRoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
            {
                m_btnStartBtn.gameObject.SetActive(true);
            }
            if (Singleton<CustomConpetitionRoomManager>.Instance.GallaryCount >= Singleton<CustomConpetitionMgr>.Instance.MAX_GALLARY || !Singleton<CustomConpetitionRoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
            {
                m_objGallatInvite.SetActive(false);
            }
            else
            {
                m_objGallatInvite.SetActive(true);
            }

            // Non-masters stop here, so only the master handles the timer text and the end popup.
            if (!m_btnStartBtn.gameObject.activeSelf)
            {
                return;
            }

            int playernumber = Singleton<CustomConpetitionRoomManager>.Instance.m_dicRoomPlayer.Count;
            DateTime nowTime = Singleton<TimeManager>.Instance.GetCurrentTime();
            // The first window opens at the configured minute of the creation hour, or of the next
            // hour if that minute has already passed. With minute 30, creation at 14:40 gives
            // 15:30 and creation at 14:20 gives 14:30.
            DateTime BasicCoferenceStartTime = new DateTime(conpetitionStartTime.Year, conpetitionStartTime.Month, conpetitionStartTime.Day, conpetitionStartTime.Hour, minute, 0) + (minute < conpetitionStartTime.Minute ? new TimeSpan(1, 0, 0) : new TimeSpan(0, 0, 0));
            // Once the first window has been reached, the current hour's window is used. With
            // minute 30, the time 16:10 gives 16:30 (still ahead) and 16:45 gives 16:30 (already
            // passed).
            DateTime CoferenceStartTime = nowTime < BasicCoferenceStartTime ? BasicCoferenceStartTime : new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, nowTime.Hour, minute, 0);
            // Matching may start for m_MatchingTime after the window opens, and the window ends
            // one hour after it opens.
            DateTime MatchingStartTime = CoferenceStartTime + m_MatchingTime;
            DateTime MatchingEndTime = CoferenceStartTime + new TimeSpan(1, 0, 0);

            // The room closes once the competition is over or can no longer fit a full one-hour
            // window. Confirming the popup runs OnRoomKick.
            if (conpetitionEndTime < nowTime || conpetitionEndTime < MatchingEndTime)
            {
                m_btnStartBtn.interactable = false;
                m_RemainTime = nowTime - conpetitionEndTime;
                m_txtStartRemainTime.text = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_MathTimeInfo01", true);
                if (!isEndPopup)
                {
                    UIManager.Instance.OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_MathTimeInfo01", true), null, ConstEHeader.EHTYPE.ESC_NO_TIMER_POPUP, OnRoomKick, null, false, null, ConstEHeader.EHTYPE.ESC_NO_TIMER_POPUP);
                    isEndPopup = true;
                }
            }
            else
            {
                // Before the window opens, the remaining time is shown in whole minutes plus one:
                // 4m10s left shows 5.
                if (nowTime < CoferenceStartTime)
                {
                    m_btnStartBtn.interactable = false;
                    m_RemainTime = CoferenceStartTime - nowTime;
                    m_txtStartRemainTime.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_MathTimeInfo01", true), (int)m_RemainTime.TotalMinutes + 1);
                }
                else if (CoferenceStartTime <= nowTime && nowTime <= MatchingStartTime)
                {
                    // During the enter period the button is usable and the time left is shown as
                    // mm:ss: 125 seconds shows 02:05.
                    m_btnStartBtn.interactable = true;
                    m_RemainTime = MatchingStartTime - nowTime;
                    m_txtStartRemainTime.text = string.Format("{0:00}:{1:00}", (int)m_RemainTime.TotalMinutes, m_RemainTime.Seconds);
                }
                else
                {
                    // After the enter period, until the hour is up, the button is disabled and the
                    // minutes until the window's end are shown.
                    m_btnStartBtn.interactable = false;
                    m_RemainTime = MatchingEndTime - nowTime;
                    m_txtStartRemainTime.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_MathTimeInfo01", true), (int)m_RemainTime.TotalMinutes + 1);
                }
            }
        }
        else if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
        {
            // While matching, only the VIP bonus text from the room manager is refreshed, and the
            // start button stays hidden.
            m_txtVIPMatching.text = Singleton<RoomManager>.Instance.GetMembershipTotalReward() + "% " + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_UP");
            m_objStartBtn.SetActive(false);
        }

    }

    public void AddUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, JOIN_INFO kInfo)
    {
        // This first lookup is overwritten by the current phase's manager; in any other phase the
        // real-room result stands.
        NetPlayerBase player = Singleton<RealRoomManager>.Instance.GetPlayerByUniqueId(uniqueid);
        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
            player = Singleton<CustomConpetitionRoomManager>.Instance.GetPlayerByUniqueId(uniqueid);
        }
        else if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
        {
            player = Singleton<RealRoomManager>.Instance.GetPlayerByUniqueId(uniqueid);
        }
        // Ids that the manager does not know are ignored.
        if (player == null)
        {
            return;
        }
        // A repeated join notice adds nothing new.
        if (!m_lstPlayer.Contains(player))
        {
            m_lstPlayer.Add(player);
        }
        RefreshList();
    }

    public void DelUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, JOIN_INFO kInfo)
    {
        NetPlayerBase player = Singleton<RealRoomManager>.Instance.GetPlayerByUniqueId(uniqueid);
        // Waiting: the room manager has already dropped the leaving player, so it is removed by id.
        // Matching: only a player the real room still holds is removed.
        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
            player = Singleton<CustomConpetitionRoomManager>.Instance.GetPlayerByUniqueId(uniqueid);
            m_lstPlayer.RemoveAll(p => p != null && p.UniqueID == uniqueid);
        }
        else if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
        {
            player = Singleton<RealRoomManager>.Instance.GetPlayerByUniqueId(uniqueid);
            if (player == null)
            {
                return;
            }
            if (m_lstPlayer.Contains(player))
            {
                m_lstPlayer.Remove(player);
            }
        }
        // The slots are redrawn even when nothing was removed.
        RefreshList();
    }

    /// <summary>
    /// 유저가 방을 나간 뒤 리스트를 갱신한다.
    /// </summary>
    public override void OnReflesh()
    {
        if (m_MySlot != null)
        {
            m_MySlot.OnReflesh();
        }

        foreach (UI_WaitingRoom_Player player in m_lstSlot)
        {
            player.OnReflesh();
        }

        base.OnReflesh();
    }

    public void ResetList()
    {
        foreach (UI_WaitingRoom_Player Player in m_lstSlot)
        {
            if (Player == null)
            {
                continue;
            }
            // Writes blank data into every slot; RefreshList then fills the slots that report
            // IsEmpty.
            Player.SetData(string.Empty, 0, 0, 0, -1, null, false);
        }
    }

    public void RefreshList()
    {
        ResetList();
        // A participating local player always takes m_MySlot and becomes the avatar shown. An
        // observer instead gets the first listed player for which m_MySlot reports empty.
        if (!Singleton<CustomConpetitionRoomManager>.Instance.IsMyPlayerObserver())
        {
            NetPlayerBase player = Singleton<RoomManager>.Instance.MyPlayer;
            if (m_MySlot != null)
            {
                m_MySlot.SetData(player.LoginID, player.m_JoinInfo.level, player.m_JoinInfo.grade, player.UniqueID, player.m_JoinInfo.hubUniqueId, player.m_JoinInfo, true);
            }
            showPlayer = player;
        }
        else
        {
            foreach (NetPlayerBase Player in m_lstPlayer)
            {
                foreach (UI_WaitingRoom_Player slot in m_lstSlot)
                {
                    if (m_MySlot == null)
                    {
                        continue;
                    }
                    if (m_MySlot.IsEmpty())
                    {
                        m_MySlot.SetData(Player.LoginID, Player.m_JoinInfo.level, Player.m_JoinInfo.grade, Player.UniqueID, Player.m_JoinInfo.hubUniqueId, Player.m_JoinInfo, true);
                        showPlayer = Player;
                        break;
                    }
                }
            }
        }

        // Each listed player goes into the first empty slot in order. With 3 players and 10 slots,
        // slots 0 to 2 fill and the rest stay blank; any players beyond the slot count are not
        // shown.
        foreach (NetPlayerBase Player in m_lstPlayer)
        {
            foreach (UI_WaitingRoom_Player slot in m_lstSlot)
            {
                if (slot == null)
                {
                    continue;
                }
                if (slot.IsEmpty())
                {
                    slot.SetData(Player.LoginID, Player.m_JoinInfo.level, Player.m_JoinInfo.grade, Player.UniqueID, Player.m_JoinInfo.hubUniqueId, Player.m_JoinInfo, true);
                    break;
                }
            }
        }


    }

    public void RefreshPlayerList()
    {
        m_lstPlayer.Clear();
        // While waiting, the list stays empty here and only AddUser fills it. While matching, it
        // is seeded by walking the real room with GetFirstPlayer and GetNextPlayer until null
        // comes back.
        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
        }
        else if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
        {
            for (NetPlayerBase Player = Singleton<RealRoomManager>.Instance.GetFirstPlayer(); Player != null; Player = Singleton<RealRoomManager>.Instance.GetNextPlayer())
            {
                if (!m_lstPlayer.Contains(Player))
                {
                    m_lstPlayer.Add(Player);
                }
            }
        }
    }

    public void OnRoomKick()
    {
        // Cleared so that a later competition end can show its popup again.
        isEndPopup = false;
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.ENTERING_HALL, "aaavvv");
    }

    public void OnRoomMatching()
    {
        // Only the competition room master can begin matching.
        if (!Singleton<CustomConpetitionRoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
        {
            return;
        }
        Singleton<CustomConpetitionRoomManager>.Instance.StartMathcing();
    }

    public void OnRoomStart()
    {
        // Only the real room's master sends the room-start request, and the lobby lock is released
        // after the request is sent.
        if (!Singleton<RealRoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
        {
            return;
        }
        Singleton<CNetwork>.Instance.SetBlockReservation(PROTOCOL.GAME_REQ_ROOM_START, true);
        Singleton<CNetwork>.Instance.GAME_REQ_ROOM_START();

        Singleton<TeamMatchManager>.Instance.m_bLobbyLock = false;
    }

    public void OnRoomStartCount()
    {
        // The ready countdown is shown only in the main menu scene.
        if (!(CSceneMgr.Instance.CurrentScene is SceneMainMenu))
        {
            return;
        }
        UI_CountingStart cs = UIManager.Instance.Push<UI_CountingStart>("Custom_Match/Custom_Match_ready_count", false, false);
        if (cs != null)
        {
            // The countdown starts at the start delay's whole seconds, rounded down: 5.8 seconds
            // gives 5.
            cs.Init(Mathf.FloorToInt((float)Singleton<TeamMatchManager>.Instance.StartTimeSpan.TotalSeconds));
        }
    }

    public override bool OnBackButton()
    {
        // While waiting, back returns to the hub and resets the competition room state; while
        // matching, it does nothing more. Both cases return true.
        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.ENTERING_CONNECTING_TO_HUB, "aaavvv");
            Singleton<CustomConpetitionRoomManager>.Instance.Reset(true);
        }
        else if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
        {
            return true;

        }
        return true;
    }

    #region result UI

    public void SetCharacter(bool refresh)
    {
        // With no player to show, or no join info, the current avatar is destroyed on refresh and
        // nothing is built.
        if (showPlayer == null)
        {
            if (refresh)
            {
                Singleton<OutGameEntityManager>.Instance.DestroyAvatar();
            }
            return;
        }

        JOIN_INFO info = showPlayer.GetJoinInfo();
        if (info == null)
        {
            if (refresh)
            {
                Singleton<OutGameEntityManager>.Instance.DestroyAvatar();
            }
            return;
        }

        if (refresh)
        {
            Singleton<OutGameEntityManager>.Instance.DestroyAvatar();
            // The local player is shown with null part arrays and their own skin color. Another
            // player is built from their equipped fashion, texture and base body, and only when
            // their character type is above 0.
            if (showPlayer.m_strNick == Singleton<RoomManager>.Instance.MyPlayer.LoginID)
            {
                // 방금 생성된 자신의 캐릭터
                int[] partsIdx = null;
                int[] partsTextureIdx = null;
                Singleton<OutGameEntityManager>.Instance.ShowAvatar(partsIdx, partsTextureIdx);
                Singleton<OutGameEntityManager>.Instance.SetSkinColor(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.faceSkin);
            }
            else
            {
                if (info.charType > 0)
                {
                    int type = Singleton<CreateChar2Mgr>.Instance.GetCharacterTypeFromArray((int)info.charType);

                    int[] parts = showPlayer.MakeEquipFashionIndex();
                    int[] textureIdx = showPlayer.MakeEquipFashionTextureIndex();
                    int baseClubTypeIdx = showPlayer.MakeEquipClubIndex();
                    // The base body values are converted element by element to int for ShowAvatar.
                    int[] baseBodyIdx = System.Array.ConvertAll(showPlayer.MakeBaseBody(), x => (int)x);
                    Singleton<OutGameEntityManager>.Instance.ShowAvatar(type, parts, textureIdx, baseBodyIdx);
                }
            }

        }
    }
    #endregion
}
