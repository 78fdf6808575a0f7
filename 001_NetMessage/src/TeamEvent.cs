/*
 * Drives a team-event popup that first lets a player with no team spin a roulette to join one,
 * then shows the mission rounds, the two teams' score gauge, rank lists, round rewards and the
 * player's individual progress. Init reads the event and current mission from TeamEventManager and
 * goes to RouletteInit when the player's team is SLOT_TEAM_NONE, or to TeamMissionInit when it is
 * not. After a roulette result, SelectedTeamBtn runs TeamMissionInit and then TeamMissionReset.
 * TeamMissionReset fills the parts that depend on the round and sets a gauge target, which
 * OnUpdate eases toward each frame while it also counts down to the mission end and through the
 * 30-minute window after it. Reward buttons go through ResetBubble, which shares one detail bubble
 * with the tap handling in OnUpdate.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using DG.Tweening;

public class TeamEvent : UIBase
{
	[Header ("UI")]
	public Image mBg;
	public Image mTopTitleBg;
	public UIText mEventName;
	public UIText mMissionName;
	public UIText mMissionEx;
	public UIText mRemainTime;
	public GameObject mRemainTimeTxt;
	public GameObject mCountingEndTxt;
	public GameObject mMissionEndTxt;
	public ToggleGroup mRoundBtnGroup;
	public GameObject mRoundBtnObj;
	public GameObject mCounting;
	public GameObject mRankParent;
	public Image mMyTeamGaugeBg;
	public UIText mMyTeamNameTxt;
	public UIText mMyTeamGaugeTxt;
	public Image mEnemyTeamGaugeBg;
	public UIText mEnemyTeamNameTxt;
	public UIText mEnemyTeamGaugeTxt;
	public Scrollbar mTeamGaugeBar;
	public Image mMyTeamResultIcon;
	public Image mEnemyTeamResultIcon;
	public Image mMyTeamBg;
	public Image mMyTeamTxtBg;
	public Image mMyInfoBg;
	public Image mMyConutry;
	public UIText mMyRank;
	public UIText mMyName;
	public Image mEnemyTeamBg;
	public TeamEventRankScrollView mMyTeamScrollView;
	public TeamEventRankScrollView EnemyTeamScrollView;
	public Image mRewardWinBg;
	public Image mRewardWinTeamBg;
	public Image mRewardWinMoneyIcon1;
	public UIText mRewardWinCnt1;
	public Image mRewardWinMoneyIcon2;
	public UIText mRewardWinCnt2;
	public Image mRewardLoseBg;
	public Image mRewardLoseTeamBg;
	public Image mRewardLoseMoneyIcon1;
	public UIText mRewardLoseCnt1;
	public Image mRewardLoseMoneyIcon2;
	public UIText mRewardLoseCnt2;
	public Image mRewardDrawBg;
	public Image mRewardDrawMoneyIcon1;
	public UIText mRewardDrawCnt1;
	public Image mRewardDrawMoneyIcon2;
	public UIText mRewardDrawCnt2;
	public Image m_MailFocus = null;
	public Image m_MailNewMark  = null;
	public GameObject mMyContributionParent;
	public Slider mMyContributionSlider;
	public RectTransform mBtnStartPos;
	public RectTransform mBtnEndPos;
	public UIText mMyContribution;
	public GameObject mIndividualRewardBtnObj;
	public TeamEventBubble mTeamEventBubble = null;
	/// <summary>
	/// Set by OnUpdate on each mouse press and by ResetBubble. False means the last press just hid
	/// the bubble, which ResetBubble uses to tell a repeat tap on the same reward from a request to
	/// show it.
	/// </summary>
	public bool mUsableBubble = false;
	private TeamEventSet mTeamEvent = null;
	private List<TeamEventRoundBtn> mRoundBtns = new List<TeamEventRoundBtn>();
	private List<TeamMissionSet> mTeamMissionList = new List<TeamMissionSet>();
	private List<IndividualGoalSet> mIndividualGoalList = new List<IndividualGoalSet>();
	/// <summary>
	/// Mission whose end time drives the countdown in OnUpdate; set once in Init and not changed
	/// when another round is shown.
	/// </summary>
	private TeamMissionSet mRemainTimeMission = null;
	/// <summary>
	/// Mission currently displayed; Init sets it to the manager's current mission and
	/// TeamMissionReset replaces it with the chosen round, so the reward buttons read the shown
	/// round's rewards.
	/// </summary>
	private TeamMissionSet mCurMission = null;
	/// <summary>
	/// Animated by OnUpdate toward mTeamGaugeDestination; 0.5 is an even split and values above 0.5
	/// mean the player's team leads.
	/// </summary>
	private float mTeamGaugeValue = 0.5f;
	private float mTeamGaugeDestination = 0.5f;
	/// <summary>
	/// Cleared by TeamMissionReset to restart the gauge animation and set by OnUpdate once the
	/// value reaches the destination.
	/// </summary>
	private bool mTeamGaugeComplete = false;

	[Header ("Roullete")]
	public GameObject mRouletteParent;
	public Button mRouletteBtn;
	public Image mRouletteBtnSpr;
    public Image mRouletteBg;
	public Image mRoulette;
	public Image mRouletteTeamName1;
	public Image mRouletteTeamName2;
	public Image mTeamFlag1;
	public Image mTeamFlag2;
	public GameObject mRouletteEffect;
	public GameObject mSelectedTeam1Effect;
	public GameObject mSelectedTeam2Effect;
	public UIText mSelectedTeam1Txt;
	public UIText mSelectedTeam2Txt;
	/// <summary>
	/// Blocks repeated join requests once the roulette button is pressed; nothing in this class
	/// clears it.
	/// </summary>
	private bool mIsSpin = false;
	private float mRotSpeed = 0f;
	/// <summary>
	/// Latched true by OnUpdate when the countdown hits zero inside the counting window, which
	/// stops further countdown updates.
	/// </summary>
	private bool mIsCountingEnd = false;

	public override bool IsPopup { get { return	true; } }

	public override void OnEnter ()
	{
		base.OnEnter ();
	}
	protected override void Start ()
	{
		base.Start ();
	}
	public override void OnReflesh ()
	{
		base.OnReflesh ();
	}
	public override void OnExit ()
	{
		base.OnExit ();
		// Clears the manager's reference to this popup when it closes.
		Singleton<TeamEventManager>.Instance.mTeamEventPopup = null;
	}
	public void Init (TeamEventSet curEvent)
	{
		mTeamEvent = curEvent;
		mTeamMissionList = Singleton<TeamEventManager>.Instance.GetTeamMissionList (mTeamEvent.mIndex);
		// The current mission is looked up by the missionIndex held in mTeamEventTeamInfo and
		// stored in the manager as both the current and the shown round before any round button is
		// created.
		mCurMission = Singleton<TeamEventManager>.Instance.GetTeamMission (mTeamEvent.mIndex, Singleton<TeamEventManager>.Instance.mTeamEventTeamInfo.missionIndex);
		Singleton<TeamEventManager>.Instance.CurRound = mCurMission;
		Singleton<TeamEventManager>.Instance.ShowRound = mCurMission;
		mCountingEndTxt.SetActive (false);
		mMissionEndTxt.SetActive (false);
		mRemainTimeMission = mCurMission;
		mIndividualGoalList = Singleton<TeamEventManager>.Instance.GetIndividualGoalList (mTeamEvent.mIndex);
		mBg.sprite = UIManager.GetSprite (string.Format("TeamEvent/{0}", mTeamEvent.mBg));
		mTopTitleBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mTopTitleBg));
		mEventName.text = Singleton<LocalizedMgr>.Instance.GetLocalText (curEvent.mTitleName);
		// When no mission matches that index, nothing below runs, so no round buttons are made and
		// neither the roulette nor the mission view is set up.
		if (mCurMission != null) {
			for (int i = 0; i < mTeamMissionList.Count; i++) {
				// One toggle per mission, all in the same ToggleGroup, so selecting one round
				// deselects the others.
				GameObject obj = Spawn (mRoundBtnGroup.transform, mRoundBtnObj);
				TeamEventRoundBtn roundBtnLogic = obj.GetComponent<TeamEventRoundBtn> ();
				roundBtnLogic.Init (this, mRoundBtnGroup, mTeamMissionList [i]);
				mRoundBtns.Add (roundBtnLogic);
			}
			// Fallback when the manager has no current round and the first round is unlocked: the
			// first mission becomes both the current and shown round and its toggle is switched
			// on.
			if (Singleton<TeamEventManager>.Instance.CurRound == null && !mRoundBtns [0].mLock) {
				Singleton<TeamEventManager>.Instance.CurRound = mTeamMissionList [0];
				Singleton<TeamEventManager>.Instance.ShowRound = mTeamMissionList [0];
				mRoundBtns [0].mToggle.isOn = true;
			}
			// A player not yet on a team sees the roulette; a player on team A or B goes straight
			// to the mission view.
			if (Singleton<TeamEventManager>.Instance.mMyTeam == NetMessage.eSLOT_TEAM.SLOT_TEAM_NONE)
				RouletteInit ();
			else
				TeamMissionInit ();
		}
	}

	public void RouletteInit ()
	{
		// Hides the ranking, contribution and counting panels and both flags so only the roulette
		// shows until ShowSelctedTeam reveals the chosen flag.
		mRouletteParent.SetActive (true);
		mRankParent.SetActive (false);
		mMyContributionParent.SetActive (false);
		mCounting.SetActive (false);
		mTeamFlag1.gameObject.SetActive (false);
		mTeamFlag2.gameObject.SetActive (false);
		mMissionName.text = Singleton<LocalizedMgr>.Instance.GetLocalText ("TeamEvent_SelectTeam");
		mMissionEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText ("TeamEvent_SelectTeamDesc");
		// Round toggles are made non-interactive while no team is chosen; SelectedTeamBtn later
		// calls BtnActiveReset on each of them.
		for (int i = 0; i < mRoundBtns.Count; i++) {
			mRoundBtns[i].mToggle.interactable = false;
		}
		mRouletteBg.sprite = UIManager.GetSprite (string.Format("TeamEvent/{0}", mTeamEvent.mRouletteBg));
		mRoulette.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mRouletteTable));
		mRouletteTeamName1.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mChooseTeam1));
		mRouletteTeamName2.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mChooseTeam2));
		mTeamFlag1.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mChooseTeamFlag1));
		mTeamFlag2.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mChooseTeamFlag2));
		// Both result texts are built up front from the same localized pattern filled with each
		// team's localized name, so either can be shown after the spin with no further setup.
		mSelectedTeam1Txt.text = string.Format (Singleton<LocalizedMgr>.Instance.GetLocalText ("TeamEvent_SelectTeamResult"), Singleton<LocalizedMgr>.Instance.GetLocalText (mTeamEvent.mTeamName1));
		mSelectedTeam2Txt.text = string.Format (Singleton<LocalizedMgr>.Instance.GetLocalText ("TeamEvent_SelectTeamResult"), Singleton<LocalizedMgr>.Instance.GetLocalText (mTeamEvent.mTeamName2));
	}

	public void TeamMissionInit ()
	{
		mRouletteParent.SetActive (false);
		mMyContributionParent.SetActive (true);
		mMissionName.text = Singleton<LocalizedMgr>.Instance.GetLocalText (mCurMission.mTitle);
		// Point-based mission types format their description with two arguments, the point
		// condition and the points awarded; every other type gets only the points awarded.
		if (mCurMission.mType == TeamMissionSet.TeamMissionType.WINNINGPOINT || mCurMission.mType == TeamMissionSet.TeamMissionType.GETPOINT || mCurMission.mType == TeamMissionSet.TeamMissionType.LADDERPOINT) {
			mMissionEx.text = string.Format (Singleton<LocalizedMgr>.Instance.GetLocalText (mCurMission.mDesc), mCurMission.mPointCondition, mCurMission.mGetPoint);
		} else {
			mMissionEx.text = string.Format (Singleton<LocalizedMgr>.Instance.GetLocalText (mCurMission.mDesc), mCurMission.mGetPoint);
		}
		mMyContribution.text = string.Format ("{0} : {1}", Singleton<LocalizedMgr>.Instance.GetLocalText ("TeamEvent_Total"), Singleton<TeamEventManager>.Instance.mTotalPoint.ToString ());
		// Reward markers are spaced along the slider in proportion to their goal points, with the
		// last goal's point as full scale: goals 100, 250 and 500 over a width of 400 land 80, 200
		// and 400 units right of mBtnStartPos. The list needs at least one goal, and a goal larger
		// than the last one would land past mBtnEndPos.
		float totalWidth = mBtnEndPos.localPosition.x - mBtnStartPos.localPosition.x;
		for (int i = 0; i < mIndividualGoalList.Count; i++) {
			float posX = (float)mIndividualGoalList [i].mPoint / (float)mIndividualGoalList [mIndividualGoalList.Count - 1].mPoint * totalWidth;
			GameObject obj = Spawn (mMyContributionSlider.transform, mIndividualRewardBtnObj);
			obj.transform.localPosition = new Vector3 (mBtnStartPos.localPosition.x + posX, 12f, 0f);
			TeamEventIndividualRewardBtn bnLogic = obj.GetComponent<TeamEventIndividualRewardBtn> ();
			bnLogic.Init (this, mIndividualGoalList [i]);
		}
		// Same scale as the markers: a total of 250 against a last goal of 500 gives 0.5, so the
		// fill reaches every marker already passed.
		mMyContributionSlider.value = (float)Singleton<TeamEventManager>.Instance.mTotalPoint / (float)mIndividualGoalList [mIndividualGoalList.Count - 1].mPoint;
		// Fades the mail highlight out over one second and back, looping without end.
		m_MailFocus.DOFade (0, 1.0f).SetLoops (-1, LoopType.Yoyo);
		m_MailNewMark.gameObject.SetActive (Singleton<PostManager>.Instance.IsNewMail ());
		NetMessage.TEAM_EVENT_TEAM_INFO data = Singleton<TeamEventManager>.Instance.mTeamEventTeamInfo;
		// Team A uses the event's assets numbered 1 and team B those numbered 2; the my-team side
		// of the view always carries the player's own team.
		if (Singleton<TeamEventManager>.Instance.mMyTeam == NetMessage.eSLOT_TEAM.SLOT_TEAM_A) {
			mMyTeamGaugeBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mGaugeBg1));
			mMyTeamNameTxt.text = Singleton<LocalizedMgr>.Instance.GetLocalText (mTeamEvent.mTeamName1);
			mMyTeamNameTxt.GetComponent<Outline> ().effectColor = mTeamEvent.mTeam1OutLine;
			mEnemyTeamGaugeBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mGaugeBg2));
			mEnemyTeamNameTxt.text = Singleton<LocalizedMgr>.Instance.GetLocalText (mTeamEvent.mTeamName2);
			mEnemyTeamNameTxt.GetComponent<Outline> ().effectColor = mTeamEvent.mTeam2OutLine;
			mMyTeamBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mRankTeamBg1));
			mMyTeamTxtBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mMyTeamTxtBg1));
			mMyInfoBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mMyRankBg1));
			mEnemyTeamBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mRankTeamBg2));
		} else {
			mMyTeamGaugeBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mGaugeBg2));
			mMyTeamNameTxt.text = Singleton<LocalizedMgr>.Instance.GetLocalText (mTeamEvent.mTeamName2);
			mMyTeamNameTxt.GetComponent<Outline> ().effectColor = mTeamEvent.mTeam2OutLine;
			mEnemyTeamGaugeBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mGaugeBg1));
			mEnemyTeamNameTxt.text = Singleton<LocalizedMgr>.Instance.GetLocalText (mTeamEvent.mTeamName1);
			mEnemyTeamNameTxt.GetComponent<Outline> ().effectColor = mTeamEvent.mTeam1OutLine;
			mMyTeamBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mRankTeamBg2));
			mMyTeamTxtBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mMyTeamTxtBg2));
			mMyInfoBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mMyRankBg2));
			mEnemyTeamBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mRankTeamBg1));
		}
		// From the mission end until 30 minutes later the counting panel replaces the rankings;
		// both comparisons are strict, so the exact end instant still shows rankings.
		if (Singleton<TimeManager>.Instance.GetCurrentTime () > mCurMission.mETime && Singleton<TimeManager>.Instance.GetCurrentTime () < mCurMission.mETime.AddMinutes (30)) {
			mRankParent.SetActive (false);
			mCounting.SetActive (true);
		} else {
			mRankParent.SetActive (true);
			mCounting.SetActive (false);
		}
	}

	/// <summary>
	/// Refreshes everything that depends on the selected round and the latest team info;
	/// SelectedTeamBtn passes the current mission's mSequence as round.
	/// </summary>
	public void TeamMissionReset (int round)
	{
		NetMessage.TEAM_EVENT_TEAM_INFO data = Singleton<TeamEventManager>.Instance.mTeamEventTeamInfo;
		mCurMission = Singleton<TeamEventManager>.Instance.GetTeamMission (mTeamEvent.mIndex, round);
		mMissionName.text = Singleton<LocalizedMgr>.Instance.GetLocalText (mCurMission.mTitle);
		if (mCurMission.mType == TeamMissionSet.TeamMissionType.WINNINGPOINT || mCurMission.mType == TeamMissionSet.TeamMissionType.GETPOINT || mCurMission.mType == TeamMissionSet.TeamMissionType.LADDERPOINT) {
			mMissionEx.text = string.Format (Singleton<LocalizedMgr>.Instance.GetLocalText (mCurMission.mDesc), mCurMission.mPointCondition, mCurMission.mGetPoint);
		} else {
			mMissionEx.text = string.Format (Singleton<LocalizedMgr>.Instance.GetLocalText (mCurMission.mDesc), mCurMission.mGetPoint);
		}
		// During the counting window the method returns here, leaving rank, scores, gauge target,
		// rewards and result badges as they were.
		if (Singleton<TimeManager>.Instance.GetCurrentTime () > mCurMission.mETime && Singleton<TimeManager>.Instance.GetCurrentTime () < mCurMission.mETime.AddMinutes (30)) {
			mRankParent.SetActive (false);
			mCounting.SetActive (true);
			mRemainTimeTxt.SetActive (true);
			mCountingEndTxt.SetActive (false);
			mMissionEndTxt.SetActive (false);
			return;
		} else {
			mRankParent.SetActive (true);
			mCounting.SetActive (false);
		}
		// A rank of zero or below is shown as a dash.
		if (Singleton<TeamEventManager>.Instance.mMyRank <= 0) {
			mMyRank.text = "-";
		} else {
			mMyRank.text = Singleton<TeamEventManager>.Instance.mMyRank.ToString ();
		}
		mMyName.text = Singleton<RoomManager>.Instance.MyPlayer.m_strNick;

		mMyConutry.sprite = UIManager.GetSprite (UIManager.GetCountryFlagName (Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode));
		mTeamGaugeComplete = false;
		// pointA always holds the player's team score and pointB the other team's, whichever slot
		// the player is in, so the comparisons below are from the player's side.
		int pointA = 0;
		int pointB = 0;
		if (Singleton<TeamEventManager>.Instance.mMyTeam == NetMessage.eSLOT_TEAM.SLOT_TEAM_A) {
			// The player's team label shows the team total and, in smaller text, the player's own
			// mission points.
			mMyTeamGaugeTxt.text = string.Format ("{0} <size=18>({1} : {2})</size>", data.teamA_Point, Singleton<LocalizedMgr>.Instance.GetLocalText ("TeamEvent_MyScore"), Singleton<TeamEventManager>.Instance.mMissionPoint);
			mEnemyTeamGaugeTxt.text = data.teamB_Point.ToString ();
			pointA = data.teamA_Point;
			pointB = data.teamB_Point;
			mMyTeamScrollView.mTeam = NetMessage.eSLOT_TEAM.SLOT_TEAM_A;
			EnemyTeamScrollView.mTeam = NetMessage.eSLOT_TEAM.SLOT_TEAM_B;
		} else {
			mMyTeamGaugeTxt.text = string.Format ("{0} <size=18>({1} : {2})</size>", data.teamB_Point, Singleton<LocalizedMgr>.Instance.GetLocalText ("TeamEvent_MyScore"), Singleton<TeamEventManager>.Instance.mMissionPoint);
			mEnemyTeamGaugeTxt.text = data.teamA_Point.ToString ();
			pointA = data.teamB_Point;
			pointB = data.teamA_Point;
			mMyTeamScrollView.mTeam = NetMessage.eSLOT_TEAM.SLOT_TEAM_B;
			EnemyTeamScrollView.mTeam = NetMessage.eSLOT_TEAM.SLOT_TEAM_A;
		}
		// Both rank lists reload after their mTeam is assigned, so each lists the right side.
		mMyTeamScrollView.ReLoadData (false);
		EnemyTeamScrollView.ReLoadData (false);
		bool bResult = false;
		// Result badges and the win and lose team backgrounds appear only once the 30-minute
		// counting window has passed.
		if (Singleton<TimeManager>.Instance.GetCurrentTime () > mCurMission.mETime.AddMinutes (30)) {
			bResult = true;
		}
		mRewardWinTeamBg.gameObject.SetActive (bResult);
		mRewardLoseTeamBg.gameObject.SetActive (bResult);
		mMyTeamResultIcon.gameObject.SetActive (bResult);
		mEnemyTeamResultIcon.gameObject.SetActive (bResult);
		// Both the leading and trailing branches give the player's share of the total: 30 to 10
		// gives 0.75, and 10 to 30 gives 1 - 30/40 = 0.25. A tie, including 0 to 0, uses 0.5 and
		// never divides by zero.
		if (pointA > pointB) {
			mTeamGaugeDestination = (float)pointA / (float)(pointA + pointB);
			// The win background takes the leading team's asset: when the player is on team A and
			// leads, win uses mRewardWinBg1 and lose uses mRewardWinBg2, and the branch below
			// swaps them when team A trails.
			if (Singleton<TeamEventManager>.Instance.mMyTeam == NetMessage.eSLOT_TEAM.SLOT_TEAM_A) {
				mRewardWinTeamBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mRewardWinBg1));
				mRewardLoseTeamBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mRewardWinBg2));
			} else {
				mRewardWinTeamBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mRewardWinBg2));
				mRewardLoseTeamBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mRewardWinBg1));
			}
			mMyTeamResultIcon.sprite = UIManager.GetSprite ("TeamEvent/ios_Hidden_icon_win");
			mEnemyTeamResultIcon.sprite = UIManager.GetSprite ("TeamEvent/ios_Hidden_icon_lose");
		} else if (pointA < pointB) {
			mTeamGaugeDestination = 1.0f - ((float)pointB / (float)(pointA + pointB));
			if (Singleton<TeamEventManager>.Instance.mMyTeam == NetMessage.eSLOT_TEAM.SLOT_TEAM_A) {
				mRewardWinTeamBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mRewardWinBg2));
				mRewardLoseTeamBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mRewardWinBg1));
			} else {
				mRewardWinTeamBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mRewardWinBg1));
				mRewardLoseTeamBg.sprite = UIManager.GetSprite (string.Format ("TeamEvent/{0}", mTeamEvent.mRewardWinBg2));
			}
			mMyTeamResultIcon.sprite = UIManager.GetSprite ("TeamEvent/ios_Hidden_icon_lose");
			mEnemyTeamResultIcon.sprite = UIManager.GetSprite ("TeamEvent/ios_Hidden_icon_win");
		} else {
			mTeamGaugeDestination = 0.5f;
			// On a tie both team backgrounds stay hidden even after the result time, and both
			// badges use the draw icon.
			mRewardWinTeamBg.gameObject.SetActive (false);
			mRewardLoseTeamBg.gameObject.SetActive (false);
			mMyTeamResultIcon.sprite = UIManager.GetSprite ("TeamEvent/ios_Hidden_icon_draw");
			mEnemyTeamResultIcon.sprite = UIManager.GetSprite ("TeamEvent/ios_Hidden_icon_draw");
		}
		// Each of the six reward slots is filled from the mission's type, id and count for that
		// outcome.
		SetRewardInfo (mRewardWinMoneyIcon1, mRewardWinCnt1, mCurMission.mWinRewardType1, mCurMission.mWinRewardValue1, mCurMission.mWinRewardCount1);
		SetRewardInfo (mRewardWinMoneyIcon2, mRewardWinCnt2, mCurMission.mWinRewardType2, mCurMission.mWinRewardValue2, mCurMission.mWinRewardCount2);
		SetRewardInfo (mRewardLoseMoneyIcon1, mRewardLoseCnt1, mCurMission.mLoseRewardType1, mCurMission.mLoseRewardValue1, mCurMission.mLoseRewardCount1);
		SetRewardInfo (mRewardLoseMoneyIcon2, mRewardLoseCnt2, mCurMission.mLoseRewardType2, mCurMission.mLoseRewardValue2, mCurMission.mLoseRewardCount2);
		SetRewardInfo (mRewardDrawMoneyIcon1, mRewardDrawCnt1, mCurMission.mDrawRewardType1, mCurMission.mDrawRewardValue1, mCurMission.mDrawRewardCount1);
		SetRewardInfo (mRewardDrawMoneyIcon2, mRewardDrawCnt2, mCurMission.mDrawRewardType2, mCurMission.mDrawRewardValue2, mCurMission.mDrawRewardCount2);
		
		// A round earlier than the current one always shows as ended; otherwise a round shows as
		// ended once its counting window is over and shows the remaining time before that.
		if (Singleton<TeamEventManager>.Instance.ShowRound.mSequence < Singleton<TeamEventManager>.Instance.CurRound.mSequence) {
			mRemainTimeTxt.SetActive (false);
			mCountingEndTxt.SetActive (false);
			mMissionEndTxt.SetActive (true);
		} else if (mCurMission.mETime.AddMinutes (30) <= Singleton<TimeManager>.Instance.GetCurrentTime ()) {
			mRemainTimeTxt.SetActive (false);
			mCountingEndTxt.SetActive (false);
			mMissionEndTxt.SetActive (true);
		} else {
			mRemainTimeTxt.SetActive (true);
			mCountingEndTxt.SetActive (false);
			mMissionEndTxt.SetActive (false);
		}
	}

	/// <summary>
	/// Currency rewards use the money sprite and a count with group separators, so 12000 shows as
	/// 12,000 under a culture that uses commas; item and package rewards use the item image and a
	/// plain count. NONE hides the count and leaves the icon as it was, and an item id with no item
	/// hides the count too.
	/// </summary>
	private void SetRewardInfo (Image icon, UIText cntText, TeamEventSet.TeamEventRewardType type, int itemId, int cnt)
	{
		cntText.gameObject.SetActive (true);
		if (type == TeamEventSet.TeamEventRewardType.NONE) {
			cntText.gameObject.SetActive (false);
		} else if (type == TeamEventSet.TeamEventRewardType.STAR) {
			icon.sprite = UIManager.GetMoneySprite (gs.eMoneyType.STAR);
			cntText.text = string.Format ("{0:n0}", cnt);
		} else if (type == TeamEventSet.TeamEventRewardType.GP) {
			icon.sprite = UIManager.GetMoneySprite (gs.eMoneyType.GP);
			cntText.text = string.Format ("{0:n0}", cnt);
		} else if (type == TeamEventSet.TeamEventRewardType.HEART) {
			icon.sprite = UIManager.GetMoneySprite (gs.eMoneyType.HEART);
			cntText.text = string.Format ("{0:n0}", cnt);
		} else if (type == TeamEventSet.TeamEventRewardType.ITEM) {
			ItemBase item = Singleton<ItemManager>.Instance.GetItem (itemId);
			if (item != null) {
				icon.sprite = UIManager.GetSprite (string.Format ("Item/{0}", item.m_strImageFile));
				cntText.text = cnt.ToString ();
			} else {
				cntText.gameObject.SetActive (false);
			}
		} else if (type == TeamEventSet.TeamEventRewardType.PACKAGE) {
			// A package shows the image of the item held in its goods entry.
			GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods (itemId);
			if (goods != null) {
				icon.sprite = UIManager.GetSprite (string.Format ("Item/{0}", goods.m_Item.m_strImageFile));
				cntText.text = cnt.ToString ();
			}
		}
	}

	/// <summary>
	/// Parents the copy without keeping its world position so the prefab keeps its own local
	/// layout, forces unit scale, and runs localized-sprite setup before the caller configures the
	/// object.
	/// </summary>
	private GameObject Spawn (Transform parent, GameObject prefab)
	{
		GameObject obj = Instantiate (prefab) as GameObject;
		obj.transform.SetParent (parent, false);
		obj.transform.localScale = Vector3.one;
		UIManager.Instance.InitLocalizeSprite (obj);
		return obj;
	}

	public override void OnUpdate ()
	{
		base.OnUpdate ();
		// Any press hides an open bubble and clears mUsableBubble; a press with no visible bubble
		// sets it, so ResetBubble can tell a closing tap from an opening one.
		if (Input.GetMouseButtonDown (0)) {
			if (mTeamEventBubble != null && mTeamEventBubble.gameObject.activeSelf) {				
				mUsableBubble = false;
				mTeamEventBubble.gameObject.SetActive (false);
			} else
				mUsableBubble = true;
		}
		// Steps 0.02 per frame toward the target and snaps to it on overshoot: going from 0.5 to
		// 0.75 the bar reads 0.52, 0.54 up to 0.74, then the next step to 0.76 is clamped to 0.75
		// on the thirteenth frame.
		if (!mTeamGaugeComplete) {
			if (mTeamGaugeDestination > mTeamGaugeValue) {
				mTeamGaugeValue += 0.02f;
				mTeamGaugeBar.value = mTeamGaugeValue;
				if (mTeamGaugeValue >= mTeamGaugeDestination) {
					mTeamGaugeValue = mTeamGaugeDestination;
					mTeamGaugeComplete = true;
				}
			} else if (mTeamGaugeDestination < mTeamGaugeValue) {
				mTeamGaugeValue -= 0.02f;
				mTeamGaugeBar.value = mTeamGaugeValue;
				if (mTeamGaugeValue <= mTeamGaugeDestination) {
					mTeamGaugeValue = mTeamGaugeDestination;
					mTeamGaugeComplete = true;
				}
			} else {
				mTeamGaugeComplete = true;
			}
		}

		// The countdown runs until 30 minutes after the mission end and stops once mIsCountingEnd
		// latches; before the end it counts to mETime, after it to the end of the counting window.
		if (mRemainTimeMission != null && mRemainTimeMission.mETime.AddMinutes (30) >= Singleton<TimeManager>.Instance.GetCurrentTime () && !mIsCountingEnd) {
			TimeSpan span = TimeSpan.Zero;
			if (mRemainTimeMission.mETime >= Singleton<TimeManager>.Instance.GetCurrentTime ()) {
				span = mRemainTimeMission.mETime - Singleton<TimeManager>.Instance.GetCurrentTime ();
			} else {
				span = mRemainTimeMission.mETime.AddMinutes (30) - Singleton<TimeManager>.Instance.GetCurrentTime ();
			}
			// When a player on a team sees the span reach zero hours, minutes and seconds, the
			// view changes phase: inside the counting window it shows the counting-end text and
			// latches, and at the mission end on the shown round it swaps the rankings for the
			// counting panel.
			if (Singleton<TeamEventManager>.Instance.mMyTeam != NetMessage.eSLOT_TEAM.SLOT_TEAM_NONE && span.Hours == 0 && span.Minutes == 0 && span.Seconds == 0) {
				string strTime = CUtil.Instance.GetStrRemainTime (span);
				mRemainTime.text = string.Format (": {0}", strTime);
				if (mRemainTimeMission.mETime < Singleton<TimeManager>.Instance.GetCurrentTime () && mRemainTimeMission.mETime.AddMinutes (30) >= Singleton<TimeManager>.Instance.GetCurrentTime ()) {
					mIsCountingEnd = true;
					mRemainTimeTxt.SetActive (false);
					mCountingEndTxt.SetActive (true);
					mMissionEndTxt.SetActive (false);
				} else if (Singleton<TeamEventManager>.Instance.ShowRound.mSequence == mRemainTimeMission.mSequence) {
					mRankParent.SetActive (false);
					mCounting.SetActive (true);
				}
			} else {
				string strTime = CUtil.Instance.GetStrRemainTime (span);
				mRemainTime.text = string.Format (": {0}", strTime);
			}
		}
	}

	/// <summary>
	/// Maps the bar value to two fills that overlap in the middle: at 0.75 the player's fill is
	/// 0.875 and the enemy's 0.625, and at 0.5 both are 0.75.
	/// </summary>
	public void ChangeTeamGauge ()
	{
		this.mMyTeamGaugeBg.fillAmount = 0.5f + (this.mTeamGaugeBar.value * 0.5f);
		this.mEnemyTeamGaugeBg.fillAmount = 1.0f - (this.mTeamGaugeBar.value * 0.5f);
	}

	/// <summary>
	/// Each reward button passes its slot's type, id and the position of its count text, which is
	/// where the bubble is placed.
	/// </summary>
	public void RewardWin1Btn ()
	{
		ResetBubble (mCurMission.mWinRewardType1, mCurMission.mWinRewardValue1, mRewardWinCnt1.transform.position);
	}

	public void RewardWin2Btn ()
	{
		ResetBubble (mCurMission.mWinRewardType2, mCurMission.mWinRewardValue2, mRewardWinCnt2.transform.position);
	}

	public void RewardLose1Btn ()
	{
		ResetBubble (mCurMission.mLoseRewardType1, mCurMission.mLoseRewardValue1, mRewardLoseCnt1.transform.position);
	}

	public void RewardLose2Btn ()
	{
		ResetBubble (mCurMission.mLoseRewardType2, mCurMission.mLoseRewardValue2, mRewardLoseCnt2.transform.position);
	}

	public void RewardDraw1Btn ()
	{
		ResetBubble (mCurMission.mDrawRewardType1, mCurMission.mDrawRewardValue1, mRewardDrawCnt1.transform.position);
	}

	public void RewardDraw2Btn ()
	{
		ResetBubble (mCurMission.mDrawRewardType2, mCurMission.mDrawRewardValue2, mRewardDrawCnt2.transform.position);
	}

	/// <summary>
	/// Currency and empty rewards have no detail bubble and only mark the next press as an opening
	/// one. For an item or package found by id, the bubble is loaded from its prefab on first use
	/// and reused afterwards.
	/// </summary>
	public void ResetBubble (TeamEventSet.TeamEventRewardType type, int itemId, Vector3 pos)
	{
		if (type == TeamEventSet.TeamEventRewardType.NONE || type == TeamEventSet.TeamEventRewardType.STAR || type == TeamEventSet.TeamEventRewardType.GP || type == TeamEventSet.TeamEventRewardType.HEART) {
			mUsableBubble = true;
			return;
		} else if (type == TeamEventSet.TeamEventRewardType.ITEM) {
			ItemBase item = Singleton<ItemManager>.Instance.GetItem (itemId);
			if (item != null) {
				if (mTeamEventBubble == null) {
					GameObject source = ResourceLoader.Load ("UIPrefab/TeamEvent/TeamEventBubble") as GameObject;
					GameObject obj = UnityEngine.Object.Instantiate (source) as GameObject;
					obj.transform.SetParent (this.transform, false);
					obj.transform.position = pos;
					TeamEventBubble bubble = obj.GetComponent<TeamEventBubble>();
					mTeamEventBubble = bubble;
					mTeamEventBubble.SetData (item);
				} else if (!mUsableBubble && mTeamEventBubble.mPriorPos == pos) {
					mUsableBubble = true;
				} else {
					mTeamEventBubble.gameObject.transform.position = pos;
					mTeamEventBubble.gameObject.SetActive (true);
					mTeamEventBubble.SetData (item);
				}
			} else {
				mUsableBubble = true;
			}
		} else if (type == TeamEventSet.TeamEventRewardType.PACKAGE) {
			GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods (itemId);
			if (goods != null) {
				if (mTeamEventBubble == null) {
					GameObject source = ResourceLoader.Load ("UIPrefab/TeamEvent/TeamEventBubble") as GameObject;
					GameObject obj = UnityEngine.Object.Instantiate (source) as GameObject;
					obj.transform.SetParent (this.transform, false);
					obj.transform.position = pos;
					TeamEventBubble bubble = obj.GetComponent<TeamEventBubble>();
					mTeamEventBubble = bubble;
					mTeamEventBubble.SetData (goods);
				} else if (!mUsableBubble && mTeamEventBubble.mPriorPos == pos) {
					mUsableBubble = true;
				} else {
					mTeamEventBubble.gameObject.transform.position = pos;
					mTeamEventBubble.gameObject.SetActive (true);
					mTeamEventBubble.SetData (goods);
				}
			} else {
				mUsableBubble = true;
			}
		}
		// Reached for every ITEM/PACKAGE path. If the first tap is on a missing item or package,
		// mTeamEventBubble is still null at this point, so there is nothing to reset.
		if (mTeamEventBubble != null)
			mTeamEventBubble.ResetPos ();
	}

	/// <summary>
	/// Plays the click and sends the join-team request only once, because mIsSpin stays set
	/// afterwards.
	/// </summary>
	public void OnRouletteBtn ()
	{
		if (!mIsSpin) {
			Singleton<EffectSoundManager>.Instance.PlayOneShot ("UI/Click");
			mIsSpin = true;
			Singleton<CNetwork>.Instance.GAME_REQ_TEAM_EVENT_JOIN_TEAM();
		}
	}

	/// <summary>
	/// Reads the assigned team, so mMyTeam must already hold the join result. Each team has its own
	/// fixed target angle; the wheel turns there over five seconds after a half-second delay and
	/// then calls ShowSelctedTeam.
	/// </summary>
	public void RulleteSpin ()
	{
		float moveAngle = 0f;
		if (Singleton<TeamEventManager>.Instance.mMyTeam == NetMessage.eSLOT_TEAM.SLOT_TEAM_A) {
			moveAngle = -3069f;
		} else {
			moveAngle = -3138f;
		}
		mRouletteEffect.SetActive (true);
		mRoulette.rectTransform.DOLocalRotate (new Vector3 (0f, 0f, moveAngle), 5f).SetEase (Ease.InOutQuint).SetDelay(0.5f).OnComplete (ShowSelctedTeam);
	}

	/// <summary>
	/// Turns on the chosen team's effect and flag, hides the other flag and stops the spinning
	/// effect.
	/// </summary>
	private void ShowSelctedTeam ()
	{
		if (Singleton<TeamEventManager>.Instance.mMyTeam == NetMessage.eSLOT_TEAM.SLOT_TEAM_A) {
			mSelectedTeam1Effect.SetActive (true);
			mTeamFlag1.gameObject.SetActive (true);
			mTeamFlag2.gameObject.SetActive (false);
		} else {
			mSelectedTeam2Effect.SetActive (true);
			mTeamFlag1.gameObject.SetActive (false);
			mTeamFlag2.gameObject.SetActive (true);
		}
		mRouletteEffect.SetActive (false);
	}

	/// <summary>
	/// Moves from the roulette to the mission view: clears both selection effects and resets every
	/// round button. TeamMissionInit then hides the roulette and sets the team-side art, and
	/// TeamMissionReset fills the scores and rewards for the current mission.
	/// </summary>
	public void SelectedTeamBtn ()
	{
		Singleton<EffectSoundManager>.Instance.PlayOneShot ("UI/Click");
		mSelectedTeam1Effect.SetActive (false);
		mSelectedTeam2Effect.SetActive (false);
		for (int i = 0; i < mRoundBtns.Count; i++) {
			mRoundBtns [i].BtnActiveReset ();
		}
		TeamMissionInit ();
		TeamMissionReset (mCurMission.mSequence);
	}

	/// <summary>
	/// Asks the scene manager to open the post popup with an empty argument.
	/// </summary>
	public void OnMailOpen ()
	{
		CSceneMgr.Instance.UIEvent( ConstEHeader.EHTYPE.OPEN_POPUP_POST, string.Empty );
	}
}
