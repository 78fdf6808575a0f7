/*
 * Shows the top bar of the friendly-match waiting room and handles its buttons. SetRoom reads
 * RealRoomManager.RoomInfo and fills in the hole/tee and channel/room text, the course and
 * game-mode images, and markers for disabled items, skills and spectators. It also makes the
 * settings and call-friend buttons clickable only for the room master. Update first shows or hides
 * the buttons according to team play and the lobby lock, then calls SetRoom again, so the bar
 * follows room changes on every Update call. The exit and store buttons raise CSceneMgr UI events,
 * and the invite buttons open a popup unless one is already open.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_FriendlyMatch_WaitingRoom_TopMenu : UIBase
{
    public GameObject           m_objHomeBtn;
    public GameObject           m_objGameModeBtn;

    public UIText               m_txtHoleAndTeeInfo;
    public UIText               m_txtChannelAndRoomInfo;

    public Image                m_imgGameType;
    public Image                m_imgCourse;
    
    public GameObject           m_objNoItem;
    public GameObject           m_objNoSkill;
    public GameObject           m_objNoGallary;
    public GameObject           m_objCallFriendBtn;
    public GameObject           m_objCallGallaryBtn;
    public GameObject           m_objRoomSettingBtn;

    public void Init()
    {
        SetRoom();
    }

    public void SetRoom()
    {
        // With no room info the method returns at once, so every widget keeps whatever it showed
        // last.
        if( Singleton<RealRoomManager>.Instance.RoomInfo == null )
            return;

        string strHoleAndTeeInfo = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_42"),
                        Singleton<RealRoomManager>.Instance.RoomInfo.holeCount, Singleton<RealRoomManager>.Instance.RoomInfo.teeId);

        // A courseId of -1 means no course is chosen, so the course image is cleared instead of
        // looked up.
        if( Singleton<RealRoomManager>.Instance.RoomInfo.courseId == -1 )
        {
            m_imgCourse.sprite = null;
        }
        else
        {
            // The course sprite path is "Career/" plus the course's first image name from the
            // course index data.
            CCourseIndexEntity courseData = CCourseData.Instance.GetCourseIndexData(Singleton<RealRoomManager>.Instance.RoomInfo.courseId);
            m_imgCourse.sprite = UIManager.GetSprite(string.Format("Career/{0}", courseData.m_sCourseImage1));
        }

        // The mode suffix is added to this prefix: stroke gives "..._01" and team gives "..._02".
        // Any other mode leaves the bare prefix as the sprite name.
        string strGameTypeImg = "ios_btn_friend_wait_info_";

        // The room's gameMode is stored as a number and is cast to the remake-type enum only for
        // this switch.
        switch( (gs.FRIENDLY_MATCH_REMAKE_TYPE)Singleton<RealRoomManager>.Instance.RoomInfo.gameMode )
        {
            case gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE: strGameTypeImg += "01"; break;
            case gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM: strGameTypeImg += "02"; break;
        }
        m_imgGameType.sprite = UIManager.GetSprite("Custom_Match/" + strGameTypeImg);

        // The localized format string receives the hole count and the tee id as arguments {0} and
        // {1}.
        m_txtHoleAndTeeInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_42"),
                        Singleton<RealRoomManager>.Instance.RoomInfo.holeCount, Singleton<RealRoomManager>.Instance.RoomInfo.teeId);
        // The channel index comes from the login data, not from the room, and the room id comes
        // from RoomInfo.
        m_txtChannelAndRoomInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_43"), 
                        Singleton<LoginData>.Instance.channelIndex, Singleton<RealRoomManager>.Instance.RoomInfo.roomId);

        // The flags are inverted: each "no" marker is shown when its feature is switched off for
        // the room.
        m_objNoItem.SetActive(!Singleton<RealRoomManager>.Instance.RoomInfo.itemUse);
        m_objNoSkill.SetActive(!Singleton<RealRoomManager>.Instance.RoomInfo.skillUse);
        m_objNoGallary.SetActive(!Singleton<RealRoomManager>.Instance.RoomInfo.observe);

        // Mastership is checked in RealRoomManager using the local player's id from RoomManager.
        // Non-masters still see both buttons, but cannot click them.
        bool isMaster = Singleton<RealRoomManager>.Instance.IsMaster( Singleton<RoomManager>.Instance.MyPlayer.UniqueID );
        m_objRoomSettingBtn.GetComponent<Button>().interactable = isMaster;
        m_objCallFriendBtn.GetComponent<Button>().interactable = isMaster;
    }

    void Update()
    {
        // During team play a set lobby lock hides all five buttons, so no one can leave, change
        // mode, change settings or invite.
        if( Singleton<RoomManager>.Instance.IsTeamPlaying() )
        {
            if( Singleton<TeamMatchManager>.Instance.m_bLobbyLock )
            {
                m_objHomeBtn.SetActive(false);
                m_objGameModeBtn.SetActive(false);
                m_objRoomSettingBtn.SetActive(false);
                m_objCallFriendBtn.SetActive(false);
                m_objCallGallaryBtn.SetActive(false);
            }
            else
            {
                if( Singleton<TeamMatchManager>.Instance.m_bLobbyLock == false )
                {
                    m_objHomeBtn.SetActive(true);
                    m_objGameModeBtn.SetActive(true);
                    // Even when the lobby is unlocked, the settings button only becomes visible
                    // for the master; here the check goes through RoomManager.IsMaster.
                    m_objRoomSettingBtn.SetActive(true && Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID));
                    m_objCallFriendBtn.SetActive(true);
                    m_objCallGallaryBtn.SetActive(true);
                }
            }
        }
        else
        {
            // Outside team play only the settings button's visibility is updated; the other
            // buttons keep their current state.
            m_objRoomSettingBtn.SetActive(true && Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID));
        }

        // Because SetRoom runs after the visibility changes, the room text and the master-only
        // interactable flags are reapplied on every Update call as well.
        SetRoom();
    }

    /// <summary>
    /// Exit is raised when the team waiting-room UI exists and its TeamSet is false, or whenever
    /// the single waiting-room UI exists.
    /// </summary>
    public void OnHome()
    {
        UI_FriendMatch_WaitingRoom_Team uiTeam = UIManager.Instance.GetUIBase<UI_FriendMatch_WaitingRoom_Team>();

        if( uiTeam != null )
        {
            if( uiTeam.TeamSet == false )
            {
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_WAITINGROOM_EXIT, "aaavvv");
            }
        }

        UI_FriendMatch_WaitingRoom_Single uiSingle = UIManager.Instance.GetUIBase<UI_FriendMatch_WaitingRoom_Single>();

        if( uiSingle != null )
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_WAITINGROOM_EXIT, "aaavvv");
        }
    }

    /// <summary>
    /// Uses the same team/single rule as OnHome, but raises the store event.
    /// </summary>
    public void OnGameMode()
    {
        UI_FriendMatch_WaitingRoom_Team uiTeam = UIManager.Instance.GetUIBase<UI_FriendMatch_WaitingRoom_Team>();

        if( uiTeam != null )
        {
            if( uiTeam.TeamSet == false )
            {
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_STORE, "aaavvv");
            }
        }

        UI_FriendMatch_WaitingRoom_Single uiSingle = UIManager.Instance.GetUIBase<UI_FriendMatch_WaitingRoom_Single>();

        if( uiSingle != null )
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_STORE, "aaavvv");
        }
    }

    public void OnAddPlayer()
    {
        // If the invite popup is already open, the method returns, so the same popup is never
        // pushed twice.
        UI_FriendlyMatch_PlayerAdd_Popup popup = UIManager.Instance.GetUIBase<UI_FriendlyMatch_PlayerAdd_Popup>();
        if( popup != null )
            return;

        popup = UIManager.Instance.Push<UI_FriendlyMatch_PlayerAdd_Popup>("Custom_Match/Friend_add_popup");
        popup.Init(UI_FriendlyMatchInviteBoard.FRIENDLYMATCH_INVITE_TYPE.FRIENDLYMATCH_INVITE_TYPE_FRIEND);
    }

    public void OnAddGallaryPlayer()
    {
        UI_FriendlyMatch_PlayerAdd_Popup popup = UIManager.Instance.GetUIBase<UI_FriendlyMatch_PlayerAdd_Popup>();
        if (popup != null)
            return;

        popup = UIManager.Instance.Push<UI_FriendlyMatch_PlayerAdd_Popup>("Custom_Match/Friend_add_popup");
        // Differs from OnAddPlayer only by passing true as the second Init argument.
        popup.Init(UI_FriendlyMatchInviteBoard.FRIENDLYMATCH_INVITE_TYPE.FRIENDLYMATCH_INVITE_TYPE_FRIEND, true);
    }

    public void OnAddGallary()
    {
        UI_FriendlyMatch_GallaryAdd_Popup popup = UIManager.Instance.GetUIBase<UI_FriendlyMatch_GallaryAdd_Popup>();
        if( popup != null )
            return;

        // Uses a separate popup class and prefab from the player invite, with the same guard
        // against pushing it twice.
        popup = UIManager.Instance.Push<UI_FriendlyMatch_GallaryAdd_Popup>("Custom_Match/Friend_view_popup");
        popup.Init();
    }

    public void OnSetting()
    {
        // Reopens the room-creation UI, passing true.
        UIManager.Instance.CreateFriendlyMatch_CreateRoom(true);
    }

    public override bool OnBackButton()
    {
        // Exit is raised only while the lobby is unlocked; the base back-button result is returned
        // either way.
        if( Singleton<TeamMatchManager>.Instance.m_bLobbyLock == false )
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_WAITINGROOM_EXIT, "aaavvv");
        }

        return base.OnBackButton();
    }
}
