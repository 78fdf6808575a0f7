
/// <summary>
/// Holds one guild war reward entry: a rank range, parallel reward arrays sized at construction, an
/// emblem reward ID and a grade. A separate class keeps an emblem ID with a fixed ten-slot index
/// array.
/// </summary>
public class GuildWarRewardData
{
	public int						m_iID;
	public int						m_iType;
	public int						m_iMinRank;
	public int						m_iMaxRank;
	public gs.eGUILD_REWARD_TYPE[]	m_eRewardType;
	public int[]					m_iRewardValue;
	public int[]					m_iRewardCount;
	public int						m_nEmblemRewardID;
	public int						m_nGrade;

	/// <summary>
	/// Index i across the three arrays describes one reward slot; every slot's type starts as NONE.
	/// </summary>
	public GuildWarRewardData( int aMax )
	{
		m_iRewardValue = new int[aMax];
		m_iRewardCount = new int[aMax];
		m_eRewardType = new gs.eGUILD_REWARD_TYPE[aMax];

		for ( int i=0; i<m_eRewardType.Length; i++ )
		{
			m_eRewardType[i] = gs.eGUILD_REWARD_TYPE.NONE;
		}
	}

	/// <summary>
	/// Example: types NONE, COACH and one other type, with emblem ID 5, give 1 + 1 = 2.
	/// </summary>
	public int GetRewardCount()
	{
		int nRewardCOunt = 0;
		for ( int i=0; i<m_eRewardType.Length; i++ )
		{
			if ( ( m_eRewardType[i] != gs.eGUILD_REWARD_TYPE.NONE ) && ( m_eRewardType[i] != gs.eGUILD_REWARD_TYPE.COACH ))
			{
				nRewardCOunt++;				
			}
		}

		if ( m_nEmblemRewardID > 0 )
			nRewardCOunt++;				
		
		return nRewardCOunt;
	}
}

public class GuildWarEmblemReward
{
	public const int EMBLEM_COUNT_MAX = 10;
	public int m_nEmblemID;
	public int[] m_nEmblemIndex = new int[EMBLEM_COUNT_MAX];
}
