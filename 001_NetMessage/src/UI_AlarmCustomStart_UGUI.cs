/*
 * Shows a slide-in alarm with the local player's level and nick and a message from the caller, and
 * its go action sends the custom match UI event. InitExclusive stands in for Init, which is empty
 * here. It stores the message before calling SetData so the title can use it, places the panel at
 * y -94, tweens it to 0 over 0.5 seconds and schedules ReserveState after 5000 ms.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using NetMessage;
using DG.Tweening;

public class UI_AlarmCustomStart_UGUI : UI_AlarmBase_UGUI
{
    private float mStartYPos;
    private float mCurPos;
    private float mMoveDist;
    private int mState;
    protected string mNick;
    private int mLevel;
    private string m_strMessage;

    public UIText m_txtTitle;

    public void InitExclusive(string info, UnityEngine.Events.UnityAction goAction, UnityEngine.Events.UnityAction cancelAction, int idx = 1)
    {
        m_objSelf.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -94f);
        m_strMessage = info;
        this.SetData(null, true);
        m_ActToGo = OnEnter;
        m_objSelf.GetComponent<RectTransform>().DOAnchorPosY(0f, 0.5f);
        ScheduleMgr.Instance.AddFunc(this.ReserveState, 5000);
    }

    public override void Init(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo, UnityEngine.Events.UnityAction goAction, UnityEngine.Events.UnityAction cancelAction, int idx = 1)
    {
    }

    /// <summary>
    /// Both arguments are ignored. Level and nick come from RoomManager's MyPlayer, and the title
    /// is the text stored by InitExclusive, so InitExclusive must set it before this runs.
    /// </summary>
    public override void SetData(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
    {
        this.m_txtLevel.text = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2406", true), RoomManager.Instance.MyPlayer.m_MyInfo.level);
        this.m_txtNick.text = RoomManager.Instance.MyPlayer.m_strNick;
        this.m_txtTitle.text = m_strMessage;
    }

    public void OnEnter()
    {
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_CUSTOMMATCH, string.Empty);
    }
}
