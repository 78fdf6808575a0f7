/*
 * Drives a timed alarm banner that slides into place, shows a player's level, nickname and a
 * localized message, and slides back out. Init looks up AlarmData by announce type, picks the
 * message text, starts the slide-in, schedules ReserveState after the view time, stores the go and
 * cancel actions and then calls the virtual SetData, which subclasses extend. OnClick and OnCancel
 * slide out, run their action and then OnEndActionCallBack, while the timed ReserveState only
 * removes the banner from UIManager's alarm list.
 */
using UnityEngine;
using UnityEngine.UI;
using NetMessage;
using DG.Tweening;
using UnityEngine.Events;

public class UI_AlarmBase_UGUI : UIBase
{
    public Button m_btnMyBtn;
    public UIText m_txtNick;
    public UIText m_txtLevel;
    public UIText m_txtTextInfo;
    public UIText m_txtBtn;
    public GameObject m_objSelf;

    protected string m_strMainText;
    protected ANNOUNCE_INFO mAnnounceInfo;
    protected bool m_bMyinfo;
    protected float mViewTime;
    protected const int VIEWTIME = 5;
    protected UnityEngine.Events.UnityAction m_ActToGo;
    protected UnityEngine.Events.UnityAction m_ActCancel;
    protected float mSafeAreaRectY;
    /// <summary>
    /// Distance between the banner's hidden and shown positions; Awake adds the safe-area offset to
    /// it once.
    /// </summary>
    protected float mPosY = 94f;

    private void Awake()
    {
        // Half the safe-area y is added both to the banner height and to mPosY, so for rect.y 60
        // the height grows by 30 and mPosY becomes 124, making the slide cover the added height
        // too.
        Rect rect = CUtil.Instance.GetSafeAreaRect_UGUI();
        mSafeAreaRectY = rect.y  * 0.5f;
        RectTransform rt = m_objSelf.GetComponent<RectTransform>();
        rt.sizeDelta = new Vector2(rt.sizeDelta.x, rt.sizeDelta.y + mSafeAreaRectY);
        mPosY += mSafeAreaRectY;
    }

    // the alarms ServerAlarmMgr opens: their go and cancel actions are their own
    public void Init(ANNOUNCE_INFO announceinfo, bool myinfo)
    {
        Init(announceinfo, myinfo, null, null);
    }

    /// <summary>
    /// idx 1 takes AlarmData.text1 as the message and any other value takes text2; the subclasses'
    /// follow-up alarms pass 2.
    /// </summary>
    public virtual void Init(ANNOUNCE_INFO announceinfo, bool myinfo, UnityEngine.Events.UnityAction goAction, UnityEngine.Events.UnityAction cancelAction, int idx = 1)
    {
        m_objSelf.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -mPosY);
        mAnnounceInfo = announceinfo;
        m_bMyinfo = myinfo;

        // 공지사항 시간 체크
        AlarmData data = Singleton<ServerAlarmMgr>.Instance.GetData((eSUCCESS_CATEGORY)mAnnounceInfo.type);
        
        // With no AlarmData the button state and mViewTime keep their previous values, the message
        // is empty and no timed close is scheduled, so the banner stays until clicked or
        // cancelled.
        if (data != null)
        {
            // viewTime is scaled by 1000 before it is passed to ScheduleMgr, so 5 becomes 5000.
            mViewTime = data.viewTime * 1000;
            // The action button is hidden when the alarm is about the local player.
            m_btnMyBtn.gameObject.SetActive(!myinfo);
        }

        m_txtLevel.text = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2406"), mAnnounceInfo.level);
        m_txtNick.text = CUtilPlugin.Instance.MakeString(mAnnounceInfo.loginId);

        // 버튼처리정보
        if (data != null && data.guideActive && m_txtBtn != null)
        {
            m_txtBtn.text = LocalizedMgr.Instance.GetLocalText(data.btnText);
        }

        if (data != null)
        {
            if (idx == 1)
            {
                m_strMainText = data.text1;
            }
            else
            {
                m_strMainText = data.text2;
            }
        }
        else
        {
            m_strMainText = string.Empty;
        }


        m_objSelf.GetComponent<RectTransform>().DOAnchorPosY(0, 0.5f, false);

        // 관련정보도 업데이트 
        if (data != null)
        {
            Singleton<ScheduleMgr>.Instance.AddFunc(new ReserveFunc(ReserveState), (int)mViewTime);
        }

        m_ActToGo = goAction;
        m_ActCancel = cancelAction;

        // m_strMainText and mAnnounceInfo must already be set here, because SetData and the
        // subclass overrides read them.
        SetData(announceinfo, myinfo);

        // 사운드 출력
        EffectSoundManager.Instance.PlayOneShot("LIGHT", 1.0f);
    }

    /// <summary>
    /// Runs the same steps as the other overload.
    /// </summary>
    public virtual void Init(ANNOUNCE_INFO announceinfo, bool myinfo, UnityEngine.Events.UnityAction goAction, UnityEngine.Events.UnityAction cancelAction, string host, int idx = 1)
    {
        m_objSelf.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -mPosY);
        mAnnounceInfo = announceinfo;
        m_bMyinfo = myinfo;

        // 공지사항 시간 체크
        AlarmData data = Singleton<ServerAlarmMgr>.Instance.GetData((eSUCCESS_CATEGORY)mAnnounceInfo.type);

        if (data != null)
        {
            mViewTime = data.viewTime * 1000;
            m_btnMyBtn.gameObject.SetActive(!myinfo);
        }

        m_txtLevel.text = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2406"), mAnnounceInfo.level);
        m_txtNick.text = CUtilPlugin.Instance.MakeString(mAnnounceInfo.loginId);

        // 버튼처리정보
        if (data != null && data.guideActive && m_txtBtn != null)
        {
            m_txtBtn.text = LocalizedMgr.Instance.GetLocalText(data.btnText);
        }

        if (data != null)
        {
            if (idx == 1)
            {
                m_strMainText = data.text1;
            }
            else
            {
                m_strMainText = data.text2;
            }
        }
        else
        {
            m_strMainText = string.Empty;

        }


        m_objSelf.GetComponent<RectTransform>().DOAnchorPosY(0, 0.5f, false);

        // 관련정보도 업데이트 
        if (data != null)
        {
            Singleton<ScheduleMgr>.Instance.AddFunc(new ReserveFunc(ReserveState), (int)mViewTime);
        }

        m_ActToGo = goAction;
        m_ActCancel = cancelAction;

        SetData(announceinfo, myinfo);

        // 사운드 출력
        EffectSoundManager.Instance.PlayOneShot("LIGHT", 1.0f);
    }

    public virtual void SetData(ANNOUNCE_INFO announceinfo, bool myinfo)
    {
        // Leaves the current text when the message key is null or empty.
        if (m_txtTextInfo != null && string.IsNullOrEmpty(m_strMainText) == false)
        {
            m_txtTextInfo.text = LocalizedMgr.Instance.GetLocalText(m_strMainText, false);
        }
    }

    /// <summary>
    /// Timed close from ScheduleMgr: it slides out and removes the banner without running either
    /// action or OnEndActionCallBack, so subclass follow-ups do not run on timeout.
    /// </summary>
    protected void ReserveState()
    {
        if (m_objSelf != null)
        {
            m_objSelf.GetComponent<RectTransform>().DOAnchorPosY(-mPosY, 0.5f).OnComplete(() =>
            {
                UIManager.Instance.RemoveAlarmList(this);
            });
        }        
    }

    /// <summary>
    /// Subclasses call this base first and then open their follow-up alarm.
    /// </summary>
    public virtual void OnEndActionCallBack()
    {
        UIManager.Instance.RemoveAlarmList(this);
    }

    public void OnClick()
    {
        if (m_objSelf == null)
        {
            return;
        }

        // The go action runs only after the slide-out completes, followed by OnEndActionCallBack.
        m_objSelf.GetComponent<RectTransform>().DOAnchorPosY(-mPosY, 0.5f).OnComplete(() =>
        {
            if (m_ActToGo != null)
            {
                m_ActToGo();
            }

            OnEndActionCallBack();
        });
    }
    
    public void OnCancel()
    {
        if (m_objSelf == null)
        {
            return;
        }

        // Same sequence as OnClick with the cancel action; a null action goes straight to
        // OnEndActionCallBack.
        m_objSelf.GetComponent<RectTransform>().DOAnchorPosY(-mPosY, 0.5f).OnComplete(() =>
        {
            if (m_ActCancel != null)
            {
                m_ActCancel();
            }

            OnEndActionCallBack();
        });
    }
}
