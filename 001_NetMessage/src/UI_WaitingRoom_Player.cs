/*
 * Shows one player slot in a waiting room. SetData stores the slot's join info, unique id,
 * nickname and use flag, chooses the background through SetBG, and fills in the profile picture,
 * flag, VIP badge, add-friend button and support icon. Null join info marks an empty slot, which
 * is drawn as an invite area instead. OnUpdate reapplies SetBG from the stored state: it uses
 * CustomConpetitionRoomManager while that manager's room is waiting, otherwise RealRoomManager.
 * Update keeps the emoticon widget registered with EmotionMgr under this slot's id, and OnExit
 * removes that registration.
 */
using UnityEngine;
using UnityEngine.UI;
using gs;

public class UI_WaitingRoom_Player : UIBase
{
    /// <summary>
    /// Null means the slot is empty; IsEmpty, GetUniqueID, SetBG and the emoticon logic all branch
    /// on it.
    /// </summary>
    NetMessage.JOIN_INFO m_JoinInfo = null;
    /// <summary>
    /// Used for emotion registration, the master badge and the "me" marker; SetData sets it even
    /// for empty slots.
    /// </summary>
    ushort m_iUniqueID = 0;
    string m_strName;
    /// <summary>
    /// Decides whether an empty slot shows its invite button; SetData defaults it to true.
    /// </summary>
    bool m_bUse = false;

    public GameObject m_objProfileBG;
    public RawImage m_imgProfile;
    public Image m_imgCountry;
    public UIText m_strNick;
    public Image m_imgNetwork;
    public GameObject m_objAddFriend;
    public GameObject m_objVIP;
    public GameObject m_objMaster;
    public GameObject m_objME;
    public GameObject m_objGreenBG;
    public GameObject m_objWoodBG;
    public GameObject m_objNobodyBG;
    public GameObject m_objUserInfo;
    public GameObject m_objNobodyInvite;
    public GameObject m_objInviteBtn;
    public GameObject m_objInviteGallaryBtn;
    public GameObject m_objSupportIcon;
    public Image m_imgSupportIcon;
    public UI_EmoticonRecvIcon m_Emoticon;
    /// <summary>
    /// True when the emoticon widget has to be registered with EmotionMgr on the next Update.
    /// </summary>
    bool m_bCanBeShowEmoticon = true;

    public override void OnUpdate()
    {
        base.OnUpdate();

        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
            if (Singleton<CustomConpetitionRoomManager>.Instance.IsTeamPlaying())
            {
                // In team play an empty slot casts 0 to eSLOT_TEAM, and a filled slot casts the
                // team value from its join info.
                SetBG(m_JoinInfo == null,
                    (NetMessage.eSLOT_TEAM)(m_JoinInfo == null ? 0 : m_JoinInfo.team), m_bUse);
            }
            else
            {
                // Without teams a filled slot is treated as team ONE, so it gets the green
                // background and never the wood one.
                SetBG(m_JoinInfo == null,
                    m_JoinInfo == null ? NetMessage.eSLOT_TEAM.N : NetMessage.eSLOT_TEAM.ONE, m_bUse);
            }
        }
        else
        {
            // When the custom room is not waiting, RealRoomManager decides whether teams are in
            // play.
            if (Singleton<RealRoomManager>.Instance.IsTeamPlaying())
            {
                SetBG(m_JoinInfo == null,
                    (NetMessage.eSLOT_TEAM)(m_JoinInfo == null ? 0 : m_JoinInfo.team), m_bUse);
            }
            else
            {
                SetBG(m_JoinInfo == null,
                    m_JoinInfo == null ? NetMessage.eSLOT_TEAM.N : NetMessage.eSLOT_TEAM.ONE, m_bUse);
            }
        }
    }

    void Update()
    {
        // On any call where the widget object is inactive and the slot is filled, the id's
        // registration is removed here and then added again below in the same call.
        if(m_Emoticon.m_objEmoticonSelf.activeSelf == false)
        {
            if(m_JoinInfo != null)
            {
                Singleton<EmotionMgr>.Instance.RemoveRecvEmotion(m_iUniqueID);
                m_bCanBeShowEmoticon = true;
            }
        }

        if(m_bCanBeShowEmoticon && m_JoinInfo != null)
        {
            // Registering passes the widget itself, so received emotions for this id are shown in
            // this slot; OnRemove then clears what it currently shows.
            Singleton<EmotionMgr>.Instance.AddRecvEmotion(m_iUniqueID, -1, m_Emoticon);
            m_Emoticon.OnRemove();
            m_bCanBeShowEmoticon = false;
        }
    }

    public void SetData(string nick, int level, int grade, ushort uniqueid, long hubid, NetMessage.JOIN_INFO kInfo, bool kUse = true)
    {
        // State is stored before SetBG runs, because SetBG reads m_iUniqueID and m_strName and,
        // for filled slots, m_JoinInfo.
        m_JoinInfo = kInfo;
        m_iUniqueID = uniqueid;
        m_strName = nick;
        m_bUse = kUse;

        // Uses the same manager choice as OnUpdate, passing the new kUse argument directly.
        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
            if (Singleton<CustomConpetitionRoomManager>.Instance.IsTeamPlaying())
            {
                SetBG(m_JoinInfo == null,
                    (NetMessage.eSLOT_TEAM)(m_JoinInfo == null ? 0 : m_JoinInfo.team), kUse);
            }
            else
            {
                SetBG(m_JoinInfo == null,
                    m_JoinInfo == null ? NetMessage.eSLOT_TEAM.N : NetMessage.eSLOT_TEAM.ONE, kUse);
            }
        }
        else
        {
            if (Singleton<RealRoomManager>.Instance.IsTeamPlaying())
            {
                SetBG(m_JoinInfo == null,
                    (NetMessage.eSLOT_TEAM)(m_JoinInfo == null ? 0 : m_JoinInfo.team), kUse);
            }
            else
            {
                SetBG(m_JoinInfo == null,
                    m_JoinInfo == null ? NetMessage.eSLOT_TEAM.N : NetMessage.eSLOT_TEAM.ONE, kUse);
            }
        }

        // Only a filled slot gets profile, flag, badges and icon; the else branch resets the
        // shared widgets.
        if (m_JoinInfo != null)
        {
            {
                m_objProfileBG.gameObject.SetActive(true);
                // Without a profile URL the picture object is hidden; it is shown again when a
                // later player in this slot has a URL.
                if (string.IsNullOrEmpty(Singleton<HubProfileTexMgr>.Instance.GetUrl(hubid)) == false)
                {
                    m_imgProfile.gameObject.SetActive(true);
                    UIManager.Instance.LoadWWWTexture(Singleton<HubProfileTexMgr>.Instance.GetUrl(hubid), m_imgProfile);
                }
                else
                {
                    m_imgProfile.gameObject.SetActive(false);
                }

                string strCountry = Singleton<HubProfileTexMgr>.Instance.GetCountry(hubid);

                m_strNick.text = m_strName;

                // The country code stored for the hub id is turned into a flag sprite name.
                m_imgCountry.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName( strCountry ));

                // Only the VIP_NORMAL membership type shows the badge; every other type hides it.
                if( Singleton<VIPManager>.Instance.GetPresentTypewithMembershipID(m_JoinInfo.membershipId) == MEMBERSHIPTYPE.VIP_NORMAL )
                {
                    m_objVIP.SetActive(true);
                }
                else
                {
                    m_objVIP.SetActive(false);
                }

                // Clears any emoticon left from an earlier occupant of this slot.
                m_Emoticon.OnRemove();

                // The add-friend button is hidden when the nickname matches the local login ID or
                // is already a friend.
                if (Singleton<RoomManager>.Instance.MyPlayer.LoginID == m_strName || Singleton<FriendManager>.Instance.IsMyFriend( m_strName ) )
                {
                    m_objAddFriend.SetActive(false);
                }
                else
                {
                    m_objAddFriend.SetActive(true);
                }

                // The icon appears only when its data exists and has an image name. The ".png" is
                // stripped, so "cup.png" becomes the sprite "Icon/cup".
                if (Singleton<IconManager>.Instance.GetIconData(m_JoinInfo.iconId) != null && Singleton<IconManager>.Instance.GetIconData(m_JoinInfo.iconId).m_strIconImg != null)
                {
                    m_objSupportIcon.SetActive(true);
                    string strIconPath = Singleton<IconManager>.Instance.GetIconData( m_JoinInfo.iconId ).m_strIconImg.Replace( ".png",string.Empty );
                    m_imgSupportIcon.sprite = UIManager.GetSprite("Icon/" + strIconPath);
                }
                else
                {
                    m_objSupportIcon.SetActive(false);
                }
            }
        }
        else
        {
            // An empty slot hides the profile, clears the VIP badge and resets the flag to a fixed
            // code, so nothing from the last occupant remains.
            m_Emoticon.OnRemove();

            m_objProfileBG.gameObject.SetActive(false);

            m_imgCountry.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName("A1"));
            m_objVIP.SetActive(false);
        }
    }

    /// <summary>
    /// Repeats SetData's add-friend rule with the stored nickname, so the button can change without
    /// a new SetData call.
    /// </summary>
    public override void OnReflesh()
    {
        if (Singleton<RoomManager>.Instance.MyPlayer.LoginID == m_strName || Singleton<FriendManager>.Instance.IsMyFriend(m_strName))
        {
            m_objAddFriend.SetActive(false);
        }
        else
        {
            m_objAddFriend.SetActive(true);
        }

        base.OnReflesh();
    }

    /// <summary>
    /// invite is true for an empty slot. Empty slots show the nobody background and hide the user
    /// info, master and me markers. Filled slots do the reverse and choose the background colour
    /// from the team.
    /// </summary>
    public void SetBG(bool invite, NetMessage.eSLOT_TEAM team, bool use)
    {
        if(invite)
        {
            m_objGreenBG.SetActive(false);
            m_objWoodBG.SetActive(false);

            m_objUserInfo.SetActive(false);
            m_objNobodyBG.SetActive(true);
            // In WITH mode the invite prompt needs the custom-room master who is not an observer,
            // or any master while the room is not matching. In other modes it needs the
            // RealRoomManager master and an unlocked lobby.
            if (LobbyActionMgr.Instance.mModeType == gs.Tournament.MAINMODE_TYPE.WITH )
            {
                m_objNobodyInvite.SetActive( ( Singleton<CustomConpetitionRoomManager>.Instance.IsMyPlayerObserver() == false || Singleton<CustomConpetitionRoomManager>.Instance.RoomState != CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING ) && Singleton<CustomConpetitionRoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID) );
            }
            else
            {
                m_objNobodyInvite.SetActive( Singleton<RealRoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID) && !Singleton<TeamMatchManager>.Instance.m_bLobbyLock );
            }
            m_objME.SetActive(false);
            m_objMaster.SetActive(false);
            m_objInviteBtn.SetActive(use);

            // In WITH mode the gallery-invite button shows only while the custom room is waiting,
            // and in TEAM_VS only when the room allows spectators. Other modes leave it unchanged.
            if (LobbyActionMgr.Instance.mModeType == gs.Tournament.MAINMODE_TYPE.WITH )
            {
                if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
                {
                    m_objInviteGallaryBtn.SetActive(true);
                }
                else
                {
                    m_objInviteGallaryBtn.SetActive(false);
                }
            }
            else if( LobbyActionMgr.Instance.mModeType == gs.Tournament.MAINMODE_TYPE.TEAM_VS )
            {
                if(Singleton<RealRoomManager>.Instance.RoomInfo.observe == false)
                    m_objInviteGallaryBtn.SetActive(false);
                else
                    m_objInviteGallaryBtn.SetActive(true);
            }
        }
        else
        {
            // The master badge comes from the custom room manager while it is waiting, otherwise
            // from RoomManager.
            if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
            {
                m_objMaster.SetActive(Singleton<CustomConpetitionRoomManager>.Instance.IsMaster(m_iUniqueID));
            }
            else
            {
                m_objMaster.SetActive(Singleton<RoomManager>.Instance.IsMaster(m_iUniqueID));
            }
            
            // While the custom room is waiting, the green background is always on; otherwise it is
            // on only for team ONE. TWO turns on wood, and N shows neither.
            if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
            {
                m_objGreenBG.SetActive(true);
            }
            else
            {
                m_objGreenBG.SetActive(team == NetMessage.eSLOT_TEAM.ONE);
            }
            m_objWoodBG.SetActive(team == NetMessage.eSLOT_TEAM.TWO);


            m_objME.SetActive(Singleton<RoomManager>.Instance.MyPlayer.UniqueID == m_iUniqueID);

            m_objUserInfo.SetActive(true);
            m_objNobodyBG.SetActive(false);
            m_objNobodyInvite.SetActive(false);

            // The local player's slot shows the locally measured network grade. Other slots
            // convert the networkStatusMs from their join info into a grade.
            if (Singleton<RoomManager>.Instance.MyPlayer.LoginID == m_strName)
                m_imgNetwork.sprite = UIManager.Instance.GetNetworkGrade( Singleton<NetworkStatusManager>.Instance.GetCurrentNetworkStatus().m_nGrade );
            else
                m_imgNetwork.sprite = UIManager.Instance.GetNetworkGrade( Singleton<NetworkStatusManager>.Instance.GetGrade( m_JoinInfo.networkStatusMs ) );
        }
    }

    public bool IsEmpty()
    {
        return m_JoinInfo == null;
    }

    /// <summary>
    /// Returns 0 for an empty slot. A filled slot returns the id from the join info rather than
    /// m_iUniqueID.
    /// </summary>
    public ushort GetUniqueID()
    {
        if (m_JoinInfo == null)
            return 0;
        else
            return m_JoinInfo.uniqueId;
    }

    public void OnAddFriend()
    {
        // The friend request is sent by nickname.
        Singleton<CNetwork>.Instance.GAME_REQ_FRIEND_ADD( m_strName );
    }

    public void OnCallPlayer()
    {
        UI_FriendlyMatch_PlayerAdd_Popup popup = UIManager.Instance.GetUIBase<UI_FriendlyMatch_PlayerAdd_Popup>();
        if (popup != null)
            return;

        popup = UIManager.Instance.Push<UI_FriendlyMatch_PlayerAdd_Popup>("Custom_Match/Friend_add_popup");
        popup.Init(UI_FriendlyMatchInviteBoard.FRIENDLYMATCH_INVITE_TYPE.FRIENDLYMATCH_INVITE_TYPE_FRIEND);
    }

    public void OnCallGallary()
    {
        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState == CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
            // While the custom room is waiting, a full gallery (count at or above MAX_GALLARY)
            // shows an error box, and no popup opens.
            if (Singleton<CustomConpetitionRoomManager>.Instance.GallaryCount >= Singleton<CustomConpetitionMgr>.Instance.MAX_GALLARY)
            {
                CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Error04"), ConstEHeader.EHTYPE.EH_POPUP_NONE);
                return;
            }
        }

        UI_FriendlyMatch_PlayerAdd_Popup popup = UIManager.Instance.GetUIBase<UI_FriendlyMatch_PlayerAdd_Popup>();
        if( popup != null )
            return;

        popup = UIManager.Instance.Push<UI_FriendlyMatch_PlayerAdd_Popup>("Custom_Match/Friend_add_popup");
        // Opens the same popup as OnCallPlayer, but with true as the second Init argument.
        popup.Init(UI_FriendlyMatchInviteBoard.FRIENDLYMATCH_INVITE_TYPE.FRIENDLYMATCH_INVITE_TYPE_FRIEND, true);
    }

    public override void OnExit()
    {
        base.OnExit();

        // Drops this slot's emotion registration so EmotionMgr no longer targets the widget after
        // exit.
        Singleton<EmotionMgr>.Instance.RemoveRecvEmotion(m_iUniqueID);
    }

    public void OnSetCharacter()
    {
        // Works only while the custom room is waiting. The player is found by nickname and handed
        // to the team UI's SetCharacter with true and false.
        if (Singleton<CustomConpetitionRoomManager>.Instance.RoomState != CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING)
        {
            return;
        }

        UI_CustomMatch_WaitingRoom_Team uiTeam = UIManager.Instance.GetUIBase<UI_CustomMatch_WaitingRoom_Team>();

        if (uiTeam != null)
        {
            uiTeam.SetCharacter(Singleton<CustomConpetitionRoomManager>.Instance.GetPlayerByLoginId(m_strName), true, false);
        }
    }
}
