using UnityEngine;

using System.Collections.Generic;
using System;
using System.Xml;
using System.Globalization;
using gs;
using NetMessage;

using Ionic.Zlib;
using Ionic.Zip;
using DG.Tweening;
using UnityEngine.Networking;
using System.Net.Mail;
using UnityEngine.SceneManagement;

#if UNITY_EDITOR
using UnityEditor;
using MATH = gs.CMath;
using Debug = UnityEngine.Debug;
using CONST = gs.CConst;
using CHAGE_STATE = gs.CONST.CHAGE_STATE;
using AB_FAIRWAY = gs.CONST.FAIRWAY;
#endif

public class QuestCompleteData
{
    public int QuestID;
    public int CompleteStar;
    public eCHAR_GRADE grade = eCHAR_GRADE.CHAR_GRADE_NONE;

    public bool Parse(XmlElement element)
    {
        try
        {
            string str = element.GetAttribute("Quest_Index");
            this.QuestID = Convert.ToInt32(str);

            str = element.GetAttribute("GRADE");
            this.grade = Constants.GetStrToGrade(str);

            str = element.GetAttribute("Complete_Star_Count");
            this.CompleteStar = Convert.ToInt32(str);
        }
        catch (Exception e)
        {
            LogManager.Instance.LogUnity("QuestCompleteData Load error" + e);
            return false;
        }
        return true;   
    }
}

public class QuestData
{
    public enum eQUEST_TYPE
    {
        QUEST_TYPE_RANK = 0   //Rank 예상
        , QUEST_TYPE_SCORE    //타수
        , QUEST_TYPE_HOLEOUT  //지정된 스코어 이하로 홀아웃
        , QUEST_TYPE_SKILL    //스킬 사용 유무
        , QUEST_TYPE_NEARPIN  //50cm 이내 SetDown
        , QUEST_TYPE_PARON    //온그린
        , QUEST_TYPE_FAIRWAY  //페어웨이
        , QUEST_TYPE_TOTAL_SCORE //총타수
        , QUEST_TYPE_TOTAL_HOLEOUT  //특정 타수 이하로 홀아웃
        , QUEST_TYPE_SHOTZONE  // 특정존으로 샷
        , QUEST_TYPE_BARGAUGE  // 바 게이지 맞추기
        , QUEST_TYPE_CONTINUE_HOLEOUT  // 지정된 타수이하로 홀아웃 한홀에 서로다른 캐릭터 사용 필터링 추가
        , QUEST_TYPE_ITEM_EQUIP_CHECK
        , QUEST_TYPE_ITEM_TYPE_EQUIP_CHECK
        , QUEST_TYPE_ITEM_USE_CHECK
        , QUEST_TYPE_ONFAIRWAY_COUNT
        , QUEST_TYPE_PUTTING_DISTANCE // 지정된 거리의 퍼팅 홀컵에 넣기
        , QUEST_TYPE_SHOT_DROPPOINT // 지정된 위치에 샷 드롭
        , QUEST_TYPE_APPROACH_SHOT // 접근사
    }
    public enum eTutorialType
    {
        NORMAL
        ,TUTORIAL
        ,MAX

        // a quest the tutorial skips: a normal one
        ,SKIP = NORMAL
    }

    // The quests of a tournament asked for by round: all rounds, or the weekly (first round) ones
    public enum eQuestType
    {
        QUESET_ALL
        ,QUESET_WEEK
    }

    public int mIndex;
    public bool mActive;
    public int mTournamentIdx;

    public int _preQuest;
    public string _questTextKey;
    public int _starCount;
    public eQUEST_TYPE _questType;
    public int _round;
    public int _hole;
    private const int MAX_VALUE = 2;
    public object[] _value = new object[MAX_VALUE];
    public int _count;
    public int _wcStage;
    public int _wcStageidx;
    public int _wcGrade;

    public int[]            _rewardValue = new int[3];
    public gs.eREWARD_TYPE    _rewardType;
    public int                _rewardCount;

    public bool _bReset;

    public int _charType;

    public int _clearQuest;
    public bool _clearQuestConfirm;

    public QuestTypeBase _questProgress;
    public int _viewClear;
    public bool _clearAni;

    public eTutorialType m_TutorialType = eTutorialType.NORMAL;
    public bool RewardNotice = false;

    public void ResetQuestClear()
    {
        if (_bReset == false)
            return;

        _clearQuest = 0;
        _clearQuestConfirm = false;
        _viewClear = 0;
        _clearAni = false;
    }

    private static  Dictionary<string, int> mKeyMapper = new Dictionary<string, int>();

    public static void MakeKeyList(string keylist)
    {
        mKeyMapper.Clear();
        string[] keys = keylist.Split(';');
        for (int i = 0; i < keys.Length;i++)
        {
            string t1 = keys[i].Substring(1);
            mKeyMapper.Add(t1, i);
        }
    }

    private string GetAttribute(string[] s, string key)
    {
        if (mKeyMapper.ContainsKey(key) == false)
            return string.Empty;
        if (s.Length <= mKeyMapper[key])
            return string.Empty;
        return s[mKeyMapper[key]];
    }

    public void ParseCsv2(string[] s)
    {
        mIndex = int.Parse(GetAttribute(s, "Quest_Index"));

        string mType = GetAttribute(s, "Quest_Type");
        if (mType.ToUpper().Equals("TUTORIAL"))
        {
            m_TutorialType = eTutorialType.TUTORIAL;
        }
        else if (mType.ToUpper().Equals("NORMAL"))
        {
            m_TutorialType = eTutorialType.NORMAL;
        }

        mActive = XMLUtil.ParseBool(GetAttribute(s, "Active"));
        int resetInt = int.Parse(GetAttribute(s, "Time"));
        _bReset = (resetInt == 0) ? false : true; 
        mTournamentIdx = int.Parse(GetAttribute(s, "Tournament_Index"));


        _preQuest = int.Parse(GetAttribute(s, "Clear_Quest"));
        _questTextKey = GetAttribute(s, "Quest_KEY");
        _starCount = int.Parse(GetAttribute(s, "Star_Count"));
        _round = int.Parse(GetAttribute(s, "Round"));
        if (!int.TryParse(GetAttribute(s, "Stage"), out _wcStage))
        {
            _wcStage = 0;
        }
        if (!int.TryParse(GetAttribute(s, "Stage_Index"), out _wcStageidx))
        {
            _wcStageidx = 0;
        }        
        if (!int.TryParse(GetAttribute(s, "WorldGrade"), out this._wcGrade))
        {
            _wcGrade = 0;
        }
        _hole = int.Parse(GetAttribute(s, "Hole"));
        string[] strValues= new string [2];
		for (int i = 0; i < _value.Length; i++)
        {     
            strValues[i] = GetAttribute(s, string.Format("Value_{0}", i));
        }
        string Type = GetAttribute(s, "Type");
        _count = int.Parse(GetAttribute(s, "Count"));
        SetQuestType(strValues, Type);


        string rewardType = GetAttribute(s, "Reward_Type");
        if (rewardType.ToUpper().Equals("EXP"))
        {
            this._rewardType = eREWARD_TYPE.REWARD_TYPE_EXP;
        }
        else if (rewardType.ToUpper().Equals("ITEM"))
        {
            this._rewardType = eREWARD_TYPE.REWARD_TYPE_ITEM;
        }
        else if (rewardType.ToUpper().Equals("GRADE"))
        {
            this._rewardType = eREWARD_TYPE.REWARD_TYPE_GRADE;
        }
        else if (rewardType.ToUpper().Equals("CHIP"))
        {
            this._rewardType = eREWARD_TYPE.REWARD_TYPE_CHIP;
        }
        else if (rewardType.ToUpper().Equals("GP"))
        {
            this._rewardType = eREWARD_TYPE.REWARD_TYPE_GP;
        }
        else if (rewardType.ToUpper().Equals("HEART"))
        {
            this._rewardType = eREWARD_TYPE.REWARD_TYPE_USE_HEART;
        }
        else if (rewardType.ToUpper().Equals("SP"))
        {
            this._rewardType = eREWARD_TYPE.REWARD_TYPE_USE_SP;
        }
        else if (rewardType.ToUpper().Equals("SKILL"))
        {
            this._rewardType = eREWARD_TYPE.REWARD_TYPE_SKILL;
        }
        else if (rewardType.ToUpper().Equals("FASHIONSHOPID"))
        {
            this._rewardType = eREWARD_TYPE.REWARD_TYPE_FASHION;
        }
        else if (rewardType.ToUpper().Equals("PACKAGE"))
        {
            this._rewardType = eREWARD_TYPE.REWARD_TYPE_PACKAGE;
        }

        string rewardValue = GetAttribute(s, "Reward_Value");
        string[] rewardArray = rewardValue.Split(',');

        for (int i = 0; i < 3; ++i)
        {
            if (rewardArray.Length == 1)
                _rewardValue[i] = int.Parse(rewardArray[0]);
            else
                _rewardValue[i] = int.Parse(rewardArray[i]);        
        }

        _rewardCount =  int.Parse(GetAttribute(s, "Reward_Count"));
        //CHARACTER_TYPE
        string charType = GetAttribute(s, "Character_Type");
        if (charType == "Eve")
        {
            _charType = 1;
        }
        else if (charType == "David")
        {
            _charType = 2;
        }
        else if (charType == "Chloe")
        {
            _charType = 3;
        }
        else
        {
            _charType = 0;
        }

        string rewardNotice = GetAttribute(s, "Reward_Notice");
        if (!string.IsNullOrEmpty(rewardNotice))
        {
            RewardNotice = XMLUtil.ParseBool(rewardNotice);
        }
    }

    private void SetQuestType( string[] strValues, string strQuestType)
    {
        if (strQuestType.ToUpper().Equals("RANK"))
        {
            for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_RANK;
            _questProgress = new QuestTypeRank((int)_value[0], _round, _count);
        }
        else if(strQuestType.ToUpper().Equals("SCORE"))
        {
			for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_SCORE;
            _questProgress = new QuestTypeScore((int)_value[0], _round, _count);
        }
        else if (strQuestType.ToUpper().Equals("HOLEOUT"))
        {
			for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_HOLEOUT;
            _questProgress = new QuestTypeHoleOut((int)_value[0], _round, _count);
        }
        else if (strQuestType.ToUpper().Equals("SKILL"))
        {
			for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_SKILL;
            _questProgress = new QuestTypeSkill((int)_value[0], _round, _count);
        }
        else if (strQuestType.ToUpper().Equals("NEARPIN"))
        {
			for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_NEARPIN;
            _questProgress = new QuestTypeNearPin((int)_value[0], _round, _count);
        }
        else if (strQuestType.ToUpper().Equals("PARON"))
        {
			for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_PARON;
            _questProgress = new QuestTypeParOn((int)_value[0], _round, _count);
        }
        else if (strQuestType.ToUpper().Equals("ONFAIRWAY"))
        {
			for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_FAIRWAY;
            _questProgress = new QuestTypeFairway((int)_value[0], _round, _count);
        }

        else if (strQuestType.ToUpper().Equals("TOTALSCORE"))
        {
			for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_TOTAL_SCORE;
            _questProgress = new QuestTypeTotalScore((int)_value[0], _round, _count);    
        }
        else if (strQuestType.ToUpper().Equals("TOTALHOLEOUT"))
        {
			for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_TOTAL_HOLEOUT;
            _questProgress = new QUestTypeTotalHoleout((int)_value[0], _round, _count);
        }
        else if (strQuestType.ToUpper().Equals("SHOT"))
        {
			for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_SHOTZONE;
            _questProgress = new QuestTypeShotZone((int)_value[0], _round, _count);
        }
        else if (strQuestType.ToUpper().Equals("BARGAUGE"))
        {
			for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_BARGAUGE;
            _questProgress = new QuestTypeBarGauge((int)_value[0], _round, _count);
        }
        else if (strQuestType.ToUpper().Equals("CONTINUE_HOLEOUT"))
        {
			for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_CONTINUE_HOLEOUT;
            _questProgress = new QuestTypeContinueHoleOut((int)_value[0], _round, _count);
        }
        else if (strQuestType.ToUpper().Equals("ITEM_EQUIP"))
        {
            for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_ITEM_EQUIP_CHECK;
            _questProgress = new QuestTypeItemEquipCheck((int)_value[0], _round, _count);
        }
        else if (strQuestType.ToUpper().Equals("EQUIP_CHECK"))
        {
            for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_ITEM_TYPE_EQUIP_CHECK;
            _questProgress = new QuestTypeItemTypeEquipCheck((int)_value[0], _round, _count);
        }
        else if (strQuestType.ToUpper().Equals("ITEM_USE"))
        {
            for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_ITEM_USE_CHECK;
            _questProgress = new QuestTypeUseItemCheck((int)_value[0], _round, _count);
        }
        else if (strQuestType.ToUpper().Equals("ONFAIRWAY_COUNT"))
        {
            for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_ONFAIRWAY_COUNT;
            _questProgress = new QuestTypeOnfairwayCount((int)_value[0], _round, _count);
        }

        else if (strQuestType.ToUpper().Equals("PUTTING_DISTANCE"))
        {
            for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = int.Parse(strValues[i]); }
            _questType = eQUEST_TYPE.QUEST_TYPE_PUTTING_DISTANCE;
            _questProgress = new QuestTypePuttingDistance((int)_value[0], _round, _count);
        }
        else if (strQuestType.ToUpper().Equals("SHOT_DROPPOINT"))
        {
            _questType = eQUEST_TYPE.QUEST_TYPE_SHOT_DROPPOINT;
            List<QuestTypeShotDropPoint.DropData> dropInfo = new List<QuestTypeShotDropPoint.DropData>();
            for (int i = 0; i < strValues.Length; i++)
            {
                string[] arrValues = strValues[i].Split(',');
                if (arrValues.Length >= 4)
                {
                    QuestTypeShotDropPoint.DropData dropData = new QuestTypeShotDropPoint.DropData();
                    dropData.DropPoint = new Vector3(float.Parse(arrValues[0], CultureInfo.InvariantCulture), float.Parse(arrValues[1], CultureInfo.InvariantCulture), float.Parse(arrValues[2], CultureInfo.InvariantCulture));
                    dropData.Radius = float.Parse(arrValues[3], CultureInfo.InvariantCulture);

                    dropInfo.Add(dropData);
                }
            }
            
            _questProgress = new QuestTypeShotDropPoint(dropInfo, _round, _count);
        }
        else if (strQuestType.ToUpper().Equals("APPROACH_SHOT"))
        {
            _questType = eQUEST_TYPE.QUEST_TYPE_APPROACH_SHOT;
            for (int i = 0; i < _value.Length; i++) { if (string.IsNullOrEmpty(strValues[i])) break; _value[i] = float.Parse(strValues[i], CultureInfo.InvariantCulture); }
            _questProgress = new QuestTypeApproachShot((float)_value[0], _round, _count);
        }

        if (_questProgress != null)
        {
            _questProgress.TutorialType = m_TutorialType;
        }
    }

}
