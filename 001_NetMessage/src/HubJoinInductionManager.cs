/// <summary>
/// Shows the hub-join prompt to guest players when the screen allows it. OnHubJoin marks a prompt
/// as pending for guest logins and opens it at once if IsOpenableHubJoinWindow agrees. Otherwise
/// the pending flag stays set, so a later check can still open it. OpenHubJoinWindow clears the
/// flag once it creates the message box.
/// </summary>
public class HubJoinInductionManager : Singleton<HubJoinInductionManager>
{
	private UI_LevelUpGuestMessageBox mHubJoinInductionMsgBox;

	private bool m_bHubJoinState;

	private bool m_bSkipHubJoinConfirmMsgBox;

	public bool SkipHubJoinConfirmMsgBox
	{
		get
		{
			return m_bSkipHubJoinConfirmMsgBox;
		}
		set
		{
			m_bSkipHubJoinConfirmMsgBox = value;
		}
	}

	public UI_LevelUpGuestMessageBox HubJoinMsgBox
	{
		get
		{
			return mHubJoinInductionMsgBox;
		}
		set
		{
			mHubJoinInductionMsgBox = value;
		}
	}

	public void OnHubJoin()
	{
		if (!Singleton<LoginData>.Instance.IsGuestLogin())
		{
			return;
		}
		// The flag is set before the check so the request survives when the window cannot open
		// yet.
		m_bHubJoinState = true;
		if (IsOpenableHubJoinWindow())
		{
			OpenHubJoinWindow();
		}
	}

	public bool IsOpenableHubJoinWindow()
	{
		ConstEHeader.eGAMESTATE gAMESTATE = CEngine.Instance.GAMESTATE;
		if (!m_bHubJoinState || CEngine.Instance.IsInGameState() || !Singleton<LoginData>.Instance.IsGuestLogin() || Singleton<TutorialManager>.Instance.IsTutorialPlaying() || Singleton<PopUpQueMgr>.Instance.CurPopup != null)
		{
			return false;
		}
		// After the blockers above, opening is allowed only on the main screen or map states.
		if (gAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_MAIN || gAMESTATE == ConstEHeader.eGAMESTATE.MAP)
		{
			return true;
		}
		return false;
	}

	public void OpenHubJoinWindow()
	{
		// While HubJoinMsgBox holds a box, nothing is created and the pending flag stays set.
		if (!(mHubJoinInductionMsgBox != null))
		{
			new UI_MainJoinHubBenefitMsgBox(gs.eBENEFIT_CONFIRM_TYPE.NONE);
			m_bHubJoinState = false;
		}
	}
}
