/*
 * Holds grade rows and reward rows read from XML. VersusGrade.ParseData fills one grade's point
 * range, name keys, image names and an optional daily reward. VersusReward is a type, item id and
 * count triple that is read-only from outside. VersusRankingReward.Parse reads a condition, a rank
 * range and up to two rewards. Both parsers read attributes by name and report bad input by
 * returning false, so callers must check the result.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using NetMessage;

/// <summary>
/// 매치 티어 배치 정보 테이블 (BattleGround_VersusGrade.xml) 클래스
/// </summary>
public class VersusGrade
{
	#region private Members
	private int m_iGradeIndex;
	private int m_iMinPVPPoint;
	private int m_iMaxPVPPoint;
	/// <summary>
	/// Localization keys, not display text; GradeName and GradeName_Origin look them up through
	/// LocalizedMgr on every get.
	/// </summary>
	private string m_strGradeName;
	private string m_strGradeName_Origin;
	public string m_strImgGradeEmblem;
	public string m_strImgRewardInfoGradeBG;		// 획득 보상 뷰 버튼 눌렀을 때 팝업 최상단 이미지

	/// <summary>
	/// Stays null when the row has no reward type, so DailyReward can return null.
	/// </summary>
	private VersusReward m_DailyReward;

	#endregion

	public VersusGrade()
	{
	}

	#region public Properties

	public int Grade
	{
		get { return this.m_iGradeIndex; }
	}

	public int MinPoint
	{
		get { return this.m_iMinPVPPoint; }
	}

	public int MaxPoint
	{
		get { return this.m_iMaxPVPPoint; }
	}

	public string GradeName
	{
		get { return Singleton<LocalizedMgr>.Instance.GetLocalText( this.m_strGradeName, true ); }
	}

	public string GradeName_Origin
	{
		get { return Singleton<LocalizedMgr>.Instance.GetLocalText( this.m_strGradeName_Origin, true ); }
	}

	public VersusReward DailyReward
	{
		get { return this.m_DailyReward; }
	}

	#endregion

	#region public Methods

	/// <summary>
	/// Stops at the first int attribute that fails to parse, logs it and returns false. Fields
	/// assigned before that point keep their values, and TryParse sets the failing field to 0. A
	/// missing attribute fails the same way, because TryParse rejects the empty string that
	/// GetAttribute returns for it.
	/// </summary>
	public bool ParseData( XmlElement kXml )
	{
		if ( false == int.TryParse( kXml.GetAttribute( "Grade_Index" ), out this.m_iGradeIndex ) )
		{
			Singleton<LogManager>.Instance.LogError( "VersusGrade Parse] Grade_Index is Parse Error : " + kXml.GetAttribute( "Grade_Index" ) );
			return false;
		}

		if ( false == int.TryParse( kXml.GetAttribute( "Min_PVPPoint" ), out this.m_iMinPVPPoint ) )
		{
			Singleton<LogManager>.Instance.LogError( "VersusGrade Parse] Min_PVPPoint is Parse Error : " + kXml.GetAttribute( "Min_PVPPoint" ) );
			return false;
		}

		if ( false == int.TryParse( kXml.GetAttribute( "Max_PVPPoint" ), out this.m_iMaxPVPPoint ) )
		{
			Singleton<LogManager>.Instance.LogError( "VersusGrade Parse] Max_PVPPoint is Parse Error : " + kXml.GetAttribute( "Max_PVPPoint" ) );
			return false;
		}

		this.m_strGradeName = kXml.GetAttribute( "Grade_Name" );
		this.m_strGradeName_Origin = kXml.GetAttribute( "Grade_Name_Main" );

		m_strImgGradeEmblem = kXml.GetAttribute( "Grade_Emblem" );
		m_strImgRewardInfoGradeBG = kXml.GetAttribute( "Reward_Popup_bg" );

		// ATTACH_NONE ends parsing with success and leaves m_DailyReward unchanged.
		eATTACH_ITEM_TYPE rewardType = PVPStreakInfoManager.ParseItemType( kXml.GetAttribute( "VersusDailyReward_Type" ) );

		// 보상타입이 없다면 그냥 리턴
		if ( rewardType == eATTACH_ITEM_TYPE.ATTACH_NONE )
			return true;

		int rewardItemId = 0;
		int rewardCount = 0;

		if ( false == int.TryParse( kXml.GetAttribute( "VersusDailyReward_Value" ), out rewardItemId ) )
		{
			Singleton<LogManager>.Instance.LogError( "VersusDailyReward_Value Parse] Grade_Index is Parse Error : " + kXml.GetAttribute( "VersusDailyReward_Value" ) );
			return false;
		}
		if ( false == int.TryParse( kXml.GetAttribute( "VersusDailyReward_Count" ), out rewardCount ) )
		{
			Singleton<LogManager>.Instance.LogError( "VersusDailyReward_Count Parse] Grade_Index is Parse Error : " + kXml.GetAttribute( "VersusDailyReward_Count" ) );
			return false;
		}

		// Created only after both value and count parse, so a half-read reward is never stored.
		m_DailyReward = new VersusReward( rewardType, rewardItemId, rewardCount );

		return true;
	}

	#endregion
}


/// <summary>
/// 일일 보상 데이터 클래스
/// </summary>
public class VersusReward
{
	#region Properties

	/// <summary>
	/// 보상 타입
	/// </summary>
	/// <value>The type.</value>
	public eATTACH_ITEM_TYPE Type { get; private set; }

	/// <summary>
	/// 월드랭킹 승리 보상 뽑기포인트 인덱스
	/// </summary>
	public int ItemID { get; private set; }

	/// <summary>
	/// 보상 수,개
	/// </summary>
	public int RewardCount { get; private set; }
	#endregion

	/// <summary>
	/// The default is an empty reward: ATTACH_NONE with item id and count 0.
	/// </summary>
	public VersusReward()
	{
		Type = eATTACH_ITEM_TYPE.ATTACH_NONE;
		ItemID = 0;
		RewardCount = 0;
	}

	public VersusReward( eATTACH_ITEM_TYPE type, int itemID, int rewardCount )
	{
		Type = type;
		ItemID = itemID;
		RewardCount = rewardCount;
	}
}

/// <summary>
/// 랭킹전 보상 클래스
/// </summary>
public class VersusRankingReward
{
	/// <summary>
	/// Bounds the reward loop in Parse, giving attribute suffixes 1 and 2.
	/// </summary>
	public const int MAX_REWARD = 2;
	//  몇등부터 / 몇등까지 / 승리보상
	public enum eRewardCondition
	{
		/// <summary>
		/// Values run NONE 0, RANKING 1, WIN 2, MAX 3. REWARD_CONDITON_LAST_WEEK is an alias equal
		/// to RANKING, so the two compare equal.
		/// </summary>
		NONE = 0,
		RANKING,
		WIN,
		MAX,

		// the ranking of the week just ended
		REWARD_CONDITON_LAST_WEEK = RANKING,
	}
	public eRewardCondition Condition;
	public int Min;
	public int Max;
	/// <summary>
	/// 일반 보상 (보상타입, 인덱스, 개수{칩, GP, 별})
	/// </summary>
	public List<VersusReward> RewardItem = new List<VersusReward>();

	public VersusRankingReward()
	{
	}

	/// <summary>
	/// Returns false for a null node or for any exception. Rank and reward numbers that fail to
	/// parse become 0 without failing the call.
	/// </summary>
	public bool Parse( XmlNode xn )
	{
		if ( null == xn )
			return false;

		// Cleared first so that parsing the same object again replaces its rewards rather than
		// appending to them.
		RewardItem.Clear();

		// If the node is not an element, tempNode is null and the first GetAttribute throws, which
		// the catch turns into false.
		XmlElement tempNode = xn as XmlElement;
		try
		{
			// 보상 조건
			gs.XMLUtil.StringToEnum( tempNode.GetAttribute( "RewardCondition" ).ToUpper(), ref Condition );
			// 보상 등급 범위
			int.TryParse( tempNode.GetAttribute( "Rank_Min" ), out Min );
			int.TryParse( tempNode.GetAttribute( "Rank_Max" ), out Max );

			// 두개의 보상을 찾는다. 읽고
			for ( int i = 0; i < MAX_REWARD; i++ )
			{
				// For i = 0 this reads Reward_Type1, and for i = 1 Reward_Type2. The value is
				// upper-cased before ParseItemType sees it.
				string type = tempNode.GetAttribute( string.Format( "Reward_Type{0}", i + 1 ) ).ToUpper();
				eATTACH_ITEM_TYPE attach = PVPStreakInfoManager.ParseItemType( type );
				// 보상타입이 없다면 그냥 받는다.
				if ( attach == eATTACH_ITEM_TYPE.ATTACH_NONE )
					continue;

				int value = 0;
				int count = 0;

				int.TryParse( tempNode.GetAttribute( string.Format( "Reward_Value{0}", i + 1 ) ), out value );
				int.TryParse( tempNode.GetAttribute( string.Format( "Reward_Count{0}", i + 1 ) ), out count );

				VersusReward rewardItem = new VersusReward( attach, value, count );
				// Slots with ATTACH_NONE are skipped, so RewardItem holds zero, one or two entries
				// in slot order.
				RewardItem.Add( rewardItem );
			}
		}
		catch ( Exception )
		{
			return false;
		}

		return true;
	}
}
