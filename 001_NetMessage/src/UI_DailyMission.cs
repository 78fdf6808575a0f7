using UnityEngine.UI;

/// <summary>
/// The daily mission screen the lobby's daily button opens once the mission info has come: the
/// missions with their progress and rewards (one row each), and how many rewards wait. The
/// mission answers refresh it.
/// </summary>
public class UI_DailyMission : UIBase
{
	public DailyScrollViewController m_ScrollView;
	public UIText m_CompleteCount;
	public Button m_CloseBtn;

	public override void OnEnter()
	{
		base.OnEnter();
		m_CloseBtn.onClick.RemoveAllListeners();
		m_CloseBtn.onClick.AddListener(OnClose);
		m_ScrollView.ReLoadData(true);
		SetCount();
	}

	public override void OnReflesh()
	{
		base.OnReflesh();
		m_ScrollView.ReLoadData();
		SetCount();
	}

	private void SetCount()
	{
		m_CompleteCount.text = Singleton<DailyMissionMgr>.Instance.GetDailyCompleteCount().ToString();
	}

	public void OnClose()
	{
		UIManager.Instance.Pop(true);
	}
}
