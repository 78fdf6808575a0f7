using UnityEngine;
using System.Collections.Generic;
using System.Xml;


public class LevelInfoSt
{
    public int		needExp = 0;
	public int		abtPoint = 0;
	public int		skillPoint = 0;
	public int		maxCoinCount = 0;

	public int		stat_p = 0;
	public int		stat_i = 0;
	public int		stat_c = 0;
	public int		stat_s = 0;

	public int		drink = 0;

	public int		star = 0;
	public int		popuplevel = 0;
}

// 레벨 승급 시 언락될 사항들의 정보 리스트
public class LevelUpUnLockInfoSt {
	public int level = 0;
	public string strBenefitType;
	public string strBenefitText;
}

/// <summary>
/// A queued level-up, with a flag saying whether a reward is granted with it.
/// </summary>
public class LevelUpQueData
{
	public int Level = 0;
	public bool AddReward = false;

	public LevelUpQueData( int level, bool addReward )
	{
		Level = level;
		AddReward = addReward;
	}
}

/// <summary>
/// The level table of GAMEDATA/LevelScript (exp each level needs and what it gives), the player's
/// exp against it, and the level-up popups that come one after another.
/// </summary>
public class CLevelData : Singleton<CLevelData>
{
	// level 1 at index 0
	private List<LevelInfoSt> m_listLevel = new List<LevelInfoSt>();
	private Queue<LevelUpQueData> m_queLevelUp = new Queue<LevelUpQueData>();
	private bool m_bPopup = false;

	public CLevelData()
	{
		Parse("GAMEDATA/LevelScript");
	}

	public bool Parse(string strFile)
	{
		XMLDoc kXML = new XMLDoc(strFile);

		XmlNodeList kChildList = kXML.SelectNodes("/db/Level_Set/Level_Info");
		foreach (XmlNode kChild in kChildList)
		{
			XmlElement kElement = kChild as XmlElement;

			LevelInfoSt info = new LevelInfoSt();
			info.needExp = int.Parse(kElement.GetAttribute("NeedExp"));
			info.abtPoint = int.Parse(kElement.GetAttribute("AbtPoint"));
			info.skillPoint = int.Parse(kElement.GetAttribute("SkillPoint"));
			info.maxCoinCount = int.Parse(kElement.GetAttribute("MaxCoin"));
			info.stat_p = int.Parse(kElement.GetAttribute("Stat_P"));
			info.stat_i = int.Parse(kElement.GetAttribute("Stat_I"));
			info.stat_c = int.Parse(kElement.GetAttribute("Stat_C"));
			info.stat_s = int.Parse(kElement.GetAttribute("Stat_S"));
			info.drink = int.Parse(kElement.GetAttribute("Drink"));
			info.star = int.Parse(kElement.GetAttribute("Star"));
			info.popuplevel = int.Parse(kElement.GetAttribute("PopupLevel"));
			m_listLevel.Add(info);
		}
		return true;
	}

	public int MAX_LEVEL
	{
		get { return m_listLevel.Count; }
	}

	/// <summary>
	/// The stat box is shown from the first level that gives ability points.
	/// </summary>
	public int STAT_BOX_SHOWING_LEVEL
	{
		get
		{
			for (int i = 0; i < m_listLevel.Count; i++)
			{
				if (m_listLevel[i].abtPoint > 0)
					return i + 1;
			}
			return MAX_LEVEL;
		}
	}

	public LevelInfoSt GetInfo(int level)
	{
		if (level < 1 || level > m_listLevel.Count)
			return null;
		return m_listLevel[level - 1];
	}

	public int GetNeedExp(int level)
	{
		LevelInfoSt info = GetInfo(level);
		return (info != null) ? info.needExp : 0;
	}

	// the player's exp in the current level, and what the level needs
	public int CurExp
	{
		get { return Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.exp; }
	}

	public int NeedExp
	{
		get { return GetNeedExp(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level); }
	}

	/// <summary>
	/// Adds exp to the player. With bLevelUp every level it fills is taken (below MAX_LEVEL) and
	/// its popup is queued; without it the exp only grows.
	/// </summary>
	public void AddExp(int exp, bool bLevelUp)
	{
		NetMessage.CHAR_INFO_ info = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
		info.exp += exp;

		if (bLevelUp == false)
			return;

		while (info.level < MAX_LEVEL && NeedExp > 0 && info.exp >= NeedExp)
		{
			info.exp -= NeedExp;
			info.level++;
			m_queLevelUp.Enqueue(new LevelUpQueData(info.level, true));
		}

		if (m_bPopup == false)
			EndPopup();
	}

	/// <summary>
	/// A level-up popup has closed: the next queued one opens; after the last, the result page
	/// goes on with the exp it kept.
	/// </summary>
	public void EndPopup()
	{
		bool bClosed = m_bPopup;
		m_bPopup = false;
		if (m_queLevelUp.Count == 0)
		{
			if (bClosed && UI_ResultRewardNew.Instance != null)
				UI_ResultRewardNew.Instance.LevelUpPopupClosed();
			return;
		}

		LevelUpQueData data = m_queLevelUp.Dequeue();
		m_bPopup = true;
		new UI_LevelUp(GuiManager.Instance.Canvas, data.Level, data.AddReward);
	}
}
