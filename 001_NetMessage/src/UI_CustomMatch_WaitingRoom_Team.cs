/*
 * Drives a team custom-match room screen through two states held in
 * CustomConpetitionRoomManager.RoomState. In the waiting state, players fill a single waiting
 * column. In the matching state, players are split by JOIN_INFO.team into green (1) and wood (2)
 * columns. Init or InitMatchingRoom sets the state, hands AddUser and DelUser to the matching room
 * manager and builds the lists; those callbacks then keep the NetPlayerBase lists current and
 * redraw the slot widgets through RefreshList. SetTime reads the match's open and entry windows
 * once, after which Update recomputes each frame whether the room master may press start and which
 * countdown to show. The state must be set before the lists are built, because every list method
 * branches on it.
 */
using UnityEngine;
using System.Collections.Generic;
using NetMessage;
using DG.Tweening;
using gs;
using UnityEngine.UI;

public class UI_CustomMatch_WaitingRoom_Team : UIBase
{
    /// <summary>
    /// Slot widgets for each column, collected from the GameObject arrays by InitList; RefreshList
    /// writes each player into the first empty one.
    /// </summary>
    private List<UI_WaitingRoom_Player> m_lstTeamWood = new List<UI_WaitingRoom_Player>();
    private List<UI_WaitingRoom_Player> m_lstTeamGreen = new List<UI_WaitingRoom_Player>();
    private List<UI_WaitingRoom_Player> m_lstTeamWaiting = new List<UI_WaitingRoom_Player>();

    private bool m_bGameStart = false;

    private bool m_isTeamSet = false;
    public bool TeamSet
    {
        set { m_isTeamSet = value; }
        get { return m_isTeamSet; }
    }

    /// <summary>
    /// START_STEP_MAX stands for no phase yet; Init, InitMatchingRoom, SetWaiting and Refresh reset
    /// it to START_STEP_WAITING.
    /// </summary>
    private START_STEP m_eStep = START_STEP.START_STEP_MAX;

    private enum START_STEP
    {
        START_STEP_WAITING = 0,
        START_STEP_START_TIMER,     //! 출발 1분 전 타임
        START_STEP_START_GAME,     //! 출발 이징음으로 게임 시작
        START_STEP_MAX,
    };

    /// <summary>
    /// Minimum player count before the start button can be pressed; Init replaces the default 2
    /// with JoinMin from the team stroke game type data when that data exists.
    /// </summary>
    private int MAX_AVAILABLE_USER = 2;
    public NetPlayerBase mAvatarPlayer;
    
    /// <summary>
    /// Players behind the slots: the waiting list is used in the waiting state, and green and wood
    /// hold team 1 and team 2 in the matching state. Every add is guarded by Contains, so a player
    /// appears at most once per list.
    /// </summary>
    private List<NetPlayerBase> m_lstPlayerTeamWood = new List<NetPlayerBase>();
    private List<NetPlayerBase> m_lstPlayerTeamGreen = new List<NetPlayerBase>();
    private List<NetPlayerBase> m_lstPlayerWaiting = new List<NetPlayerBase>();

    /// <summary>
    /// Slot objects, three by default; each should carry a UI_WaitingRoom_Player component, which
    /// InitList collects.
    /// </summary>
    public GameObject[] m_objTeamWood = new GameObject[3];
    public GameObject[] m_objTeamGreen = new GameObject[3];
    public GameObject[] m_objTeamWaitng = new GameObject[3];

    /// <summary>
    /// Root panel that ResetBoard slides and IsWindowTweening checks.
    /// </summary>
    public GameObject m_objSelf;

    public GameObject m_objStartBtn;
    public GameObject m_objWaiting;
    public GameObject m_objMatching;

    public GameObject m_objTopInfoWaiting;
    public GameObject m_objTopInfoMatching;

    public GameObject m_objGallatInvite;

    public Button m_btnStartBtn;

    public UIText m_txtStart;
    public UIText m_txtStartRemainTime;
    public UIText m_txtConpetitionName;
    public UIText m_txtVIP;
    public UIText m_txtVIPMatching;

    /// <summary>
    /// Does nothing until SetTime has run with match info present, because the start window below
    /// is derived from the times it stores.
    /// </summary>
    void Update()
    {
        if (!isSetTime)
        {
            return;
        }

        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
            m_txtVIP.text = Singleton<CustomConpetitionRoomManager>.Instance.GetMembershipTotalReward() + "% " + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_UP", false);
            
            // The start button is shown only to the room master, and this is re-checked every
            // frame rather than only on Init.
            if (!Singleton<CustomConpetitionRoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
            {
                if (m_btnStartBtn.gameObject.activeSelf)
                {
                    m_btnStartBtn.gameObject.SetActive(false);
                }
            }
            else
            {
                if (!m_btnStartBtn.gameObject.activeSelf)
                {
                    m_btnStartBtn.gameObject.SetActive(true);
                }
            }

            // The gallery invite is shown only to the master, and only while the gallery count is
            // below MAX_GALLARY.
            if (Singleton<CustomConpetitionRoomManager>.Instance.GallaryCount >= Singleton<CustomConpetitionMgr>.Instance.MAX_GALLARY)
            {
                m_objGallatInvite.SetActive(false);
            }
            else
            {
                if (Singleton<CustomConpetitionRoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
                {
                    m_objGallatInvite.SetActive(true);
                }
                else
                {
                    m_objGallatInvite.SetActive(false);
                }
            }

            // Non-masters stop here, so only the master's screen runs the start-window timing
            // below.
            if (!m_btnStartBtn.gameObject.activeSelf)
            {
                return;
            }

            System.DateTime current = Singleton<TimeManager>.Instance.GetCurrentTime();
            // The first allowed start is the creation hour at the configured minute, moved one
            // hour later if that minute has already passed. Example: created 14:25 with minute 10
            // gives 14:10, which is earlier than 14:25, so 15:10; created 14:05 gives 14:10.
            System.DateTime minStartTime = new System.DateTime(conpetitionStartTime.Year, conpetitionStartTime.Month, conpetitionStartTime.Day, conpetitionStartTime.Hour, minute, 0) + ((minute >= (conpetitionStartTime.Minute)) ? new System.TimeSpan(0, 0, 0) : new System.TimeSpan(1, 0, 0));
            // Before the first slot, that slot is used; afterwards the slot is the current hour at
            // the configured minute, so current 16:40 gives 16:10.
            System.DateTime setStartTime = current < minStartTime ? minStartTime : new System.DateTime(current.Year, current.Month, current.Day, current.Hour, minute, 0);
            // Start slots repeat hourly; with setStartTime 16:10 the next one is 17:10.
            System.DateTime nextMinStartTime = setStartTime + new System.TimeSpan(1, 0, 0);
            // The button stays usable for the entry time after each slot; an entry time of 5
            // minutes closes the 16:10 slot at 16:15.
            System.DateTime closeTime = setStartTime + m_MatchingTime;
            System.DateTime endTime = conpetitionEndTime;

            // The room counts as over once the end time has passed or falls before the next hourly
            // slot. The button is then disabled, and a popup whose yes action calls OnRoomKick is
            // shown once, guarded by isEndPopup.
            if (endTime < current || endTime < nextMinStartTime)
            {
                m_btnStartBtn.interactable = false;
                m_RemainTime = current - endTime;
                m_txtStartRemainTime.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2597");

                if (!isEndPopup)
                {
                    UIManager.Instance.OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2638"), null, ConstEHeader.EHTYPE.EHT_UI_GENERIC_YESNO,
                            () =>
                            {
                                OnRoomKick();
                            }, null, false, null, ConstEHeader.EHTYPE.EHT_UI_GENERIC_YESNO);

                    isEndPopup = true;
                }
            }
            else
            {
                // Three cases: before the slot, inside the entry window, or after it and waiting
                // for the next hour.
                if (current < setStartTime)
                {
                    m_btnStartBtn.interactable = false;
                    m_RemainTime = setStartTime - current;
                    // Minutes are truncated and then increased by one, so 4 min 20 s shows 5 and
                    // exactly 30 min shows 31.
                    m_txtStartRemainTime.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_MathTimeInfo01"), (int)m_RemainTime.TotalMinutes + 1);
                }
                else if (setStartTime <= current && current <= closeTime)
                {
                    m_btnStartBtn.interactable = true;
                    m_RemainTime = closeTime - current;
                    // Shown as mm:ss; 3 min 5 s left reads 03:05.
                    m_txtStartRemainTime.text = string.Format("{0:00}:{1:00}", (int)m_RemainTime.TotalMinutes, m_RemainTime.Seconds);
                }
                else
                {
                    m_btnStartBtn.interactable = false;
                    // Counts toward the next slot; at 16:40 with the next slot at 17:10 this is 30
                    // minutes, shown as 31.
                    m_RemainTime = nextMinStartTime - current;
                    m_txtStartRemainTime.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_MathTimeInfo01"), (int)m_RemainTime.TotalMinutes + 1);
                }
            }

            // Applied last, so it overrides the window checks above: with fewer players than
            // MAX_AVAILABLE_USER the button stays disabled even inside the entry window.
            if (Singleton<CustomConpetitionRoomManager>.Instance.GetPlayerCount() < MAX_AVAILABLE_USER)
            {
                m_btnStartBtn.interactable = false;
            }
        }
        else if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
        {
            // In the matching state the reward is read from RoomManager instead, and the start
            // button is hidden every frame.
            m_txtVIPMatching.text = Singleton<RoomManager>.Instance.GetMembershipTotalReward() + "% " + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_UP", false);
            m_btnStartBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets up the waiting state. RoomState is assigned before InitList so that RefreshPlayerList
    /// reads players from CustomConpetitionRoomManager rather than RealRoomManager.
    /// </summary>
    public void Init()
    {
        m_objWaiting.SetActive(true);
        m_objMatching.SetActive(false);

        m_eStep = START_STEP.START_STEP_WAITING;

        Singleton<CustomConpetitionRoomManager>.Instance.RoomState = CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING;
        InitList();

        /// 방 설정 초기화
        Singleton<CustomConpetitionRoomManager>.Instance.Init(AddUser, DelUser);

        if (null != Singleton<CustomConpetitionMgr>.Instance.GetGameTypeData(FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM, PLAY_TYPE.PLAY_TYPE_STROKE))
        {
            MAX_AVAILABLE_USER = Singleton<CustomConpetitionMgr>.Instance.GetGameTypeData(FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM, PLAY_TYPE.PLAY_TYPE_STROKE).JoinMin;
        }

        // The lobby lock is released here and set in InitMatchingRoom; OnRoomStart and Refresh
        // release it again.
        Singleton<TeamMatchManager>.Instance.m_bLobbyLock = false;
        m_bGameStart = false;
        isEndPopup = false;

        if (Singleton<CustomConpetitionRoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
        {
            m_objStartBtn.SetActive(true);
        }
        else
        {
            m_objStartBtn.SetActive(false);
        }

        m_objTopInfoWaiting.SetActive(true);
        m_objTopInfoMatching.SetActive(false);

        // Passing deluser true makes SetCharacter show the local player's own avatar.
        SetCharacter(Singleton<RoomManager>.Instance.MyPlayer, true, true);
        // SetTime must run for Update to do anything.
        SetTime();
    }

    /// <summary>
    /// Switches the screen to the matching state: it hides the own avatar and club, reads players
    /// from RealRoomManager and keeps the start button hidden. Team placement then follows each
    /// player's JOIN_INFO.team.
    /// </summary>
    public void InitMatchingRoom()
    {
        // 나의 아바타 숨기기
        Singleton<OutGameEntityManager>.Instance.HideAvatar();

        // Club 숨기기
        Singleton<OutGameEntityManager>.Instance.DestroyClub();

        m_objWaiting.SetActive(false);
        m_objMatching.SetActive(true);

        m_eStep = START_STEP.START_STEP_WAITING;

        Singleton<CustomConpetitionRoomManager>.Instance.RoomState = CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING;
        InitList();

        /// 방 설정 초기화
        Singleton<RealRoomManager>.Instance.Init(AddUser, DelUser);

        Singleton<TeamMatchManager>.Instance.m_bLobbyLock = true;
        m_bGameStart = false;
        isEndPopup = false;

        m_objStartBtn.SetActive(false);

        m_objTopInfoWaiting.SetActive(false);
        m_objTopInfoMatching.SetActive(true);
    }

    /// <summary>
    /// Collects the slot components and empties the player lists. RefreshPlayerList then fills the
    /// lists for the current RoomState, and RefreshList draws them. A slot object without the
    /// component adds null, which the later loops skip.
    /// </summary>
    public void InitList()
    {
        foreach (GameObject obj in m_objTeamWaitng)
        {
            m_lstTeamWaiting.Add(obj.GetComponent<UI_WaitingRoom_Player>());
        }

        foreach (GameObject obj in m_objTeamWood)
        {
            m_lstTeamWood.Add(obj.GetComponent<UI_WaitingRoom_Player>());
        }

        foreach (GameObject obj in m_objTeamGreen)
        {
            m_lstTeamGreen.Add(obj.GetComponent<UI_WaitingRoom_Player>());
        }

        m_lstPlayerWaiting.Clear();
        m_lstPlayerTeamWood.Clear();
        m_lstPlayerTeamGreen.Clear();

        RefreshPlayerList();
        RefreshList();
    }

    public void SetWaiting()
    {
        m_eStep = START_STEP.START_STEP_WAITING;
    }

    /// <summary>
    /// Returns to the waiting phase and releases the lobby lock without touching the lists or the
    /// room state.
    /// </summary>
    public void Refresh()
    {
        m_eStep = START_STEP.START_STEP_WAITING;

        Singleton<TeamMatchManager>.Instance.m_bLobbyLock = false;
        m_bGameStart = false;
    }

    /// <summary>
    /// Forwards the refresh to every slot in all three columns before the base refresh.
    /// </summary>
    public override void OnReflesh()
    {
        foreach (UI_WaitingRoom_Player obj in m_lstTeamWaiting)
        {
            obj.OnReflesh();
        }

        foreach (UI_WaitingRoom_Player obj in m_lstTeamWood)
        {
            obj.OnReflesh();
        }

        foreach (UI_WaitingRoom_Player obj in m_lstTeamGreen)
        {
            obj.OnReflesh();
        }

        base.OnReflesh();
    }

    /// <summary>
    /// OpenTime is how long the match stays open from creation; MatchingTime is how long the start
    /// button stays usable after each hourly slot.
    /// </summary>
    protected System.TimeSpan m_OpenTime;
    protected System.TimeSpan m_RemainTime;

    protected System.TimeSpan m_MatchingTime;
    
    /// <summary>
    /// isSetTime gates Update. isEndPopup limits the end popup to a single showing until
    /// OnRoomKick, Init or InitMatchingRoom clears it.
    /// </summary>
    private bool isSetTime = false;
    private bool isEndPopup = false;
    private System.DateTime conpetitionStartTime;
    private System.DateTime conpetitionEndTime;

    /// <summary>
    /// Minute past the hour at which start slots fall; SetTime replaces the default 10.
    /// </summary>
    private int minute = 10;
    public void SetTime()
    {
        NetMessage.CUSTOM_MATCH_INFO customInfo = Singleton<CustomConpetitionRoomManager>.Instance.CustomMatchInfo;

        if (null == customInfo)
        {
            return;
        }

        // 대회 리스트 체크
        CustomConpetitionSystemOpenControlData data = Singleton<CustomConpetitionMgr>.Instance.GetSystemGameTypeData(customInfo.tournamentId);
        // If both a system entry and a user entry exist for the tournament id, the user entry is
        // read second and its values win.
        if (null != data)
        {
            m_MatchingTime = data.EnterTime;
            m_OpenTime = data.OpenTime;
            m_txtConpetitionName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(data.Title);
        }

        // 친선 리스트 체크
        CustomConpetitionUserOpenControlData userData = Singleton<CustomConpetitionMgr>.Instance.GetUserGameTypeData(customInfo.tournamentId);
        if (null != userData)
        {
            m_MatchingTime = userData.EnterTime;
            m_OpenTime = userData.OpenTime;
            m_txtConpetitionName.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open02"), CUtilPlugin.Instance.MakeString(customInfo.hostLoginId));
        }

        System.TimeSpan mtime = Singleton<CustomConpetitionMgr>.Instance.GetMatchingTime((eCUSTOM_MATCHING_START)customInfo.matchingStartId);
        // Only the minutes component is kept, so a matching time of 1 h 10 min gives 10.
        minute = mtime.Minutes;
        conpetitionStartTime = Singleton<TimeManager>.Instance.SetTime(customInfo.gameCreateTime);
        // The end time is creation plus open time; if no data was found, m_OpenTime keeps its
        // previous value, which is zero on first use.
        conpetitionEndTime = conpetitionStartTime + m_OpenTime;
        isSetTime = true;
    }

    /// <summary>
    /// Callback for a joining player. The player is looked up in the manager that matches the
    /// current state, and an unknown id is ignored.
    /// </summary>
    public void AddUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
    {
        NetPlayerBase player = Singleton<RealRoomManager>.Instance.GetPlayerByUniqueId(uniqueid);

        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
            player = Singleton<CustomConpetitionRoomManager>.Instance.GetPlayerByUniqueId(uniqueid);
        }
        else if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
        {
            player = Singleton<RealRoomManager>.Instance.GetPlayerByUniqueId(uniqueid);
        }

        if (player == null)
            return;

        // Waiting state: one column regardless of team. Matching state: team 1 goes to green and
        // team 2 to wood; any other team value is not listed.
        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
            if (!m_lstPlayerWaiting.Contains(player))
            {
                m_lstPlayerWaiting.Add(player);
            }
        }
        else
        {
            if (kInfo.team == 1)
            {
                if (!m_lstPlayerTeamGreen.Contains(player))
                {
                    m_lstPlayerTeamGreen.Add(player);
                }
            }
            else if (kInfo.team == 2)
            {
                if (!m_lstPlayerTeamWood.Contains(player))
                {
                    m_lstPlayerTeamWood.Add(player);
                }
            }
        }

        // The slots are redrawn from scratch after every change.
        RefreshList();
    }


    /// <summary>
    /// Callback for a leaving player; it removes them from whichever list holds them and redraws.
    /// </summary>
    public void DelUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
    {
        NetPlayerBase player = Singleton<RealRoomManager>.Instance.GetPlayerByUniqueId(uniqueid);

        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
            player = Singleton<CustomConpetitionRoomManager>.Instance.GetPlayerByUniqueId(uniqueid);
            // The room manager drops the player before this callback, so the waiting list is searched too.
            if (player == null)
                player = m_lstPlayerWaiting.Find(p => p != null && p.UniqueID == uniqueid);
        }
        else if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
        {
            player = Singleton<RealRoomManager>.Instance.GetPlayerByUniqueId(uniqueid);
        }

        if (player == null)
            return;

        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
            // With deluser true, this resets the shown avatar to the local player's own.
            SetCharacter(player, true, true);

            if (m_lstPlayerWaiting.Contains(player))
            {
                m_lstPlayerWaiting.Remove(player);
            }
        }
        else
        {
            // Both team lists are checked, so the player is removed whichever team list they were
            // filed under.
            if (m_lstPlayerTeamGreen.Contains(player))
            {
                m_lstPlayerTeamGreen.Remove(player);
            }

            if (m_lstPlayerTeamWood.Contains(player))
            {
                m_lstPlayerTeamWood.Remove(player);
            }
        }

        RefreshList();
    }

    /// <summary>
    /// Walks the waiting room players and calls SetCharacter for any with roomMaster 1; because
    /// deluser is true, that call shows the local player's avatar.
    /// </summary>
    public void SetMasterAvatar()
    {
        for (NetPlayerBase p = Singleton<CustomConpetitionRoomManager>.Instance.GetFirstPlayer(); p != null; p = Singleton<CustomConpetitionRoomManager>.Instance.GetNextPlayer())
        {
            if (p.m_JoinInfo.roomMaster == 1)
            {
                SetCharacter(p, true, true);
            }
        }
    }

    /// <summary>
    /// Empties every slot before a redraw. The last argument follows RoomState for waiting and
    /// green slots and is always false for wood slots.
    /// </summary>
    public void ResetList()
    {
        foreach (var Obj in m_lstTeamWaiting)
        {
            if (Obj == null)
                continue;

            Obj.SetData(string.Empty, 0, 0, 0, -1, null, Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING);
        }

        foreach (var Obj in m_lstTeamGreen)
        {
            if (Obj == null)
                continue;

            Obj.SetData(string.Empty, 0, 0, 0, -1, null, Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING);
        }

        foreach (var Obj in m_lstTeamWood)
        {
            if (Obj == null)
                continue;

            Obj.SetData(string.Empty, 0, 0, 0, -1, null, false);
        }
    }

    

    /// <summary>
    /// Clears all slots, then places each listed player in the first empty slot of its column, in
    /// list order. A player beyond the slot count finds no empty slot and is not shown; with three
    /// slots, a fourth waiting player is skipped.
    /// </summary>
    public void RefreshList()
    {
        ResetList();

        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
            foreach (var player in m_lstPlayerWaiting)
            {
                foreach (var Obj in m_lstTeamWaiting)
                {
                    if (Obj == null)
                        continue;

                    if (Obj.IsEmpty())
                    {
                        Obj.SetData(player.LoginID, player.m_JoinInfo.level, player.m_JoinInfo.grade, player.UniqueID, player.m_JoinInfo.hubUniqueId, player.m_JoinInfo, true);
                        break;
                    }
                }
            }
        }
        else
        {
            foreach (var player in m_lstPlayerTeamGreen)
            {
                if (player.m_JoinInfo.team == 1)
                {
                    foreach (var Obj in m_lstTeamGreen)
                    {
                        if (Obj == null)
                            continue;

                        if (Obj.IsEmpty())
                        {
                            Obj.SetData(player.LoginID, player.m_JoinInfo.level, player.m_JoinInfo.grade, player.UniqueID, player.m_JoinInfo.hubUniqueId, player.m_JoinInfo, true);
                            break;
                        }
                    }
                }
            }

            foreach (var player in m_lstPlayerTeamWood)
            {
                if (player.m_JoinInfo.team == 2)
                {
                    foreach (var Obj in m_lstTeamWood)
                    {
                        if (Obj == null)
                            continue;

                        if (Obj.IsEmpty())
                        {
                            Obj.SetData(player.LoginID, player.m_JoinInfo.level, player.m_JoinInfo.grade, player.UniqueID, player.m_JoinInfo.hubUniqueId, player.m_JoinInfo, true);
                            break;
                        }
                    }
                }
            }
        }
    }
    


    /// <summary>
    /// Rebuilds the player lists from the current state's manager using its
    /// GetFirstPlayer/GetNextPlayer walk. Only the team lists are cleared here; the waiting list
    /// keeps its entries and only gains missing players, which is why InitList clears it first.
    /// </summary>
    public void RefreshPlayerList()
    {
        m_lstPlayerTeamGreen.Clear();
        m_lstPlayerTeamWood.Clear();

        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
            for (NetPlayerBase p = Singleton<CustomConpetitionRoomManager>.Instance.GetFirstPlayer(); p != null; p = Singleton<CustomConpetitionRoomManager>.Instance.GetNextPlayer())
            {
                if (!m_lstPlayerWaiting.Contains(p))
                {
                    m_lstPlayerWaiting.Add(p);
                }
            }
        }
        else if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
        {
            for (NetPlayerBase p = Singleton<RealRoomManager>.Instance.GetFirstPlayer(); p != null; p = Singleton<RealRoomManager>.Instance.GetNextPlayer())
            {
                if (p.GetJoinInfo().team == 1)
                {
                    if (!m_lstPlayerTeamGreen.Contains(p))
                    {
                        m_lstPlayerTeamGreen.Add(p);
                    }
                }
                else if (p.GetJoinInfo().team == 2)
                {
                    if (!m_lstPlayerTeamWood.Contains(p))
                    {
                        m_lstPlayerTeamWood.Add(p);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Master only: asks the waiting room manager to start matching; anyone else returns without
    /// sending a request.
    /// </summary>
    public void OnRoomReady()
    {
        if (!Singleton<CustomConpetitionRoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
            return;

        // 서버에 매칭잡기 요청
        Singleton<CustomConpetitionRoomManager>.Instance.StartMathcing();
    }

    /// 게임 시작 버튼
    public void OnRoomStart()
    {
        // Unlike OnRoomReady, this master check asks RealRoomManager, the manager of the matching
        // room.
        if (!Singleton<RealRoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
            return;

        // The block reservation is set before the start request is sent, and the lobby lock is
        // released afterwards.
        Singleton<CNetwork>.Instance.SetBlockReservation(22034, true);
        Singleton<CNetwork>.Instance.GAME_REQ_ROOM_START();

        Singleton<TeamMatchManager>.Instance.m_bLobbyLock = false;
    }

    /// <summary>
    /// True while a DOTween tween targets the panel's RectTransform, such as the slides in
    /// ResetBoard.
    /// </summary>
    public bool IsWindowTweening()
    {
        return DOTween.IsTweening(m_objSelf.GetComponent<RectTransform>()) || DOTween.IsTweening(m_objSelf.GetComponent<RectTransform>());
    }

    /// <summary>
    /// Clears isEndPopup so the end popup can show again, then raises the custom match kick event.
    /// </summary>
    public void OnRoomKick()
    {
        isEndPopup = false;
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EHT_UI_CUSTOM_MATCH_ROOM_KICK, "aaavvv");
    }

    public void ResetBoard()
    {
        // Slides the panel 640 units up over 0.5 s, rebuilds the player lists and slots while it
        // is away, then slides it back to 0 over 0.5 s.
        m_objSelf.GetComponent<RectTransform>().DOAnchorPosY(640, 0.5f).OnComplete(
            () =>
            {
                RefreshPlayerList();
                RefreshList();
                m_objSelf.GetComponent<RectTransform>().DOAnchorPosY(0, 0.5f).OnComplete(() => { });
            });
    }

    public void OnRoomStartCount()
    {
        // Pushes the countdown UI with the remaining start time in whole seconds, rounded down, so
        // 9.7 s becomes 9.
        UI_CountingStart start = UIManager.Instance.Push<UI_CountingStart>("Custom_Match/Custom_Match_ready_count", false, false);
        if (start != null)
            start.Init(Mathf.FloorToInt((float)Singleton<TeamMatchManager>.Instance.StartTimeSpan.TotalSeconds), false);
    }

    public override bool OnBackButton()
    {
        // Always reports the back press as handled. Only in the waiting state does it return to
        // the quick selection room and reset the room manager with true; in the matching state
        // nothing else happens.
        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EHT_UI_CUSTOM_MATCH_QUICK_SELECTION_SCENE_START_QUICK_SELECTION_ROOM_UI, "aaavvv");
            Singleton<CustomConpetitionRoomManager>.Instance.Reset(true);
        }
        else if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING)
        {
            return true;
        }

        return true;
    }

    /// 나의 아바타가 주인 상태이므로, 수정할 일 없다.
    public void SetCharacter(NetPlayerBase player, bool refresh, bool deluser)
    {
        // With deluser true, the join info comes from the local player rather than from player.
        NetPlayerBase infoBase = deluser ? Singleton<RoomManager>.Instance.MyPlayer : player;

        // With no info source, a refresh rebuilds the own avatar with the local skin colour.
        if (infoBase == null) // 값 없을 때.
        {
            if (refresh)
            {
                Singleton<OutGameEntityManager>.Instance.DestroyAvatar();
                Singleton<OutGameEntityManager>.Instance.ShowAvatar(null, null);
                Singleton<OutGameEntityManager>.Instance.SetSkinColor(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.faceSkin);
            }
            return;
        }

        JOIN_INFO info = infoBase.GetJoinInfo();

        // Without join info, the avatar is only removed.
        if (null == info) // 값 없을 때.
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

            // A player whose nick equals the local login id gets the local avatar; other players
            // are built from their join info.
            if (player.m_strNick == Singleton<RoomManager>.Instance.MyPlayer.LoginID)
            {
                Singleton<OutGameEntityManager>.Instance.ShowAvatar(null, null);
                Singleton<OutGameEntityManager>.Instance.SetSkinColor(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.faceSkin);
            }
            else
            {
                // Only a positive character type builds an avatar; otherwise the destroyed avatar
                // is not replaced.
                if (info.charType > 0)
                {
                    int charType = Singleton<CreateChar2Mgr>.Instance.GetCharacterTypeFromArray(info.charType);
                    int charBody = info.baseBody[0];
                    int charHair = info.baseBody[2];
                    int charEye = info.baseBody[3];
                    int charFaceSkin = info.baseBody[1];

                    int[] fashionIndex = infoBase.MakeEquipFashionIndex();
                    int[] colorIndex = infoBase.MakeEquipFashionTextureIndex();
                    int clubIndex = infoBase.MakeEquipClubIndex();

                    // Base body values are converted to int for ShowAvatar.
                    int[] baseBodyIndex = System.Array.ConvertAll(infoBase.MakeBaseBody(), x => (int)x);

                    Singleton<OutGameEntityManager>.Instance.ShowAvatar(charType, fashionIndex, colorIndex, baseBodyIndex);
                }
            }
        }
    }
}
