using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The boost popup of the world match: its tabs (the ticket box, the status of my boost and my
/// patrons, the booster list) with one page each. Opening it asks for my boost info; the boost and
/// item answers refresh it, and its status shows what the boost answer told: whether the player
/// takes part, and the player's boost of each world match with its rank.
/// </summary>
public class UI_BoostMain : UIBase
{
	// one tab and one page a BOOST_TAP, in its order
	public Toggle[] m_Tabs;
	public GameObject[] m_Pages;
	public Button m_CloseBtn;
	public UIText m_StatusText;

	private gs.BOOST_TAP m_eTap = gs.BOOST_TAP.BOOST_TAP_STATUS;

	public override bool IsPopup { get { return true; } }

	public override void OnEnter()
	{
		base.OnEnter();
		m_CloseBtn.onClick.RemoveAllListeners();
		m_CloseBtn.onClick.AddListener(OnClose);
		for (int i = 0; i < m_Tabs.Length; i++)
		{
			gs.BOOST_TAP tap = (gs.BOOST_TAP)i;
			m_Tabs[i].onValueChanged.RemoveAllListeners();
			m_Tabs[i].onValueChanged.AddListener(on => { if (on) SetTab(tap); });
		}
		Singleton<CNetwork>.Instance.GAME_REQ_BOOST_INFO();
		SetTab(m_eTap);
	}

	public override void OnReflesh()
	{
		base.OnReflesh();
		BoostManager boost = Singleton<BoostManager>.Instance;
		LocalizedMgr local = Singleton<LocalizedMgr>.Instance;
		System.Text.StringBuilder sb = new System.Text.StringBuilder(local.GetLocalText(boost.MyAttend ? "Boost_Attend" : "Boost_Not_Attend"));
		foreach (StatusInfoData info in boost.GetStatusBoostInfoDatas())
		{
			BoostInfoData my = info as BoostInfoData;
			BoostBaseData data = boost.GetBoostDatawithID(info.m_iScheduleID);
			sb.AppendLine().Append(string.Format(local.GetLocalText("Boost_Info_10"), data != null ? local.GetLocalText(data.GetTitle()) : "-"));
			if (my != null)
				sb.Append(' ').Append(string.Format(local.GetLocalText("SOURCECODE_2523"), my.m_iRank));
		}
		m_StatusText.text = sb.ToString();
	}

	public void SetTab(gs.BOOST_TAP tap)
	{
		m_eTap = tap;
		for (int i = 0; i < m_Pages.Length; i++)
		{
			if (m_Pages[i] != null)
				m_Pages[i].SetActive(i == (int)tap);
			if (m_Tabs[i] != null && m_Tabs[i].isOn != (i == (int)tap))
				m_Tabs[i].isOn = i == (int)tap;
		}

		// the booster list's own screen, where a patron boost is given, of the world match the status shows first
		// (its OnEnter asks for that match's list)
		if (tap == gs.BOOST_TAP.BOOST_TAP_LIST)
		{
			if (Singleton<BoostManager>.Instance.GetStatusBoostInfoDatas().Count > 0)
				Singleton<BoostManager>.Instance.SetBoostBase(Singleton<BoostManager>.Instance.GetStatusBoostInfoDatas()[0].m_iScheduleID);
			UIManager.Instance.Push<UI_BoostListMain>("Boost/BoostListMain", false, false);
		}
	}

	public void OnClose()
	{
		UIManager.Instance.Pop(true);
	}
}
