/*
 * Fills the caption for world-career stage m_nStageNumber. For each of the stage's first three
 * missions it writes the localized mission text, formatted with the clear count needed at the
 * manager's current level, and shows a check mark when the clear info marks that mission cleared.
 */
using UnityEngine;
using UnityEngine.UI;
public class WorldCareerCenterCaptionUI : MonoBehaviour {
	public int m_nStageNumber;
	public UIText[] m_Quests;
	public Image[] m_CheckMark;

	public void SetText()
	{
		WorldCareerStageInfo stageInfo = Singleton<WorldCareerManager>.Instance.GetWorldCareerStageInfo(m_nStageNumber);

		//subMissionIndex
		for(int i=0;i<3;++i)
		{
			int missionIdx = stageInfo.m_ArrayWorldMissionIndex[i];
			WorldCareerMissionInfo missionInfo = Singleton<WorldCareerManager>.Instance.GetWorldCareerMissionInfo(missionIdx);


			string strTemp = Singleton<LocalizedMgr>.Instance.GetLocalText(missionInfo.m_strMissionStringKey);

			// Levels are 1-based here, so level 1 reads element 0 of the count array.
			float missionClearConditionCount = missionInfo.m_nArrayMissionClearConditionCount[Singleton<WorldCareerManager>.Instance.m_nCurrentLevel-1];
			string strMission = string.Empty;
			if(missionInfo.m_eMissionType == eWORLD_CAREER_MISSION_TYPE.SCORE)
			{
				strMission = string.Format(strTemp, CUtil.Instance.GetScoreToString((int)missionClearConditionCount));
			}
			else
			{
				strMission = string.Format(strTemp, missionClearConditionCount);
			}

			m_Quests[i].text = strMission;


			// Clear state comes from the manager's current stage rather than m_nStageNumber, and
			// stage indexes are 1-based.
			int nClear = Singleton<WorldCareerManager>.Instance.m_ArrayWorldCareerClearInfo[Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo.m_nStageIndex-1].m_nClear[i];

			if(nClear > 0)
			{
				m_CheckMark[i].enabled = true;
			}
			else
			{
				m_CheckMark[i].enabled = false;
			}

		}
	}
}
