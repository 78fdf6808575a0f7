using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using gs;

// 승강전
public class Tour
{
	public int							m_iRank;					// 유저 등수
	public int							m_iTP;						// 유저 보유 토너먼트 포인트
	
	public int							m_iRewardType = 0;				//보상 타입
	public List<TourRound>				m_lstRound = new List<TourRound>();		//토너먼트 전투 라운드 정보 리스트
	public List<TourMonthRank>			m_lstMonthRank = new List<TourMonthRank>();//토너먼트 월별 순위 정보 리스트
	public List<TourReward>				m_lstReward = new List<TourReward>();//랭크별 보상 리스트

	public List<TourRankRatingResult>	m_lstRankRate = new List<TourRankRatingResult>();	// 순위 etp 보상 바율
	
	public bool Parse(XmlElement kElement)
	{
		// A missing or non-numeric attribute leaves the type at 0.
		int.TryParse(kElement.GetAttribute("nTourRankingReward_Type"), out m_iRewardType);

		#region 리워드타입에 비율 삽입/
		//# 시즌 보상 타입 / 1 ETP순위 / 2 TP순위
		//	nTourRankingReward_Type = 정수 / 1,2,3 값
		//합산 보상 등수를 기반으로 ETP 갯수 결정
		//	nTourRankRating1 = 25 /1~2% (2%)
		//	nTourRankRating2 = 50 /1~5% (3%)
		//	nTourRankRating3 = 65 /1~10% (5%)
		//	nTourRankRating4 = 75 /1~15% (5%)
		//	nTourRankRating5 = 100 /1~100% (85%)
		var prevRate = 0;
		var rate = 0;
		// The ratings are cumulative percentages, and each band runs from the previous rating to
		// this one. With ratings 25 and 50, the bands are 0–0.25 and 0.25–0.5. A missing rating
		// parses as 0.
		for (int i1=0; 5 > i1; i1++)
		{
			int.TryParse(kElement.GetAttribute("nTourRankRating"+ (i1+1)), out rate);
			var rr = new TourRankRatingResult();
			rr.m_fMinRate = 0.01f*prevRate;
			rr.m_fMaxRate = 0.01f*rate;
			m_lstRankRate.Add(rr);
			prevRate = rate;
		}
		#endregion

		return true;
	}
	
	public void Clear()
	{
		m_iRank								= 0;
		m_iTP								= 0;
		m_iRewardType						= 0;
		
		m_lstMonthRank						= new List<TourMonthRank>();
	}
}
