/*
 * Holds one tournament definition loaded from table data and answers questions about it: game-type
 * families, whether the local player may join, whether it counts as new, round prizes and the
 * event date window. ParseCsv reads a row by fixed column positions. ParseCsv2 reads a row by
 * header names, which MakeKeyList must first map to columns in a static dictionary. Parse reads
 * XML attributes. Each loader looks up course and prizes, then registers the instance with
 * DivisionManager per division. Tournament_Made and its subclass hold user-made match settings
 * from constructor arguments.
 */
using gs;
using NetMessage;
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Debug = UnityEngine.Debug;

/// <summary>
/// Each instance is filled by one loader call. The lists created at declaration (AI players, event
/// targets, usable items) are only appended to by the loaders, never cleared.
/// </summary>
public class Tournament
{
    /// <summary>
    /// Maps a header name to its column index for GetAttribute. MakeKeyList fills it, and every
    /// Tournament shares it, so each row given to ParseCsv2 must follow the header last passed to
    /// MakeKeyList.
    /// </summary>
    private static Dictionary<string, int> mKeyMapper = new Dictionary<string, int>();

    private int m_iID;
    public bool m_bActive;
    public bool m_bSpecialMembershipTournament;
    public string m_strName;
    public string m_strDesc;
    public bool m_bEvent;
    public bool m_bUseEventDateCondition;
    public DateTime m_EventStartDate;
    public DateTime m_EventEndDate;
    public string m_strImage1;
    public string m_strImage2;
    /// <summary>
    /// Passed to QuestManager.EnableQuestCheck by CheckJoinCondition. The loaders store -1 when the
    /// source value is exactly NONE.
    /// </summary>
    public int m_iPreClearTournamentID;
    public gs.Tournament.RESET_TIME_TYPE m_eResetType;
    public int m_iBannerType;
    public int m_iGP;
    /// <summary>
    /// Incremented once for each round start hole a loader accepts, so it matches the filled slots
    /// of m_byStartHole.
    /// </summary>
    public byte m_byRoundCount;
    public byte m_byTee;
    public byte m_byHoleCount;
    public byte m_startHoleR1;
    /// <summary>
    /// Four slots, one per round. A slot stays 0 when its round has no start hole.
    /// </summary>
    public byte[] m_byStartHole;
    public gs.Tournament.GAME_TYPE m_eGameType;
    public eGAME_MODE_ m_eGameMode;
    public eHOLE_TIME_TYPE m_eHoleTime;
    public byte m_byJoinMax;
    public int m_CoursePreset;
    /// <summary>
    /// Holds every numeric entry of the course preset value, including the first. ParseCsv and
    /// ParseCsv2 build it; Parse only sets m_CoursePreset.
    /// </summary>
    public List<int> m_lstCoursePreset;
    public bool m_bObserve;
    public bool m_bScoreCardSubmit;
    public bool m_bSaveRecord;
    /// <summary>
    /// Looked up by the prize key during parsing. It may be whatever the tournament manager returns
    /// for an unknown key.
    /// </summary>
    private TournamentPrize m_kTournamentPrize;
    /// <summary>
    /// When this is null, the three GetRoundPrize_ methods return -1 instead of asking the prize
    /// table.
    /// </summary>
    private RoundPrize m_kRoundPrize;
    public CCourseDataEntity m_kCourse;
    public TournamentJoinCondition m_JoinCondition = new TournamentJoinCondition();
    /// <summary>
    /// AI player IDs in slot order, filled from up to nine AI values by the loaders.
    /// </summary>
    public List<int> m_lstAIPlayer = new List<int>();
    public string m_strTournamentVipRewardType;
    public int m_nTournamentVipRewardValue;
    public string m_strTournamentRankRewardType;
    /// <summary>
    /// Ten rank reward values. Index 0 holds the first rank reward value, and any entry that fails
    /// to parse as an int holds 0.
    /// </summary>
    public int[] m_nTournamentRankRewardValue;
    public int m_iStageforWC = 0;

    // 이벤트용 소속된 이벤트매치 타입
    public EVENTMATCH_EVENT_MODE m_eEventMode;
    // 이벤트매치 이벤트타입
    public int m_iEventType;
    public bool m_bEventPouch;
    /// <summary>
    /// Starts at 1, and each loader resets it to 1 whenever the course count value doesn't parse as
    /// an int.
    /// </summary>
    public int m_nRandomCourseCount = 1;
    public List<int> m_lstEventTarget = new List<int>();
    public List<int> m_lstUseItem = new List<int>();

    public int ID
    {
        set { m_iID = value; }
        get { return m_iID; }
    }

    public bool IsLongputtingGame()
    {
        // Matches the three long-putting game types. LONGPUTTING_WORLD is also matched by
        // IsWorldCareer, so the two checks can both be true.
        return (m_eGameType == gs.Tournament.GAME_TYPE.LONGPUTTING || m_eGameType == gs.Tournament.GAME_TYPE.LONGPUTTING_INHOLE || m_eGameType == gs.Tournament.GAME_TYPE.LONGPUTTING_WORLD);
    }

    public bool IsNearPinGame()
    {
        // Matches the three close-pin game types. CLOSEPIN_WORLD is also matched by IsWorldCareer.
        return (m_eGameType == gs.Tournament.GAME_TYPE.CLOSEPIN || m_eGameType == gs.Tournament.GAME_TYPE.CLOSEPIN_INHOLE || m_eGameType == gs.Tournament.GAME_TYPE.CLOSEPIN_WORLD);
    }

    public bool IsWorldCareer()
    {
        // The world variants of both minigame families count here alongside GRANDPRIX_WC, so
        // callers testing game families may see overlap.
        return m_eGameType == gs.Tournament.GAME_TYPE.GRANDPRIX_WC ||
               m_eGameType == gs.Tournament.GAME_TYPE.CLOSEPIN_WORLD ||
               m_eGameType == gs.Tournament.GAME_TYPE.LONGPUTTING_WORLD;
    }

    /// <summary>
    /// Both checks must pass. The local player's level and grade must produce no join-condition
    /// error, and QuestManager must accept the prerequisite tournament ID, which may be -1. It
    /// dereferences RoomManager.Instance.MyPlayer, so that player must already exist.
    /// </summary>
    public bool CheckJoinCondition()
    {
        CHAR_INFO_ kInfo = RoomManager.Instance.MyPlayer.m_MyInfo;
        int iMyLv = kInfo.level;
        int iMyGrade = kInfo.grade;

        bool bCheck;
        bCheck = (m_JoinCondition.IsEnable(iMyLv, (eCHAR_GRADE)iMyGrade) == JoinCondition.eConditionError.eConditionError_NONE);
        if (!bCheck)
            return false;

        if (!QuestManager.Instance.EnableQuestCheck(m_iPreClearTournamentID))
            return false;

        return true;
    }

    /// <summary>
    /// True only when the player may join, at least one weekly quest is registered for this
    /// tournament's ID, and none of those quests is cleared. An empty quest list counts as not new.
    /// </summary>
    public bool IsNew()
    {
        if (!CheckJoinCondition())
            return false;

        var quest = QuestManager.Instance.GetQuestList(m_iID, (int)QuestData.eQuestType.QUESET_WEEK);
        if (quest.Count == 0)
            return false;

        for (int i = 0; i < quest.Count; ++i)
        {
            if (QuestManager.Instance.CheckQuestClear(quest[i].mIndex))
                return false;
        }

        return true;
    }

    /// <summary>
    /// Splits the header on ';' and maps each name, without its first character, to its position.
    /// For example, "_A;_B" maps A to 0 and B to 1. An empty token makes Substring(1) throw, and a
    /// repeated name makes Dictionary.Add throw, in both cases after the old map was already
    /// cleared.
    /// </summary>
    public static void MakeKeyList(string keylist)
    {
        mKeyMapper.Clear();
        var atts = keylist.Split(';');

        for (int i = 0; i < atts.Length; ++i)
        {
            string key = atts[i].Substring(1);
            mKeyMapper.Add(key, i);
        }
    }

    /// <summary>
    /// Reads columns by fixed position up to index 115, the last rank reward. A shorter row throws
    /// IndexOutOfRangeException, which the outer catch logs before returning false. Event targets,
    /// the event pouch flag and usable items are not read here.
    /// </summary>
    public bool ParseCsv(string[] s)
    {
        try
        {
            // 고유번호 [NUMBER]
            m_iID = Convert.ToInt32(s[0]);

            // 사용유무
            m_bActive = XMLUtil.ParseBool(s[2]);
            //우수고객 대회
            m_bSpecialMembershipTournament = XMLUtil.ParseBool(s[3]);

            // 타이틀 이름
            m_strName = s[7];

            // 설명 [KEY]
            m_strDesc = s[8];

            // 이벤트
            m_bEvent = XMLUtil.ParseBool(s[81]);
            m_strImage1 = s[9];
            m_strImage2 = s[10];            

            // 리셋타입
            m_eResetType = gs.Tournament.RESET_TIME_TYPE.NONE;            
            // A default is assigned first, and the lookup writes through ref. The enum name is the
            // prefix plus the uppercased cell, so a cell "x" looks up RESET_TIME_X.
            XMLUtil.StringToEnum<gs.Tournament.RESET_TIME_TYPE>("RESET_TIME_" + s[87].ToUpper(), ref m_eResetType);
            
            // 사전클리어 토너먼트
            if ("NONE" == s[13])
                m_iPreClearTournamentID = -1;
            else
                m_iPreClearTournamentID = Convert.ToInt32(s[13]);

            // An unknown mode name does not fail the parse. The field falls back to
            // EVENT_MODE_NONE and an error is logged.
            if(false == XMLUtil.StringToEnum<EVENTMATCH_EVENT_MODE>("EVENT_MODE_" + s[16].ToUpper(), ref m_eEventMode))
            {
                m_eEventMode = EVENTMATCH_EVENT_MODE.EVENT_MODE_NONE;
                LogManager.Instance.LogError("TournamentScript - EVENT_MODE isn't existed : " + s[16]);
            }

            // Convert.ToInt32 throws on an empty or non-numeric cell, which sends control to the
            // outer catch and returns false.
            m_iEventType = Convert.ToInt32(s[17]);

            // m_bEvent was assigned earlier from column 81, so this block can still clear it when
            // the dates don't parse.
            m_bUseEventDateCondition = XMLUtil.ParseBool(s[82]);
            if (m_bUseEventDateCondition)
            {
                try
                {
                    m_EventStartDate = Convert.ToDateTime(s[83]);
                    m_EventEndDate = Convert.ToDateTime(s[84]);
                }
                catch (Exception)
                {
                    LogManager.Instance.LogUnity("Tournament Event Date Parse Error: " + m_iID);

                    // Both flags are cleared together, so the tournament no longer counts as an
                    // event, and CheckEventDateCondition then passes at any time.
                    m_bUseEventDateCondition = false;
                    m_bEvent = false;
                }
            }


            // 참가 제한 조건
            m_JoinCondition.ParseCsv(s[11], s[12], s[93]);

            // 토너먼트 랜덤 코스 
            if (!int.TryParse(s[21], out m_nRandomCourseCount))
            {
                m_nRandomCourseCount = 1;
            }

            // 코스 클라이언트[KEY] 
            string[] s1 = s[22].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // The first entry becomes m_CoursePreset through Convert.ToInt32, which throws on a
            // non-numeric first entry. Later entries that don't parse are skipped. For example,
            // "12,x,15" gives preset 12 and list [12, 15].
            if (0 < s1.Length)
            {
                m_CoursePreset = Convert.ToInt32(s1[0]);

                m_lstCoursePreset = new List<int>();
                for(int i = 0; i < s1.Length; ++i)
                {
                    int nCoursePreset = 0;
                    if( int.TryParse(s1[i], out nCoursePreset) == false )
                    {
                        continue;
                    }

                    m_lstCoursePreset.Add(nCoursePreset);
                }
            }
            else
            {
                // An empty preset cell fails the parse here, before the course lookup and before
                // any division registration. The fields after this point keep their previous
                // values.
                LogManager.Instance.LogError("Tournament Parse PresetError[" + m_iID + "]");
                return false;
            }
            // The course entity comes from the first preset only, even when the list holds
            // several.
            m_kCourse = CCourseData.Instance.GetCourseData(m_CoursePreset);

            // 홀 수
            m_byHoleCount = Convert.ToByte(s[30]);

            // 시작 티
            m_byTee = Convert.ToByte(s[24]);
            
            // 첫 라운드 시작 홀
            m_startHoleR1 = Convert.ToByte(s[31]);
            
            // 우승판정 로직
            m_eGameType = 0;
            // The field is reset to the enum's zero value before the lookup, so it does not keep a
            // value from an earlier parse.
            XMLUtil.StringToEnum<gs.Tournament.GAME_TYPE>("GAME_TYPE_" + s[15].ToUpper(), ref m_eGameType);

            // 게임방식
            m_eGameMode = 0;
            XMLUtil.StringToEnum<eGAME_MODE_>("GAME_MODE_" + s[14].ToUpper(), ref m_eGameMode);

            // 조당 최대 플레이어 수
            m_byJoinMax = Convert.ToByte(s[18]);

            // SECRET is the value the field holds before the lookup writes through ref.
            m_eHoleTime = eHOLE_TIME_TYPE.SECRET;
            XMLUtil.StringToEnum<eHOLE_TIME_TYPE>("HOLE_TIME_" + s[19].ToUpper(), ref m_eHoleTime);

            // [예선] 가관전 사용유무
            m_bObserve = XMLUtil.ParseBool(s[20]);

            // ParseBool is applied to columns 99 and 100, which sit after the column-95 to 97
            // round holes. Column order here follows the table layout, not field order.
            m_bScoreCardSubmit = XMLUtil.ParseBool(s[100]);

            m_bSaveRecord = XMLUtil.ParseBool(s[99]);

            //우수회원 대회인 경우 별도 보상 정보 분리

            m_strTournamentVipRewardType = s[103];
            // The TryParse result is ignored, so a bad value leaves 0 and does not fail the parse.
            int.TryParse(s[104], out m_nTournamentVipRewardValue);

            m_strTournamentRankRewardType = s[105];
            m_nTournamentRankRewardValue = new int[10];

            // Columns 106 to 115 fill slots 0 to 9. TryParse already writes 0 on failure, and the
            // explicit assignment keeps that rule visible.
            for(int i = 1; i <= 10; ++i)
            {
                if (!int.TryParse(s[105 + i], out m_nTournamentRankRewardValue[ i - 1 ]))
                {
                    m_nTournamentRankRewardValue[ i - 1 ] = 0;
                }
            }

            // 라운드별 시작 홀
            m_byStartHole = new byte[4];
            // Each of the four round columns (31, 95, 96, 97) is checked on its own, so a NONE
            // does not stop later rounds. Cells 3, NONE, 5, NONE give slots {3, 0, 5, 0} and a
            // round count of 2.
            if (s[31] != "NONE")
            {
                m_byStartHole[0] = Convert.ToByte(s[31]);
                m_byRoundCount++;
            }
            if (s[95] != "NONE")
            {
                m_byStartHole[1] = Convert.ToByte(s[95]);
                m_byRoundCount++;
            }
            if (s[96] != "NONE")
            {
                m_byStartHole[2] = Convert.ToByte(s[96]);
                m_byRoundCount++;
            }
            if (s[97] != "NONE")
            {
                m_byStartHole[3] = Convert.ToByte(s[97]);
                m_byRoundCount++;
            }
            // AI 
            for (int i = 0; i < 9; i++)
            {
                string strAIID = s[(int)32 + i];
                int nAIID = 0;

                if (string.IsNullOrEmpty(strAIID))
                    break;

                if (!int.TryParse(strAIID, out nAIID))
                    nAIID = i;

                if (strAIID.ToUpper() != "NONE")
                    m_lstAIPlayer.Add(nAIID);
            }

            //토너먼트에서 사용할 보상
            string str = s[85];
            // The prize objects come from the tournament manager by key, so that manager's prize
            // tables must be loaded before tournaments are parsed.
            m_kTournamentPrize = DivisionManager.Instance.m_kTournamentManager.GetTournamentPrize(str);

            //라운드 시작 보상 참조
            str = s[98];
            m_kRoundPrize = DivisionManager.Instance.m_kTournamentManager.GetRoundPrize(str);


            // 디비전 소속
            string[] csDivisionData = s[1].Split(new char[] { ',' });
            for (int div = 0; div < csDivisionData.GetLength(0); ++div)
            {
                DivisionManager.Instance.AddTournament(Convert.ToInt32(csDivisionData[div]), this);
            }

            m_iStageforWC = 0;
        }
        catch (Exception e)
        {
            LogManager.Instance.LogUnityError("Tournament Exception : " + e);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns an empty string when the key isn't in the header or the row is too short for its
    /// index. Callers that pass the result to Convert.ToInt32 or Convert.ToByte then throw
    /// FormatException, which fails the parse.
    /// </summary>
    private string GetAttribute(string[] s, string key)
    {
        if (!mKeyMapper.ContainsKey(key))
            return string.Empty;

        if (!(s.Length > mKeyMapper[key]))
            return string.Empty;

        return s[mKeyMapper[key]];
    }

    /// <summary>
    /// Applies the same field rules as ParseCsv but finds each value by header name, so MakeKeyList
    /// must run first. Unlike ParseCsv, it also fills event targets, the event pouch flag and
    /// usable items.
    /// </summary>
    public bool ParseCsv2(string[] s)
    {
        try
        {
            m_iID = Convert.ToInt32(GetAttribute(s, "Tournament_Index"));

            m_bActive = XMLUtil.ParseBool(GetAttribute(s, "Active"));
            m_bSpecialMembershipTournament = XMLUtil.ParseBool(GetAttribute(s, "VIP_Tournament"));
            m_strName = GetAttribute(s, "TournamentName_Text_KEY");
            m_strDesc = GetAttribute(s, "TournamentGuide_Text_KEY");
            m_bEvent = XMLUtil.ParseBool(GetAttribute(s, "Event"));
            m_strImage1 = GetAttribute(s, "Tournament_Image1");
            m_strImage2 = GetAttribute(s, "Tournament_Image2");
            m_eResetType = gs.Tournament.RESET_TIME_TYPE.NONE;
            XMLUtil.StringToEnum("RESET_TIME_" + GetAttribute(s, "Reset_Time").ToUpper(), ref m_eResetType);

            if ("NONE" == GetAttribute(s, "Clear_Tournament_Index"))
                m_iPreClearTournamentID = -1;
            else
                m_iPreClearTournamentID = Convert.ToInt32(GetAttribute(s, "Clear_Tournament_Index"));

            if (false == XMLUtil.StringToEnum("EVENT_MODE_" + GetAttribute(s, "Event_Mode").ToUpper(), ref m_eEventMode))
            {
                m_eEventMode = EVENTMATCH_EVENT_MODE.EVENT_MODE_NONE;
                LogManager.Instance.LogError("TournamentScript - EVENT_MODE isn't existed : " + GetAttribute(s, "Event_Mode"));
            }

            m_iEventType = Convert.ToInt32(GetAttribute(s, "Event_Type"));

            // Non-numeric entries are skipped, so NONE or a missing column leaves the target list
            // as it was.
            var eventTarget = GetAttribute(s, "Event_Target").Split(',');

            for (int i = 0; i < eventTarget.Length; ++i)
            {
                int tournamentID = 0;

                if (int.TryParse(eventTarget[i], out tournamentID))
                {
                    m_lstEventTarget.Add(tournamentID);
                }
            }

            // Any value other than exactly NONE sets the flag. That includes lowercase "none" and
            // the empty string GetAttribute returns for a missing column.
            m_bEventPouch = GetAttribute(s, "Event_Pouch").Equals("NONE") ? false : true;
            

            m_bUseEventDateCondition = XMLUtil.ParseBool(GetAttribute(s, "Event_Time"));
            if (m_bUseEventDateCondition)
            {
                try
                {
                    m_EventStartDate = Convert.ToDateTime(GetAttribute(s, "Event_S_Time"));
                    m_EventEndDate = Convert.ToDateTime(GetAttribute(s, "Event_E_Time"));
                }
                catch (Exception)
                {
                    LogManager.Instance.LogUnity("Tournament Event Date Parse Error: " + m_iID);

                    m_bUseEventDateCondition = false;
                    m_bEvent = false;
                }
            }


            // This indexes mKeyMapper directly rather than using GetAttribute. A header without
            // any of these three names throws KeyNotFoundException and the parse returns false.
            m_JoinCondition.ParseCsv(s[mKeyMapper["S_Level"]], s[mKeyMapper["E_Level"]], s[mKeyMapper["UserGrade"]]);

            if (!int.TryParse(GetAttribute(s, "Course_Count"), out m_nRandomCourseCount))
            {
                m_nRandomCourseCount = 1;
            }

            string[] s1 = GetAttribute(s, "Course_PresetID").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if(0 < s1.Length)
            {
                m_CoursePreset = Convert.ToInt32(s1[0]);

                m_lstCoursePreset = new List<int>();
                for (int i = 0; i < s1.Length; ++i)
                {
                    int nCoursePreset = 0;
                    if (int.TryParse(s1[i], out nCoursePreset) == false)
                    {
                        continue;
                    }

                    m_lstCoursePreset.Add(nCoursePreset);
                }
            }
            else
            {
                LogManager.Instance.LogError("Tournament Parse PresetError[" + m_iID + "]");
                return false;
            }
            m_kCourse = CCourseData.Instance.GetCourseData(m_CoursePreset);

            m_byHoleCount = Convert.ToByte(GetAttribute(s, "Hole"));

            m_byTee = Convert.ToByte(GetAttribute(s, "Tee"));

            m_startHoleR1 = Convert.ToByte(GetAttribute(s, "Start_Hole_R1"));

            m_eGameType = 0;
            XMLUtil.StringToEnum<gs.Tournament.GAME_TYPE>("GAME_TYPE_" + GetAttribute(s, "Game_Type").ToUpper(), ref m_eGameType);

            m_eGameMode = 0;
            XMLUtil.StringToEnum<eGAME_MODE_>("GAME_MODE_" + GetAttribute(s, "Mode").ToUpper(), ref m_eGameMode);

            m_byJoinMax = Convert.ToByte(GetAttribute(s, "JoinMember"));

            m_eHoleTime = eHOLE_TIME_TYPE.SECRET;
            XMLUtil.StringToEnum<eHOLE_TIME_TYPE>("HOLE_TIME_" + GetAttribute(s, "Time").ToUpper(), ref m_eHoleTime);

            m_bObserve = XMLUtil.ParseBool(GetAttribute(s, "Observer"));

            m_bScoreCardSubmit = XMLUtil.ParseBool(GetAttribute(s, "ScoreCard_Submit"));

            m_bSaveRecord = XMLUtil.ParseBool(GetAttribute(s, "Record"));

            m_strTournamentVipRewardType = GetAttribute(s, "Tournament_Vip_Reward_Type");
            int.TryParse(GetAttribute(s, "Tournament_Vip_Reward_Value"), out m_nTournamentVipRewardValue);

            m_strTournamentRankRewardType = GetAttribute(s, "Tournament_Rank_Reward_Type");
            m_nTournamentRankRewardValue = new int[10];

            for (int i = 1; i <= 10; ++i)
            {
                if (!int.TryParse(GetAttribute(s, string.Format("Tournament_Rank_Reward_{0}_Value", i)), out m_nTournamentRankRewardValue[i - 1]))
                {
                    m_nTournamentRankRewardValue[i - 1] = 0;
                }
            }

            m_byStartHole = new byte[4];
            // Stops at the first NONE in any case, ignoring later rounds. A value that isn't a
            // byte is logged and skipped without counting a round. For example, R1=1, R2=10,
            // R3=NONE gives {1, 10, 0, 0} and 2 rounds.
            for(int i = 0; i < 4; ++i)
            {
                string key = "Start_Hole_R" + (i + 1);
                if ("NONE" == GetAttribute(s, key).ToUpper())
                    break;

                byte hole = 0;
                if(!byte.TryParse(GetAttribute(s, key).ToUpper(), out hole))
                {
                    LogManager.Instance.LogError(string.Format("Start_Hole_R{0} = {1}", i, GetAttribute(s,key).ToUpper() )
                        );
                    continue;
                }

                m_byStartHole[i] = Convert.ToByte(GetAttribute(s, key).ToUpper());
                m_byRoundCount++;
            }

            // AI 
            for (int i = 0; i < 9; i++)
            {
                string key = "AI_" + (i + 1);
                string strAIID = GetAttribute(s, key);
                int nAIID = 0;

                if (string.IsNullOrEmpty(strAIID))
                    break;

                if (!int.TryParse(strAIID, out nAIID))
                    nAIID = i;

                if (strAIID.ToUpper() != "NONE")
                    m_lstAIPlayer.Add(nAIID);
            }

            //토너먼트에서 사용할 보상
            string str = GetAttribute(s, "Tournament_Prize");
            m_kTournamentPrize = DivisionManager.Instance.m_kTournamentManager.GetTournamentPrize(str);

            //라운드 시작 보상 참조
            str = GetAttribute(s, "RoundPrize");
            m_kRoundPrize = DivisionManager.Instance.m_kTournamentManager.GetRoundPrize(str);


            // 디비전 소속
            string[] csDivisionData = GetAttribute(s, "Division").Split(new char[] { ',' });
            // Each division entry is converted twice, once for the 400 check and once for
            // registration. A non-numeric entry throws at the first conversion.
            for (int div = 0; div < csDivisionData.GetLength(0); ++div)
            {
                if( Convert.ToInt32(csDivisionData[ div ]) == 400)
                {
                    // Writes this tournament's ID to the Unity console for each listed division
                    // 400.
                    Debug.Log(m_iID);
                }
                DivisionManager.Instance.AddTournament(Convert.ToInt32(csDivisionData[div]), this);
            }

            // Entries that don't parse as int, including an empty value from a missing column, add
            // nothing.
            string[] useItem = GetAttribute(s, "Use_Item").Split(new char[] { ',' });

            for (int i = 0; i < useItem.Length; ++i)
            {
                int itemID = 0;
                if (int.TryParse(useItem[i], out itemID))
                {
                    m_lstUseItem.Add(itemID);
                }
            }

            m_iStageforWC = 0;
        }
        catch (Exception e)
        {
            LogManager.Instance.LogUnityError("Tournament Exception : " + e);
            return false;
        }
        return true;
    }

    /// <summary>
    /// XmlElement.GetAttribute returns an empty string for a missing attribute, so required numeric
    /// attributes that are absent throw and fail the parse. The join condition is read by passing
    /// the whole element to m_JoinCondition.Parse. Event targets and the pouch flag are not read
    /// here.
    /// </summary>
    public bool Parse(XmlElement kElement)
    {
        try
        {
            // 고유번호 [NUMBER]
            m_iID = Convert.ToInt32(kElement.GetAttribute("Tournament_Index"));

            // 사용유무
            m_bActive = XMLUtil.ParseBool(kElement.GetAttribute("Active"));
            //우수고객 대회
            m_bSpecialMembershipTournament = XMLUtil.ParseBool(kElement.GetAttribute("VIP_Tournament"));

            // 타이틀 이름
            m_strName = kElement.GetAttribute("TournamentName_Text_KEY");

            // 설명 [KEY]
            m_strDesc = kElement.GetAttribute("TournamentGuide_Text_KEY");

            // 이벤트
            m_bEvent = XMLUtil.ParseBool(kElement.GetAttribute("Event"));
            m_strImage1 = kElement.GetAttribute("Tournament_Image1");
            m_strImage2 = kElement.GetAttribute("Tournament_Image2");
            m_eResetType = gs.Tournament.RESET_TIME_TYPE.NONE;
            XMLUtil.StringToEnum<gs.Tournament.RESET_TIME_TYPE>("RESET_TIME_" + kElement.GetAttribute("Reset_Time").ToUpper(), ref m_eResetType);

            if ("NONE" == kElement.GetAttribute("Clear_Tournament_Index"))
                m_iPreClearTournamentID = -1;
            else
                m_iPreClearTournamentID = Convert.ToInt32(kElement.GetAttribute("Clear_Tournament_Index"));

            if(false == XMLUtil.StringToEnum<EVENTMATCH_EVENT_MODE>("EVENT_MODE_" + kElement.GetAttribute("Event_Mode").ToUpper(), ref m_eEventMode))
            {
                m_eEventMode = EVENTMATCH_EVENT_MODE.EVENT_MODE_NONE;
                LogManager.Instance.LogError("TournamentScript - EVENT_MODE isn't existed : " + kElement.GetAttribute("Event_Mode"));
            }
                
            m_iEventType = Convert.ToInt32(kElement.GetAttribute("Event_Type"));

            m_bUseEventDateCondition = XMLUtil.ParseBool(kElement.GetAttribute("Event_Time"));
            if (m_bUseEventDateCondition)
            {
                try
                {
                    m_EventStartDate = Convert.ToDateTime(kElement.GetAttribute("Event_S_Time"));
                    m_EventEndDate = Convert.ToDateTime(kElement.GetAttribute("Event_E_Time"));
                }
                catch (Exception)
                {
                    
                    LogManager.Instance.LogUnity("Tournament Event Date Parse Error: " + m_iID);

                    m_bUseEventDateCondition = false;
                    m_bEvent = false;
                }
            }


            // 참가 제한 조건
            m_JoinCondition.Parse(kElement);

            // 토너먼트 랜덤 코스 
            if (!int.TryParse(kElement.GetAttribute("Course_Count"), out m_nRandomCourseCount))
            {
                m_nRandomCourseCount = 1;
            }

            // 코스 클라이언트[KEY]
            string[] s = kElement.GetAttribute("Course_PresetID").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Only the first preset entry is used. Further entries are ignored, and
            // m_lstCoursePreset is not built.
            if(0 < s.Length)
            {
                m_CoursePreset = Convert.ToInt32(s[0]);
            }
            else
            {
                LogManager.Instance.LogError("Tournament Parse PresetError[" + m_iID + "]");
                return false;
            }

            m_kCourse = CCourseData.Instance.GetCourseData(m_CoursePreset);
            // 홀 수
            m_byHoleCount = Convert.ToByte(kElement.GetAttribute("Hole"));

            // 시작 티
            m_byTee = Convert.ToByte(kElement.GetAttribute("Tee"));

            // 첫 라운드 시작 홀
            m_startHoleR1 = Convert.ToByte(kElement.GetAttribute("Start_Hole_R1"));


            // 우승판정 로직
            m_eGameType = 0;
            XMLUtil.StringToEnum<gs.Tournament.GAME_TYPE>("GAME_TYPE_" + kElement.GetAttribute("Game_Type").ToUpper(), ref m_eGameType);

            // 게임방식
            m_eGameMode = 0;
            XMLUtil.StringToEnum<eGAME_MODE_>("GAME_MODE_" + kElement.GetAttribute("Mode").ToUpper(), ref m_eGameMode);

            // 조당 최대 플레이어 수
            m_byJoinMax = Convert.ToByte(kElement.GetAttribute("JoinMember"));

            m_eHoleTime = eHOLE_TIME_TYPE.SECRET;
            XMLUtil.StringToEnum<eHOLE_TIME_TYPE>("HOLE_TIME_" + kElement.GetAttribute("Time").ToUpper(), ref m_eHoleTime);

            // [예선] 가관전 사용유무
            m_bObserve = XMLUtil.ParseBool(kElement.GetAttribute("Observer"));

            m_bScoreCardSubmit = XMLUtil.ParseBool(kElement.GetAttribute("ScoreCard_Submit"));

            m_bSaveRecord = XMLUtil.ParseBool(kElement.GetAttribute("Record"));


            m_strTournamentVipRewardType = kElement.GetAttribute("Tournament_Vip_Reward_Type");
            int.TryParse(kElement.GetAttribute("Tournament_Vip_Reward_Value"), out m_nTournamentVipRewardValue);

            m_strTournamentRankRewardType = kElement.GetAttribute("Tournament_Rank_Reward_Type");
            m_nTournamentRankRewardValue = new int[10];

            for (int i = 1; i <= 10; ++i)
            {
                if (!int.TryParse(kElement.GetAttribute(string.Format("Tournament_Rank_Reward_{0}_Value", i)), out m_nTournamentRankRewardValue[i - 1]))
                {
                    m_nTournamentRankRewardValue[i - 1] = 0;
                }
            }



            // 라운드별 시작 홀
            m_byStartHole = new byte[4];
            // NONE is matched case-sensitively here. Any other value that isn't a byte makes
            // Convert.ToByte throw and fails the whole parse, rather than being skipped as in
            // ParseCsv2.
            for(int i = 0; i < 4; ++i)
            {
                string key = "Start_Hole_R" + (i + 1);
                if ("NONE" == kElement.GetAttribute(key))
                    break;

                m_byStartHole[i] = Convert.ToByte(kElement.GetAttribute(key));
                m_byRoundCount++;
            }

            // AI 
            for (int i = 0; i < 9; i++)
            {
                string key = "AI_" + (i + 1);
                string strAIID = kElement.GetAttribute(key);
                int nAIID = 0;

                if (string.IsNullOrEmpty(strAIID))
                    break;

                if (!int.TryParse(strAIID, out nAIID))
                    nAIID = i;

                if (strAIID.ToUpper() != "NONE")
                    m_lstAIPlayer.Add(nAIID);
            }

            //토너먼트에서 사용할 보상
            string str = kElement.GetAttribute("Tournament_Prize");
            m_kTournamentPrize = DivisionManager.Instance.m_kTournamentManager.GetTournamentPrize(str);

            //라운드 시작 보상 참조
            str = kElement.GetAttribute("RoundPrize");
            m_kRoundPrize = DivisionManager.Instance.m_kTournamentManager.GetRoundPrize(str);


            // 디비전 소속
            string[] csDivisionData = kElement.GetAttribute("Division").Split(new char[] { ',' });
            for (int div = 0; div < csDivisionData.GetLength(0); ++div)
            {
                if( Convert.ToInt32(csDivisionData[ div ]) == 400)
                {
                    Debug.Log(m_iID);
                }
                DivisionManager.Instance.AddTournament(Convert.ToInt32(csDivisionData[div]), this);
            }

            // Split on an empty attribute yields one empty entry, which TryParse rejects, so the
            // item list gains nothing.
            string[] useItem = kElement.GetAttribute("Use_Item").Split(new char[] { ',' });

            for(int i = 0; i < useItem.Length; ++i)
            {
                int itemID = 0;
                if(int.TryParse(useItem[i], out itemID))
                {
                    m_lstUseItem.Add(itemID);
                }
            }

            m_iStageforWC = 0;
        }
        catch (Exception e)
        {
            LogManager.Instance.LogUnityError("Tournament Exception : " + e);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns -1 when no round prize object is set; otherwise the prize table decides the value
    /// for the given rank. The EXP and CHIP variants below follow the same rule.
    /// </summary>
    public int GetRoundPrize_GP(int nRank)
    {
        if (null == m_kRoundPrize)
            return -1;

        return m_kRoundPrize.GetGpPrize(nRank);
    }

    public int GetRoundPrize_EXP(int nRank)
    {
        if (null == m_kRoundPrize)
            return -1;

        return m_kRoundPrize.GetExpPrize(nRank);
    }

    public int GetRoundPrize_CHIP(int nRank)
    {
        if (null == m_kRoundPrize)
            return -1;

        return m_kRoundPrize.GetChipPrize(nRank);
    }

    /// <summary>
    /// The window is inclusive at both ends, compared by ticks, and any time passes when no window
    /// is used. With start 10:00 and end 12:00, both 10:00 and 12:00 pass, while 12:01 fails.
    /// </summary>
    public bool CheckEventDateCondition(System.DateTime currentTime)
    {
        if (m_bUseEventDateCondition)
        {
            return ( m_EventStartDate.Ticks <= currentTime.Ticks && m_EventEndDate.Ticks >= currentTime.Ticks );
        }
        return true;
    }

    /// <summary>
    /// Before the start, returns currentTime minus start, a negative span: one hour early gives
    /// minus one hour. From the start until just before the end, it returns the time left. At or
    /// after the end, or with no window, it returns zero.
    /// </summary>
    public TimeSpan GetRemainEventTime(System.DateTime currentTime)
    {
        if (m_bUseEventDateCondition)
        {
            if(m_EventStartDate.Ticks > currentTime.Ticks)
            {
                return ( currentTime - m_EventStartDate );
            }
            else
            if(m_EventEndDate.Ticks > currentTime.Ticks)
            {
                return ( m_EventEndDate - currentTime );
            }
        }

        return new TimeSpan(0);
    }
}

/// <summary>
/// Settings for a match built from constructor arguments rather than table rows. The full
/// constructor leaves m_startHoleR1, m_lstCoursePreset and m_kCourse at their defaults and
/// m_nRandomCourseCount at 1.
/// </summary>
public class Tournament_Made
{
    public byte m_byRoundCount;
    public byte m_byTee;
    public byte m_byHoleCount;
    public byte m_startHoleR1;
    public gs.Tournament.GAME_TYPE m_eGameType;
    public eGAME_MODE_ m_eGameMode;
    public byte m_byJoinMax;
    public int m_CoursePreset;
    public List<int> m_lstCoursePreset;
    public bool m_bObserve;
    public bool m_bPublish;
    public CCourseDataEntity m_kCourse;
    public bool m_bEventNoItem;
    public bool m_bEventNoSkill;
    public eFRIENDLY_DISTANCE m_iDistanceLimitIndex;
    public float m_fDistanceMin;
    public float m_fDistanceMax;
    public int m_nRandomCourseCount = 1;

    private static Dictionary<string, int> mKeyMapper = new Dictionary<string, int>();

    public Tournament_Made(){}

    /// <summary>
    /// Copies each argument into the matching field one to one, with no checks on range or
    /// consistency, such as distanceMin exceeding distanceMax.
    /// </summary>
    public Tournament_Made( byte roundCnt
                          , byte byTee
                          , byte byHoleCount
                          , gs.Tournament.GAME_TYPE eGameType
                          , eGAME_MODE_ eGameMode
                          , byte byJoinMax
                          , int CoursePreset
                          , bool NoItem
                          , bool NoSkill
                          , float distanceMin
                          , float distanceMax
                          , eFRIENDLY_DISTANCE distanceLimitIndex
                          , bool Observe
                          , bool Publish )
    {
        m_byRoundCount = roundCnt;
        m_byTee = byTee;
        m_byHoleCount = byHoleCount;
        m_eGameType = eGameType;
        m_eGameMode = eGameMode;
        m_byJoinMax = byJoinMax;
        m_CoursePreset = CoursePreset;
        m_bObserve = Observe;
        m_bPublish = Publish;

        m_bEventNoItem = NoItem;
        m_bEventNoSkill = NoSkill;

        m_fDistanceMax = distanceMax;
        m_fDistanceMin = distanceMin;

        m_iDistanceLimitIndex = distanceLimitIndex;
    }
}

/// <summary>
/// Adds host type, play type and a tournament ID to the base settings. Its full constructor fixes
/// the base distance range at 0 to 0, the limit at eFRIENDLY_DISTANCE_30, observation off and
/// publishing on.
/// </summary>
public class CustomTournament_Made : Tournament_Made
{
    public gs.CUSTOMCONPETITION_HOST_TYPE m_eHostType;
    public gs.PLAY_TYPE m_ePlayType;
    public int m_tournamentID;
    public CustomTournament_Made(){}
    public CustomTournament_Made(byte roundCnt
                                , byte byTee
                                , byte byHoleCount
                                , gs.CUSTOMCONPETITION_HOST_TYPE hostType
                                , gs.Tournament.GAME_TYPE eGameType
                                , eGAME_MODE_ eGameMode
                                , gs.PLAY_TYPE playtype
                                , int tournamentID
                                , byte byJoinMax
                                , int CoursePreset
                                , bool NoItem
                                , bool NoSkill)
        : base(roundCnt, byTee, byHoleCount, eGameType, eGameMode, byJoinMax, CoursePreset, NoItem, NoSkill, 0.0f, 0.0f, eFRIENDLY_DISTANCE.eFRIENDLY_DISTANCE_30, false, true)
    {
        m_eHostType = hostType;
        m_ePlayType = playtype;
        m_tournamentID = tournamentID;
    }
}

/// <summary>
/// Pairs a tournament index with a waiting count. The index is a ushort, so it holds values from 0
/// to 65535, unlike the int IDs in Tournament.
/// </summary>
public class sRoomList
{
    public ushort m_TournamentIndex;
    public int m_nwaitCount;
    public sRoomList() { }
}
