using UnityEngine.UI;

/// <summary>
/// Asks whether to boost a booster of the list. Yes sends the patron request and keeps the popup
/// up: the answer closes it (CNetwork OnGameAnsBoostPatron). No closes it.
/// </summary>
public class UIBoostConfirmPopup : UIBase
{
	public UIText m_QuestionText;
	public Button m_YesBtn;
	public Button m_NoBtn;

	private BoosterInfoData m_Booster;

	public override bool IsPopup { get { return true; } }

	public void Init(BoosterInfoData booster)
	{
		m_Booster = booster;
		m_QuestionText.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Confirm"), booster.m_strNick);
		m_YesBtn.onClick.RemoveAllListeners();
		m_YesBtn.onClick.AddListener(OnYes);
		m_NoBtn.onClick.RemoveAllListeners();
		m_NoBtn.onClick.AddListener(() => Pop(true));
	}

	private void OnYes()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_BOOST_PATRON(m_Booster.m_iBoostID, m_Booster.m_lHubUID);
	}
}
