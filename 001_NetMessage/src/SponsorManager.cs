/*
 * Loads the sponsor tables from one XML document into key-sorted lookups, and answers grade, name
 * and condition queries from them for the sponsor screens. Parse builds a BaseInfo, SponsorInfo,
 * SponsorGradeInfo, UserGradeInfo or ContractInfo for each matching element. Each nested type
 * reads its own attributes and reports failure through its bool result; only successful results
 * are stored, and the first entry per key wins. mSponsorList is not filled by Parse:
 * resetSponsorList clears it, and GetAllSponsorConditionCreditCount and the list rows read it. The
 * public popup fields hold the sponsor popups that are open, so the list board's back-key handler
 * can close them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using NetMessage;

public class SponsorManager : Singleton<SponsorManager>
{
    NetMessage.sGAME_ANS_SPONSOR2_INFO mInfo = null;
    NetMessage.sGAME_ANS_SPONSOR2_CONTRACT mContractInfo = null;
    NetMessage.sGAME_ANS_SPONSOR2_END mEndInfo = null;

    
    //스폰서스크립트 결과 팝업
    public UI_SponsorInfoBG mSponsorInfoBG = null; // GUI Background
    /// <summary>
    /// Set and cleared by the contract popup; the list board's back-key handler checks it second,
    /// after mSponsorInfoBG.
    /// </summary>
    public UI_SponsorContractBG mSponsorContractBG = null;

    /// <summary>
    /// The back-key handler closes this popup and also sends the UI_SPONSOR_LIST event, while the
    /// cancel-result popup below is only closed.
    /// </summary>
    public UI_SponsorResultBG mSponsorResultBG = null;
    public UI_SponsorCancelResultBG mSponsorCancelResultBG = null;

    public int mCurMissionID;
    public byte mSponsorState = 0;

    public SPONSOR2_LIST mCurInfo;
    public SPONSOR2_INFO mCurContractInfo;

    // Data & Access
    // - Sponsor Base Info
    public SortedDictionary<int, BaseInfo> mDicBaseInfo = new SortedDictionary<int, BaseInfo>();
   
   
    /// <summary>
    /// Global sponsor settings from one SponsorBase element. Parse stores it under the fixed key 1,
    /// so only one instance is ever kept.
    /// </summary>
    public class BaseInfo
    {
        // Attribute
        public bool mActive;

        public int  mSponsorCycle;

        // Method
        public bool Parse(XmlElement kElement)
        {
            // A missing attribute comes back from GetAttribute as an empty string, which the
            // Convert calls reject with a FormatException, so a missing or malformed field lands
            // in the catch and the entry is dropped.
            try
            {
                mActive = System.Convert.ToBoolean(kElement.GetAttribute("Active").ToString());
                mSponsorCycle = System.Convert.ToInt32(kElement.GetAttribute("Sponsor_Cycle").ToString());
            }
            catch (System.Exception)
            {
                // The message box is constructed only for its side effect; the local variable is
                // not read afterwards.
                UI_MessageBoxOK kPopup = new UI_MessageBoxOK("Sponsorscript BaseInfo Parsing error", ConstEHeader.EHTYPE.UI_MESSAGEBOX);

                return false;
            }
            
            return true;
        }
    }

    /// <summary>
    /// One sponsor's display data and entry requirements: a player grade range
    /// (RankFirst..RankLast) and a minimum number (CreditCount) of held sponsors at or above
    /// CreditGrade.
    /// </summary>
    public class SponsorInfo
    {
        public bool mActive;

        public int mInfoIndex;
        public int mInfoSort;
        public int mInfoConditionRankFirst;
        public int mInfoConditionRankLast;
        public int mInfoConditionCreditCount;
        public int mInfoConditionCreditGrade;
        
        public string mInfoTitleKey;
        public string mInfoSponsorIcon;

        public string mInfoConditionRankKey;
        public string mInfoConditionCreditKey;

        public bool Parse(XmlElement kElement)
        {
            try
            {
                mActive = System.Convert.ToBoolean(kElement.GetAttribute("Active").ToString());
                // An inactive row returns false before the other fields are read, so Parse treats
                // it like a parse failure and never stores it.
                if (!mActive)
                    return false;

                mInfoIndex = System.Convert.ToInt32(kElement.GetAttribute("Index").ToString());
                mInfoSort = System.Convert.ToInt32(kElement.GetAttribute("Sort").ToString());
                mInfoConditionRankFirst = System.Convert.ToInt32(kElement.GetAttribute("Sponsor_Condition_Rank_First").ToString());
                mInfoConditionRankLast = System.Convert.ToInt32(kElement.GetAttribute("Sponsor_Condition_Rank_Last").ToString());
                mInfoConditionCreditCount = System.Convert.ToInt32(kElement.GetAttribute("Sponsor_Condition_Credit_Count").ToString());
                mInfoConditionCreditGrade = System.Convert.ToInt32(kElement.GetAttribute("Sponsor_Condition_Credit_Grade").ToString());

                // String attributes cannot throw here; a missing one simply becomes an empty
                // string.
                mInfoTitleKey = kElement.GetAttribute("Sponsor_Title_KEY").ToString();
                mInfoSponsorIcon = kElement.GetAttribute("Sponsor_Icon").ToString();

                mInfoConditionRankKey = kElement.GetAttribute("Sponsor_Condition_Rank_KEY").ToString();
                mInfoConditionCreditKey = kElement.GetAttribute("Sponsor_Condition_Credit_KEY").ToString();
            }
            catch (System.Exception)
            {
                UI_MessageBoxOK kPopup = new UI_MessageBoxOK("Sponsorscript SponsorInfo Parsing error", ConstEHeader.EHTYPE.UI_MESSAGEBOX);

                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Maps a numeric sponsor grade (the Index) to its display letter and to the need-condition
    /// value that GetNeedSponsorCondition returns.
    /// </summary>
    public class SponsorGradeInfo
    {
        public int mInfoIndex;
        
        public string mInfoGrade;

        public int  mInfoNeedCondition;

        public bool Parse(XmlElement kElement)
        {
            try
            {
                mInfoIndex = System.Convert.ToInt32(kElement.GetAttribute("Index").ToString());

                mInfoGrade = kElement.GetAttribute("Grade").ToString();

                // Only this integer can fail here; Grade is kept as raw text.
                mInfoNeedCondition = System.Convert.ToInt32(kElement.GetAttribute("Need_Condition").ToString());
            }
            catch (System.Exception)
            {
                UI_MessageBoxOK kPopup = new UI_MessageBoxOK("Sponsorscript GradeInfo Parsing error", ConstEHeader.EHTYPE.UI_MESSAGEBOX);

                return false;
            }

            return true;
        }
    }
    /// <summary>
    /// Maps a player grade index to a localization key that getUserGrade resolves.
    /// </summary>
    public class UserGradeInfo
    {
        public int mInfoIndex;

        public string mInfoGrade;


        public bool Parse(XmlElement kElement)
        {
            try
            {
                mInfoIndex = System.Convert.ToInt32(kElement.GetAttribute("Index").ToString());

                mInfoGrade = kElement.GetAttribute("Grade").ToString();

            }
            catch (System.Exception)
            {
                UI_MessageBoxOK kPopup = new UI_MessageBoxOK("Sponsorscript GradeInfo Parsing error", ConstEHeader.EHTYPE.UI_MESSAGEBOX);

                return false;
            }

            return true;
        }
    }

    // - Sponsor Missions
    public class ContractInfo
    {
        // Index, Contract
        public bool mActive;

        public int mInfoIndex;
        public int mInfoSort;
        public int mInfoSponsorIndex;
        public int mInfoContractGrade;
        public int mInfoContractNumber;
        public int mInfoContractCount;
        public int mInfoRewardCount;
        public int mInfoSuccessCondition;
        public int mInfoFailCondition;
        public int mInfoContractConditionRankFirst;
        public int mInfoContractConditionRankLast;
        public int mInfoContractConditionCreditFirst;
        public int mInfoContractConditionCreditLast;

        public float mInfoContractGradeRatio;

        public string mInfoContractCategory;        
        public string mInfoContractType;
        public string mInfoContractTextKEY;
        public string mInfoContractCountKEY;
        public string mInfoRewardType;
        public string mInfoRewardValue;


        public string mInfoContractConditionRankKEY;
        public string mInfoContractConditionCreditKEY;

        public bool Parse(XmlElement kElement)
        {
            try
            {
                // As in SponsorInfo, an inactive contract returns false here and is skipped by
                // Parse.
                mActive = System.Convert.ToBoolean(kElement.GetAttribute("Active").ToString());
                if (!mActive)
                    return false;

                mInfoIndex = System.Convert.ToInt32(kElement.GetAttribute("Index").ToString());
                mInfoSort = System.Convert.ToInt32(kElement.GetAttribute("Sort").ToString());
                mInfoSponsorIndex = System.Convert.ToInt32(kElement.GetAttribute("Sponsor_Index").ToString());
                mInfoContractGrade = System.Convert.ToInt32(kElement.GetAttribute("Contract_Grade").ToString());
                mInfoContractNumber = System.Convert.ToInt32(kElement.GetAttribute("Contract_Number").ToString());
                // The ratio is parsed with the invariant culture, so "0.5" reads the same on every
                // device locale; the integer fields use the current culture.
                mInfoContractGradeRatio = (float)System.Convert.ToDouble(kElement.GetAttribute("Contract_Grade_Ratio").ToString(), System.Globalization.CultureInfo.InvariantCulture);
                mInfoContractCategory = kElement.GetAttribute("Contract_Category").ToString();
                mInfoContractType = kElement.GetAttribute("Contract_Type").ToString();
                mInfoContractCount = System.Convert.ToInt32(kElement.GetAttribute("Contract_Count").ToString());
                mInfoContractTextKEY = kElement.GetAttribute("Contract_Text_KEY").ToString();
                mInfoContractCountKEY = kElement.GetAttribute("Contract_Count_KEY").ToString();
                mInfoRewardType = kElement.GetAttribute("Reward_Type").ToString();
                mInfoRewardValue = kElement.GetAttribute("Reward_Value").ToString();
                mInfoRewardCount = System.Convert.ToInt32(kElement.GetAttribute("Reward_Count").ToString());
                mInfoSuccessCondition = System.Convert.ToInt32(kElement.GetAttribute("Success_Condition").ToString());
                mInfoFailCondition = System.Convert.ToInt32(kElement.GetAttribute("Fail_Condition").ToString());
                mInfoContractConditionRankFirst = System.Convert.ToInt32(kElement.GetAttribute("Contract_Condition_Rank_First").ToString());
                mInfoContractConditionRankLast = System.Convert.ToInt32(kElement.GetAttribute("Contract_Condition_Rank_Last").ToString());
                mInfoContractConditionCreditFirst = System.Convert.ToInt32(kElement.GetAttribute("Contract_Condition_Credit_First").ToString());
                mInfoContractConditionCreditLast = System.Convert.ToInt32(kElement.GetAttribute("Contract_Condition_Credit_Last").ToString());
                mInfoContractConditionRankKEY = kElement.GetAttribute("Contract_Condition_Rank_KEY").ToString();
                mInfoContractConditionCreditKEY = kElement.GetAttribute("Contract_Condition_Credit_KEY").ToString();
            }
            catch (System.Exception)
            {
                UI_MessageBoxOK kPopup = new UI_MessageBoxOK("Sponsorscript ContractInfo Parsing error", ConstEHeader.EHTYPE.UI_MESSAGEBOX);

                return false;
            }

            return true;
        }

    }

    // Data & Access
    // - Sponsor Base Info
    public SortedDictionary<int, SponsorInfo> mDicSponsorInfo = new SortedDictionary<int, SponsorInfo>();
    /// <summary>
    /// Keyed by grade Index; GetSponsorGrade and GetNeedSponsorCondition look entries up by casting
    /// a byte grade to int.
    /// </summary>
    public SortedDictionary<int, SponsorGradeInfo> mDicSponsorGradeInfo = new SortedDictionary<int, SponsorGradeInfo>();
    public SortedDictionary<int, UserGradeInfo> mDicUserGradeInfo = new SortedDictionary<int, UserGradeInfo>();

    // - Sponsor Missions
    public SortedDictionary<int, ContractInfo> mDicContractInfo = new SortedDictionary<int, ContractInfo>();
    
    /// <summary>
    /// The player's sponsor entries, iterated in ascending key order by the list UI. Only
    /// resetSponsorList touches it here.
    /// </summary>
    public SortedDictionary<int, SPONSOR2_LIST> mSponsorList = new SortedDictionary<int, SPONSOR2_LIST>();
    public SortedDictionary<int, int> mContractMissionList = new SortedDictionary<int, int>();
    
   

    /// <summary>
    /// Only mSponsorList is cleared; the script tables loaded by Parse stay intact.
    /// </summary>
    public void resetSponsorList()
    {
        mSponsorList.Clear();
    }

    /// <summary>
    /// Reads every table from the named file. Parse never clears the dictionaries, so on a second
    /// call, entries whose keys already exist are kept and new keys are added. It returns true even
    /// when some or all elements fail.
    /// </summary>
    public bool Parse(string strFile)
    {
        XMLDoc kDoc = new XMLDoc(strFile);

        //BaseInfo
        XmlNodeList kNodes = kDoc.SelectNodes("/db/Sponsor_Base/SponsorBase");
        // An element that fails BaseInfo.Parse is skipped, so the first valid one takes key 1 and
        // any later ones are ignored.
        foreach (XmlNode kNode in kNodes)
        {
            XmlElement element = kNode as XmlElement;
            BaseInfo kInfo = new BaseInfo();
            if (kInfo.Parse(element))
            {
                if (!mDicBaseInfo.ContainsKey(1))
                    mDicBaseInfo.Add(1, kInfo);
            }
        }
        
        //SponsorInfo
        XmlNodeList kNodeSponsor = kDoc.SelectNodes("/db/Sponsor_Info/SponsorInfo");
        foreach (XmlNode kNode in kNodeSponsor)
        {
            XmlElement element = kNode as XmlElement;
            SponsorInfo kInfo = new SponsorInfo();
            if (kInfo.Parse(element))
            {
                // A duplicate Index keeps the earlier entry; the later one is discarded without an
                // error. The three loops below follow the same rule.
                if (!mDicSponsorInfo.ContainsKey(kInfo.mInfoIndex))
                    mDicSponsorInfo.Add(kInfo.mInfoIndex, kInfo);
            }
        }
        
        XmlNodeList kNodeSponsorGrade = kDoc.SelectNodes("/db/Sponsor_Grade/SponsorGrade");
        foreach (XmlNode kNode in kNodeSponsorGrade)
        {
            XmlElement element = kNode as XmlElement;
            SponsorGradeInfo kInfo = new SponsorGradeInfo();
            if (kInfo.Parse(element))
            {
                if (!mDicSponsorGradeInfo.ContainsKey(kInfo.mInfoIndex))
                    mDicSponsorGradeInfo.Add(kInfo.mInfoIndex, kInfo);
            }
        }

        XmlNodeList kNodeUserGrade = kDoc.SelectNodes("/db/User_Grade/UserGrade");
        foreach (XmlNode kNode in kNodeUserGrade)
        {
            XmlElement element = kNode as XmlElement;
            UserGradeInfo kInfo = new UserGradeInfo();
            if (kInfo.Parse(element))
            {
                if (!mDicUserGradeInfo.ContainsKey(kInfo.mInfoIndex))
                    mDicUserGradeInfo.Add(kInfo.mInfoIndex, kInfo);
            }
        }

        //ContractInfo
        XmlNodeList kNodeContract = kDoc.SelectNodes("/db/Sponsor_Contract/SponsorContract");
        foreach (XmlNode kNode in kNodeContract)
        {
            XmlElement element = kNode as XmlElement;
            ContractInfo kInfo = new ContractInfo();
            if (kInfo.Parse(element))
            {
                if (!mDicContractInfo.ContainsKey(kInfo.mInfoIndex))
                    mDicContractInfo.Add(kInfo.mInfoIndex, kInfo);
            }
        }

    
        // Nothing in the method reports a failure to the caller; per-element errors surface only
        // through the message boxes in the nested Parse methods.
        return true;
    }

    /// <summary>
    /// Returns the letter for a grade index, for example grade 2 gives the Grade text of the
    /// SponsorGrade row with Index 2. An unknown grade logs an error and falls back to "D", so
    /// callers that build texture names from it still get a usable suffix.
    /// </summary>
    public string GetSponsorGrade(byte grade)
    {
        if (mDicSponsorGradeInfo.ContainsKey((int)grade))
        {
            return mDicSponsorGradeInfo[(int)grade].mInfoGrade;
        }
        else
        {
            Debug.LogError("Sponsorscript SponsorGradeInfo Index error");
            return "D";
        }
    }

    /// <summary>
    /// Resolves the row's Grade key through LocalizedMgr. An unknown index falls back to the
    /// localized "GradeName_TEXT_PRO" text instead of failing.
    /// </summary>
    public string getUserGrade(int grade)
    {
        if (mDicUserGradeInfo.ContainsKey(grade))
        {
            return Singleton<LocalizedMgr>.Instance.GetLocalText(mDicUserGradeInfo[grade].mInfoGrade);
        }
        else
        {
            Debug.LogError("Sponsorscript UserGradeInfo Index error");
            return Singleton<LocalizedMgr>.Instance.GetLocalText("GradeName_TEXT_PRO");
        }
    }

    /// <summary>
    /// Returns -1 for an unknown grade, which callers must tell apart from a real requirement.
    /// </summary>
    public int GetNeedSponsorCondition(byte grade)
    {
        if (mDicSponsorGradeInfo.ContainsKey((int)grade))
        {
            return mDicSponsorGradeInfo[(int)grade].mInfoNeedCondition;
        }
        else
        {
            Debug.LogError("Sponsorscript GradeInfo Index error");
            return -1;
        }
    }

    /// <summary>
    /// Counts how many held sponsors have a grade at least as high as the given one. For example,
    /// list grades 4, 1 and 3 with grade 2 give 2. An empty list gives 0.
    /// </summary>
    public int GetAllSponsorConditionCreditCount(byte grade)
    {
        int ConditionCreditCount = 0;

        foreach (KeyValuePair<int, SPONSOR2_LIST> info in mSponsorList)
        {
            if (info.Value.grade >= grade)
            {
                ConditionCreditCount += 1;
            }
        }

        return ConditionCreditCount;
    }

    /// <summary>
    /// Returns the title localization key, not localized text; callers pass it through
    /// LocalizedMgr. An unknown ID logs an error and returns the literal "No Title".
    /// </summary>
    public string getSponsorName(int sponsorID)
    {
        if (mDicSponsorInfo.ContainsKey(sponsorID))
        {
            return mDicSponsorInfo[sponsorID].mInfoTitleKey;
        }

        Debug.LogError("can't find sponsor_title from script");

        return "No Title";
    }

    /// <summary>
    /// Looks the ID up among the contracts, which are keyed by contract Index, and returns that
    /// contract's text key, or the literal "No Name" when the ID is absent.
    /// </summary>
    public string getMissonName(int missionID)
    {
        if (mDicContractInfo.ContainsKey(missionID))
        {
            return mDicContractInfo[missionID].mInfoContractTextKEY;
        }

        Debug.LogError("can't find mission_title from script");

        return "No Name";
    }

	
}
