/*
 * Links one round-order entry to the tournament that DivisionManager returns for Tournament_Index,
 * and reads minimum and maximum tee values. ParseData logs and returns false at the first step
 * that fails. The two tee values are stored without being compared to each other.
 */
using UnityEngine;
using System;
using System.Xml;

// 라운드순서별 데이터
public class GambleMatchCourseData
{
	public Tournament m_tournament = null;	
	public int m_iTeeMin = 0;
	public int m_iTeeMax = 0;

	public GambleMatchCourseData()
	{
		
	}

	public bool ParseData( XmlElement xe )
	{
		int iTournamentID = 0;
		if (int.TryParse(xe.GetAttribute("Tournament_Index"), out iTournamentID))
		{
			m_tournament = Singleton<DivisionManager>.Instance.GetTournament(iTournamentID);
		}		

		// This is reached when the lookup gives null, or when the index does not parse and
		// m_tournament still holds null from before.
		if ( m_tournament == null )
		{							
			Singleton<LogManager>.Instance.LogError( "ParseData Error] TournamentID is invalid! : iTournamentID = " + xe.GetAttribute( "Tournament_Index" ) );
			return false;
		}				


		if ( !System.Int32.TryParse( xe.GetAttribute( "Min_Tee" ), out m_iTeeMin ) )
		{
			Singleton<LogManager>.Instance.LogError( "ParseData Error] Min_Tee is invalid! m_iTeeMin = " + xe.GetAttribute( "Min_Tee" ) );
			return false;
		}

		if ( !System.Int32.TryParse( xe.GetAttribute( "Max_Tee" ), out m_iTeeMax ) )
		{
			Singleton<LogManager>.Instance.LogError( "ParseData Error] Max_Tee is invalid! m_iTeeMax = " + xe.GetAttribute( "Max_Tee" ) );
			return false;
		}		


		return true;
	}

	
}
