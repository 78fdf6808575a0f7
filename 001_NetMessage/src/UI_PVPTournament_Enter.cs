/*
 * Shows the PVP tournament entry popup. On entry it fills the entrant count and minimum grade
 * texts, sets the player's grade icon from ladder points, and switches between the entry view and
 * the fail and lock view, depending on whether a tournament is open and current. While it is the
 * last UI, with no tutorial playing and no queued popup, each update asks the tutorial manager to
 * start the match-tournament tutorial.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Xml.Schema;
using NetMessage;

public class UI_PVPTournament_Enter : UIBase 
{
    // 바텀 버튼
    public Button m_btnMatch;
    public Button m_btnTournament;

    // 이미지
    public Image m_imgGradepool;
    public Image m_imgEvent;

    // 텍스트
    public UIText m_strEnterer;
    public UIText m_strLimitedGrade;

    // 토너먼트 입장 및 실패 오브젝트 관리
    public GameObject m_EnterObject;
    public UIText m_txtEnterInfo;

    public GameObject m_FailObject;
    public UIText m_txtFailInfo;

    public GameObject m_lockObject;

    // 토너먼트 입장 정보
    public GameObject m_EnterInfoObject;
    public Image m_imgPVPGrade;

    // 최대 등급 갯수 체크용
    const int MAX_GRADE = 7;

    public override bool IsPopup
    {
        get
        {
            return true;
        }
    }
    // Use this for initialization
    public override void OnEnter ()
    {
        base.OnEnter();

        Initalize();
	}
	
	// Update is called once per frame
	public override void OnUpdate ()
    {
        base.OnUpdate();

        // 튜토리얼 체크
        if ((UIManager.Instance.GetLastUIBase() == this) && !Singleton<TutorialManager>.Instance.IsTutorialPlaying())
        {
            // The start request is made every frame that these conditions hold.
            if (UIManager.Instance.IsRemainPopupQueue() == false)
            {
                Singleton<TutorialManager>.Instance.MakeTutorial_Start(TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_MATCH_TOURNAMENT);
            }
        }
    }

	public override void OnExit()
	{
		base.OnExit();

	}

    // 데이터 초기화
	protected void Initalize()
	{
        // 전체 참가자 수 세팅
        m_strEnterer.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Tournament_Mode_Notice06"), Singleton<PVPTournamentMgr>.Instance.EntryMemberCount);

        // 제한 등급 세팅
        string GradeName_Origin = string.Empty;
        // With no current tournament the grade name stays empty, and the notice is still formatted
        // with it.
        if (Singleton<PVPTournamentMgr>.Instance.CurrentTournament != null)
            GradeName_Origin = Singleton<PVPStreakInfoManager>.Instance.GetGradeIndex(Singleton<PVPTournamentMgr>.Instance.CurrentTournament.MinGrade).GradeName_Origin;
        m_strLimitedGrade.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Tournament_Mode_Notice07"), GradeName_Origin);

        bool bCurrent = ((Singleton<PVPTournamentMgr>.Instance.CurrentTournament != null));

        // 플레이어 등급 이미지 설정
        var curGrade = Singleton<PVPStreakInfoManager>.Instance.GetGradeIndex(Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.ladderPoint);
        // When no grade matches the ladder points, the image keeps whatever sprite it already had.
        if (curGrade != null)
            m_imgPVPGrade.sprite = UIManager.Instance.GetPVPGradeSprite(curGrade);

        // 입장 가능, 입장 불가능에 따른 화면 변경
        if (Singleton<PVPTournamentMgr>.Instance.CheckOpenTournament() == true && bCurrent == true)
        {
            // Entry needs both an open tournament and a current tournament record.
            m_EnterObject.SetActive(true);
            m_EnterInfoObject.SetActive(true);
            m_FailObject.SetActive(false);

            m_lockObject.SetActive(false);

            int nGrade = (int)Singleton<PVPTournamentMgr>.Instance.MyGrade;
            // Clamps the grade into 0 to 6: -1 becomes 0 and 9 becomes 6, so the cast below stays
            // within the tournament grades.
            if (nGrade <= 0) nGrade = 0;
            else if (nGrade >= MAX_GRADE) nGrade = MAX_GRADE - 1;

            PVPTournamentRoundData pvpTournamentRound = Singleton<PVPTournamentMgr>.Instance.GetPVPTournamentRound((gs.PVPTOURNAMENT_GRADE)nGrade);

            // With no round data the pool image keeps its previous sprite. Otherwise the sprite is
            // loaded from Tournament/ plus the round's image name.
            if(pvpTournamentRound != null)
            {
                m_imgGradepool.sprite = UIManager.GetSprite(string.Format("Tournament/{0}", pvpTournamentRound.m_strImgName));
            }
        }
        else
        {
            // Closed or missing tournament: the fail and lock objects are shown in place of the
            // entry views.
            m_EnterObject.SetActive(false);
            m_EnterInfoObject.SetActive(false);
            m_FailObject.SetActive(true);

            m_lockObject.SetActive(true);
        }
    }

    public override void OnReflesh()
    {
        base.OnReflesh();
    }

    public void OnClose()
    {
        // Pops whatever is on top of the UI stack, passing true where the equip popup's pops pass
        // false.
        UIManager.Instance.Pop(true);
    }
}
