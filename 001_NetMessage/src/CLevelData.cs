using UnityEngine;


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
/// The level table (GAMEDATA/LevelScript): what each level needs and gives. It also keeps the
/// local player's exp as results add to it, and shows the level-up popups one after another.
/// </summary>
public class CLevelData : Singleton<CLevelData>
{
	private System.Collections.Generic.Dictionary<int, LevelInfoSt> m_dicLevelInfo = new System.Collections.Generic.Dictionary<int, LevelInfoSt>();
	private System.Collections.Generic.Queue<LevelUpQueData> m_queLevelUp = new System.Collections.Generic.Queue<LevelUpQueData>();
	private bool m_bPopupShowing = false;

	public int MAX_LEVEL = 1;
	// From this level on, the result board offers the stat points.
	public int STAT_BOX_SHOWING_LEVEL = 1;

	public CLevelData()
	{
		Parse("GAMEDATA/LevelScript");
	}

	public void Parse(string strFile)
	{
		XMLDoc doc = new XMLDoc(strFile);
		if (doc.FileNotFount)
			return;

		foreach (System.Xml.XmlNode set in doc.SelectNodes("/db/Level_Set"))
			int.TryParse((set as System.Xml.XmlElement).GetAttribute("Stat_Box_Level"), out STAT_BOX_SHOWING_LEVEL);

		foreach (System.Xml.XmlNode node in doc.SelectNodes("/db/Level_Set/Level_Info"))
		{
			System.Xml.XmlElement e = node as System.Xml.XmlElement;
			int level;
			if (e == null || !int.TryParse(e.GetAttribute("Level"), out level))
				continue;

			LevelInfoSt info = new LevelInfoSt();
			int.TryParse(e.GetAttribute("Need_Exp"), out info.needExp);
			int.TryParse(e.GetAttribute("Abt_Point"), out info.abtPoint);
			int.TryParse(e.GetAttribute("Skill_Point"), out info.skillPoint);
			int.TryParse(e.GetAttribute("Max_Coin"), out info.maxCoinCount);
			int.TryParse(e.GetAttribute("Stat_P"), out info.stat_p);
			int.TryParse(e.GetAttribute("Stat_I"), out info.stat_i);
			int.TryParse(e.GetAttribute("Stat_C"), out info.stat_c);
			int.TryParse(e.GetAttribute("Stat_S"), out info.stat_s);
			int.TryParse(e.GetAttribute("Drink"), out info.drink);
			int.TryParse(e.GetAttribute("Star"), out info.star);
			int.TryParse(e.GetAttribute("Popup_Level"), out info.popuplevel);
			m_dicLevelInfo[level] = info;
			MAX_LEVEL = Mathf.Max(MAX_LEVEL, level);
		}
	}

	public LevelInfoSt GetInfo(int level)
	{
		LevelInfoSt info;
		return m_dicLevelInfo.TryGetValue(level, out info) ? info : null;
	}

	public int GetNeedExp(int level)
	{
		LevelInfoSt info = GetInfo(level);
		return info != null ? info.needExp : 0;
	}

	public int CurExp
	{
		get { return Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.exp; }
	}

	public int NeedExp
	{
		get { return GetNeedExp(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level); }
	}

	/// <summary>
	/// Adds exp to the local player; each level reached is shown with a level-up popup
	/// (addReward: with its reward).
	/// </summary>
	public void AddExp(int exp, bool addReward)
	{
		NetMessage.CHAR_INFO_ myInfo = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
		myInfo.exp += exp;
		while (myInfo.level < MAX_LEVEL && NeedExp > 0 && myInfo.exp >= NeedExp)
		{
			myInfo.exp -= NeedExp;
			myInfo.level++;
			m_queLevelUp.Enqueue(new LevelUpQueData(myInfo.level, addReward));
		}

		if (!m_bPopupShowing)
			EndPopup();
	}

	/// <summary>
	/// A level-up popup has closed: the next one waiting is shown.
	/// </summary>
	public void EndPopup()
	{
		m_bPopupShowing = m_queLevelUp.Count > 0;
		if (!m_bPopupShowing)
			return;

		LevelUpQueData data = m_queLevelUp.Dequeue();
		new UI_LevelUp(GuiManager.Instance.Canvas, data.Level, data.AddReward);
	}
}
