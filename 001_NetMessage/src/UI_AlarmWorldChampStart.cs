/*
 * Shows a slide-in alarm for a world-rank competition with the local player's level and nick and
 * the competition's title, and its go action enters that competition. InitExclusive stands in for
 * the empty Init. It stores the competition before calling SetData, which reads m_Conpetition for
 * the title. It then places the panel at y -94, tweens it to 0 over 0.5 seconds and schedules
 * ReserveState after 5000 ms.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using NetMessage;
using DG.Tweening;
using gs;

public class UI_AlarmWorldChampStart : UI_AlarmBase_UGUI 
{
	protected WorldRankConpetitionInfo	m_Conpetition = null;

    private float mStartYPos;
    private float mCurPos;
    private float mMoveDist;
    private int mState;
    protected string mNick;
    private int mLevel;

    public UIText m_txtTitle;

    public void InitExclusive(WorldRankConpetitionInfo info, UnityEngine.Events.UnityAction goAction, UnityEngine.Events.UnityAction cancelAction, int idx = 1)
    {
        m_objSelf.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -94f);
        m_Conpetition = info;
        this.SetData(null, true);
        m_ActToGo = OnEnter;
        m_objSelf.GetComponent<RectTransform>().DOAnchorPosY(0f, 0.5f);
        ScheduleMgr.Instance.AddFunc(this.ReserveState, 5000);
    }

    public override void Init(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo, UnityEngine.Events.UnityAction goAction, UnityEngine.Events.UnityAction cancelAction, int idx = 1)
    {
    }

    /// <summary>
    /// Both arguments are ignored. m_Conpetition must already be set, as InitExclusive does,
    /// because its title name is read here.
    /// </summary>
    public override void SetData(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
    {
        this.m_txtLevel.text = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2406", true), RoomManager.Instance.MyPlayer.m_MyInfo.level);
        this.m_txtNick.text = RoomManager.Instance.MyPlayer.m_strNick;
        this.m_txtTitle.text = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_1323"), LocalizedMgr.Instance.GetLocalText(m_Conpetition.m_strTitleName));
    }

    public void OnEnter()
    {
        // The target competition and the alarm play state are both set before the world-rank info
        // request is sent.
        WorldRankManager.Instance.GoConpetition	= m_Conpetition;

		// 월드챔피언 바로가기 버튼으로 와서  FOLDER 리스트가 아님!!
		WorldRankManager.Instance.ActSelectGameMode			= WORLDRANK_PLAY_STATE.PLAY_STATE_ALRAM;
        Singleton<CNetwork>.Instance.GAME_REQ_WORLDRANK_INFO();
    }
}
