using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The booster list of the world match's boost: the players of this week's boost by rank with their
/// patron counts, and the boost button of each not yet boosted (it asks first, UIBoostConfirmPopup). ResetPos says whether the next refresh goes back
/// to the top; a boost given keeps the place.
/// </summary>
public class UI_BoostListMain : UIBase
{
	public UIText m_ListText;
	public Button m_CloseBtn;
	public Transform m_BoostBtnRoot;

	private List<GameObject> m_BoostBtns = new List<GameObject>();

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
		foreach (GameObject go in m_BoostBtns)
			Destroy(go);
		m_BoostBtns.Clear();
		if (list != null)
		{
			foreach (BoosterInfoData data in list)
			{
				sb.AppendLine(string.Format("{0}. {1} ({2}){3}", data.m_iCurrRank, data.m_strNick, data.m_iPatronCnt, data.m_bBoosted ? " *" : string.Empty));
				if (data.m_bBoosted)
					continue;
				GameObject go = new GameObject("Boost_" + data.m_lHubUID);
				go.transform.SetParent(m_BoostBtnRoot, false);
				BoosterInfoData booster = data;
				go.AddComponent<Button>().onClick.AddListener(() => OnBoost(booster));
				m_BoostBtns.Add(go);
			}
		}
		m_ListText.text = sb.ToString();
	}

	/// <summary>
	/// Asks before boosting, while this week's boosts are not used up.
	/// </summary>
	private void OnBoost(BoosterInfoData booster)
	{
		if (!Singleton<BoostManager>.Instance.CheckBoostMax())
		{
			UIManager.Instance.OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("Boost_Max"));
			return;
		}
		UIManager.Instance.Push<UIBoostConfirmPopup>("Boost/BoostConfirmPopup", false, false).Init(booster);
	}
}
