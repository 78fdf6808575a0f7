/*
 * Builds the entry button of the event-match popup. It picks a fee icon, caches whether the player
 * can pay the entry fee, and keeps the button enabled only while the current time lies between the
 * competition's start and end and that cached check passed. Update re-evaluates this each frame
 * and Draw paints the fee background, label, amount and icon. A click checks time and the
 * manager's state again, tears down the popup overlay and starts the event match.
 */
using UnityEngine;

public class UI_EventMatchEntryBtn : Gui2ImgBtn
{
    #region Constructor
    public UI_EventMatchEntryBtn(GuiControl parent, string imgName, string clcikimgName, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, EventMatchCompetitionInfo competition)
        : base(parent, imgName, clcikimgName, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_EVENT_MATCH_LOADING_PAGE)
    {
        m_Competition = competition;
        SetFeeIcon(m_Competition.m_eFeeType, m_Competition.m_strEntryFeeValue); //참가 금액 아이콘 결정


        mDisableImageName = TaiManager.Instance.GetInfo("ios_eventmatch_enter_bt_non");

        // The fee check is computed once and cached. Update and ClickAction reuse this value,
        // while Draw calls CheckFee again for its colour, so the amount's colour can change while
        // the enabled state keeps this first result.
        m_blnCheckFee = CheckFee(m_Competition.m_eFeeType, m_Competition.m_strEntryFeeValue, m_Competition.m_iEntryFeeCount);
        // 이벤트 기간 체크 & 참가 금액 체크
        if (m_Competition.m_EndTime < Singleton<TimeManager>.Instance.GetCurrentTime() ||
            m_Competition.m_StartTime > Singleton<TimeManager>.Instance.GetCurrentTime() || !m_blnCheckFee)
            Enable = false;
        else
            Enable = true;
    }
    #endregion

    #region Draw & Update
    /// <summary>
    /// The time window is compared with the current time on every frame, so the button turns off
    /// once the end time passes even if the popup stays open.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        // 이벤트 기간 체크 & 참가 금액 체크
        if (m_Competition.m_EndTime < Singleton<TimeManager>.Instance.GetCurrentTime() ||
            m_Competition.m_StartTime > Singleton<TimeManager>.Instance.GetCurrentTime() || !m_blnCheckFee)
            Enable = false;
        else
            Enable = true;
    }

    /// <summary>
    /// Returns whether the player's holdings cover FeeCount. Star and GP add free and paid amounts,
    /// and heart reads the drink value. Example: star 30 plus paidStar 20 against FeeCount 40 gives
    /// 50, so the result is true; FeeCount 60 gives false.
    /// </summary>
    public bool CheckFee(gs.EVENTMATCH_FEE_TYPE feeType, string strFeeValue, int FeeCount)
    {
        int iCurrentFeeCount = 0;

        // An item fee whose value is "NONE", or any type not matched below, leaves the count at 0,
        // so only a FeeCount of 0 or less passes. A non-numeric value makes Convert.ToInt32 throw.
        if(feeType == gs.EVENTMATCH_FEE_TYPE.FEE_TYPE_ITEM && (false == strFeeValue.Equals("NONE")))
            iCurrentFeeCount = Singleton<InvenManager>.Instance.GetEtcItemCount(System.Convert.ToInt32(strFeeValue));
        else if (feeType == gs.EVENTMATCH_FEE_TYPE.FEE_TYPE_STAR)
            iCurrentFeeCount = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar;
        else if (feeType == gs.EVENTMATCH_FEE_TYPE.FEE_TYPE_GP)
            iCurrentFeeCount = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney;
        else if (feeType == gs.EVENTMATCH_FEE_TYPE.FEE_TYPE_HEART)
            iCurrentFeeCount = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink;
        else if (feeType == gs.EVENTMATCH_FEE_TYPE.FEE_TYPE_NONE)
            return true;

        // Equal amounts pass; the check fails only when the fee is strictly larger.
        if(FeeCount > iCurrentFeeCount)
        {
            return false;
        }

        return true;
    }

    #endregion

    #region Override Method
    // 참가하기버튼
    public override void ClickAction()
    {
        base.ClickAction();

		// Clicks outside the start–end window do nothing, whatever the Enable flag says.
		if (m_Competition.m_EndTime < Singleton<TimeManager>.Instance.GetCurrentTime()
			|| m_Competition.m_StartTime > Singleton<TimeManager>.Instance.GetCurrentTime())
			return;

		// 연결 체크
		string strCheckState = Singleton<EventMatchManager>.Instance.CheckState(m_Competition);
		// A non-empty string from CheckState is shown as a message and stops the entry; an empty
		// string lets it go on.
		if (strCheckState != string.Empty)
		{
			new UI_MessageBoxOK(strCheckState, ConstEHeader.EHTYPE.EH_EVENT_MATCH_LOADING_PAGE);
			return;
		}

        if (!m_blnCheckFee)
            return;
        
		// Event 리젼의 사라짐을 보조함.
		UI_EventMatchEntryPopup tPopup = mParentControl as UI_EventMatchEntryPopup;
		// The parent is expected to be the entry popup, whose parent is the background overlay.
		// Only that background is destroyed, and if either cast yields null nothing is destroyed.
		if (null != tPopup)
		{
			UI_EventMatchEntryPopupBG parentPopupBG =
				tPopup.Parent as UI_EventMatchEntryPopupBG;
		   
			if (null != parentPopupBG)
				parentPopupBG.Destroy();
		}

        Singleton<RoomManager>.Instance.CurrentEventMatch = m_Competition;
        CPlayerManager.EnterEventMatch();
    }
    #endregion

    #region Draw
    /// <summary>
    /// With no fee only the entry label is centred. Otherwise the label is right-aligned at the
    /// centre and the fee background, amount and icon fill the right half at fractions of the width
    /// (1/1.75, 1/1.34, 1/1.8).
    /// </summary>
    public override void Draw(Material mat)
    {
        base.Draw(mat);

        if(m_Competition.m_eFeeType == gs.EVENTMATCH_FEE_TYPE.FEE_TYPE_NONE)
        {
            TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2,
            Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryGame"), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        }
        else
        {
            // 참가 금액이 충족하지 못할시 Red로 표기됨.
            Color32 fontColor = (CheckFee(m_Competition.m_eFeeType, m_Competition.m_strEntryFeeValue, m_Competition.m_iEntryFeeCount) == true) ? new Color32(176, 255, 91, 255) : new Color32(255, 64, 64, 255);
            // The fee background is drawn before the texts and icon so they lie on top of it.
            TextureMgr.Instance.DrawInfo(m_feeBG, mRect.x + mRect.width / 1.75f, mRect.y + mRect.height / 4.8f, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);

            TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2,
                Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_EntryGame"), Color.black, TextureMgr.AlignOPT.RIGHT_MID, 0, 0.8f);
            TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 1.34f, mRect.y + mRect.height / 2,
                m_Competition.m_iEntryFeeCount.ToString(), fontColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
            // Item icons are drawn at half scale, currency icons at full scale.
            TextureMgr.Instance.DrawInfo(m_texFeeIcon, mRect.x + mRect.width / 1.8f,
                mRect.y + mRect.height / 2, m_Competition.m_eFeeType == gs.EVENTMATCH_FEE_TYPE.FEE_TYPE_ITEM ? new Vector2(0.5f, 0.5f) : new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
        }
    }
    #endregion

    #region Private Method
    // 참가 금액 아이콘 결정
    private void SetFeeIcon(gs.EVENTMATCH_FEE_TYPE feeType, string rewardValue)
    {
        // For an item fee the parsed item id names the texture. For an item fee of "NONE" no
        // branch matches and m_texFeeIcon stays unset.
        if (feeType == gs.EVENTMATCH_FEE_TYPE.FEE_TYPE_ITEM && (false == rewardValue.Equals("NONE")))
        {
            m_texFeeIcon = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(System.Convert.ToInt32(rewardValue))); 
        }
        else if(feeType == gs.EVENTMATCH_FEE_TYPE.FEE_TYPE_STAR)
        {
            m_texFeeIcon = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
        }
        else if (feeType == gs.EVENTMATCH_FEE_TYPE.FEE_TYPE_GP)
        {
            m_texFeeIcon = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
        }
        else if (feeType == gs.EVENTMATCH_FEE_TYPE.FEE_TYPE_HEART)
        {
            m_texFeeIcon = TaiManager.Instance.GetInfo("ios_img_main_drink");
        }
        else if (feeType == gs.EVENTMATCH_FEE_TYPE.FEE_TYPE_NONE)
        {
            m_texFeeIcon = TaiManager.Instance.GetInfo("ios_img_main_exp");
        }
    }
    #endregion

    #region Declaration

    private EventMatchCompetitionInfo m_Competition;

    private TexInfo m_texFeeIcon;
    /// <summary>
    /// Field initialisers run before the constructor body, so TaiManager must already serve
    /// textures when the button is created.
    /// </summary>
    private TexInfo m_feeBG = TaiManager.Instance.GetInfo("ios_lobby_new_heart_back");
    private bool m_blnCheckFee;
    #endregion
}
