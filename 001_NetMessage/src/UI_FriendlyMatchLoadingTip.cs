/*
 * Builds the overlay shown while a friendly match loads. It holds a VIP experience bonus line,
 * ranking reward strings taken from the current tournament, a mission name from the current
 * friendly-match quest and, in team play, a team reward banner with the match name. The
 * constructor gathers all text and textures once from RoomManager, QuestManager and the
 * localization table. Draw only places them on a full-screen rect, scaled by TextureMgr.SCALE.
 */
using gs;
using gs.Tournament;
using UnityEngine;

public class UI_FriendlyMatchLoadingTip : GuiControl
{
	#region PrivateField
	/// <summary>
	/// Number of ranking rows. Labels come from keys SOURCECODE_1517 to 1520, and rewards come from
	/// entries 0 to 3 of m_nTournamentRankRewardValue, which must hold at least four values.
	/// </summary>
	private const int MAX_RANKING = 4;
	
	private TexInfo _texVipBonusBG;
	private string _strEXPBonusText;
	
	private TexInfo _texRankingRewardBG;
	private string _strFriendlyMatchName;
	private string _strRankingTitle;
	private string _strRewardTitle;
	private string[] _arrRanking;
	private string[] _arrReward;
	private TexInfo _texRankingReward;

	private TexInfo _texTeamRewardBG;

	private TexInfo _texMissionRewardBG;
	private string _strMissionName;
	#endregion
	#region PublicMethod
	public UI_FriendlyMatchLoadingTip(GuiControl parent) {
		OriginalInfo pAdjRect = TextureMgr.AdjRect(new Rect(0f, 0f, Screen.width, Screen.height));
		Init(parent, pAdjRect);

		InitVipInfo();

		// Whichever branch runs, InitRankingRewardInfo runs again below, so the ranking and reward
		// strings are filled in every case. The team reward background is loaded only in team
		// play.
		if(Singleton<RoomManager>.Instance.IsTeamPlaying() == false) {
			InitRankingRewardInfo();
		} else {
			InitTeamReward ();
		}
	
		InitRankingRewardInfo();
		InitQuestInfo();
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		int nMarginX = 0;
		int nMarginY = 0;
		
		float fScale = TextureMgr.Instance.SCALE;
		
		// Offsets are in base units multiplied by SCALE. At SCALE 2 the VIP background sits 8
		// pixels right and 128 pixels down from the rect's top-left, and its text starts at 168,
		// 178.
		TextureMgr.Instance.DrawInfo(
				_texVipBonusBG, 
				new Vector2 ( mRect.x + nMarginX + 4 * fScale, mRect.y + nMarginY + 64 * fScale ), 
				new Vector2 ( 1f, 1f ), 
				Color.white,
				TextureMgr.AlignOPT.LEFT_TOP);
				
		TextureMgr.Instance.DrawFont(
				"font20", 
				mRect.x + (nMarginX + 84) * fScale, 
				mRect.y + (nMarginY + 89) * fScale, 
				_strEXPBonusText,
				Color.white, 
				TextureMgr.AlignOPT.LEFT_MID, 
				0, 
				0.9f, 
				true, -1);


		if(Singleton<RoomManager>.Instance.IsTeamPlaying() == false) {

		} else {
			
			// Drawn only in team play, which is the only case where InitTeamReward loaded
			// _texTeamRewardBG.
			TextureMgr.Instance.DrawInfo(
				_texTeamRewardBG, 
				new Vector2 ( mRect.x + nMarginX + 1 * fScale, mRect.y + nMarginY + 132 * fScale ), 
				new Vector2 ( 1f, 1f ), 
				Color.white,
				TextureMgr.AlignOPT.LEFT_TOP);
				
			TextureMgr.Instance.DrawFont(
				"font20", 
				mRect.x + (nMarginX + 135) * fScale, 
				mRect.y + (nMarginY + 154) * fScale, 
				_strFriendlyMatchName,
				Color.black, 
				TextureMgr.AlignOPT.CENTER_MID, 
				0, 
				0.9f, 
				true, -1);
		}


	}
	#endregion
	#region PrivateMethod
	private void InitVipInfo()
	{
		_texVipBonusBG = TaiManager.Instance.GetInfo("friendship_wait_vip_bg");

		_strEXPBonusText = GetEXPBonusText();
	}

	private void InitRankingRewardInfo()
	{
		_texRankingRewardBG = TaiManager.Instance.GetInfo("friendship_loading_info");
		_strFriendlyMatchName = GetFriendlyMatchName();
		_strRankingTitle = Singleton<LocalizedMgr>.Instance.GetLocalText ( "SOURCECODE_1515" );
		_strRewardTitle = Singleton<LocalizedMgr>.Instance.GetLocalText ( "SOURCECODE_1516" );

		_arrRanking = new string[ MAX_RANKING ];
		_arrReward = new string[ MAX_RANKING ];

		Tournament pTournament = Singleton<RoomManager>.Instance.CurTournament;

		for ( int i = 0; i < MAX_RANKING; i++ ) {
			_arrRanking[ i ] = Singleton<LocalizedMgr>.Instance.GetLocalText ( "SOURCECODE_" + ( 1517 + i ) );

			// Without a current tournament, every reward shows "0".
			if(pTournament == null) {
				_arrReward[ i ] = "0";
			} else {
				_arrReward[ i ] = pTournament.m_nTournamentRankRewardValue[ i ].ToString();
			}

		}

		_texRankingReward = TaiManager.Instance.GetTexInfo("ios_img_main_gpmark");
	}

	private void InitQuestInfo()
	{
		_texMissionRewardBG = TaiManager.Instance.GetInfo("friendship_loading_info_event");

		// With no current friendly-match quest, the mission name stays empty.
		QuestData pQuestData = Singleton<QuestManager>.Instance.GetCurFriendlyMatchQuest();
		if(pQuestData != null) {
			_strMissionName = Singleton<LocalizedMgr>.Instance.GetLocalText ( pQuestData._questTextKey );
		} else {
			_strMissionName = string.Empty;
		}
	}
	
	private void InitTeamReward()
	{
		_texTeamRewardBG = TaiManager.Instance.GetInfo("ios_tm_reward_bg");
		_strFriendlyMatchName = GetFriendlyMatchName();
	}
	/// <summary>
	/// With no friendly match it returns the 1483 text. MatchIndex 1, 2 and 3 map to keys 1503,
	/// 1504 and 1505. Any other index is logged as an error and returns an empty name.
	/// </summary>
	public string GetFriendlyMatchName()
	{
		FriendlyMatch pFriendlyMatch = Singleton<RoomManager>.Instance.CurrentFriendlyMatch;
		if (pFriendlyMatch == null) {
			return Singleton<LocalizedMgr>.Instance.GetLocalText ( "SOURCECODE_1483" );
		}

		switch (pFriendlyMatch.MatchIndex)
		{
		case 1:
			return Singleton<LocalizedMgr>.Instance.GetLocalText ( "SOURCECODE_1503" );
		case 2:
			return Singleton<LocalizedMgr>.Instance.GetLocalText ( "SOURCECODE_1504" );
		case 3:
			return Singleton<LocalizedMgr>.Instance.GetLocalText ( "SOURCECODE_1505" );
		default:
			Singleton<LogManager>.Instance.LogError("Unknown MatchIndex("+pFriendlyMatch.MatchIndex+")");
			return string.Empty;
		}
	}

	/// <summary>
	/// Joins the label, the membership reward value and the UP text, wrapping the value and UP text
	/// in "###4" markers. For a reward of 10 the result is "&lt;1514 text&gt; ###410% &lt;UP
	/// text&gt;###4".
	/// </summary>
	public string GetEXPBonusText()
	{
		return Singleton<LocalizedMgr>.Instance.GetLocalText ( "SOURCECODE_1514" ) + " ###4" + Singleton<RoomManager>.Instance.GetMembershipTotalReward () + "% " + Singleton<LocalizedMgr>.Instance.GetLocalText ( "strkey_UP" ) + "###4";
	}
	#endregion
}
