using UnityEngine.UI;

/// <summary>
/// The start of the intro tutorial's round: its button starts the first intro tour (StartGame); the
/// skip button leaves the intro.
/// </summary>
public class UI_IntroStartPopup : UIBase
{
	public Button m_StartBtn;
	public Button m_SkipBtn;

	public override bool IsPopup { get { return true; } }

	public override void OnEnter()
	{
		base.OnEnter();
		m_StartBtn.onClick.RemoveAllListeners();
		m_StartBtn.onClick.AddListener(OnStart);
		m_SkipBtn.onClick.RemoveAllListeners();
		m_SkipBtn.onClick.AddListener(OnSkip);
	}

	public void OnStart()
	{
		UIManager.Instance.Pop(true);
		StartGame();
	}

	public void OnSkip()
	{
		UIManager.Instance.Pop(true);
		Singleton<IntroTutorialMgr>.Instance.ModeSkip();
	}

	// the intro tour the player is at (the first when none yet), as a single game
	public static void StartGame()
	{
		IntroTutorialMgr intro = Singleton<IntroTutorialMgr>.Instance;
		if (intro.mTourIDList.Count == 0)
			return;

		if (!intro.mTourIDList.Contains(intro.mCurTID))
			intro.mCurTID = intro.mTourIDList[0];
		Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_START(intro.mCurTID, 0);
	}

	public override bool OnBackButton()
	{
		return true;
	}
}
