/*
 * Builds and draws a centered result popup with two sections. The ranking reward comes from the
 * tournament's per-rank reward array, and the mission reward comes from the quest data. The
 * constructor sizes the control from its background texture and loads textures and localized
 * labels. It then runs the Init helpers in order: reward icons and amounts first, then the success
 * flags that read them. When neither section succeeded, the box destroys itself before creating
 * its OK button. Otherwise Draw renders each section as either its reward or a fail overlay.
 */
using UnityEngine;

public class UI_FriendlyMatchResultMsgBox : GuiControl
{
	private TexInfo _texBg;
	private TexInfo _texbackBg;
	private TexInfo _texRankBg;
	private TexInfo _texMissionBg;
	private TexInfo _texFail;
	private TexInfo _texFailBG;

	/// <summary>
	/// Ranking reward icon and amount; the amount stays 0 when the rank has no valid entry, and the
	/// success check treats that as failure.
	/// </summary>
	private TexInfo _texRankingReward;
	private int _nRankingReward;

	private TexInfo _texMissionReward;
	private int _nMissionReward;
	
	private string _strTournamentRewardTitle = string.Empty;
	private string _strRankingRewardTitle    = string.Empty;
	private string _strMissionRewardTitle    = string.Empty;
	
	private string _strRanking      = string.Empty;
	private string _strPrizeMoney   = string.Empty;
	private string _strReward       = string.Empty;
	
	private string _strMyRanking    = string.Empty;
	
	Tournament _tournament;
	private QuestData _questData;
	/// <summary>
	/// Section outcome flags; together they decide whether the box survives construction and which
	/// branch Draw takes for each section.
	/// </summary>
	private bool     _bRankingSuccess;
	private bool	 _bMissionSuccess;
	
	private int      _nMyRanking;
	private int		 _nPrizeMoney;
	private gs.eREWARD_TYPE     _eRewardType;
	private int		 _nRewardCount;

	public  UI_FriendlyMatchResultMsgBox(GuiControl parent,	int myRank,	Tournament tournament, QuestData questData)
	{
		
		_texBg	 = TaiManager.Instance.GetTexInfo( "ios_img_popup_friend_bg" );

		float scale = TextureMgr.Instance.SCALE;
		// Centers the box from the background size in unscaled texture pixels times SCALE, and
		// widens it by 30 scaled pixels; e.g. a 600x400 texture at scale 1 on a 1280x720 screen
		// gives x 340, y 160, width 630.
		OriginalInfo info = TextureMgr.AdjRect( new Rect( Screen.width/2 - _texBg.Width/2 * scale,
                                                          Screen.height/2 - _texBg.Height/2 * scale,
		                                                  _texBg.Width * scale + 30 * scale,					// ³Êºñ
		                                                  _texBg.Height * scale ));								// ³ôÀÌ
		
		// Init attaches the control with the computed rectangle before any content is prepared, so
		// the early Destroy below acts on an initialized control.
		Init( parent, info );


		_tournament  = tournament;
		_questData   = questData;

		_nMyRanking = myRank;
		_nPrizeMoney = 100;
		
		_eRewardType = gs.eREWARD_TYPE.GP;
		_nRewardCount = 30;
		
		_texbackBg	 = TaiManager.Instance.GetTexInfo( "friendship_result_popup_back_bg" );
		_texRankBg	 = TaiManager.Instance.GetTexInfo( "friendship_result_popup_text_bg" );
		_texMissionBg	 = TaiManager.Instance.GetTexInfo( "friendship_result_popup_text2_bg" );
		_texFail	 = TaiManager.Instance.GetTexInfo( "friendship_mission_fail" );
		_texFailBG	 = TaiManager.Instance.GetTexInfo( "friendship_result_popup_fail_bg" );

		_strTournamentRewardTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1522",false);
		_strRankingRewardTitle    = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1523",false);
		_strMissionRewardTitle    = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1524",false);
		_strRanking               = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1515",false);
		_strPrizeMoney            = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1516",false);
		_strReward                = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1525",false);
		
		_strMyRanking	         = GetStrMyRanking( _nMyRanking );
		
		// Order matters: the amounts must be set before the success flags, because
		// InitRankingSucces reads _nRankingReward.
		InitTexRankingReward();
		InitNRankingReward();

		InitTexMissionReward();
		InitNMissionReward();

		InitMissionSuccess();
		InitRankingSucces();

		// When both sections failed, the box destroys itself and returns before any OK button
		// exists.
		if( _bRankingSuccess == false &&_bMissionSuccess == false )
		{
			Destroy(false);
			return;
		}

		// The OK button is a child of this box; clicking it calls Destroy(false) on this box.
		new UI_FriendlyMatchResultMsgBoxOkBtn( this, TextureMgr.AlignOPT.RIGHT_MID, 199, 214 );
	}
	
	/// <summary>
	/// All offsets are unscaled texture pixels multiplied by SCALE, taken from the box's top-left
	/// corner for images and from its center for text.
	/// </summary>
	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawInfo( _texBg, new Vector2(mRect.x			  , mRect.y			  ), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		TextureMgr.Instance.DrawInfo( _texbackBg, new Vector2(mRect.x + 66 * scale, mRect.y + 85 * scale), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		TextureMgr.Instance.DrawInfo( _texRankBg, new Vector2(mRect.x + 81 * scale, mRect.y + 104 * scale), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		TextureMgr.Instance.DrawInfo( _texMissionBg, new Vector2(mRect.x + 81 * scale, mRect.y + 279 * scale), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );

		TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width/2 - 10 * scale, mRect.y + mRect.height/2 - 230 * scale, _strTournamentRewardTitle, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f );
		TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width/2 - 10 * scale, mRect.y + mRect.height/2 - 159 * scale, _strRankingRewardTitle, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f );
		TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width/2 - 10 * scale, mRect.y + mRect.height/2 + 16 * scale, _strMissionRewardTitle, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f );

		// A successful ranking section shows the column labels, the rank text and the reward icon
		// followed by an amount such as x300.
		if( _bRankingSuccess == true )
		{
			TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width/2 - 73 * scale, mRect.y + mRect.height/2 - 107 * scale, _strRanking, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f );
			TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width/2 + 51 * scale, mRect.y + mRect.height/2 - 107 * scale, _strPrizeMoney, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f );
			TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width/2 - 73 * scale, mRect.y + mRect.height/2 - 59 * scale, _strMyRanking, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.75f );

			TextureMgr.Instance.DrawInfo( _texRankingReward, new Vector2(mRect.x + (316) * scale, mRect.y + 208* scale), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width/2 + 68 * scale, mRect.y + mRect.height/2 - 58 * scale, "x" + _nRankingReward.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f );
		}
		else
		{
			TextureMgr.Instance.DrawInfo( _texFailBG, new Vector2(mRect.x + 81 * scale, mRect.y + 102 * scale), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawInfo( _texFail, new Vector2(mRect.x + (222) * scale, mRect.y + 152* scale), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		}

		if( _bMissionSuccess )
		{
			TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width/2 - 6 * scale, mRect.y + mRect.height/2 + 66 * scale, _strReward, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f );

			TextureMgr.Instance.DrawInfo( _texMissionReward, new Vector2(mRect.x + (252) * scale, mRect.y + (333 + 50) * scale), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width/2 + 19 * scale, mRect.y + mRect.height/2 + 116 * scale, "x" + _nMissionReward.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f );
		}
		else
		{
			// A failed mission section gets the same fail background and mark as the ranking
			// section, shifted down to the mission panel's offset of 279.
			TextureMgr.Instance.DrawInfo( _texFailBG, new Vector2(mRect.x + 81 * scale, mRect.y + 279 * scale), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawInfo( _texFail, new Vector2(mRect.x + (222) * scale, mRect.y + (326) * scale), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		}

		base.Draw(mat);
	}

	/// <summary>
	/// Ranks 1 to 4 map to localized labels; any other rank, including 0 or a negative one, yields
	/// an empty string, so no rank text is drawn.
	/// </summary>
	public string GetStrMyRanking( int myRaning )
	{
		switch( myRaning )
		{
		case 1:	        return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1517",false);
		case 2:	        return  Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1518",false);
		case 3:	        return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1519",false);
		case 4:	        return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1520",false);
		default:		return string.Empty;
		}
	}

	/// <summary>
	/// ToUpper makes the type check case-insensitive, so "gp" and "GP" both select the GP mark; any
	/// other type leaves no icon.
	/// </summary>
	public void InitTexRankingReward()
	{
		if( _tournament == null )
			return;
		
		string strRankingRewardType = _tournament.m_strTournamentRankRewardType;

		
		if( strRankingRewardType.ToUpper() == "GP" )
			_texRankingReward = TaiManager.Instance.GetTexInfo( "ios_img_main_gpmark" );
		else
			_texRankingReward = null;

	}
	
	public void InitNRankingReward()
	{
		// A missing tournament or array, a rank of 0 or less, or a rank past the array's end logs
		// an error and yields 0; e.g. rank 4 with a 3-entry array fails, while rank 3 reads index
		// 2.
		if( _tournament == null ||
		   _tournament.m_nTournamentRankRewardValue == null ||
		   _nMyRanking <= 0 ||
		   _tournament.m_nTournamentRankRewardValue.Length < _nMyRanking )
		{
			Singleton<LogManager>.Instance.LogError("InitNRankingReward >> Invalid reward value.");
			_nRankingReward = 0;
		}
		else
		{
			_nRankingReward = _tournament.m_nTournamentRankRewardValue[_nMyRanking - 1];
		}
	}

	public void InitTexMissionReward()
	{
		if( _questData == null )
		{
			_texMissionReward = null;
			return;
		}

		gs.eREWARD_TYPE eRewardType = _questData._rewardType;
		
		// Reward types with no branch here, and a missing quest, leave the mission icon null.
		if( eRewardType == gs.eREWARD_TYPE.GOODS_CHANGECARD ) _texMissionReward = TaiManager.Instance.GetInfo("ios_img_main_chancemark");
		else if( eRewardType == gs.eREWARD_TYPE.GOODS_EXP ) _texMissionReward = TaiManager.Instance.GetInfo("ios_img_main_exp");
		else if( eRewardType == gs.eREWARD_TYPE.GP ) _texMissionReward = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
		else if( eRewardType == gs.eREWARD_TYPE.GOODS_REFRESHER ) _texMissionReward = TaiManager.Instance.GetInfo("ios_img_main_drink");
		else if( eRewardType == gs.eREWARD_TYPE.PROPERTY ) _texMissionReward = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
		else if( eRewardType == gs.eREWARD_TYPE.GOODS ) // ¾ÆÀÌÅÛ µ¶¸³ ¸®¼Ò½º
		{
			// Item rewards keep one entry per character in _rewardValue, indexed by the local
			// player's charType minus 1, so charType 1 reads entry 0.
			int nMyCharIndex = RoomManager.Instance.MyPlayer.m_MyInfo.charType - 1;
			_texMissionReward = TaiManager.Instance.GetInfo( gs.gsString.GetItemTextureName( _questData._rewardValue[nMyCharIndex] ) );
		}	
		else if( eRewardType == gs.eREWARD_TYPE.SEGA_SKILL )
		{
			// Skill rewards use _rewardCount as an index into the skill image name table and
			// append "_normal".
			string strSkillTex = gs.CConst.SKILLIMAGENAMEHEADBIG[_questData._rewardCount]+"_normal";
			_texMissionReward = TaiManager.Instance.GetInfo(strSkillTex);
		}
		else if( eRewardType == gs.eREWARD_TYPE.SEGA_MIXGOODS )
		{
			// Mixed goods store a per-character goods index, which GoodsManager resolves to the
			// item ID whose texture is shown; if no goods are found, ID 0 is used.
			int nMyCharIndex = RoomManager.Instance.MyPlayer.m_MyInfo.charType - 1;
			int nMyCharItemIdx = _questData._rewardValue[nMyCharIndex];
			int nGoodsID = 0;

			GoodsBase gGoods = GoodsManager.Instance.GetGoods(nMyCharItemIdx);
			
			if( gGoods != null )
				nGoodsID = gGoods.m_iItemID;
			
			_texMissionReward = TaiManager.Instance.GetInfo( gs.gsString.GetItemTextureName(nGoodsID) );
		}
		else
			_texMissionReward = null;

	}

	public void InitNMissionReward()
	{
		if( _questData == null )
		{
			return;
		}
		
		// Without a quest, the amount keeps its default of 0.
		_nMissionReward = _questData._rewardCount;
	}

	private void InitMissionSuccess()
	{
		if(_questData == null )
			_bMissionSuccess = false;
		else
		{
			bool bClearQuest = ( _questData._clearQuestConfirm == true ) ? true : false;
			bool bClear      = ( _questData._clearQuest == 1 ) ? true : false;
			
			// With a quest, success needs _clearQuest equal to 1 or _clearQuestConfirm set; e.g.
			// _clearQuest 0 with confirm true still counts.
			_bMissionSuccess = (bClear == true ) || (bClearQuest == true );
		}

	}

	private void InitRankingSucces()
	{
		// Any non-zero amount counts as success, so a valid rank whose configured reward is 0 is
		// shown as failed.
		_bRankingSuccess = _nRankingReward != 0 ? true : false;
	}
}
