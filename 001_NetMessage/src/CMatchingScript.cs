/*
 * Reads two XML tables when the singleton is constructed: the matching rules by level band and the
 * matching reward schedule. Each Matching_info row becomes a CMatchingData holding a level range,
 * the allowed room types, excluded courses, hole counts and tees, player limits, invitation
 * timings and ON/OFF switches for invitation screens. GetMatchingInfo returns the first row whose
 * level range contains the given level. ParseReward keeps a single CMatchingRewardData, and it
 * favours rows that have any active step. Both parsers stop at the first malformed row, log the
 * error and return false. Rows added before that point are kept.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class CMatchingRewardData
{
    /// <summary>
    /// True when at least one of the three steps has Active set to 1 in the row.
    /// </summary>
    public bool m_bActive = false;
    public DateTime m_sStartTime; // 매칭 보상 시작 일시
    public DateTime m_sEndTime; // 매칭 보상 종료 일시
    /// <summary>
    /// Hours added to the start time to get the end time.
    /// </summary>
    public int m_nAddHours; // 주기마다 시간 추가
    public int[] m_nHoleCount = new int[3]; // 중복 보상 안되는 3단계별 보상 홀 수
    public int[] m_nRequiredScore = new int[3]; // 중복 보상 안되는 3단계별 보상에 필요한 최소 점수
    public int[] m_nRequiredPlayCount = new int[3]; // 보상에 필요한 플레이 수
    public gs.eREWARD_TYPE[] m_eRewardType = new gs.eREWARD_TYPE[3];
    public int[] m_nItemId = new int[3];
    public int[] m_nRewardCount = new int[3]; // 보상 양
}

public class CMatchingData
{
    public bool m_bAutoTee = false; // 자동 티 선택 여부
    public bool[] m_bActiveType = new bool[2]; // [0] - 개인전 활성 여부, [1] - 팀전 활성 여부
    public List<int> m_sDisableCourseList = new List<int>(); // 제외 목록인 코스 번호
    public bool[] m_bActiveHole = new bool[3] { false, false, false }; // [0] - 3홀 활성 여부, [1] - 6홀 활성 여부, [2] - 9홀 활성 여부
    public bool[] m_bActiveTee = new bool[5] { false, false, false, false, false }; // [] idx 값은 TEE에서 1감소
    public int m_nLevelMin; // 최하 레벨
    public int m_nLevelMax; // 최상 레벨
    public int m_nSinglePlayerMax; // 1:1 플레이어 최대 수
    public int m_nTeamPlayerMax; // 팀전 유저 1명당 최대 플레이어 수
    public int m_nInviteTimeSec; // 초대장 유지 시간 (초 단위)
    public int m_nFriendRefreshTimeSec; // 초대장 리플래시 주기 (초 단위)

    public bool m_bActiveReceiveAtMainMenu; // 메인 메뉴에서 초대장 수신 처리
    public bool m_bActiveReceiveAtShop; // 상점에서 초대장 수신 처리
    public bool m_bActiveReceiveAtChance; // 찬스에서 초대장 수신 처리
    public bool m_bActiveReceiveAtAchieve; // 업적에서 초대장 수신 처리
    public bool m_bActiveReceiveAtMyInfo; // 내 정보에서 초대장 수신 처리
    public bool m_bActiveReceiveAtLockerRoom; // 락커룸에서 초대장 수신 처리
    public bool m_bActiveReceiveAtDivision; // 사다리에서 초대장 수신 처리
    public bool m_bActiveReceiveAtPvPRoom; // PvP 룸에서 초대장 수신 처리
    public bool m_bActiveReceiveAtOpenRoom; // 오픈 룸에서 초대장 수신 처리
    public bool m_bActiveReceiveAtSinglePlay; // 1인 플레이에서 초대장 수신 처리
}

public class CMatchingScript : Singleton<CMatchingScript>
{
    private CMatchingRewardData m_sMatchingRewardData = null;
    private List<CMatchingData> m_sMatchingData = new List<CMatchingData>();

    /// <summary>
    /// These four indices start at -1, and neither parser changes them.
    /// </summary>
    public int m_nRecentMatchTypeIdx = -1;
    public int m_nRecentHoleCountTypeIdx = -1;
    public int m_nRecentTeeTypeIdx = -1;
    public int m_nRecentCourseIdx = -1;

    public CMatchingScript()
    {
        // The constructor runs Parse first and ParseReward second. Their results are not checked.
        Parse("GAMEDATA/MatchingScript");
        ParseReward("GAMEDATA/MatchingRewardScript");
    }

    public bool ParseReward(String strFile)
    {
        XMLDoc doc = new XMLDoc(strFile, false);

        XmlNodeList nodeList = doc.SelectNodes("/db/MatchingReward_Set/MatchingReward_info");
        try
        {
            foreach (XmlNode node in nodeList)
            {
                CMatchingRewardData sData = new CMatchingRewardData();

                // 활성화 시간
                DateTime.TryParse(node.Attributes["Matching_Starttime"].Value, out sData.m_sStartTime);
                sData.m_nAddHours = int.Parse(node.Attributes["Matching_Resettime"].Value);
                sData.m_sEndTime = sData.m_sStartTime.AddHours(sData.m_nAddHours);

                // 보상
                for (int i = 0; i < 3; ++i)
                {
                    // Builds the attribute prefix, for example Step2_ when i is 1.
                    String str = "Step" + (i + 1).ToString() + "_";

                    sData.m_bActive = sData.m_bActive || int.Parse(node.Attributes[str + "Active"].Value) == 1;

                    // Only the first character of Condition is parsed, so the hole count must be a
                    // single digit at the start of the text.
                    sData.m_nHoleCount[i] = int.Parse(node.Attributes[str + "Condition"].Value.Substring(0, 1));
                    String sScoreCount = node.Attributes[str + "ScoreCount"].Value;
                    // NONE in any letter case stands for a required score of 100.
                    sData.m_nRequiredScore[i] = sScoreCount.ToUpper() == "NONE" ? 100 : int.Parse(sScoreCount);
                    sData.m_nRequiredPlayCount[i] = int.Parse(node.Attributes[str + "ConditionCount"].Value);
                    // The reward type text is upper-cased and prefixed with REWARD_ before it is
                    // matched to an enum name.
                    gs.XMLUtil.StringToEnum("REWARD_" + node.Attributes[str + "RewardType"].Value.ToUpper(), ref sData.m_eRewardType[i]);
                    String sItemId = node.Attributes[str + "RewardID"].Value;
                    // NONE stands for item id 0.
                    sData.m_nItemId[i] = sItemId.ToUpper() == "NONE" ? 0 : int.Parse(sItemId);
                    sData.m_nRewardCount[i] = int.Parse(node.Attributes[str + "RewardValue"].Value);
                }

                // 데이터는 1개만 있을 것으로 생각
                if (m_sMatchingRewardData == null || sData.m_bActive)
                {
                    m_sMatchingRewardData = sData;
                }
            }
        }
        catch (Exception ex)
        {
            LogManager.Instance.LogUnity("CMatchingRewardScript Exception : " + ex);
            return false;
        }

        return true;
    }

    public bool Parse(String strFile)
    {
        XMLDoc doc = new XMLDoc(strFile, false);

        XmlNodeList nodeList = doc.SelectNodes("/db/Matching_Set/Matching_info");
        try
        {
            foreach (XmlNode node in nodeList)
            {
                //  MatchingSet_Lv, MatchingRoom_Type, MatchingCourse_Type,
                //  MatchingHole_Type, MatchingTee_Type, MatchingPerson_Max,
                //  MatchingTeam_Max, InvitationCounting, InvitationReset,
                //  Invitation_Lobby, Invitation_Shop, Invitation_Chance,
                //  Invitation_Ach, Invitation_info, Invitation_inven,
                //  Invitation_Devision, Invitation_Room, Invitation_OpenRoom,
                //  Invitation_Single
                CMatchingData sData = new CMatchingData();

                // 레벨 구간
                String[] sLevelString = node.Attributes["MatchingSet_Lv"].Value.Split(',');
                // MatchingSet_Lv must hold two comma-separated integers. A missing second value
                // throws IndexOutOfRangeException and ends the parse.
                sData.m_nLevelMin = System.Convert.ToInt32(sLevelString[0]);
                sData.m_nLevelMax = System.Convert.ToInt32(sLevelString[1]);

                // 개인전 / 팀전
                String sType = node.Attributes["MatchingRoom_Type"].Value.ToUpper();
                // FREE enables both personal and team play. PERSONAL or TEAM enables only that
                // one, and any other text enables neither.
                sData.m_bActiveType[0] = sType == "FREE" || sType == "PERSONAL";
                sData.m_bActiveType[1] = sType == "FREE" || sType == "TEAM";

                // 코스 개방
                String sCourse = node.Attributes["MatchingCourse_Type"].Value.ToUpper();
                String[] sCourseNum = sCourse.Split(',');
                // Any value other than ALL is read as a comma-separated list of course numbers
                // that go on the excluded list.
                if (sCourse != "ALL")
                {
                    foreach (String strCourseNum in sCourseNum)
                    {
                        sData.m_sDisableCourseList.Add(int.Parse(strCourseNum));
                    }
                }

                // 개방 홀 구분
                String sHole = node.Attributes["MatchingHole_Type"].Value.ToUpper();
                String[] sActiveHole = sHole.Split(',');
                // All three hole counts start enabled, and each listed number turns one of them
                // off.
                sData.m_bActiveHole[0] = true;
                sData.m_bActiveHole[1] = true;
                sData.m_bActiveHole[2] = true;
                if (sHole != "ALL")
                {
                    foreach (String str in sActiveHole)
                    {
                        // Maps hole number n to slot n/3-1 with integer division, so 3, 6 and 9
                        // give slots 0, 1 and 2. A number below 3 or above 11 is out of range,
                        // throws and ends the parse.
                        sData.m_bActiveHole[(int.Parse(str) / 3) - 1] = false;
                    }
                }

                // 개방 티 선택
                String sTee = node.Attributes["MatchingTee_Type"].Value.ToUpper();
                String[] sActiveTee = sTee.Split(',');
                // AUTO sets automatic tee selection and leaves all five tees enabled.
                sData.m_bAutoTee = sTee == "AUTO";
                sData.m_bActiveTee[0] = true;
                sData.m_bActiveTee[1] = true;
                sData.m_bActiveTee[2] = true;
                sData.m_bActiveTee[3] = true;
                sData.m_bActiveTee[4] = true;
                if (sTee != "ALL" && !sData.m_bAutoTee)
                {
                    foreach (String str in sActiveTee)
                    {
                        // Tee number n disables slot n-1, so only values 1 to 5 are valid.
                        sData.m_bActiveTee[int.Parse(str) - 1] = false;
                    }
                }

                // 인원수
                sData.m_nSinglePlayerMax = int.Parse(node.Attributes["MatchingPerson_Max"].Value);
                sData.m_nTeamPlayerMax = int.Parse(node.Attributes["MatchingTeam_Max"].Value);

                // 초대장 시간 유지
                sData.m_nInviteTimeSec = int.Parse(node.Attributes["InvitationCounting"].Value);
                sData.m_nFriendRefreshTimeSec = int.Parse(node.Attributes["InvitationReset"].Value);

                // Each invitation switch is true only for the text ON, in any letter case. Any
                // other text turns it off.
                sData.m_bActiveReceiveAtMainMenu = node.Attributes["Invitation_Lobby"].Value.ToUpper() == "ON";
                sData.m_bActiveReceiveAtShop = node.Attributes["Invitation_Shop"].Value.ToUpper() == "ON";
                sData.m_bActiveReceiveAtChance = node.Attributes["Invitation_Chance"].Value.ToUpper() == "ON";
                sData.m_bActiveReceiveAtAchieve = node.Attributes["Invitation_Ach"].Value.ToUpper() == "ON";
                sData.m_bActiveReceiveAtMyInfo = node.Attributes["Invitation_info"].Value.ToUpper() == "ON";
                sData.m_bActiveReceiveAtLockerRoom = node.Attributes["Invitation_inven"].Value.ToUpper() == "ON";
                sData.m_bActiveReceiveAtDivision = node.Attributes["Invitation_Devision"].Value.ToUpper() == "ON";
                sData.m_bActiveReceiveAtPvPRoom = node.Attributes["Invitation_Room"].Value.ToUpper() == "ON";
                sData.m_bActiveReceiveAtOpenRoom = node.Attributes["Invitation_OpenRoom"].Value.ToUpper() == "ON";
                sData.m_bActiveReceiveAtSinglePlay = node.Attributes["Invitation_Single"].Value.ToUpper() == "ON";

                // Rows are stored in file order, and that order decides which row GetMatchingInfo
                // returns.
                m_sMatchingData.Add(sData);
            }
        }
        catch (Exception ex)
        {
            LogManager.Instance.LogUnity("CMatchingScript Exception : " + ex);
            return false;
        }

        return true;
    }

    public CMatchingData GetMatchingInfo(int level)
    {
        foreach (CMatchingData sData in m_sMatchingData)
        {
            // The range check is inclusive at both ends. When ranges overlap, the earlier row
            // wins, and a level that no range covers gives null.
            if (level >= sData.m_nLevelMin && level <= sData.m_nLevelMax)
            {
                return sData;
            }
        }
        return null;
    }

    public CMatchingRewardData GetMatchingRewardData()
    {
        // This is null if the reward file had no rows or failed before the first row was stored.
        return m_sMatchingRewardData;
    }
}
