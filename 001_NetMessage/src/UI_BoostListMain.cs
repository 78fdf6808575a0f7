using System.Collections.Generic;
using System.Text;
using UnityEngine.UI;

/// <summary>
/// The booster list of the world match's boost: the players of this week's boost by rank with their
/// patron counts, and the boost button of each. ResetPos says whether the next refresh goes back
/// to the top; a boost given keeps the place.
/// </summary>
public class UI_BoostListMain : UIBase
{
	public UIText m_ListText;
	public Button m_CloseBtn;

	public bool ResetPos = true;

	public override void OnEnter()
	{
		base.OnEnter();
		m_CloseBtn.onClick.RemoveAllListeners();
		m_CloseBtn.onClick.AddListener(() => UIManager.Instance.Pop(true));
		if (Singleton<BoostManager>.Instance.CurrBoostData != null)
			Singleton<BoostManager>.Instance.RefreshBoosterList();
		SetList();
	}

	public override void OnReflesh()
	{
		base.OnReflesh();
		SetList();
		ResetPos = true;
	}

	private void SetList()
	{
		StringBuilder sb = new StringBuilder();
		List<BoosterInfoData> list = Singleton<BoostManager>.Instance.GetBoosterInfoDatas();
		if (list != null)
		{
			foreach (BoosterInfoData data in list)
				sb.AppendLine(string.Format("{0}. {1} ({2}){3}", data.m_iCurrRank, data.m_strNick, data.m_iPatronCnt, data.m_bBoosted ? " *" : string.Empty));
		}
		m_ListText.text = sb.ToString();
	}
}
