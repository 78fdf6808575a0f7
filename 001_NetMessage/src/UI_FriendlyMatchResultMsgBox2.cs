/*
 * Builds a ranking-only result popup. The constructor sizes the control from its own background,
 * then computes the rank label, the reward icon and the reward amount from the tournament. The box
 * keeps itself only when that amount is non-zero. The success flag is derived from the amount, so
 * InitNRankingReward must run before InitRankingSucces. Draw lays out the title, column labels,
 * rank text and reward at scaled offsets from the control's rectangle, then calls the base
 * control's Draw.
 */
using UnityEngine;

public class UI_FriendlyMatchResultMsgBox2 : GuiControl
{
	private TexInfo _texBg;
	private TexInfo _texRankBg;
	private TexInfo _texFail;
	private TexInfo _texFailBG;

	private TexInfo _texRankingReward;
	private int _nRankingReward;
	
	private string _strTournamentRewardTitle = string.Empty;
	private string _strRankingRewardTitle    = string.Empty;
	
	private string _strRanking      = string.Empty;
	private string _strPrizeMoney   = string.Empty;
	private string _strReward       = string.Empty;
	
	private string _strMyRanking    = string.Empty;
	
	Tournament _tournament;
	
	private bool     _bRankingSuccess;
	
	private int      _nMyRanking;
	private gs.eREWARD_TYPE     _eRewardType;
	
	public  UI_FriendlyMatchResultMsgBox2(GuiControl parent,int myRank,	Tournament tournament)	
	{
		
		_texBg	 = TaiManager.Instance.GetTexInfo( "ios_img_popup_result_bg" );
		
		float scale = TextureMgr.Instance.SCALE;
		// Centers the box from the background size times SCALE, adding 30 scaled pixels of width;
		// e.g. a 500x300 texture at scale 2 on a 1920x1080 screen gives x 460, y 240, width 1060.
		OriginalInfo info = TextureMgr.AdjRect( new Rect( Screen.width/2 - _texBg.Width/2 * scale,
		                                                  Screen.height/2 - _texBg.Height/2 * scale,
		                                                  _texBg.Width * scale + 30 * scale,					// ³Êºñ
		                                                  _texBg.Height * scale ));								// ³ôÀÌ
		
		// The control is initialized with its rectangle before content is computed, so the early
		// Destroy below acts on an attached control.
		Init( parent, info );
		
		
		_tournament  = tournament;

		_nMyRanking = myRank;
		
		_eRewardType = gs.eREWARD_TYPE.GP;
		
		_texRankBg	 = TaiManager.Instance.GetTexInfo( "friendship_result_popup_text_bg2" );
		_texFail	 = TaiManager.Instance.GetTexInfo( "friendship_mission_fail" );
		_texFailBG	 = TaiManager.Instance.GetTexInfo( "friendship_result_popup_fail_bg2" );
		
		_strTournamentRewardTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1522",false);
		_strRankingRewardTitle    = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1523",false);
		_strRanking               = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1515",false);
		_strPrizeMoney            = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1516",false);
		_strReward                = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1525",false);
		
		_strMyRanking	         = GetStrMyRanking( _nMyRanking );
		
		InitTexRankingReward();
		InitNRankingReward();

		InitRankingSucces();

		// A zero ranking reward removes the box before its OK button is created, so nothing is
		// shown.
		if( _bRankingSuccess == false )
		{
			Destroy(false);
			return;
		}
		
		// The OK button child calls Destroy(false) on this box when clicked.
		new UI_FriendlyMatchResultMsgBoxOkBtn( this, TextureMgr.AlignOPT.RIGHT_MID, 170f, 149f );
	}
	
	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawInfo( _texBg, new Vector2(mRect.x			  , mRect.y			  ), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		
		// Unlike the other panels, the rank background is drawn centered on its point at 260,204
		// scaled pixels.
		TextureMgr.Instance.DrawInfo( _texRankBg, new Vector2(mRect.x + 260 * scale, mRect.y + 204 * scale), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.CENTER_MID );
		TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width/2 - 15 * scale, mRect.y + mRect.height/2 - 165 * scale, _strTournamentRewardTitle, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f );
		TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width/2 - 16 * scale, mRect.y + mRect.height/2 - 93 * scale, _strRankingRewardTitle, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f );
		
		if( _bRankingSuccess == true )
		{
			TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width/2 - 74 * scale, mRect.y + mRect.height/2 - 26 * scale, _strRanking, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f );
			TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width/2 + 47 * scale, mRect.y + mRect.height/2 - 26 * scale, _strPrizeMoney, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f );
			TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width/2 - 72 * scale, mRect.y + mRect.height/2 + 21 * scale, _strMyRanking, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.75f );
			
			// The reward icon sits at fixed scaled offsets, followed by the amount text such as
			// x300 on the rank-label row.
			TextureMgr.Instance.DrawInfo( _texRankingReward, new Vector2(mRect.x + (278) * scale, mRect.y + 222* scale), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width/2 + 68 * scale, mRect.y + mRect.height/2 + 21 * scale, "x" + _nRankingReward.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f );
		}
		else
		{
			TextureMgr.Instance.DrawInfo( _texFailBG, new Vector2(mRect.x + 81 * scale, mRect.y + 102 * scale), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawInfo( _texFail, new Vector2(mRect.x + (222) * scale, mRect.y + 152* scale), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		}
		
		base.Draw(mat);
	}
	
	/// <summary>
	/// Ranks 1 to 4 map to localized labels; every other rank gives an empty string.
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
	
	public void InitTexRankingReward()
	{
		if( _tournament == null )
			return;
		
		string strRankingRewardType = _tournament.m_strTournamentRankRewardType;
		
		// The type comparison goes through ToUpper, so "gp" and "GP" both select the GP mark; with
		// no tournament the icon keeps its default.
		if( strRankingRewardType.ToUpper() == "GP" )
			_texRankingReward = TaiManager.Instance.GetTexInfo( "ios_img_main_gpmark" );
		else
			_texRankingReward = null;
		
	}
	
	public void InitNRankingReward()
	{
		// A missing tournament or array, a rank of 0 or less, or a rank beyond the array length
		// logs an error and sets the reward to 0.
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
			// Ranks are 1-based, so rank 1 reads index 0; e.g. with rewards {500, 300} rank 2
			// gives 300.
			_nRankingReward = _tournament.m_nTournamentRankRewardValue[_nMyRanking - 1];
		}
	}

	
	private void InitRankingSucces()
	{
		// The outcome depends only on the amount: a valid rank whose configured reward is 0 is
		// treated as failure and removes the box.
		_bRankingSuccess = _nRankingReward != 0 ? true : false;
	}


}
