/*
 * One row of the hall-of-fame member list. SetData reads a HallOfFameMainMemberListData and shows
 * nick, grade, level, profile picture and the date the entry was taken. OnToggle makes the row the
 * selected member: it marks the data, stores it in HallOfFameManager, asks the server for that
 * member's detail and clears the shown models. SetTimeRecordMain polls every half second until the
 * member has a profile URL, then loads the picture once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

#region Exception

public class UI_HallofFame_FameInfoCell : InfinityCell
{

    #region data
    #endregion

    #region init
    /// <summary>
    /// Set by SetData and read by OnToggle and SetTimeRecordMain; it stays null until a valid row
    /// is given.
    /// </summary>
    private HallOfFameMainMemberListData mHallOfFameMainMemberListData;
    public UI_HallofFame_FameInfoCell() { }
    public GameObject m_objEffect;
    public Toggle m_tglSelf;
    public UIText m_txtNick;
    public UIText m_txtLevel;
    public Image m_imgGrade;
    public RawImage m_imgProfile;
    public UIText m_txtTakenDate;
    #endregion

    #region Set Item Position/Item Data
    public override void SetData(params object[] data)
    {
        base.SetData(data);
        // A null argument, or a first entry of another type, returns before any label is written,
        // so the labels keep their old text.
        if (data == null)
        {
            return;
        }
        mHallOfFameMainMemberListData = data[0] as HallOfFameMainMemberListData;
        if(mHallOfFameMainMemberListData == null)
        {
            return;
        }

        m_txtNick.text = mHallOfFameMainMemberListData.m_strLoginID;
        m_imgGrade.sprite = UIManager.GetCharGradeSprite(mHallOfFameMainMemberListData.m_eGrade);
        m_txtLevel.text = mHallOfFameMainMemberListData.m_nLevel.ToString();

        if (mHallOfFameMainMemberListData != null)
        {
            // With no profile URL the image is hidden; it is shown again when a URL exists.
            if (!string.IsNullOrEmpty(Singleton<HubProfileTexMgr>.Instance.GetUrl(mHallOfFameMainMemberListData.m_nHubUniqueId)))
            {
                m_imgProfile.gameObject.SetActive(true);
                UIManager.Instance.LoadWWWTexture(Singleton<HubProfileTexMgr>.Instance.GetUrl(mHallOfFameMainMemberListData.m_nHubUniqueId), m_imgProfile);
            }
            else
            {
                m_imgProfile.gameObject.SetActive(false);
            }
        }
        else
            m_imgProfile.gameObject.SetActive(false);


        // m_YYMMDD goes through TimeManager.SetTime and is printed with ToShortDateString, which
        // follows the current culture's date format.
        m_txtTakenDate.text = Singleton<TimeManager>.Instance.SetTime(mHallOfFameMainMemberListData.m_YYMMDD).ToShortDateString();
    }

    IEnumerator SetTimeRecordMain()
    {
        while (true)
        {
            if (mHallOfFameMainMemberListData != null)
            {
                if (!string.IsNullOrEmpty(Singleton<HubProfileTexMgr>.Instance.GetUrl(mHallOfFameMainMemberListData.m_nHubUniqueId)))
                {
                    UIManager.Instance.LoadWWWTexture(Singleton<HubProfileTexMgr>.Instance.GetUrl(mHallOfFameMainMemberListData.m_nHubUniqueId), m_imgProfile);
                    break;
                }
                else
                {
                    m_imgProfile.gameObject.SetActive(false);
                    yield return new WaitForSeconds(0.5f);
                }
            }
            else
            {
                m_imgProfile.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.5f);
            }
        }
    }
    #endregion


    #region Logic
    public void OnToggle()
    {
        m_objEffect.SetActive(m_tglSelf.isOn);
        // The effect follows the toggle even when the row has no data.
        if (mHallOfFameMainMemberListData == null)
            return;
        // A row that is already selected and stays on returns here, so its detail is not requested
        // again.
        if (mHallOfFameMainMemberListData.m_bSelected && m_tglSelf.isOn)
            return;
        mHallOfFameMainMemberListData.m_bSelected = m_tglSelf.isOn;
        if (!mHallOfFameMainMemberListData.m_bSelected)
        {
            m_objEffect.SetActive(false);
            return;
        }

        m_objEffect.SetActive(true);

        // A hub id of 0 marks the row as selected but sends no detail request.
        if (mHallOfFameMainMemberListData.m_nHubUniqueId != 0)
        {
            Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain = mHallOfFameMainMemberListData;
            Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_FAME_MEMBER_DETAIL(mHallOfFameMainMemberListData.m_nHubUniqueId);
            Singleton<HallOfFameManager>.Instance.DelModels();
        }
    }

    public void OnPopup()
    {
        // Sends the request without using any of this row's data.
        Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_FAME_MY_DATA();
    }
    #endregion

    #region SwipeBack

    #endregion
}
#endregion
