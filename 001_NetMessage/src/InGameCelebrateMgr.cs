using System.Collections.Generic;
using NetMessage;

/// <summary>
/// Celebrations in a multiplayer round: the other players who holed out well on this hole (the
/// local player may celebrate them) and the celebrations the others sent the local player, shown
/// one at a time as in-game notices.
/// </summary>
public class InGameCelebrateMgr : Singleton<InGameCelebrateMgr>
{
	// Seconds each received celebration stays up.
	private const float SHOW_TIME = 2.0f;

	private List<CelebrateListData> m_lstCelebrate = new List<CelebrateListData>();
	private List<CelebrateListData> m_lstCelebrateRecv = new List<CelebrateListData>();
	private float m_fShowRemainTime = 0f;

	public List<CelebrateListData> CelebrateList
	{
		get { return m_lstCelebrate; }
	}

	public static eSCORE GetScore(int shotCount, int par)
	{
		if (shotCount == 1)
			return eSCORE.SCORE_HOLEINONE;

		switch (shotCount - par)
		{
			case -3: return eSCORE.SCORE_ALBATROSS;
			case -2: return eSCORE.SCORE_EAGLE;
			case -1: return eSCORE.SCORE_BIRDIE;
			case 0: return eSCORE.SCORE_PAR;
		}
		return eSCORE.SCORE_NONE;
	}

	/// <summary>
	/// Another player holed out with shotCount strokes.
	/// </summary>
	public void AddCelebrateList(ushort uniqueId, CPlayer player, int shotCount)
	{
		eSCORE score = GetScore(shotCount, CTerrain.Instance().GetParNumber());
		if (score == eSCORE.SCORE_NONE || m_lstCelebrate.Exists(d => d.nUniqueId == uniqueId))
			return;

		CelebrateListData data = new CelebrateListData();
		data.nUniqueId = uniqueId;
		data.strNick = player.GetNetPlayer().LoginID;
		data.strNatinalKey = player.GetNetPlayer().m_strNatinalCode;
		data.nScore = shotCount;
		data.eScore = score;
		m_lstCelebrate.Add(data);
	}

	/// <summary>
	/// The player celebratorUniqueId celebrated the local player's hole, scored myCondition.
	/// </summary>
	public void AddCelebrateRecvList(ushort celebratorUniqueId, eSCORE myCondition)
	{
		CelebrateListData data = new CelebrateListData();
		data.nUniqueId = celebratorUniqueId;
		NetPlayerBase celebrator = Singleton<RoomManager>.Instance.GetPlayerByUniqueId(celebratorUniqueId);
		data.strNick = celebrator != null ? celebrator.LoginID : string.Empty;
		data.strNatinalKey = celebrator != null ? celebrator.m_strNatinalCode : string.Empty;
		data.eScore = myCondition;
		m_lstCelebrateRecv.Add(data);
	}

	/// <summary>
	/// The local player's score on this hole so far.
	/// </summary>
	public eSCORE GetMyCondition()
	{
		CPlayer myPlayer = CPlayerManager.MyPlayerInstance();
		if (myPlayer == null)
			return eSCORE.SCORE_NONE;
		return GetScore(myPlayer.GetShotCount(), CTerrain.Instance().GetParNumber());
	}

	public void Update(float deltatime)
	{
		if (m_fShowRemainTime > 0f)
		{
			m_fShowRemainTime -= deltatime;
			return;
		}
		if (m_lstCelebrateRecv.Count == 0)
			return;

		CelebrateListData data = m_lstCelebrateRecv[0];
		m_lstCelebrateRecv.RemoveAt(0);
		UI_InGameMain mainUI = SceneMainGame.GetInGameMainUI();
		if (mainUI != null)
			mainUI.ShowNotice(data.strNick);
		m_fShowRemainTime = SHOW_TIME;
	}

	public void Reset()
	{
		m_lstCelebrate.Clear();
		m_lstCelebrateRecv.Clear();
		m_fShowRemainTime = 0f;
	}
}
