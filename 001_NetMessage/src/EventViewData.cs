/*
 * Parses one XML element describing an event view into a key and up to three reward entries, each
 * with a reward type, an amount and a text key. Parse reads the key and count attributes. For each
 * index it then reads Reward_N and FriendInvitation_text_N, with N starting at 1, and splits the
 * reward string in GetRewardDatas. ListCount is static, so the count from the latest Parse is
 * shared by every instance.
 */
using System;
using System.Xml;
using UnityEngine;

public class EventViewData
{
    #region Enum
    public enum eEVENTVIEW_KEY : int
    {
        FRIENDINVITATION = 0,
        FRIENDRECOMMEND,
        FRIENDGIFT,
        FRIENDMAIL,


        EVENTVIEW_KEY_MAX
    };
    #endregion


    public struct sRewardContainer
    {
        public gs.eREWARD_TYPE eRewardType;
        public int          nRewardValue;
        public string       strTextKey;
    };

    public const int MAX_CONTAINER = 3;
    public eEVENTVIEW_KEY eKey;
    public sRewardContainer[] mRewards = new sRewardContainer[MAX_CONTAINER];

    public static int ListCount = 0;


    #region Public
    //============================================================
    // [public] EventViewData(생성자)
    //============================================================
    public EventViewData()
    {
    }

    //============================================================
    // [public] EventViewData(XML 파싱)
    //============================================================
    public bool Parse(XmlNode xn)
    {
        XmlElement e = xn as XmlElement; // 엘리먼트 변규

        gs.XMLUtil.StringToEnum<EventViewData.eEVENTVIEW_KEY>(e.GetAttribute("key").ToUpper(), ref eKey);

        // TryParse writes 0 on failure, so a missing or non-numeric count takes the fallback
        // below.
        int.TryParse(e.GetAttribute("count"), out EventViewData.ListCount);
        // Missing, zero or negative count falls back to 3; a count above 3 is capped at the size of
        // mRewards.
        if (ListCount <= 0)
            EventViewData.ListCount = 3;
        else if (ListCount > MAX_CONTAINER)
            EventViewData.ListCount = MAX_CONTAINER;

        for (int i = 0; i < EventViewData.ListCount; i++)
        {
            // Labels are one-based: index 0 reads Reward_1 and FriendInvitation_text_1.
            string strRewardLabel = string.Format("Reward_{0}", i + 1);
            string strTextLabel = string.Format("FriendInvitation_text_{0}", i+1);
            
            mRewards[i] = GetRewardDatas(e.GetAttribute(strRewardLabel));
            mRewards[i].strTextKey = e.GetAttribute(strTextLabel);
            
        }

        return true;
    }
    #endregion

    // SP,80 형태로 들어옴
    private sRewardContainer GetRewardDatas(string strDatas)
    {
        sRewardContainer tempContainer = new sRewardContainer();

        // For "STAR,80" the type becomes REWARD_SP and the value 80, and HEART maps to
        // REWARD_DRINK. Matching ignores case, and any other word leaves the enum at its default
        // value.
        string[] tempDatas = strDatas.Split(',');

        if (tempDatas[0].ToUpper().Equals("STAR"))
            tempContainer.eRewardType = gs.eREWARD_TYPE.REWARD_SP;
        else if (tempDatas[0].ToUpper().Equals("HEART"))
            tempContainer.eRewardType = gs.eREWARD_TYPE.REWARD_DRINK;
        else if (tempDatas[0].ToUpper().Equals("GP"))
            tempContainer.eRewardType = gs.eREWARD_TYPE.REWARD_GP;
        else if (tempDatas[0].ToUpper().Equals("EXP"))
            tempContainer.eRewardType = gs.eREWARD_TYPE.REWARD_EXP;

        // A value without a comma leaves 0; a malformed number throws, unlike the TryParse calls elsewhere.
        if (tempDatas.Length > 1)
            tempContainer.nRewardValue = int.Parse(tempDatas[1]);

        return tempContainer;
    }
}
