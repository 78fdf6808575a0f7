/*
 * Parse fills a trial from one XML element in a single pass. It reads the grade first and rejects
 * the row when the grade maps to CHAR_GRADE_MAX. Then it reads three per-round attribute sets
 * suffixed _Round1 to _Round3, then the two all-play rewards. Last, it derives the grade bands
 * from two rank thresholds. Any exception inside is logged and turned into a false result. Parse
 * leaves the ranking fields alone; they start empty.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using gs;
using NetMessage;

/// <summary>
/// The weekly trial of one grade: its rounds' fee kinds, tour-point tables and first-play
/// rewards, the reward for playing every round, the grade bands (up, stay, down) and the trial
/// ranking built from the rounds.
/// </summary>
public class TourTrial
{
    /// <summary>
    /// Sizes the three per-round arrays and bounds the loop in Parse that fills them.
    /// </summary>
    public const int Max_Round = 3;               // rounds of a trial week
    /// <summary>
    /// Also the last rank of the down band, and of the stay band when no down rank is given.
    /// </summary>
    public const int TOTAL_ENROLL_COUNT = 20;     // players of a trial, the player included

    public class RoundReward
    {
        /// <summary>
        /// REWARD_TYPE_MAX means the round gives no first-play reward.
        /// </summary>
        public TOUR_REWARD_TYPE m_nRoundFirstPlayRewardType = TOUR_REWARD_TYPE.REWARD_TYPE_MAX;
        public int m_nRoundFirstPlayRewardValue;
        public int m_nRoundFirstPlayRewardCount;
    }

    public eCHAR_GRADE m_eGrade = eCHAR_GRADE.CHAR_GRADE_NONE;
    public string m_strTrialNameKey = string.Empty;
    public int m_iRewardType;
    public List<TourReward> m_lstReward = new List<TourReward>();
    public List<TourGradeResult> m_lstGradeResult = new List<TourGradeResult>();

    /// <summary>
    /// Indexed by round, 0 for the first round; a missing attribute gives type 0.
    /// </summary>
    public int[] m_lstTPRewardType = new int[Max_Round];
    public int[] m_listFeeType = new int[Max_Round];
    /// <summary>
    /// The slots are null until Parse puts a new RoundReward in each of the three.
    /// </summary>
    public RoundReward[] m_ArrayTourTrialReward = new RoundReward[Max_Round];

    public TOUR_REWARD_TYPE m_eRewardAllPlayType = TOUR_REWARD_TYPE.REWARD_TYPE_MAX;
    public int m_iRewardAllPlayValue;
    public int m_iRewardAllPlayCount;
    public TOUR_REWARD_TYPE m_eRewardAllPlayType2 = TOUR_REWARD_TYPE.REWARD_TYPE_MAX;
    public int m_iRewardAllPlayValue2;
    public int m_iRewardAllPlayCount2;

    public Dictionary<long, TourTrialRank> m_dicTrialRank = new Dictionary<long, TourTrialRank>();
    public List<TourTrialRank> m_lstTrialRank = new List<TourTrialRank>();
    public TourTrialRank m_kMyRank = null;

    public bool Parse(XmlElement kElement)
    {
        try
        {
            m_eGrade = Constants.GetStrToGrade(kElement.GetAttribute("stGrade"));
            if (m_eGrade == eCHAR_GRADE.CHAR_GRADE_MAX)
                return false;

            m_strTrialNameKey = kElement.GetAttribute("stTrialName_KEY");
            int.TryParse(kElement.GetAttribute("nTrialReward_Type"), out m_iRewardType);

            for (int i = 0; i < Max_Round; ++i)
            {
                // For i = 0, the names read are nTourPoint_Type_Round1, nFee_Type_Round1 and so
                // on.
                string strRound = "_Round" + (i + 1);
                int.TryParse(kElement.GetAttribute("nTourPoint_Type" + strRound), out m_lstTPRewardType[i]);
                int.TryParse(kElement.GetAttribute("nFee_Type" + strRound), out m_listFeeType[i]);

                RoundReward kReward = new RoundReward();
                kReward.m_nRoundFirstPlayRewardType = TourReward.ParseRewardType(kElement.GetAttribute("stFirstPlay_Type" + strRound));
                int.TryParse(kElement.GetAttribute("nFirstPlay_Value" + strRound), out kReward.m_nRoundFirstPlayRewardValue);
                int.TryParse(kElement.GetAttribute("nFirstPlay_Count" + strRound), out kReward.m_nRoundFirstPlayRewardCount);
                m_ArrayTourTrialReward[i] = kReward;
            }

            m_eRewardAllPlayType = TourReward.ParseRewardType(kElement.GetAttribute("stAllPlay1_Type"));
            int.TryParse(kElement.GetAttribute("nAllPlay1_Value"), out m_iRewardAllPlayValue);
            int.TryParse(kElement.GetAttribute("nAllPlay1_Count"), out m_iRewardAllPlayCount);
            m_eRewardAllPlayType2 = TourReward.ParseRewardType(kElement.GetAttribute("stAllPlay2_Type"));
            int.TryParse(kElement.GetAttribute("nAllPlay2_Value"), out m_iRewardAllPlayValue2);
            int.TryParse(kElement.GetAttribute("nAllPlay2_Count"), out m_iRewardAllPlayCount2);

            // Ranks 1..up go up a grade, down..last go down, the ranks between stay; 0 = no band.
            int iUp = 0;
            int iDown = 0;
            int.TryParse(kElement.GetAttribute("nGradeUp_Rank"), out iUp);
            int.TryParse(kElement.GetAttribute("nGradeDown_Rank"), out iDown);
            // With iUp 3 and iDown 16, the bands are up 1..3, stay 4..15 and down 16..20. With
            // iDown 0, stay runs to 20 and there is no down band. With both at 0, the only band is
            // stay 1..20.
            int iStayMax = (iDown > 0) ? iDown - 1 : TOTAL_ENROLL_COUNT;
            // Clearing makes a second Parse replace the bands instead of appending to them.
            m_lstGradeResult.Clear();
            if (iUp > 0)
                m_lstGradeResult.Add(new TourGradeResult(TOUR_GRADE_RESULT.GRADE_RESULT_UP, 1, iUp));
            // When the thresholds meet, e.g. iUp 5 and iDown 6, iStayMax is 5, which is not above
            // 5, so no stay band is added.
            if (iStayMax > iUp)
                m_lstGradeResult.Add(new TourGradeResult(TOUR_GRADE_RESULT.GRADE_RESULT_STAY, iUp + 1, iStayMax));
            if (iDown > 0)
                m_lstGradeResult.Add(new TourGradeResult(TOUR_GRADE_RESULT.GRADE_RESULT_DOWN, iDown, TOTAL_ENROLL_COUNT));
        }
        catch (Exception e)
        {
            // Fields set before the exception keep their values, even though the row is reported
            // as failed.
            LogManager.Instance.LogUnityError("TourTrial Exception : " + e);
            return false;
        }
        return true;
    }
}
