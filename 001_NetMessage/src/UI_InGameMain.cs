using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-round screen (old GUI): hole information, the swing gauge and shot button, the
/// height information, skill and item buttons, notices and the players' name cards at the top
/// right. While the gauge runs over a captured background only the gauge is drawn live.
/// </summary>
public class UI_InGameMain : GuiControl
{
	public enum RENDER_TYPE
	{
		RENDER_TYPE_ALL,
		RENDER_TYPE_ALL_WITHOUT_GAUGE,
		RENDER_TYPE_ONLY_GAUGE,
	}

	private const int MAX_NAMECARD = 4;
	private const float NAMECARD_WIDTH = 230f;
	private const float NAMECARD_HEIGHT = 37f;

	public static UI_InGameMain Instance = null;

	// The pad's stick is moving the aim, and a pad key is held.
	public static bool isStickDrag = false;
	public static bool isPressKey = false;

	public RENDER_TYPE m_eRenderType = RENDER_TYPE.RENDER_TYPE_ALL;

	public UI_HoleCurrentInfo m_pHoleCurrentInfo;
	public UI_BarGauge m_pBarGauge;
	public UI_HeightInfo m_pHeightInfo;
	public UI_ZoomButton m_pZoomButton;
	public UI_InGameNotice m_pNotice;
	public UI_ShotButton m_sShotButton;
	public UI_TimeInfo m_pTimeInfo;
	public UI_SkillButton m_pSkillOpenBtn;
	public UI_InGameUseItemOpenBtn m_pUseItemOpenBtn;
	public UI_InGameUseItemController m_pUseItemController;
	public UI_MuligunBtn m_pMuligunBtn;
	public UI_InfoBall3D m_pInfoBall3D;
	public UI_WindInfo m_pWindInfo;

	// The players whose name cards are on the screen, by name.
	public Dictionary<string, CPlayer> m_sPlayerNameCard = new Dictionary<string, CPlayer>();
	private string m_strMainNameCard = string.Empty;
	private bool m_bNameCardListOn = false;

	public UI_InGameMain(GuiControl parent)
	{
		Init(parent, TextureMgr.AdjRect(parent.ControlRt));
		Instance = this;

		m_pHoleCurrentInfo = new UI_HoleCurrentInfo(this);
		m_pHeightInfo = new UI_HeightInfo(this);
		m_pZoomButton = new UI_ZoomButton(this);
		m_pInfoBall3D = new UI_InfoBall3D(this);
		m_pWindInfo = new UI_WindInfo(this);

		bool bSpecialRule = Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule();
		if (!Singleton<IntroTutorialMgr>.Instance.IsIntroMode())
		{
			if (!bSpecialRule)
				m_pSkillOpenBtn = new UI_SkillButton(this, "ios_btn_ingame_skill", "ios_btn_ingame_skill_click", TextureMgr.AlignOPT.LEFT_BOT);
			m_pUseItemController = new UI_InGameUseItemController(this, 0f, 90f);
			if (!Singleton<RoomManager>.Instance.IsFreeRounding() && !bSpecialRule)
				m_pMuligunBtn = new UI_MuligunBtn(this, TextureMgr.AlignOPT.RIGHT_BOT, 200f, 20f, 10f, 10f, ConstEHeader.EHTYPE.EH_USE_MULLIGANS);
		}

		if (Singleton<RoomManager>.Instance.IsMultiGame())
			m_pTimeInfo = new UI_TimeInfo(this);

		if (Singleton<RoomManager>.Instance.IsFreeRounding())
		{
			if (Singleton<FreeRoundingMgr>.Instance.IsNewVer())
				new UI_NewFreeRoundingIngame(this);
			else
				new UI_FreeRecord(this);
		}

		new UI_NameCardToggleButton(this, true);
		new UI_NameCardToggleButton(this, false);
		new UI_MyNameCardClickArea(this, NAMECARD_WIDTH, NAMECARD_HEIGHT);

		m_sShotButton = new UI_ShotButton(this);
		m_pBarGauge = new UI_BarGauge(this);
		m_pNotice = new UI_InGameNotice(this);

		Singleton<NpcTalkManager>.Instance.InitParent(this);
		RefreshNameCard();
	}

	public override void onDestroy()
	{
		base.onDestroy();
		if (Instance == this)
			Instance = null;
	}

	public void SetRenderType(RENDER_TYPE type)
	{
		m_eRenderType = type;
	}

	public void ShowNotice(string text)
	{
		m_pNotice.ShowNotice(text);
	}

	/// <summary>
	/// A hole in one: the post about it waits on the boast list until the server is told.
	/// </summary>
	public void ShowHoleInOneBoast()
	{
		NetMyPlayer myPlayer = Singleton<RoomManager>.Instance.MyPlayer;
		Singleton<DrinkManager>.Instance.AddBoastRequestList(NetMessage.eBOAST_TYPE.BOAST_HOLINONE, 0, CTerrain.Instance().GetHoleNumber(),
			CPlayerManager.MyPlayerInstance() != null ? CPlayerManager.MyPlayerInstance().GetTotalScore() : 0, (NetMessage.eCHAR_GRADE)myPlayer.m_MyInfo.grade);
		ShowNotice(Singleton<LocalizedMgr>.Instance.GetLocalText("HOLEINONE", true));
	}

	#region Name card
	/// <summary>
	/// The first-view player's card comes first; the list adds the others by score.
	/// </summary>
	public void ChangeNameCard(string loginId)
	{
		m_strMainNameCard = loginId;
		RefreshNameCard();
	}

	public void ToggleNameCardList()
	{
		m_bNameCardListOn = !m_bNameCardListOn;
		RefreshNameCard();
	}

	public bool IsNameCardListOn()
	{
		return m_bNameCardListOn;
	}

	public int GetNameCardListCount()
	{
		return Mathf.Min(MAX_NAMECARD, CPlayerManager.RoomPlayerCount());
	}

	private List<CPlayer> GetNameCardPlayers()
	{
		List<CPlayer> players = new List<CPlayer>();
		IDictionaryEnumerator kEnum = CPlayerManager.GetRoomPlayerEnumerator();
		// A golfer gets a card once it is loaded: until then it has no score to sort by.
		while (kEnum.MoveNext())
			if (((CPlayer)kEnum.Entry.Value).IsLoaded())
				players.Add((CPlayer)kEnum.Entry.Value);

		players.Sort((a, b) =>
		{
			if (a.GetPlayerName() == m_strMainNameCard) return -1;
			if (b.GetPlayerName() == m_strMainNameCard) return 1;
			return a.GetTotalScore().CompareTo(b.GetTotalScore());
		});
		return players;
	}

	private void RefreshNameCard()
	{
		m_sPlayerNameCard.Clear();
		List<CPlayer> players = GetNameCardPlayers();
		int count = m_bNameCardListOn ? GetNameCardListCount() : Mathf.Min(1, players.Count);
		for (int i = 0; i < count && i < players.Count; i++)
			m_sPlayerNameCard[players[i].GetPlayerName()] = players[i];
	}

	private void DrawNameCards()
	{
		CPlayer curPlayer = CPlayerManager.CurPlayerInstance();
		if (curPlayer == null || !curPlayer.IsShowNameCardUI())
			return;

		float scale = TextureMgr.Instance.SCALE;
		float x = mRect.xMax - NAMECARD_WIDTH * scale;
		float y = mRect.y;
		foreach (CPlayer player in GetNameCardPlayers())
		{
			if (!m_sPlayerNameCard.ContainsKey(player.GetPlayerName()))
				continue;

			int score = player.GetTotalScore();
			TextureMgr.Instance.DrawSolidRect(new Rect(x, y, NAMECARD_WIDTH * scale, NAMECARD_HEIGHT * scale), new Color(0f, 0f, 0f, 0.5f));
			TextureMgr.Instance.DrawFont("font20", x + 8f * scale, y + NAMECARD_HEIGHT * 0.5f * scale, player.GetPlayerName(),
				player == curPlayer ? gs.gsColor.Lemon : Color.white, TextureMgr.AlignOPT.LEFT_MID);
			TextureMgr.Instance.DrawFont("font20", x + (NAMECARD_WIDTH - 8f) * scale, y + NAMECARD_HEIGHT * 0.5f * scale,
				score == 0 ? "E" : (score > 0 ? "+" + score : score.ToString()), Color.white, TextureMgr.AlignOPT.RIGHT_MID);
			y += NAMECARD_HEIGHT * scale;
		}
	}
	#endregion

	public override void Update(int timeElapsed)
	{
		// The card list follows the players as they join, leave and score.
		RefreshNameCard();
		Singleton<NpcTalkManager>.Instance.Update(timeElapsed);
		base.Update(timeElapsed);
	}

	public override void Draw(Material mat)
	{
		switch (m_eRenderType)
		{
			case RENDER_TYPE.RENDER_TYPE_ONLY_GAUGE:
				m_pBarGauge.DrawControl(mat);
				break;
			case RENDER_TYPE.RENDER_TYPE_ALL_WITHOUT_GAUGE:
				DrawNameCards();
				for (int i = 0; i < mChildren.Count; ++i)
				{
					if (mChildren[i] != m_pBarGauge)
						mChildren[i].DrawControl(mat);
				}
				break;
			default:
				DrawNameCards();
				base.Draw(mat);
				break;
		}
	}
}
