/*
 * Drives a popup for choosing friendly-match rules: game type, hole count, tee, distance group,
 * item and skill use, gallery and public flags, and course. It either creates a new match or, when
 * Init gets roomSetting true, edits the settings of the current room. Init loads labels and the
 * course list, then RefreshType reconciles the selection held in FriendlyMatchRemakeMgr.Instance
 * (SelectedGameType and SelectedTournamentMade) with what the chosen game type allows, and ends in
 * OnReflesh, which paints toggles, colours and the entry fee. Toggle callbacks pass through
 * IsEnableSelect* checks into Select* methods that write back to the manager, which owns the
 * chosen settings. Closing slides the panel out with DOTween and pops it from UIManager; the
 * create path then applies the course and either updates the room or enters the match.
 */
using UnityEngine;
using gs;
using NetMessage;
using DG.Tweening;
using UnityEngine.UI;

//**********************************************************************
// 함  수  명 : UI_FriendlyMatchCreateGamePopup
// 함수기능 : 친선 게임 방설정/방만들기 팝업
//**********************************************************************
public class UI_FriendlyMatchCreateGamePopup : UIBase
{
    /// <summary>
    /// True when editing the current room, where most values come from
    /// RealRoomManager.Instance.RoomInfo and several groups are locked; false when creating a
    /// match.
    /// </summary>
    bool m_bRoomSetting = false;

    /// <summary>
    /// Per-group enable flags computed in RefreshType; each IsEnableSelect* returns false while its
    /// flag is false, so Select* calls for that group then change nothing.
    /// </summary>
    bool m_bEnableTapGameType = false;
    bool m_bEnableTapHole = false;
    bool m_bEnableTapTee = false;
    bool m_bEnableTapDistance = false;
    bool m_bEnableTapNoItem = false;
    bool m_bEnableTapNoSkill = false;

    /// <summary>
    /// Selected toggle index per group; OnReflesh turns on only the toggle at that index. Game type
    /// index is the enum value minus 13, hole index is holes / 3 - 1, tee index is tee id - 1,
    /// distance index is the eFRIENDLY_DISTANCE value, and item or skill index 1 marks the no-item
    /// or no-skill choice.
    /// </summary>
    public int m_nGameTypeIdx = 0;
    public int m_nHoleCountTypeIdx = 0;
    public int m_nTeeTypeIdx = 0;
    public int m_nDistanceIdx = 0;
    public int m_nNoItemIdx = 0;
    public int m_nNoSkillIdx = 0;

    /// <summary>
    /// Toggle and label arrays are indexed in parallel; SetText loops over the fixed sizes 2, 3,
    /// MAX_TEE_COUNT and 4, so arrays assigned in the inspector need at least these lengths.
    /// </summary>
    public Toggle[] m_GameTypeToggle = new Toggle[2];
    public Toggle[] m_HoleToggle = new Toggle[3];
    public Toggle[] m_TeeToggle = new Toggle[CConst.MAX_TEE_COUNT];
    public Toggle[] m_DistanceToggle = new Toggle[4];
    public Toggle[] m_ItemToggle = new Toggle[2];
    public Toggle[] m_SkillToggle = new Toggle[2];

    public UIText[] m_GameTypeUIText = new UIText[2];
    public UIText[] m_HoleUIText = new UIText[3];
    public UIText[] m_TeeUIText = new UIText[CConst.MAX_TEE_COUNT];
    public UIText[] m_DistanceUIText = new UIText[4];
    public UIText[] m_ItemUIText = new UIText[2];
    public UIText[] m_SkillUIText = new UIText[2];

    /// <summary>
    /// Course carousel fed with the game type's course presets in Init and asked to show the
    /// current course once the open slide finishes.
    /// </summary>
    public UI_FriendlyMatchCreateGameCourseScrollView mUI_FriendlyMatchCreateGameCourseScrollView = null;
    public ToggleGroup m_TGGameType = null;
    public Toggle m_tglGallary = null;			// 노출
    public Toggle m_tglPublic = null;				// 공개

    /// <summary>
    /// Panel whose RectTransform is moved by the open and close tweens and which is hidden when a
    /// close finishes.
    /// </summary>
    public GameObject m_objSelf;

    // 입장 신청
    public GameObject m_objInvite;
    public GameObject m_objFee;
    /// <summary>
    /// Its enabled state is set by OnReflesh from whether the player can pay the fee.
    /// </summary>
    public Button m_btnEnter;
    public UIText m_txtEnter;
    public Image m_imgFeeType;
    public UIText m_txtFeeAmount;
    public InputField m_InputMasterNick;
    /// <summary>
    /// Interactable only while the manager's EnterRequestLock is off.
    /// </summary>
    public Button m_btnEnterRequest;
    /// <summary>
    /// Seconds the enter-request countdown in OnUpdate runs before the request is treated as
    /// rejected.
    /// </summary>
    const float INVITEWAITTIME = 15f;
    /// <summary>
    /// Zero means no request is pending; OnUpdate compares it with Time.realtimeSinceStartup.
    /// </summary>
    float m_fInviteTime = 0f;                       // 입장신청보낸시점
    public UIText m_txtInviteRequest;

    /// <summary>
    /// Course preset applied to the manager with SetCourse when the create close finishes; Init
    /// seeds it from the tournament's stored preset.
    /// </summary>
    public int CurrCoursePreset
    {
        get { return m_iCurrCoursePreset; }
        set { m_iCurrCoursePreset = value; }
    }
    /// <summary>
    /// Reported to the UI base so this screen is handled as a popup.
    /// </summary>
    public override bool IsPopup { get { return true; } }

    /// <summary>
    /// Must run before the popup is used: it fixes the mode, rebuilds labels, loads the course list
    /// and runs RefreshType while isInit is false.
    /// </summary>
    public void Init(bool roomSetting = false)
    {
        m_bRoomSetting = roomSetting;
        SetText();

        // In both modes the current course starts from the tournament's stored preset when one
        // exists; otherwise the previous value stays.
        if (FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade != null)
        {
            m_iCurrCoursePreset = FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_CoursePreset;
        }

        mUI_FriendlyMatchCreateGameCourseScrollView.Data = FriendlyMatchRemakeMgr.Instance.SelectedGameType.m_lstCoursePreset;
        mUI_FriendlyMatchCreateGameCourseScrollView.ReLoadData(true);

        // Clearing isInit makes every OnToggle* handler return at once, so isOn changes made while
        // RefreshType and OnReflesh run do not feed back into the Select* methods.
        isInit = false;

        if (!m_bRoomSetting)
        {
            // Creating always starts from the stroke type; room setting keeps whatever type the
            // manager already holds.
            FriendlyMatchRemakeMgr.Instance.SetGameType(FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE);
        }

        RefreshType();
        isInit = true;

        m_objSelf.SetActive(true);

        // Any earlier enter-request lock is released when the popup opens, and the enter-request
        // button follows that lock here and in OnReflesh.
        FriendlyMatchRemakeMgr.Instance.EnterRequestLock = false;
        m_btnEnterRequest.interactable = !FriendlyMatchRemakeMgr.Instance.EnterRequestLock;
        OnOpenWindow();
    }

    /// <summary>
    /// Fills every label from localized text; distance labels are built from the limits of the
    /// selected game type, and the enter label differs between room setting and creating.
    /// </summary>
    public void SetText()
    {
        int i = 0;

        for (i = 0; i < 2; ++i)
        {
            string strKey = (i != 2) ? "SOURCECODE_" + (957 + i) :
                                       "Buddy_Match_02";

            m_GameTypeUIText[i].text = Singleton<LocalizedMgr>.Instance.GetLocalText(strKey);
        }

        for (i = 0; i < 3; ++i)
        {
            // Hole labels use consecutive keys from 960, one per toggle, matching toggle i to (i +
            // 1) * 3 holes.
            m_HoleUIText[i].text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_" + (960 + i), false);
        }

        for (i = 0; i < CConst.MAX_TEE_COUNT; ++i)
        {
            // Tee labels are the tee number followed by a localized suffix, so index 0 gives "1"
            // plus the suffix.
            m_TeeUIText[i].text = (i + 1) + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_T");
        }

        // Limits come from the selected game type; with none, all four distance labels keep their
        // previous text.
        FriendlyMatchRemake_Distance dist = FriendlyMatchRemakeMgr.Instance.GetLimitedDistance(FriendlyMatchRemakeMgr.Instance.SelectedGameType.Type);
        if (dist != null)
        {
            for (i = 0; i < 4; ++i)
            {
                // Distance groups without data are skipped and keep whatever text their label
                // already had.
                FriendlyMatchRemake_Distance.Distance_Limit data = dist.getDistance((eFRIENDLY_DISTANCE)i);

                if (data == null)
                {
                    continue;
                }

                // Both limits are turned into display strings through CUnitManager with the n1
                // format, one decimal place.
                string sMaxDist = Singleton<CUnitManager>.Instance.GetDistanceString(data.Max, "n1");
                string sMinDist = Singleton<CUnitManager>.Instance.GetDistanceString(data.Min, "n1");

                string strText = string.Empty;

                // A zero limit means no bound on that side: min 0 and max 0 give the no-limit
                // text, min 0 with max 150 gives "~" plus the formatted 150, min 100 with max 0
                // gives the formatted 100 plus "~", and two nonzero limits show both.
                if (data.Min == 0f && data.Max == 0f)
                {
                    strText = Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_32");												// 제한 없음
                }
                else if (data.Min == 0f)
                {
                    strText = string.Format("~{0}", sMaxDist);
                }
                else if (data.Max == 0f)
                {
                    strText = string.Format("{0}~", sMinDist);
                }
                else
                {
                    strText = string.Format("{0}~#$#$  {1}", sMinDist, sMaxDist);
                }

                m_DistanceUIText[i].text = strText;
            }
        }

        m_txtEnter.text = Singleton<LocalizedMgr>.Instance.GetLocalText((m_bRoomSetting) ? "Buddy_Match_37" : "Buddy_Match_12");
    }

    /// <summary>
    /// Repaints the screen from the stored indices and enable checks; it changes no manager
    /// setting, so it can run any number of times.
    /// </summary>
    public override void OnReflesh()
    {
        base.OnReflesh();

        int i = 0;

        for (i = 0; i < m_GameTypeToggle.Length; ++i)
        {
            // Toggle i stands for game type i + 13, so index 0 is type 13 and index 1 is type 14.
            // Its label is white whenever that type has data, even when the toggle is locked
            // because it is the current type or a room is being edited.
            m_GameTypeToggle[i].interactable = IsEnableSelectGameType((FRIENDLY_MATCH_REMAKE_TYPE)(i + 13));

            m_GameTypeUIText[i].color = FriendlyMatchRemakeMgr.Instance.GetGameTypeData((FRIENDLY_MATCH_REMAKE_TYPE)(i + 13)) != null ? UnityEngine.Color.white : gsColor.GrayText;
            if (i == m_nGameTypeIdx)
            {
                m_GameTypeToggle[i].isOn = true;
            }
            else
            {
                m_GameTypeToggle[i].isOn = false;
            }
        }

        for (i = 0; i < m_HoleToggle.Length; ++i)
        {
            // Hole toggle i offers (i + 1) * 3 holes: 3, 6 or 9.
            m_HoleToggle[i].interactable = IsEnableSelectGameHole(((i + 1) * 3));
            m_HoleUIText[i].color = m_HoleToggle[i].interactable ? UnityEngine.Color.white : gsColor.GrayText;

            if (i == m_nHoleCountTypeIdx)
            {
                m_HoleToggle[i].isOn = true;
            }
            else
            {
                m_HoleToggle[i].isOn = false;
            }
        }

        for (i = 0; i < m_TeeToggle.Length; ++i)
        {
            // Tee toggle i offers tee id i + 1.
            m_TeeToggle[i].interactable = IsEnableSelectGameTee(i + 1);
            m_TeeUIText[i].color = m_TeeToggle[i].interactable ? UnityEngine.Color.white : gsColor.GrayText;

            if (i == m_nTeeTypeIdx)
            {
                m_TeeToggle[i].isOn = true;
            }
            else
            {
                m_TeeToggle[i].isOn = false;
            }
        }

        for (i = 0; i < m_DistanceToggle.Length; ++i)
        {
            m_DistanceToggle[i].interactable = IsEnableSelectGameDistance((eFRIENDLY_DISTANCE)i);
            m_DistanceUIText[i].color = m_DistanceToggle[i].interactable ? UnityEngine.Color.white : gsColor.GrayText;

            // Unlike the other groups, the selected distance label is forced white even when its
            // toggle is locked, so a locked choice still reads as active.
            if (i == m_nDistanceIdx)
            {
                m_DistanceToggle[i].isOn = true;
                m_DistanceUIText[i].color = UnityEngine.Color.white;
            }
            else
            {
                m_DistanceToggle[i].isOn = false;
            }
        }

        for (i = 0; i < m_ItemToggle.Length; ++i)
        {
            // Both item toggles are locked or unlocked together, by the single item flag.
            m_ItemToggle[i].interactable = IsEnableSelectGameItem();
            m_ItemUIText[i].color = m_ItemToggle[i].interactable ? UnityEngine.Color.white : gsColor.GrayText;

            if (i == m_nNoItemIdx)
            {
                m_ItemToggle[i].isOn = true;
            }
            else
            {
                m_ItemToggle[i].isOn = false;
            }
        }

        for (i = 0; i < m_SkillToggle.Length; ++i)
        {
            m_SkillToggle[i].interactable = IsEnableSelectGameSkill();
            m_SkillUIText[i].color = m_SkillToggle[i].interactable ? UnityEngine.Color.white : gsColor.GrayText;

            if (i == m_nNoSkillIdx)
            {
                m_SkillToggle[i].isOn = true;
            }
            else
            {
                m_SkillToggle[i].isOn = false;
            }
        }

        // 갤러리, 공개
        if (m_tglGallary != null && m_tglPublic != null)
        {
            // While editing a room both flags are locked and show the room's live values; when
            // creating, each is unlocked only if the game type allows choosing it, and shows the
            // tournament's stored flag.
            m_tglGallary.interactable = m_bRoomSetting ? false : FriendlyMatchRemakeMgr.Instance.SelectedGameType.Gallery_Select;
            m_tglPublic.interactable  = m_bRoomSetting ? false : FriendlyMatchRemakeMgr.Instance.SelectedGameType.Public_Select;

            m_tglGallary.isOn = m_bRoomSetting ? RealRoomManager.Instance.RoomInfo.observe     : FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_bObserve;
            m_tglPublic.isOn  = m_bRoomSetting ? RealRoomManager.Instance.RoomInfo.publicRoom : FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_bPublish;
        }

        // 참가비
        FriendlyMatchRemake_Admission fEntranceFee = FriendlyMatchRemakeMgr.Instance.GetAdmissionSelected();
        // The fee panel is hidden when there is no admission data, the amount is zero or less, the
        // type is FEE_TYPE_MAX, or a room is being edited; isFree is kept for CheckFee.
        isFree = (fEntranceFee == null || fEntranceFee.FeeAmount <= 0 || fEntranceFee.FeeType == FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_MAX || m_bRoomSetting);
        m_objFee.SetActive(!isFree);

        if (m_objFee.activeSelf)
        {
            string strImgPath = string.Empty;
            switch (fEntranceFee.FeeType)
            {
                case FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_STAR:
                    // Star fees count free and paid stars together: with 30 and 20 a fee of 50 is
                    // affordable and a fee of 51 is not. GP fees add free and paid GP the same
                    // way.
                    m_btnEnter.enabled = (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar) >= fEntranceFee.FeeAmount;
                    strImgPath = "ios_custom_option_enter_01";
                    break;
                case FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_GP:
                    m_btnEnter.enabled = (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney) >= fEntranceFee.FeeAmount;
                    strImgPath = "ios_custom_option_enter_00";
                    break;
                case FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_HEART:
                    // Heart fees compare against the drink count alone.
                    m_btnEnter.enabled = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink >= fEntranceFee.FeeAmount;
                    strImgPath = "ios_custom_option_enter_02";
                    break;
                default:
                    break;
            }

            // The sprite name comes from the fee type chosen in the switch above.
            m_imgFeeType.sprite = UIManager.GetSprite("Custom_Match/" + strImgPath);
            m_txtFeeAmount.text = fEntranceFee.FeeAmount.ToString();

            // The amount turns red when the enter button was disabled for lack of funds.
            if (m_btnEnter.enabled)
            {
                m_txtFeeAmount.color = UnityEngine.Color.white;
            }
            else
            {
                m_txtFeeAmount.color = gsColor.SmoothRed2;
            }
        }

        // Kept in step with the enter-request lock on every repaint.
        m_btnEnterRequest.interactable = !FriendlyMatchRemakeMgr.Instance.EnterRequestLock;
    }

    /// <summary>
    /// Reconciles the manager's stored tournament settings with the selected game type and, in room
    /// setting, with the room's live values, then recomputes each group's index and enable flag and
    /// ends with OnReflesh. Each group follows the same order: repair a stored value missing from
    /// the type's list, compute the enable flag, compute the index, then call Select*, because
    /// Select* checks the flag just computed.
    /// </summary>
    public void RefreshType()
    {
        if (FriendlyMatchRemakeMgr.Instance.SelectedGameType == null &&
            !FriendlyMatchRemakeMgr.Instance.SelectedGameType.Active &&
            FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade == null)
        {
            return;
        }

        // Counts active game types among enum values 0 to 14; the type group is unlocked only when
        // more than one is active and no room is being edited.
        int availableCount = 0;

        int j = 0;
        for (j = 0; j < 15; ++j)
        {
            FriendlyMatchRemake data = FriendlyMatchRemakeMgr.Instance.GetGameTypeData((FRIENDLY_MATCH_REMAKE_TYPE)j);
            if (data != null && data.Active)
            {
                ++availableCount;
            }
        }

        m_bEnableTapGameType = m_bRoomSetting ? false : availableCount > 1;
        // The index is the type value minus 13; a room whose gameMode is 14 gives index 1.
        m_nGameTypeIdx = (int)(m_bRoomSetting ?
            (FRIENDLY_MATCH_REMAKE_TYPE)RealRoomManager.Instance.RoomInfo.gameMode :
            FriendlyMatchRemakeMgr.Instance.SelectedGameType.Type) - 13;

        // A stored hole count missing from the type's list is replaced by the list's first entry.
        if (!FriendlyMatchRemakeMgr.Instance.SelectedGameType.m_lstHoleCount.Contains(FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_byHoleCount))
        {
            FriendlyMatchRemakeMgr.Instance.SetHoleCount((byte)FriendlyMatchRemakeMgr.Instance.SelectedGameType.m_lstHoleCount[0]);
        }

        m_bEnableTapHole = FriendlyMatchRemakeMgr.Instance.SelectedGameType.m_lstHoleCount.Count > 1;

        // When creating, the index comes from the first allowed hole count rather than the stored
        // one: a list starting with 9 gives 9 / 3 - 1 = 2. In room setting the room's holeCount is
        // used, so 6 gives 1. SelectGameHole writes it back only if the group is unlocked, that is
        // when more than one count is allowed.
        m_nHoleCountTypeIdx = (m_bRoomSetting ? RealRoomManager.Instance.RoomInfo.holeCount :
            FriendlyMatchRemakeMgr.Instance.SelectedGameType.m_lstHoleCount[0]) / 3 - 1;
        SelectGameHole(m_nHoleCountTypeIdx);

        if (!FriendlyMatchRemakeMgr.Instance.SelectedGameType.m_lstTee.Contains(FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_byTee))
        {
            FriendlyMatchRemakeMgr.Instance.SetTee((byte)FriendlyMatchRemakeMgr.Instance.SelectedGameType.m_lstTee[0]);
        }

        m_bEnableTapTee = FriendlyMatchRemakeMgr.Instance.SelectedGameType.m_lstTee.Count > 1;
        // Same pattern for tees: a room teeId of 3, or a first allowed tee of 3, gives index 2.
        m_nTeeTypeIdx = m_bRoomSetting ? RealRoomManager.Instance.RoomInfo.teeId - 1 : FriendlyMatchRemakeMgr.Instance.SelectedGameType.m_lstTee[0] - 1;
        SelectGameTee(m_nTeeTypeIdx);

        FriendlyMatchRemake_Distance dist = FriendlyMatchRemakeMgr.Instance.GetLimitedDistance(FriendlyMatchRemakeMgr.Instance.SelectedGameType.Type);
        // Distance groups the player may pick; more than one unlocks the group unless a room is
        // being edited.
        System.Collections.Generic.List<eFRIENDLY_DISTANCE> lstDist = dist.getAvailableDistanceGroup();
        m_bEnableTapDistance = m_bRoomSetting ? false : (lstDist.Count > 1);

        // A stored distance group the player does not fit gives way to the first available group
        // when one exists; otherwise the room's stored limit is used in room setting, or group 0
        // when creating.
        if (!FriendlyMatchRemakeMgr.Instance.IsAvailableDistanceGroup(FriendlyMatchRemakeMgr.Instance.SelectedGameType.Type, FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_iDistanceLimitIndex))
        {
            FriendlyMatchRemakeMgr.Instance.SetDistanceLimit((lstDist.Count != 0) ? lstDist[0] : (m_bRoomSetting ? FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_iDistanceLimitIndex : (eFRIENDLY_DISTANCE)0));
        }

        // The stored group is shown; when creating, group 0 replaces it if the player may pick it.
        m_nDistanceIdx = (int)FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_iDistanceLimitIndex;
        SelectGameDistance(m_bRoomSetting ? FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_iDistanceLimitIndex : (eFRIENDLY_DISTANCE)0);

        // A stored course outside the type's presets falls back to the room's course when editing,
        // or to the first preset when creating.
        if (!FriendlyMatchRemakeMgr.Instance.SelectedGameType.m_lstCoursePreset.Contains(FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_CoursePreset))
        {
            FriendlyMatchRemakeMgr.Instance.SetCourse(m_bRoomSetting ? RealRoomManager.Instance.RoomInfo.courseId : FriendlyMatchRemakeMgr.Instance.SelectedGameType.m_lstCoursePreset[0]);
        }

        // Gallery, public, no-item and no-skill flags are forced off when the type does not let
        // the player choose them, so a value left over from another type is not carried over.
        if (!FriendlyMatchRemakeMgr.Instance.SelectedGameType.Gallery_Select)
        {
            FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_bObserve = false;
        }

        if (!FriendlyMatchRemakeMgr.Instance.SelectedGameType.Public_Select)
        {
            FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_bPublish = false;
        }

        if (!FriendlyMatchRemakeMgr.Instance.SelectedGameType.NoItem_Select)
        {
            FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_bEventNoItem = false;
        }

        // The item toggles are ordered "items allowed" first: index 0 means items allowed, 1 means
        // no item. For a live room itemUse == true maps to 0, and SelectGameItem passes index == 0
        // to SetNoItem, whose true allows items.
        m_nNoItemIdx = m_bRoomSetting ? (RealRoomManager.Instance.RoomInfo.itemUse            ? 0 : 1) :
                                        (FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_bEventNoItem ? 1 : 0);

        // The item group is unlocked when the type allows choosing it, which also satisfies the
        // second check in IsEnableSelectGameItem.
        m_bEnableTapNoItem = FriendlyMatchRemakeMgr.Instance.SelectedGameType.NoItem_Select;
        SelectGameItem(m_nNoItemIdx);

        if (!FriendlyMatchRemakeMgr.Instance.SelectedGameType.NoSkill_Select)
        {
            FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_bEventNoSkill = false;
        }

        // Same mapping as items: index 0 means skills allowed, 1 means no skill.
        m_nNoSkillIdx = m_bRoomSetting ? (RealRoomManager.Instance.RoomInfo.skillUse          ? 0 : 1) :
                                         (FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_bEventNoSkill ? 1 : 0);

        m_bEnableTapNoSkill = FriendlyMatchRemakeMgr.Instance.SelectedGameType.NoSkill_Select;
        SelectGameSkill(m_nNoSkillIdx);

        // OnReflesh runs last so the toggles show the indices set above.
        OnReflesh();
    }

    /// <summary>
    /// True only when creating, the type differs from the one already selected, and the manager has
    /// data for it; the toggle of the current type is therefore never interactable.
    /// </summary>
    public bool IsEnableSelectGameType(FRIENDLY_MATCH_REMAKE_TYPE type)
    {
        if (m_bRoomSetting)
        {
            return false;
        }

        if (FriendlyMatchRemakeMgr.Instance.SelectedGameType.Type != type &&
            FriendlyMatchRemakeMgr.Instance.GetGameTypeData(type) as FriendlyMatchRemake != null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The index is stored even when the type cannot be selected, but RefreshType then recomputes
    /// m_nGameTypeIdx from the manager's selected type, so an unselectable choice falls back to the
    /// current type. Afterwards the course list moves to its first entry.
    /// </summary>
    public void SelectGameType(int index)
    {
        if (IsEnableSelectGameType((FRIENDLY_MATCH_REMAKE_TYPE)(index + 13)))
        {
            FriendlyMatchRemakeMgr.Instance.SetGameType((FRIENDLY_MATCH_REMAKE_TYPE)(index + 13));
        }

        this.m_nGameTypeIdx = index;

        RefreshType();

        if (mUI_FriendlyMatchCreateGameCourseScrollView != null)
            mUI_FriendlyMatchCreateGameCourseScrollView.ScrollView.MoveIndex(0, true);
    }

    /// <summary>
    /// Takes a hole count, not an index: true only when the group is unlocked and the type's hole
    /// list contains that count.
    /// </summary>
    public bool IsEnableSelectGameHole(int count)
    {
        if (!m_bEnableTapHole)
        {
            return false;
        }

        if (FriendlyMatchRemakeMgr.Instance.SelectedGameType.m_lstHoleCount.Contains(count))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Index 1 asks for 6 holes; the manager and the index change only when 6 is allowed and the
    /// group is unlocked.
    /// </summary>
    public void SelectGameHole(int index)
    {
        int cnt = ((index + 1) * 3);
        if (IsEnableSelectGameHole(cnt))
        {
            FriendlyMatchRemakeMgr.Instance.SetHoleCount((byte)cnt);
            this.m_nHoleCountTypeIdx = index;
        }
    }

    /// <summary>
    /// Takes a tee id, which is the toggle index plus one.
    /// </summary>
    public bool IsEnableSelectGameTee(int tee)
    {
        if (!m_bEnableTapTee)
        {
            return false;
        }

        if (FriendlyMatchRemakeMgr.Instance.SelectedGameType.m_lstTee.Contains(tee))
        {
            return true;
        }

        return false;
    }

    public void SelectGameTee(int index)
    {
        int tee = (index + 1);
        if (IsEnableSelectGameTee(tee))
        {
            FriendlyMatchRemakeMgr.Instance.SetTee((byte)tee);
            this.m_nTeeTypeIdx = index;
        }
    }

    /// <summary>
    /// Also false whenever the distance group is locked, which includes every room-setting case.
    /// </summary>
    public bool IsEnableSelectGameDistance(eFRIENDLY_DISTANCE distIndex)
    {
        if (!m_bEnableTapDistance)
        {
            return false;
        }

        if (FriendlyMatchRemakeMgr.Instance.IsAvailableDistanceGroup(FriendlyMatchRemakeMgr.Instance.SelectedGameType.Type, distIndex))
        {
            return true;
        }

        return false;
    }

    public void SelectGameDistance(eFRIENDLY_DISTANCE index)
    {
        eFRIENDLY_DISTANCE dist = index;
        if (IsEnableSelectGameDistance(dist))
        {
            FriendlyMatchRemakeMgr.Instance.SetDistanceLimit(dist);
            this.m_nDistanceIdx = (int)index;
        }
    }

    /// <summary>
    /// Both checks depend on the game type's NoItem_Select, since RefreshType sets the flag from
    /// that same value.
    /// </summary>
    public bool IsEnableSelectGameItem()
    {
        if (!m_bEnableTapNoItem)
        {
            return false;
        }

        if (FriendlyMatchRemakeMgr.Instance.SelectedGameType.NoItem_Select)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Does nothing while the item group is locked; otherwise index 0 passes true to SetNoItem,
    /// index 1 passes false, and the index is kept for OnReflesh.
    /// </summary>
    public void SelectGameItem(int index)
    {
        if (IsEnableSelectGameItem())
        {
            bool isNoItem = (index == 0) ? true : false;
            FriendlyMatchRemakeMgr.Instance.SetNoItem(isNoItem);
            this.m_nNoItemIdx = index;
        }
    }

    public bool IsEnableSelectGameSkill()
    {
        if (!m_bEnableTapNoSkill)
        {
            return false;
        }

        if (FriendlyMatchRemakeMgr.Instance.SelectedGameType.NoSkill_Select)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same mapping as SelectGameItem: index 0 passes true to SetNoSkill and index 1 passes false.
    /// </summary>
    public void SelectGameSkill(int index)
    {
        if (IsEnableSelectGameSkill())
        {
            bool isNoSkill = (index == 0) ? true : false;
            FriendlyMatchRemakeMgr.Instance.SetNoSkill(isNoSkill);
            this.m_nNoSkillIdx = index;
        }
    }

    /// <summary>
    /// Only a toggle turning on is acted on, so the toggle being switched off in the same group is
    /// ignored; nothing happens before Init finishes.
    /// </summary>
    public void OnToggleGameType(int idx)
    {
        if (!isInit)
        {
            return;
        }

        if (m_GameTypeToggle[idx].isOn)
        {
            SelectGameType(idx);
        }
    }

    public void OnToggleHole(int idx)
    {
        if (!isInit)
        {
            return;
        }

        if (m_HoleToggle[idx].isOn)
        {
            SelectGameHole(idx);
        }
    }

    public void OnToggleTee(int idx)
    {
        if (!isInit)
        {
            return;
        }

        if (m_TeeToggle[idx].isOn)
        {
            SelectGameTee(idx);
        }
    }

    public void OnToggleDistance(int idx)
    {
        if (!isInit)
        {
            return;
        }

        if (m_DistanceToggle[idx].isOn)
        {
            SelectGameDistance((eFRIENDLY_DISTANCE)idx);
        }
    }

    public void OnToggleItem(int idx)
    {
        if (!isInit)
        {
            return;
        }

        if (m_ItemToggle[idx].isOn)
        {
            SelectGameItem(idx);
        }
    }

    public void OnToggleSkill(int idx)
    {
        if (!isInit)
        {
            return;
        }

        if (m_SkillToggle[idx].isOn)
        {
            SelectGameSkill(idx);
        }
    }

    /// <summary>
    /// Writes the gallery flag straight into the tournament settings once Init has finished, with
    /// no enable check.
    /// </summary>
    public void OnToggleGallay()
    {
        if (!isInit)
        {
            return;
        }

        FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_bObserve = m_tglGallary.isOn;
    }

    public void OnTogglePublic()
    {
        if (!isInit)
        {
            return;
        }

        FriendlyMatchRemakeMgr.Instance.SelectedTournamentMade.m_bPublish = m_tglPublic.isOn;
    }

    /// <summary>
    /// Both course buttons forward to the carousel and do nothing when it is not assigned.
    /// </summary>
    public void OmCoursePrev()
    {
        if (mUI_FriendlyMatchCreateGameCourseScrollView != null)
            mUI_FriendlyMatchCreateGameCourseScrollView.OnPrevCourse();
    }

    public void OmCourseNext()
    {
        if (mUI_FriendlyMatchCreateGameCourseScrollView != null)
            mUI_FriendlyMatchCreateGameCourseScrollView.OnNextCourse();
    }

    /// <summary>
    /// Returns true when the match is free or the player holds enough of the fee's currency: stars
    /// and GP count free plus paid amounts, hearts use drink and chips use coin. Any other fee type
    /// passes. It relies on isFree from the latest OnReflesh and returns false when no game type is
    /// selected.
    /// </summary>
    public bool CheckFee()
    {
        if (FriendlyMatchRemakeMgr.Instance.SelectedGameType == null)
        {
            return false;
        }

        if (isFree)
        {
            return true;
        }

        FriendlyMatchRemake_Admission fEntranceFee = FriendlyMatchRemakeMgr.Instance.GetAdmissionSelected();
        // 별 체크
        if (fEntranceFee.FeeType == FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_STAR &&
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar < fEntranceFee.FeeAmount)
        {
            return false;
        }

        // 골드 체크
        else if (fEntranceFee.FeeType == FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_GP &&
                 Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney < fEntranceFee.FeeAmount)
        {
            return false;
        }

        // 하트 체크
        else if (fEntranceFee.FeeType == FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_HEART &&
                 Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink < fEntranceFee.FeeAmount)
        {
            return false;
        }
        // 칩 체크
        else if (fEntranceFee.FeeType == FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_CHIP &&
                 Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin < fEntranceFee.FeeAmount)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Starts the create close; the room update or match entry happens only after the slide-out
    /// finishes.
    /// </summary>
    public void OnCreateRoom()
    {
        OnCloseWindowCreateRoom();
    }

    public void OnClose()
    {
        OnCloseWindow();
    }

    /// <summary>
    /// Clears the manager's reference to this popup when it leaves the UI.
    /// </summary>
    public override void OnExit()
    {
        base.OnExit();
        FriendlyMatchRemakeMgr.Instance.m_UI_FriendlyMatchCreateGamePopup = null;
    }

    /// <summary>
    /// True while a DOTween tween targets the panel's RectTransform; open and close return early
    /// then, so repeated taps during a slide are ignored.
    /// </summary>
    public bool IsWindowTweening()
    {
        return (DOTween.IsTweening(m_objSelf.GetComponent<RectTransform>()) ||
                DOTween.IsTweening(m_objSelf.GetComponent<RectTransform>()));
    }

    /// <summary>
    /// Slides the panel to anchored Y 640 over 0.5 seconds, then hides it and pops the top UI
    /// entry.
    /// </summary>
    public void OnCloseWindow()
    {
        if (IsWindowTweening())
        {
            return;
        }

        RectTransform rect = m_objSelf.GetComponent<RectTransform>();
        rect.DOAnchorPosY(640f, 0.5f).OnComplete(() =>
        {
            m_objSelf.SetActive(false);
            UIManager.Instance.Pop(true);
        });
    }

    /// <summary>
    /// After the same slide-out it applies m_iCurrCoursePreset to the manager before acting, so the
    /// chosen course is in place for SetRoom or EnterFriendlyMatchNew. When creating, an
    /// unaffordable fee means the popup closes without entering.
    /// </summary>
    public void OnCloseWindowCreateRoom()
    {
        if (IsWindowTweening())
        {
            return;
        }

        RectTransform rect = m_objSelf.GetComponent<RectTransform>();
        rect.DOAnchorPosY(640f, 0.5f).OnComplete(() =>
        {
            m_objSelf.SetActive(false);
            UIManager.Instance.Pop(true);

            FriendlyMatchRemakeMgr.Instance.SetCourse(m_iCurrCoursePreset);

            if (m_bRoomSetting)
            {
                FriendlyMatchRemakeMgr.Instance.SetRoom();
            }
            else
            {
                if (CheckFee())
                {
                    CPlayerManager.EnterFriendlyMatchNew();
                }
            }
        });
    }

    /// <summary>
    /// Slides the panel to anchored Y 0 over 0.5 seconds, then lets the carousel select the current
    /// course for the mode.
    /// </summary>
    public void OnOpenWindow()
    {
        if (IsWindowTweening())
        {
            return;
        }

        RectTransform rect = m_objSelf.GetComponent<RectTransform>();
        rect.DOAnchorPosY(0f, 0.5f).OnComplete(() =>
        {
            mUI_FriendlyMatchCreateGameCourseScrollView.SetCurrCourse(m_bRoomSetting);
        });
    }

    public void OnRequestEnterRoom()
    {
    }

    /// <summary>
    /// Runs the enter-request countdown while m_fInviteTime is nonzero. For a request marked at
    /// 100.0 s, the label shows ceil(115.0 - 107.3) = 8 at 107.3 s. After 115.0 s the time is
    /// cleared, a rejection notice appears if the lock is still held, the label resets and the
    /// button unlocks.
    /// </summary>
    public override void OnUpdate()
    {
        base.OnUpdate();

        // 초대 요청후 몇초 지난 거 체크
        if (m_fInviteTime != 0f && Time.realtimeSinceStartup > m_fInviteTime + INVITEWAITTIME)
        {
            // Clearing the time first makes the timeout branch run only once per request.
            m_fInviteTime = 0f;
            if (FriendlyMatchRemakeMgr.Instance.EnterRequestLock)
            {
                UIManager.Instance.OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("NERR_ROOM_KNOCK_REJECTION"), null, ConstEHeader.EHTYPE.CLOSE_POPUP_OK, null, null, false, null, ConstEHeader.EHTYPE.CLOSE_POPUP_OK);
            }

            m_txtInviteRequest.text = Singleton<LocalizedMgr>.Instance.GetLocalText("BuddyMatch_Info04");
            FriendlyMatchRemakeMgr.Instance.EnterRequestLock = false;
            m_btnEnterRequest.interactable = !FriendlyMatchRemakeMgr.Instance.EnterRequestLock;
        }
        else if (m_fInviteTime != 0f) // 흐른시간체크
        {
            m_txtInviteRequest.text = Mathf.CeilToInt(m_fInviteTime + INVITEWAITTIME - Time.realtimeSinceStartup).ToString();
        }
    }

    /// <summary>
    /// Set by each OnReflesh and read by CheckFee.
    /// </summary>
    bool isFree = false;
    /// <summary>
    /// Gate for every OnToggle* handler; false from the start of Init until RefreshType has run.
    /// </summary>
    bool isInit = false;
    int m_iCurrCoursePreset = 0;
}
