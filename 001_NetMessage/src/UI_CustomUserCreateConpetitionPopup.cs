/*
 * Drives a popup where the player sets up and creates a custom competition: game type, play type,
 * hole count, tee, item and skill limits, course and entry fee. Choices are written to
 * CustomConpetitionMgr through its setters, and the popup reads them back. RefreshType clamps the
 * tournament to what the selected game type allows and stores selection indices, then OnRefresh
 * redraws toggles, label colors and the fee. Toggle handlers call the Select methods, which change
 * the manager and run RefreshType again. Init must run first, and opening and closing slide the
 * panel with DOTween before it is popped from UIManager.
 */
using UnityEngine;
using UnityEngine.UI;

using gs;
using DG.Tweening;
using NetMessage;
using System;

public class UI_CustomUserCreateConpetitionPopup : UIBase
{
    /// <summary>
    /// Of these flags, m_bEnableTapHole, m_bEnableTapTee and m_bEnableTapNoSkill gate the matching
    /// IsEnableSelect checks. RefreshType sets each flag here except m_bEnableTapGameType.
    /// </summary>
    bool m_bEnableTapGameType     = false;
    bool m_bEnableTapGamePlayType = false;
    bool m_bEnableTapHole         = false;
    bool m_bEnableTapTee          = false;
    bool m_bEnableTapDistance     = false;
    bool m_bEnableTapNoItem       = false;
    bool m_bEnableTapNoSkill      = false;

    /// <summary>
    /// These are the selections OnRefresh turns on. The hole index is a slot, m_nTeeTypeIdx holds a
    /// raw tee value that OnRefresh maps to a slot, and the item and skill indices are 0 or 1.
    /// </summary>
    public int  m_nGameTypeIdx;
    public int  m_nPlayTypeIdx;
    public int  m_nHoleCountTypeIdx;
    public int  m_nTeeTypeIdx;
    public int  m_nDistanceIdx;
    public int  m_nNoItemIdx;
    public int  m_nNoSkillIdx;

    public UI_CustomUserCreateConpetitionCourseScrollView mUI_CustomUserCreateConpetitionCourseScrollView;

    public ToggleGroup m_TGGameType;
    public GameObject  m_objSelf;
    public UIText	   m_txtConpetitionName;
    public Image       m_imgConpetitionGrade;
    public UIText	   m_txtMaxParticpant;

    public GameObject  m_objFee;
    public Button      m_btnEnter;
    public Image       m_imgFeeType;
    public UIText      m_txtFeeAmount;

    /// <summary>
    /// Each toggle array lines up slot for slot with the UIText array of the same group below. As
    /// public serialized fields, sizes set in the inspector replace these defaults.
    /// </summary>
    public Toggle[] m_GameTypeToggle  = new Toggle[1];
    public Toggle[] m_PlayTypeToggle  = new Toggle[3];
    public Toggle[] m_HoleToggle      = new Toggle[3];
    /// <summary>
    /// Tee slot 0 stands for tee value 10 and slot k ≥ 1 for tee value k − 1, which is why there
    /// are MAX_TEE_COUNT + 2 slots.
    /// </summary>
    public Toggle[] m_TeeToggle       = new Toggle[gs.CConst.MAX_TEE_COUNT + 2];
    public Toggle[] m_ItemToggle      = new Toggle[2];
    public Toggle[] m_SkillToggle     = new Toggle[2];

    public UIText[] m_GameTypeUIText  = new UIText[1];
    public UIText[] m_PlayTypeUIText  = new UIText[3];
    public UIText[] m_HoleUIText      = new UIText[3];
    public UIText[] m_TeeUIText       = new UIText[gs.CConst.MAX_TEE_COUNT + 2];
    public UIText[] m_ItemUIText      = new UIText[2];
    public UIText[] m_SkillUIText     = new UIText[2];

    /// <summary>
    /// Set by OnRefresh from the current fee data and read by CheckFee, so CheckFee reflects the
    /// last refresh.
    /// </summary>
    private bool isFree = false;

    /// <summary>
    /// While false, every OnToggle handler returns at once, so isOn changes made during Init's
    /// refresh do not run the Select methods.
    /// </summary>
    private bool isInit = false;

    /// <summary>
    /// Seeded in Init from the tournament and pushed to the manager by OnCreateRoom.
    /// </summary>
    private int m_iCurrCoursePreset = 0;

    public int CurrCoursePreset
    {
        get
        {
            return m_iCurrCoursePreset;
        }
        set
        {
            m_iCurrCoursePreset = value;
        }
    }

    public override bool IsPopup
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// OnClose only starts a tween, so Init returns right after it when SelectedGrade is null.
    /// </summary>
    public void Init()
    {
        if (Singleton<CustomConpetitionMgr>.Instance.SelectedGrade == null)
        {
            OnClose();
            return;
        }

        SetText();
        // This is read before RefreshType, which may reset the manager's course when the preset is
        // not in LstCourse. The field then keeps the value read here.
        if(Singleton<CustomConpetitionMgr>.Instance.MadeTournament != null)
        m_iCurrCoursePreset = Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_CoursePreset;
        // The course list shown is the one of the selected game type, so a later play type change
        // reloads it.
        mUI_CustomUserCreateConpetitionCourseScrollView.Data = Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.LstCourse;
        mUI_CustomUserCreateConpetitionCourseScrollView.ReLoadData(true);

        m_txtConpetitionName.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open02"), Singleton<RoomManager>.Instance.MyPlayer.LoginID);
        m_imgConpetitionGrade.sprite = UIManager.GetSprite(Singleton<CustomConpetitionMgr>.Instance.GetConpetitionGradeImg(Singleton<CustomConpetitionMgr>.Instance.SelectedGrade.GradeID));

        // RefreshType runs with isInit false so the isOn writes in OnRefresh are ignored by the
        // toggle handlers.
        isInit = false;
		RefreshType();
        isInit = true;

        // The object is activated before OnOpenWindow so the slide-in tween runs on a visible
        // panel.
        m_objSelf.SetActive(true);
        OnOpenWindow();
    }

    /// <summary>
    /// Maps a money type to its entry-fee icon and returns null for any other type.
    /// </summary>
    public Sprite GetFeeTypeSprite(eMONEY_TYPE type)
    {
        switch (type)
        {
            case eMONEY_TYPE.eMONEY_TYPE_GOLD:
                return UIManager.GetSprite("Custom_Match/ios_custom_option_enter_00");
            case eMONEY_TYPE.eMONEY_TYPE_STAR:
                return UIManager.GetSprite("Custom_Match/ios_custom_option_enter_01");
            case eMONEY_TYPE.eMONEY_TYPE_BARLEY:
                return UIManager.GetSprite("Custom_Match/ios_custom_option_enter_02");
        }

        return null;
    }

    public void SetText()
    {
        int iIdx = 0;
        // Only one game type label exists, so this loop reads key SOURCECODE_957 alone.
        for (iIdx = 0; iIdx < 1; ++iIdx)
        {
            string strLocalKey = (iIdx == 2 ? "Buddy_Match_02" : "SOURCECODE_" + (957 + iIdx));
            m_GameTypeUIText[iIdx].text = Singleton<LocalizedMgr>.Instance.GetLocalText(strLocalKey);
        }
        for (iIdx = 0; iIdx < 3; ++iIdx)
        {
            // The {0:00} format gives keys CustomMatch_Open07 to CustomMatch_Open09 for slots 0 to
            // 2.
            string strLocalKey = string.Format("CustomMatch_Open{0:00}", 7 + iIdx);
            m_PlayTypeUIText[iIdx].text = Singleton<LocalizedMgr>.Instance.GetLocalText(strLocalKey);
        }
        for (iIdx = 0; iIdx < 3; ++iIdx)
        {
            // Slots 0 to 2 read keys SOURCECODE_960 to SOURCECODE_962, matching the 3, 6 and 9
            // hole toggles.
            m_HoleUIText[iIdx].text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_" + (960 + iIdx), false);
        }
        // The labels follow the tee slot mapping. Slots 0 and 1 get localized words, and slot k ≥
        // 2 gets the number k − 1 followed by the strkey_T text; for example, slot 3 shows "2" and
        // that text.
        for (iIdx = 0; iIdx < CConst.MAX_TEE_COUNT + 2; ++iIdx)
        {
            if (iIdx == 0)
                m_TeeUIText[iIdx].text = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open11");
            else if (iIdx == 1)
                m_TeeUIText[iIdx].text = Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open10");
            else
            {
                m_TeeUIText[iIdx].text = (iIdx - 1) + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_T");
            }            
        }
    }

    /// <summary>
    /// Redraws every toggle from the stored indices and the manager's data without changing the
    /// manager. It needs SelectedGameType, MadeTournament and SelectedGrade to be set.
    /// </summary>
    public void OnRefresh()
    {
        for (int iIdx = 0; iIdx < m_GameTypeToggle.Length; ++iIdx)
        {
            // A game type is interactable only if it differs from the current one and has data.
            // The current type's toggle therefore stays on but is not interactable, while its
            // label stays white because the color checks data alone.
            m_GameTypeToggle[iIdx].interactable = IsEnableSelectGameType ((gs.FRIENDLY_MATCH_REMAKE_TYPE)(iIdx+13));
            m_GameTypeUIText[iIdx].color = (Singleton<CustomConpetitionMgr>.Instance.GetGameTypeData((gs.FRIENDLY_MATCH_REMAKE_TYPE)(iIdx + 13), Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_ePlayType) != null? Color.white :gs.gsColor.GrayText);

            if (iIdx == m_nGameTypeIdx)
                m_GameTypeToggle[iIdx].isOn = true;
            else
                m_GameTypeToggle[iIdx].isOn = false;
        }


        for (int iIdx = 0; iIdx < m_PlayTypeToggle.Length; ++iIdx)
        {
            // The same rule applies to play types: the current play type is on but not
            // interactable.
            m_PlayTypeToggle[iIdx].interactable = IsEnableSelectGamePlayType((gs.PLAY_TYPE)iIdx);
            m_PlayTypeUIText[iIdx].color = (Singleton<CustomConpetitionMgr>.Instance.GetGameTypeData(Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_eGameMode, (gs.PLAY_TYPE)iIdx) != null?Color.white :gs.gsColor.GrayText);

            if (iIdx == m_nPlayTypeIdx)
                m_PlayTypeToggle[iIdx].isOn = true;
            else
                m_PlayTypeToggle[iIdx].isOn = false;

        }

        for (int iIdx = 0; iIdx < m_HoleToggle.Length; ++iIdx)
        {
            // Slot i stands for (i + 1) × 3 holes, so slots 0, 1 and 2 mean 3, 6 and 9. The label
            // turns grey whenever the toggle is not interactable.
            m_HoleToggle[iIdx].interactable = IsEnableSelectGameHole((iIdx + 1) * 3);
            m_HoleUIText[iIdx].color = (m_HoleToggle[iIdx].interactable ? Color.white : gs.gsColor.GrayText);

            if (iIdx == m_nHoleCountTypeIdx)
                m_HoleToggle[iIdx].isOn = true;
            else
                m_HoleToggle[iIdx].isOn = false;
        }

        for (int iIdx = 0; iIdx < m_TeeToggle.Length; ++iIdx)
        {
            // Maps the slot to a tee value: slot 0 gives 10, and slot 4 gives 3.
            int iRealIdx = iIdx - 1;
            if (iIdx == 0)
                iRealIdx = 10;

            m_TeeToggle[iIdx].interactable = IsEnableSelectGameTee(iRealIdx);
            m_TeeUIText[iIdx].color        = (m_TeeToggle[iIdx].interactable ? Color.white : gs.gsColor.GrayText);

            // The comparison uses the mapped tee value, so when m_nTeeTypeIdx is 10, slot 0 is the
            // one turned on.
            if (iRealIdx == m_nTeeTypeIdx)
                m_TeeToggle[iIdx].isOn = true;
            else
                m_TeeToggle[iIdx].isOn = false;

            // Only the toggle whose mapped value equals m_nNoItemIdx has its Background child
            // switched: hidden for special game types, shown otherwise. Other toggles keep their
            // current state.
            if (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.IsSpecialGameType() == true && iRealIdx == m_nNoItemIdx)
            {
                m_TeeToggle[iIdx].transform.Find("Background").gameObject.SetActive(false);
            }
            else
            {
                if (iRealIdx == m_nNoItemIdx)
                    m_TeeToggle[iIdx].transform.Find("Background").gameObject.SetActive(true);
            }
        }

        for (int iIdx = 0; iIdx < m_ItemToggle.Length; ++iIdx)
        {
            // All item toggles share one interactable state taken from the game type's
            // NoItem_Select.
            m_ItemToggle[iIdx].interactable = IsEnableSelectGameItem();
            m_ItemUIText[iIdx].color        = (m_ItemToggle[iIdx].interactable ? Color.white : gs.gsColor.GrayText);
            
            if (iIdx == m_nNoItemIdx)
                m_ItemToggle[iIdx].isOn = true;
            else
                m_ItemToggle[iIdx].isOn = false;

            // For the long-putting play type, the Background child of the selected item toggle is
            // hidden. Otherwise it is shown again.
            if (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.PlayType == gs.PLAY_TYPE.PLAY_TYPE_LONGPUTTING && iIdx == m_nNoItemIdx)
            {
                m_ItemToggle[iIdx].transform.Find("Background").gameObject.SetActive(false);
            }
            else
            {
                if (iIdx == m_nNoItemIdx)
                    m_ItemToggle[iIdx].transform.Find("Background").gameObject.SetActive(true);
            }
        }

        for (int iIdx = 0; iIdx < m_SkillToggle.Length; ++iIdx)
        {
            m_SkillToggle[iIdx].interactable = IsEnableSelectGameSkill();
            m_SkillUIText[iIdx].color = (m_SkillToggle[iIdx].interactable ? Color.white : gs.gsColor.GrayText);

            if (iIdx == m_nNoSkillIdx)
                m_SkillToggle[iIdx].isOn = true;
            else
                m_SkillToggle[iIdx].isOn = false;

            if (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.PlayType == gs.PLAY_TYPE.PLAY_TYPE_LONGPUTTING && iIdx == m_nNoItemIdx)
            {
                m_SkillToggle[iIdx].transform.Find("Background").gameObject.SetActive(false);
            }
            else
            {
                if (iIdx == m_nNoItemIdx)
                    m_SkillToggle[iIdx].transform.Find("Background").gameObject.SetActive(true);
            }
        }

        // The fee comes from the selected grade at the manager's UserOpenFeeIndex.
        CustomConpetitionUserOpenFeeData.FeeData feeData = Singleton<CustomConpetitionMgr>.Instance.SelectedGrade.GetFeeData(Singleton<CustomConpetitionMgr>.Instance.UserOpenFeeIndex);

        if (feeData == null)
        {
            // OnClose only starts a tween, so the method goes on. With null fee data isFree
            // becomes true, the fee panel is hidden, and the fee block below is skipped.
            OnClose();
        }

        // The competition counts as free when there is no fee data or the amount is 0 or less.
        isFree = !(feeData != null && feeData.FeeAmount > 0);

        m_objFee.SetActive(!isFree);

        if (m_objFee.activeSelf)
        {
            string imgKey = string.Empty;
            bool bEnough = false;

            // Star and gold add free and paid balances, while barley uses drink alone. For
            // example, 30 star and 20 paid star meet a fee of 50.
            switch (feeData.FeeType)
            {
                case eMONEY_TYPE.eMONEY_TYPE_STAR:
                    bEnough = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar >= feeData.FeeAmount;
                    imgKey = "ios_custom_option_enter_01";
                break;
                case eMONEY_TYPE.eMONEY_TYPE_GOLD:
                    bEnough = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney >= feeData.FeeAmount;
                    imgKey  = "ios_custom_option_enter_00";
                break;
                case eMONEY_TYPE.eMONEY_TYPE_BARLEY:
                    bEnough = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink >= feeData.FeeAmount;
                    imgKey  = "ios_custom_option_enter_02";
                break;
                // Any other money type leaves imgKey empty and bEnough false.
                default:
                    break;
            }

            m_imgFeeType.sprite = UIManager.GetSprite("Custom_Match/" + imgKey);
            m_txtFeeAmount.text = feeData.FeeAmount.ToString();            

            // A red amount is only a hint; CheckFee still decides when the room is created.
            if (bEnough)
            {
                m_txtFeeAmount.color = Color.white;
            }
            else
            {
                m_txtFeeAmount.color = gs.gsColor.SmoothRed2;
            }
        }
    }

    /// <summary>
    /// Returns without changes unless a game type is selected and active and a tournament exists.
    /// It then clamps and reapplies each setting in order: game type, play type, holes, tee,
    /// course, item, skill. Last, it calls OnRefresh.
    /// </summary>
    public void RefreshType()
    {
        if (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType == null)             return;
        if (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.Active == false)     return;
        if (Singleton<CustomConpetitionMgr>.Instance.MadeTournament       == null)         return;

        {
            int iGameTypeActiveCnt = 0;

            for (int i=0; i< 1; ++i)
            {
                CustomConpetitionUserOpenControlData gameTypeData = Singleton<CustomConpetitionMgr>.Instance.GetGameTypeData((gs.FRIENDLY_MATCH_REMAKE_TYPE)(i+13), Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_ePlayType);
                if (gameTypeData == null)   continue;
                    
                if(gameTypeData.Active == true) iGameTypeActiveCnt++;
            }

            // Game type enum values start at 13 for slot 0. Any index stored by SelectGameType is
            // replaced here by the manager's actual type.
            m_nGameTypeIdx       = (int)Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.GameType - 13;
        }

        // Counts the play types with active data for the tournament's game mode. More than one
        // sets m_bEnableTapGamePlayType.
        int iActiveCount = 0;
        int iActiveIdx   = 3;
        for (int i = 0; i < 3; ++i)
        {
            CustomConpetitionUserOpenControlData gameTypeData = Singleton<CustomConpetitionMgr>.Instance.GetGameTypeData(Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_eGameMode, (gs.PLAY_TYPE)i);
            if (gameTypeData == null)   continue;

            if (gameTypeData.Active == true)
            {
                iActiveCount++;
                if (iActiveIdx == 3)
                    iActiveIdx = i;
            }
        }

        m_bEnableTapGamePlayType = (iActiveCount > 1);
        // The play type slot equals the enum value, so a rejected SelectGamePlayType index is
        // replaced by the actual play type.
        m_nPlayTypeIdx           = (int)Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.PlayType;

        // The participant text is built from a fixed format: a max of 8 shows "Peoples 8".
        m_txtMaxParticpant.text = string.Format("Peoples {0}", Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.MAX_PLAYER);

        // 홀, 코스, 티
        if (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.LstHole.Contains(Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_byHoleCount) == false)
        {
            // An unlisted hole count is reset to the first allowed one. For example, 3 with
            // LstHole {6, 9} becomes 6.
            Singleton<CustomConpetitionMgr>.Instance.SetHoleCount((byte)Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.LstHole [0]);
        }
        m_bEnableTapHole         = (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.LstHole.Count >= 1);
        // Uses the kept hole count, already reset above when not allowed: 9 holes give the
        // index 9 / 3 - 1 = 2.
        m_nHoleCountTypeIdx      = (Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_byHoleCount / 3) -1;
        // Reapplies the hole count through the normal path, which only writes it when the count is
        // allowed.
        SelectGameHole(m_nHoleCountTypeIdx);


        // Tee uses the same rule as holes: a tee value not in LstTee is replaced by its first
        // entry.
        if (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.LstTee.Contains(Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_byTee) == false)
        {
            Singleton<CustomConpetitionMgr>.Instance.SetTee((byte)Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.LstTee [0]);
        }
        m_bEnableTapTee    = (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.LstTee.Count >= 1);
        // This is the raw tee value, not a toggle slot. OnRefresh maps it to a slot.
        m_nTeeTypeIdx      = Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_byTee;
        SelectGameTee(m_nTeeTypeIdx);

        if (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.IsSpecialGameType() == true)
        {
            // Tapping is turned off only after SelectGameTee has applied the tee. For special game
            // types the following OnRefresh then greys every tee toggle, because
            // IsEnableSelectGameTee returns false.
            m_bEnableTapTee = false;
        }

        if (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.LstCourse.Contains(Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_CoursePreset) == false)
        {
            // An unlisted course preset is replaced by the game type's first course.
            Singleton<CustomConpetitionMgr>.Instance.SetCourse(Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.LstCourse[0]);
        }

        // 아이템 사용 범위, 스킬 사용 범위
        if (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.NoItem_Select == false)
        {
            // When the game type does not allow choosing, the tournament's no-item flag is forced
            // off before the index is derived.
            Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_bEventNoItem = false;
        }
        // A false flag gives index 0 and a true flag gives index 1.
        m_nNoItemIdx       = (Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_bEventNoItem == false ? 0 : 1);
        m_bEnableTapNoItem = Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.NoItem_Select;
        SelectGameItem(m_nNoItemIdx);


        
        if( Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.NoSkill_Select == false)
        {
            // Skill uses the same clamp and mapping as items, based on NoSkill_Select and
            // m_bEventNoSkill.
            Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_bEventNoSkill = false;
        }
        m_nNoSkillIdx       = (Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_bEventNoSkill == false ? 0 : 1);
        m_bEnableTapNoSkill = Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.NoSkill_Select;
        SelectGameSkill(m_nNoSkillIdx);

        OnRefresh();
    }
    #region 게임타입

    /// <summary>
    /// True only for a type other than the current one that has data for the tournament's play
    /// type.
    /// </summary>
    public bool                                     IsEnableSelectGameType(gs.FRIENDLY_MATCH_REMAKE_TYPE type)
    {
        if (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.GameType != type && Singleton<CustomConpetitionMgr>.Instance.GetGameTypeData(type, Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_ePlayType) != null)
        {
            return true;
        }

        return false;
    }

    public void                                     SelectGameType(int index)
    {
        // The toggle index becomes the enum value by adding 13.
        if (IsEnableSelectGameType((gs.FRIENDLY_MATCH_REMAKE_TYPE)(index + 13)))
        {
            Singleton<CustomConpetitionMgr>.Instance.SetGameType((gs.FRIENDLY_MATCH_REMAKE_TYPE)(index + 13), Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_ePlayType);  
        }
        
        // Stored even if the change was rejected; RefreshType then sets it from the manager's real
        // game type.
        m_nGameTypeIdx = index;
        RefreshType();

        if (mUI_CustomUserCreateConpetitionCourseScrollView != null)
        {
            // Moves the course list back to its first entry after a game type change.
            mUI_CustomUserCreateConpetitionCourseScrollView.ScrollView.MoveIndex(0, true);
        }
    }
    #endregion

    #region 플레이-타입
    /// <summary>
    /// True only for a play type other than the current one that has data for the tournament's game
    /// mode.
    /// </summary>
    public bool                                     IsEnableSelectGamePlayType(gs.PLAY_TYPE type)
    {
        if (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.PlayType != type && Singleton<CustomConpetitionMgr>.Instance.GetGameTypeData(Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_eGameMode, type) != null)
        {
            return true;
        }
        return false;
    }

    public void                                     SelectGamePlayType(int index)
    {
        if (IsEnableSelectGamePlayType((gs.PLAY_TYPE)index))
        {
            // Keeps the current game mode and switches only the play type.
            Singleton<CustomConpetitionMgr>.Instance.SetGameType(Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_eGameMode, (gs.PLAY_TYPE)index);        
        }

        // As with game type, RefreshType overwrites this from the manager's play type.
        m_nPlayTypeIdx = index;
        RefreshType();

        if (mUI_CustomUserCreateConpetitionCourseScrollView != null)
        {
            // The new game type may allow different courses, so the list is replaced and reloaded
            // before scrolling to the start.
            mUI_CustomUserCreateConpetitionCourseScrollView.Data = Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.LstCourse;
            mUI_CustomUserCreateConpetitionCourseScrollView.ReLoadData(false);
            mUI_CustomUserCreateConpetitionCourseScrollView.ScrollView.MoveIndex(0, true);
            mUI_CustomUserCreateConpetitionCourseScrollView.OnSetStep();
        }
    }
    #endregion

    #region 홀-개수
    /// <summary>
    /// A hole count is allowed only while hole tapping is on and the count is in LstHole.
    /// </summary>
    public bool                                     IsEnableSelectGameHole(int count)
    {
        if (m_bEnableTapHole == false) return false;

        if (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.LstHole.Contains(count))
        {
            return true;
        }
        return false;
    }

    public void                                     SelectGameHole(int index)
    {
        // Converts the slot to a hole count: index 1 gives 6.
        int iHole = (index + 1) * 3;

        if (IsEnableSelectGameHole(iHole))
        {
            Singleton<CustomConpetitionMgr>.Instance.SetHoleCount((byte)iHole);
            m_nHoleCountTypeIdx = index;
        }
    }
    #endregion

    #region 티-설정
    /// <summary>
    /// Takes a raw tee value and allows it only while tee tapping is on and the value is in LstTee.
    /// </summary>
    public bool                                     IsEnableSelectGameTee(int tee)
    {
        if (m_bEnableTapTee == false) return false;

        if (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.LstTee.Contains(tee))
        {
            return true;
        }
        return false;
    }

    public void                                     SelectGameTee(int index)
    {
        // The index here is already a tee value, so no slot mapping is applied.
        int iTee = index;

        if (IsEnableSelectGameTee(iTee))
        {
            Singleton<CustomConpetitionMgr>.Instance.SetTee((byte)iTee);
            m_nTeeTypeIdx = index;
        }
    }
    #endregion

    #region 아이템-사용
    /// <summary>
    /// This checks NoItem_Select directly, unlike the skill check. RefreshType sets
    /// m_bEnableTapNoItem from the same value, so both agree after a refresh.
    /// </summary>
    public bool                                     IsEnableSelectGameItem()
    {
        return Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.NoItem_Select;    
    }

    /// <summary>
    /// 아이템 사용 여부
    /// 0 : 사용
    /// 1 : 아니오
    /// </summary>
    /// <param name="index">Index.</param>
    public void                                     SelectGameItem(int index)
    {
        if (IsEnableSelectGameItem())
        {
            // Index 0 passes true to SetNoItem, and index 1 passes false.
            bool bEnable = (index == 0);
            Singleton<CustomConpetitionMgr>.Instance.SetNoItem(bEnable);
            m_nNoItemIdx = index;
        }
    }
    #endregion

    #region 스킬
    public bool                                     IsEnableSelectGameSkill()
    {
        // After RefreshType, m_bEnableTapNoSkill equals NoSkill_Select, so the two checks give the
        // same answer.
        if (m_bEnableTapNoSkill == false) return false;

        if (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType.NoSkill_Select)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 스킬 사용 범위 (0 : 포섬도 사용, 1 : 포섬은 사용 X)
    /// </summary>
    /// <param name="index">Index.</param>
    public void                                     SelectGameSkill(int index)
    {
        if (IsEnableSelectGameSkill())
        {
            // As with items, index 0 passes true to SetNoSkill and index 1 passes false.
            bool bEnable = (index == 0);
            Singleton<CustomConpetitionMgr>.Instance.SetNoSkill(bEnable);
            m_nNoSkillIdx = index;
        }
    }
    #endregion

    #region 토글 이벤트
    public void OnToggleGameType(int idx)
    {
        // The handlers act only after Init and only when their toggle has become on, so the
        // switch-off of the previous selection does nothing.
        if (isInit == false) return;

        if (m_GameTypeToggle[idx].isOn)
        {
            SelectGameType(idx);
        }
    }

    public void OnTogglePlayType(int idx)
    {
        if (isInit == false) return;

        if (m_PlayTypeToggle[idx].isOn)
        {
            SelectGamePlayType(idx);
        }
    }

    public void OnToggleHole(int idx)
    {
        if (isInit == false) return;

        if (m_HoleToggle[idx].isOn)
        {
            SelectGameHole(idx);
        }
    }

    public void OnToggleTee(int idx)
    {
        if (isInit == false) return;

        // Receives a tee value and finds its slot with the inverse mapping: 10 gives slot 0, and 2
        // gives slot 3. It passes the value itself on to SelectGameTee.
        int iRealIdx = idx + 1;

        if (idx == 10)
            iRealIdx = 0;

        if (m_TeeToggle[iRealIdx].isOn)
        {
            SelectGameTee(idx);
        }
    }

    public void OnToggleItem(int idx)
    {
        if (isInit == false) return;

        if (m_ItemToggle[idx].isOn)
        {
            SelectGameItem(idx);
        }
    }

    public void OnToggleSkill(int idx)
    {
        if (isInit == false) return;

        if (m_SkillToggle[idx].isOn)
        {
            SelectGameSkill(idx);
        }
    }
    #endregion

    public void OmCoursePrev()
    {
        // Course stepping is forwarded to the scroll view when one is assigned.
        if (mUI_CustomUserCreateConpetitionCourseScrollView != null)
        {
            mUI_CustomUserCreateConpetitionCourseScrollView.OnPrevCourse();
        }
    }

    public void OmCourseNext()
    {
        if (mUI_CustomUserCreateConpetitionCourseScrollView != null)
        {
            mUI_CustomUserCreateConpetitionCourseScrollView.OnNextCourse();
        }
    }

    /// <summary>
    /// Returns false with no game type. A free competition passes at once; otherwise
    /// UIManager.ErrorCheck must return eErrorType_NONE.
    /// </summary>
    public bool CheckFee()
    {
        if (Singleton<CustomConpetitionMgr>.Instance.SelectedGameType == null)
        {
            return false;
        }

        if (isFree)
        {
            return true;
        }

        // This is reached only when isFree is false, which required non-null fee data with a
        // positive amount at the last OnRefresh.
        CustomConpetitionUserOpenFeeData.FeeData feeData = Singleton<CustomConpetitionMgr>.Instance.SelectedGrade.GetFeeData(Singleton<CustomConpetitionMgr>.Instance.UserOpenFeeIndex);

        eErrorType errorCode = eErrorType.eErrorType_NONE;
        errorCode = UIManager.Instance.ErrorCheck(feeData.FeeType, feeData.FeeAmount, true);

        if (errorCode != eErrorType.eErrorType_NONE)
        {
            return false;
        }

        return true;
    }

    public void OnCreateRoom()
    {
        // The course is pushed to the manager before the fee check, so it is stored even when
        // creation is refused.
        Singleton<CustomConpetitionMgr>.Instance.SetCourse(m_iCurrCoursePreset);

        if (CheckFee())
        {
            // The competition is created before the close tween starts.
            Singleton<CustomConpetitionMgr>.Instance.CreateConpetition();
            OnCloseWindowCreateRoom();
        }
    }

    public void OnClose()
    {
        OnCloseWindow();
    }

    public override void OnExit()
    {
        base.OnExit();
        // Clears the manager's reference to this popup when it exits.
        Singleton<CustomConpetitionMgr>.Instance.m_UI_CustomUserCreateConpetitionPopup = null;
    }

    #region 트윈 연출
    /// <summary>
    /// Finishes every running DOTween tween, then hides the panel at once without popping it from
    /// UIManager.
    /// </summary>
    public void                                 OnErrorClose()
    {
        if (IsWindowTweening())
        {
            DOTween.CompleteAll();
        }

        m_objSelf.SetActive(false);
    }

    public bool                                 IsWindowTweening()
    {
        // Reports whether a tween is running on the panel's RectTransform. Open and close calls
        // made during one are ignored.
        return DG.Tweening.DOTween.IsTweening(m_objSelf.GetComponent<RectTransform>()) || DG.Tweening.DOTween.IsTweening(m_objSelf.GetComponent<RectTransform>());
    }

    public void                                 OnCloseWindow()
    {
        if (IsWindowTweening())
        {
            return;
        }

        // Slides the panel to Y = 640 over 0.5 seconds, then hides it and pops it from UIManager.
        m_objSelf.GetComponent<RectTransform>().DOAnchorPosY(640f, 0.5f).OnComplete(delegate() {
            m_objSelf.SetActive(false);
            UIManager.Instance.Pop(true);
        });
    }

    public void                                 OnCloseWindowCreateRoom()
    {
        if (IsWindowTweening())
        {
            return;
        }

        // Uses the same slide-out and pop as OnCloseWindow.
        m_objSelf.GetComponent<RectTransform>().DOAnchorPosY(640f, 0.5f).OnComplete(delegate() {
            m_objSelf.SetActive(false);
            UIManager.Instance.Pop(true);
        });
    }

    public void                                 OnOpenWindow()
    {
        if (IsWindowTweening())
        {
            return;
        }

        // Slides the panel back to Y = 0 over 0.5 seconds, with nothing to do on completion.
        m_objSelf.GetComponent<RectTransform>().DOAnchorPosY(0f, 0.5f).OnComplete(delegate() {

        });
    }
    #endregion
}
