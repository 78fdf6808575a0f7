/*
 * Collects the courses of the selected round's tournament and shows one icon for each distinct
 * course index in a vertical scroll. It also averages wind across those courses for the board's
 * description. The constructor reads PVPTournamentMgr.Instance.SelectedRound without a null check,
 * so a round must be selected before this is built.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class UI_PVPTournamentRoundBoardCourseScrollY : GuiScrollY_Multi
{
	private CCourseDataEntity mCourseData							= null;
	private List<CCourseDataEntity> m_lstCourseData					= null;
	
	private CCourseIndexEntity mCourseIndexData						= null;
	private List<CCourseIndexEntity> m_lstCourseIndexData			= null;
	
	private Tournament mTournament									= null;

	public UI_PVPTournamentRoundBoardCourseScrollY(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, 110, 2, 2.0f)
    {
        mTournament			= PVPTournamentMgr.Instance.SelectedRound.m_Tour;
		m_lstCourseData		= new List<CCourseDataEntity>();
		m_lstCourseIndexData = new List<CCourseIndexEntity>();
		
		m_lstCourseData.Clear();
		m_lstCourseIndexData.Clear();
		
		foreach(int course in mTournament.m_lstCoursePreset)
		{
			CCourseDataEntity meta = CCourseData.Instance.GetCourseData(course);
			// Course data entries are not deduplicated, so a course listed twice in the preset
			// counts twice in CalAvgWind.
			if(meta == null) continue;
			
			m_lstCourseData.Add(meta);

			CCourseIndexEntity indexMeta = CCourseData.Instance.GetCourseIndexData(meta.m_nCourseIndex);
			if(indexMeta == null) continue;
			
			// Several courses can share an index entry; the Contains check keeps one icon per
			// entry.
			if(!m_lstCourseIndexData.Contains(indexMeta))
			{
				m_lstCourseIndexData.Add(indexMeta);
			}
		}

		MakeChild();
    }
	
	public void MakeChild()
	{
		foreach(CCourseIndexEntity course in m_lstCourseIndexData)
		{
			if(course == null) continue;
			
			AddChild(new UI_PVPTournamentRoundBoardCourse(this, course));
		}
	}
	
	public override void Draw(Material mat)
	{
		base.Draw(mat);
	}

	public float CalAvgWind()
	{
		float avgWind_total = 0f;
		
		foreach(CCourseDataEntity meta in m_lstCourseData)
		{
			if(meta == null) continue;

			float avgWind_local = 0f;
			
			for (int j = 0; j < mTournament.m_byHoleCount; j++)
			{
				// Holes wrap past 18 from the selected round's start hole: starting at hole 17
				// with 3 holes gives indexes 16, 17 and 0.
				int i = (mTournament.m_byStartHole[LobbyActionMgr.Instance.SelectRoundIndex] - 1 + j) % 18;
				
				if(i < 0 || i >= 18) continue;
				
				
				try
				{
					// Each hole contributes the midpoint of its wind range, so 2 and 6 give 4. A
					// failed access is logged and adds nothing, but the hole still counts in the
					// divisor.
					avgWind_local += (float)(meta.m_CHoleData[i].m_nMinWindVelocity + meta.m_CHoleData[i].m_nMaxWindVelocity) / 2.0f;
				}
				catch
				{
					LogManager.Instance.LogUnity("!!!!!!!!!!!!!!!!!!!!!!!!!!!! Hole : " + i);
				}
			}


			avgWind_local /= (float)mTournament.m_byHoleCount;
			
			avgWind_total += avgWind_local;
		}
		
		avgWind_total /= (float)m_lstCourseData.Count;
		return avgWind_total;
	}
}
