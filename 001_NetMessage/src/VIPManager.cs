/*
 * Loads the membership script once into per-benefit tables, then answers questions about the local
 * player's membership and its benefits. Most tables are keyed by membership ID; the free-rounding
 * table is keyed by course index. RefreshMyMembershipType works out two IDs. The first is the best
 * membership the player owns as an inventory item, replaced by an active period membership. The
 * second is the effective ID, which can swap in the event membership when it ranks higher and the
 * player's level qualifies. Most getters take an includeEvent flag to pick between these two IDs.
 * Refreshes run on Init, on SetPeriodVIP after parsing, and from GetMyMembershipType and
 * GetMyMembership at most once per second of real time, while Update expires the period
 * membership.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using System.Globalization;

public class VIPManager : Singleton<VIPManager>
{
	/// <summary>
	/// Effective membership ID used when callers include the event membership; it equals
	/// m_iMyMembershipIDExcludeVipEvent unless RefreshMyMembershipType swaps in the event ID.
	/// </summary>
	protected int m_iMyMembershipID = 0;
    /// <summary>
    /// Best owned membership by Index, or the active period membership; the event swap in
    /// RefreshMyMembershipType never writes here.
    /// </summary>
    protected int m_iMyMembershipIDExcludeVipEvent = 0;
    /// <summary>
    /// Time.realtimeSinceStartup of the last refresh; the type and ID getters refresh again once
    /// more than one second has passed since then.
    /// </summary>
    protected float m_fVipCheckTime = 0f;
    /// <summary>
    /// Set only from Parse's result, so a failed load makes the next Init allocate fresh tables and
    /// parse again.
    /// </summary>
    private bool m_bParsed = false;

    protected Dictionary<int, VIPEffectData> m_dicVIPEffectDatas;
    protected Dictionary<int, VIPGoodsData> m_dicVIPGoodsDatas;
    protected Dictionary<int, VIPFreeRoundingData> m_dicVIPFreeRoundingDatas;
    protected Dictionary<int, VIPDailyRewardData> m_dicVIPDailyRewardDatas;
    protected Dictionary<int, VIPSkillPointData> m_dicVIPSkillPointDatas;
    protected Dictionary<int, VIPGuildFameData> m_dicVIPGuildFameDatas;
    protected Dictionary<int, VIPTournamentRewardData> m_dicVIPTournamentRewardDatas;
    protected Dictionary<int, VIPTournamentData> m_dicVIPTournamentDatas;
    protected Dictionary<int, VIPTourFeeData> m_dicVIPTourFeeDatas;

    /// <summary>
    /// Last Membership_Info row of type VIP_EVENT; null when the script has none, which turns off
    /// the event swap in RefreshMyMembershipType.
    /// </summary>
    protected VIPEffectData m_VIPEvent;
    /// <summary>
    /// Every distinct tournament index listed in VIP_Tournament_Set, whatever memberships the rows
    /// name.
    /// </summary>
    protected List<int> m_lstVIPTournaments;
    /// <summary>
    /// Membership rows whose MainActive is set, rebuilt by CheckCurrentMembership; the property and
    /// GetDicPresentMemberShips both hand out this same list instance.
    /// </summary>
    protected List<VIPEffectData> m_lstVIPPresentDatas;

    /// <summary>
    /// Only ClearMemberShipData touches this field within this class.
    /// </summary>
    public int mPeriodBeforeId = 0;
    /// <summary>
    /// Item ID of the active period membership, zero when none; together with mPeriodVipEndTime it
    /// overrides the owned-item choice until the end time passes.
    /// </summary>
    protected int mPeriodVipId = 0;
    protected DateTime mPeriodVipEndTime = DateTime.MinValue;

    public List<VIPEffectData> ListVIPPresentDatas 
    {
        get
        {
            return m_lstVIPPresentDatas;
        }
    }

    /// <summary>
    /// Parsing runs once per load, but the membership refresh runs on every call and reads the
    /// local player's level, so RoomManager's player must exist by then.
    /// </summary>
    public void Init() 
    {
        if (!m_bParsed)
        {
            m_dicVIPEffectDatas = new Dictionary<int, VIPEffectData>();
            m_dicVIPEffectDatas.Clear();
            m_dicVIPGoodsDatas = new Dictionary<int, VIPGoodsData>();
            m_dicVIPGoodsDatas.Clear();
            m_dicVIPFreeRoundingDatas = new Dictionary<int, VIPFreeRoundingData>();
            m_dicVIPFreeRoundingDatas.Clear();
            m_dicVIPDailyRewardDatas = new Dictionary<int, VIPDailyRewardData>();
            m_dicVIPDailyRewardDatas.Clear();
            m_dicVIPSkillPointDatas = new Dictionary<int, VIPSkillPointData>();
            m_dicVIPSkillPointDatas.Clear();
            m_dicVIPTourFeeDatas = new Dictionary<int, VIPTourFeeData>();
            m_dicVIPTourFeeDatas.Clear();
            m_dicVIPGuildFameDatas = new Dictionary<int, VIPGuildFameData>();
            m_dicVIPGuildFameDatas.Clear();
            m_dicVIPTournamentRewardDatas = new Dictionary<int, VIPTournamentRewardData>();
            m_dicVIPTournamentRewardDatas.Clear();
            m_dicVIPTournamentDatas = new Dictionary<int, VIPTournamentData>();
            m_dicVIPTournamentDatas.Clear();
            m_lstVIPPresentDatas = new List<VIPEffectData>();
            m_lstVIPPresentDatas.Clear();
            m_lstVIPTournaments = new List<int>();
            m_lstVIPTournaments.Clear();

            // If Parse fails partway, the tables it already filled keep their entries until a
            // later Init replaces the dictionaries.
            m_bParsed = Parse("GAMEDATA/MembershipScript");
        }
        RefreshMyMembershipType();
    }

    /// <summary>
    /// Reads each section of the script into its table in a fixed order. An exception inside any
    /// section is logged and returns false, so the sections after it are not read.
    /// </summary>
    public bool Parse(string strFile)
    {
        XMLDoc xmlFile = new XMLDoc(strFile, false);
        // A missing file is logged and reported as failure before any table is touched.
        if (xmlFile.FileNotFount)
        {
            Singleton<LogManager>.Instance.LogError("Non-Existed File] " + strFile);
            return false;
        }

        XmlNodeList nodeList;

        // Membership rows come first because CheckCurrentMembership, called right after this
        // section, builds the present list from this table.
        nodeList = xmlFile.SelectNodes("db/Membership_Set/Membership_Info");
        try
        {
            foreach (XmlNode node in nodeList)
            {
                VIPEffectData data = new VIPEffectData();

                XmlElement element = node as XmlElement;
                if (data.Parse(element))
                {
                    // If several rows are of type VIP_EVENT, the last one parsed becomes the event
                    // membership.
                    if (data.MemberShipType == gs.MEMBERSHIPTYPE.VIP_EVENT)
                    {
                        m_VIPEvent = data;
                    }
                    // A repeated membership ID replaces the earlier row, so the last row in the
                    // file wins.
                    if (m_dicVIPEffectDatas.ContainsKey(data.m_iMembershipID))
                    {
                        m_dicVIPEffectDatas[data.m_iMembershipID] = data;
                    }
                    else
                    {
                        m_dicVIPEffectDatas.Add(data.m_iMembershipID, data);
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("Membership_Info Parse!! : " + e);
            return false;
        }
        CheckCurrentMembership();

        nodeList = xmlFile.SelectNodes("db/Item_Set/Item_Info");
        try
        {
            foreach (XmlNode node in nodeList)
            {
                VIPGoodsData data = new VIPGoodsData();

                XmlElement element = node as XmlElement;
                if (data.Parse(element))
                {
                    int iCategory = 0;
                    float discount = 1f;
                    // Rows without a valid integer discount group or discount value are skipped
                    // entirely, so a membership first seen on such a row gets no goods entry from
                    // that row.
                    if (!element.HasAttribute("Member_Discount_Group") || !int.TryParse(element.GetAttribute("Member_Discount_Group"), out iCategory))
                    {
                        Singleton<LogManager>.Instance.LogWarning("Parsing VIPGoodsData] Member_Discount_Group is Error!");
                        continue;
                    }

                    // Invariant culture reads the decimal point the same way on every device
                    // locale. The value is the share of the price still paid, as GetVipSaleRatio
                    // turns 0.75 into 25 percent off.
                    if (!element.HasAttribute("Member_Discount_Value") || !float.TryParse(element.GetAttribute("Member_Discount_Value"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out discount))
                    {
                        Singleton<LogManager>.Instance.LogWarning("Parsing VIPGoodsData] Member_Discount_Value is Error!");
                        continue;
                    }

                    // Several Item_Info rows can share a membership ID; the first row's data
                    // object is stored, and each row, that first one included, adds its own
                    // category and discount to it.
                    if (m_dicVIPGoodsDatas.ContainsKey(data.m_iMembershipID))
                    {
                        m_dicVIPGoodsDatas[data.m_iMembershipID].AddCategory(iCategory, discount);
                    }
                    else
                    {
                        m_dicVIPGoodsDatas.Add(data.m_iMembershipID, data);
                        m_dicVIPGoodsDatas[data.m_iMembershipID].AddCategory(iCategory, discount);
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("Goods Parse!! : " + e);
            return false;
        }

        nodeList = xmlFile.SelectNodes("db/FreeRounding_Set/FreeRounding_Info");
        try
        {
            foreach (XmlNode node in nodeList)
            {
                XmlElement element = node as XmlElement;
                List<int> lstMemberIDs = new List<int>();
                int iCourseIdx = 0;
                
                if (!element.HasAttribute("Course_Index") || !int.TryParse(element.GetAttribute("Course_Index"), out iCourseIdx))
                {
                    Singleton<LogManager>.Instance.LogWarning("Parsing VIPFreeRoundingData] Course_Index is Error!");
                    continue;
                }

                if (!element.HasAttribute("Member_id"))
                {
                    Singleton<LogManager>.Instance.LogWarning("Parsing VIPFreeRoundingData] Member_id is Error!");
                    continue;
                }

                // Member_id is a comma-separated list, and entries that fail int parsing are
                // dropped, so "3,5,x" yields 3 and 5.
                string[] strMemberIDs = element.GetAttribute("Member_id").Split(new char[] { ',' });
                int iMemberID = 0;
                foreach (string memberID in strMemberIDs)
                {
                    iMemberID = 0;
                    if (!int.TryParse(memberID, out iMemberID))
                        continue;
                    lstMemberIDs.Add(iMemberID);
                }

                // Each listed membership ID joins the entry for this course, so several rows
                // naming the same course index accumulate into one entry.
                foreach (var id in lstMemberIDs)
                {
                    if (!m_dicVIPFreeRoundingDatas.ContainsKey(iCourseIdx))
                    {
                        VIPFreeRoundingData data = new VIPFreeRoundingData();
                        data.AddMembership(id);
                        m_dicVIPFreeRoundingDatas.Add(iCourseIdx, data);
                    }
                    else
                    {
                        m_dicVIPFreeRoundingDatas[iCourseIdx].AddMembership(id);
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("Goods Parse!! : " + e);
            return false;
        }


        nodeList = xmlFile.SelectNodes("db/DailyMission_Set/DailyReward_Info");
        try
        {
            foreach (XmlNode node in nodeList)
            {
                VIPDailyRewardData data = new VIPDailyRewardData();

                XmlElement element = node as XmlElement;
                if (data.Parse(element))
                {
                    // As with membership rows, a repeated membership ID keeps the last row; the
                    // skill point, tour fee and guild sections below follow the same rule.
                    if (m_dicVIPDailyRewardDatas.ContainsKey(data.m_iMembershipID))
                    {
                        m_dicVIPDailyRewardDatas[data.m_iMembershipID] = data;
                    }
                    else
                    {
                        m_dicVIPDailyRewardDatas.Add(data.m_iMembershipID, data);
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("DailyMission Parse!! : " + e);
            return false;
        }


        nodeList = xmlFile.SelectNodes("db/SkillPoint_Set/SkillPoint_Info");
        try
        {
            foreach (XmlNode node in nodeList)
            {
                VIPSkillPointData data = new VIPSkillPointData();

                XmlElement element = node as XmlElement;
                if (data.Parse(element))
                {
                    if (m_dicVIPSkillPointDatas.ContainsKey(data.m_iMembershipID))
                    {
                        m_dicVIPSkillPointDatas[data.m_iMembershipID] = data;
                    }
                    else
                    {
                        m_dicVIPSkillPointDatas.Add(data.m_iMembershipID, data);
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("SkillPoint Parse!! : " + e);
            return false;
        }

        nodeList = xmlFile.SelectNodes("db/TourMode_Fee_Set/TourMode_Fee_Info");
        try
        {
            foreach (XmlNode node in nodeList)
            {
                VIPTourFeeData data = new VIPTourFeeData();

                XmlElement element = node as XmlElement;
                if (data.Parse(element))
                {
                    if (m_dicVIPTourFeeDatas.ContainsKey(data.m_iMembershipID))
                    {
                        m_dicVIPTourFeeDatas[data.m_iMembershipID] = data;
                    }
                    else
                    {
                        m_dicVIPTourFeeDatas.Add(data.m_iMembershipID, data);
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("TourFee Parse!! : " + e);
            return false;
        }
        


        nodeList = xmlFile.SelectNodes("db/Guild_Set/Guild_Info");
        try
        {
            foreach (XmlNode node in nodeList)
            {
                VIPGuildFameData data = new VIPGuildFameData();

                XmlElement element = node as XmlElement;
                if (data.Parse(element))
                {
                    if (m_dicVIPGuildFameDatas.ContainsKey(data.m_iMembershipID))
                    {
                        m_dicVIPGuildFameDatas[data.m_iMembershipID] = data;
                    }
                    else
                    {
                        m_dicVIPGuildFameDatas.Add(data.m_iMembershipID, data);
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("GuildFame Parse!! : " + e);
            return false;
        }


        nodeList = xmlFile.SelectNodes("db/Tournament_Reward_Set/Tournament_Info");
        try
        {
            foreach (XmlNode node in nodeList)
            {
                XmlElement element = node as XmlElement;
                VIPTournamentRewardData data = new VIPTournamentRewardData();
                if (data.Parse(element))
                {
                    // Each row becomes one TournamentReward that pairs a tournament index with an
                    // experience reward percent; rows missing either value are skipped.
                    VIPTournamentRewardData.TournamentReward trdata = new VIPTournamentRewardData.TournamentReward();
                    if (!element.HasAttribute("Tournament_Index") || !int.TryParse(element.GetAttribute("Tournament_Index"), out trdata.m_itournamentIdx))
                    {
                        Singleton<LogManager>.Instance.LogWarning("Parsing VIPTournamentRewardData] Tournament_Index is Error!");
                        continue;
                    }
                    if (!element.HasAttribute("Exp_Reward_Percent") || !int.TryParse(element.GetAttribute("Exp_Reward_Percent"), out trdata.m_iRewardValue))
                    {
                        Singleton<LogManager>.Instance.LogWarning("Parsing VIPTournamentRewardData] Exp_Reward_Percent is Error!");
                        continue;
                    }

                    // As with goods, the first row's object is kept per membership, and every row
                    // appends its reward to it.
                    if (m_dicVIPTournamentRewardDatas.ContainsKey(data.m_iMembershipID))
                    {
                        m_dicVIPTournamentRewardDatas[data.m_iMembershipID].AddTournament(trdata);
                    }
                    else
                    {
                        m_dicVIPTournamentRewardDatas.Add(data.m_iMembershipID, data);
                        m_dicVIPTournamentRewardDatas[data.m_iMembershipID].AddTournament(trdata);
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("GuildFame Parse!! : " + e);
            return false;
        }

        // 토너먼트 멤버쉽 ID별 정보
        nodeList = xmlFile.SelectNodes("db/VIP_Tournament_Set/Tournament_Info");
        try
        {
            foreach (XmlNode node in nodeList)
            {
                XmlElement element = node as XmlElement;
                int itournamentIdx = 0;

                if (!element.HasAttribute("Tournament_Index") || !int.TryParse(element.GetAttribute("Tournament_Index"), out itournamentIdx))
                {
                    Singleton<LogManager>.Instance.LogWarning("Parsing VIPTournamentRewardData] Tournament_Index is Error!");
                    continue;
                }

                // Every tournament index is recorded, even when no member ID on the row parses,
                // and CheckMembershipTournamentAll answers from this list.
                if (!m_lstVIPTournaments.Contains(itournamentIdx))
                {
                    m_lstVIPTournaments.Add(itournamentIdx);
                }

                // This section is inverted: each row names one tournament and its members, and the
                // table maps each member ID to the tournaments it may enter.
                string[] strMemberIDs = element.GetAttribute("Member_id").Split(new char[] { ',' });
                int iMemberID = 0;
                foreach (string memberID in strMemberIDs)
                {
                    iMemberID = 0;
                    if (!int.TryParse(memberID, out iMemberID))
                        continue;


                    if (m_dicVIPTournamentDatas.ContainsKey(iMemberID))
                    {
                        m_dicVIPTournamentDatas[iMemberID].AddTournament(itournamentIdx);
                    }
                    else
                    {
                        VIPTournamentData data = new VIPTournamentData();
                        data.AddTournament(itournamentIdx);
                        m_dicVIPTournamentDatas.Add(iMemberID, data);
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("GuildFame Parse!! : " + e);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Once TimeManager's current time reaches the period end, the matching inventory item is
    /// removed if present. SetPeriodVIP then clears the ID and refreshes the membership choice.
    /// </summary>
    public void Update(float fDeltaTime)
    {
        if(mPeriodVipId > 0 && mPeriodVipEndTime <= Singleton<TimeManager>.Instance.GetCurrentTime())
        {
            InvenEtcItem period_vip_item = Singleton<InvenManager>.Instance.GetEtcItemByItemID(mPeriodVipId);
            if (period_vip_item != null)
                Singleton<InvenManager>.Instance.RemoveEtc(period_vip_item.m_shInvenIndex);
            SetPeriodVIP(0, DateTime.MinValue);
        }
    }

    /// <summary>
    /// When includeEvent is set but the effective ID has no row, this falls back to the owned
    /// membership's row; it returns null when neither ID has one.
    /// </summary>
    public VIPDailyRewardData GetVIPDailyReward(bool includeEvent = true)
    {
        if (includeEvent && m_dicVIPDailyRewardDatas.ContainsKey(m_iMyMembershipID))
        {
            return m_dicVIPDailyRewardDatas[m_iMyMembershipID];
        }
        else if (m_dicVIPDailyRewardDatas.ContainsKey(m_iMyMembershipIDExcludeVipEvent))
        {
            return m_dicVIPDailyRewardDatas[m_iMyMembershipIDExcludeVipEvent];
        }
        return null;
    }

    public VIPSkillPointData GetVIPSkillPointReward(bool includeEvent = true)
    {
        if (includeEvent && m_dicVIPSkillPointDatas.ContainsKey(m_iMyMembershipID))
        {
            return m_dicVIPSkillPointDatas[m_iMyMembershipID];
        }
        else if (m_dicVIPSkillPointDatas.ContainsKey(m_iMyMembershipIDExcludeVipEvent))
        {
            return m_dicVIPSkillPointDatas[m_iMyMembershipIDExcludeVipEvent];
        }
        return null;
    }

    /// <summary>
    /// Courses missing from the free-rounding table return true. Listed courses require the chosen
    /// membership ID to be among that course's members.
    /// </summary>
    public bool GetFreeRoundingCondition(int iCourseIdx, bool includeEvent = true)
    {
        if (m_dicVIPFreeRoundingDatas.ContainsKey(iCourseIdx))
        {
            if (includeEvent)
                return m_dicVIPFreeRoundingDatas[iCourseIdx].CheckMembership(m_iMyMembershipID);
            else
                return m_dicVIPFreeRoundingDatas[iCourseIdx].CheckMembership(m_iMyMembershipIDExcludeVipEvent);
        }
        return true;
    }


    /// <summary>
    /// True only when the effect row is of the period type and has a positive reward time; unknown
    /// IDs return false.
    /// </summary>
    public bool IsPeriodVIPMember(int MemberId)
    {
        if (m_dicVIPEffectDatas.ContainsKey(MemberId)
            && m_dicVIPEffectDatas[MemberId].MemberShipType == gs.MEMBERSHIPTYPE.VIP_PERIOD
            && m_dicVIPEffectDatas[MemberId].mRewardTime > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Plain lookup by membership ID, null for unknown IDs; RefreshMyMembershipType uses it to
    /// compare Index ranks.
    /// </summary>
    public VIPEffectData GetVIPEffect(int ID)
    {
        if ( m_dicVIPEffectDatas.ContainsKey(ID) )
        {
            return m_dicVIPEffectDatas[ID];
        }
        return null;
    }

    /// <summary>
    /// Uses the same fallback from the effective ID to the owned ID as GetVIPDailyReward.
    /// </summary>
    public VIPEffectData GetVIPEffect(bool includeEvent = true)
	{
        if (includeEvent && m_dicVIPEffectDatas.ContainsKey(m_iMyMembershipID))
        {
            return m_dicVIPEffectDatas[m_iMyMembershipID];
        }
        else if (m_dicVIPEffectDatas.ContainsKey(m_iMyMembershipIDExcludeVipEvent))
        {
            return m_dicVIPEffectDatas[m_iMyMembershipIDExcludeVipEvent];
        }
		return null;
	}

    /// <summary>
    /// Unlike GetVIPEffect(bool), this picks a single ID with no fallback, so an event membership
    /// without a goods row yields null even when the owned membership has one.
    /// </summary>
    public VIPGoodsData GetVipGood(bool includeEvent = true)
    {
        return GetVipGood(includeEvent ? m_iMyMembershipID : m_iMyMembershipIDExcludeVipEvent);
    }

    public VIPGoodsData GetVipGood(int membershipID)
    {
        if (m_dicVIPGoodsDatas.ContainsKey(membershipID))
        {
            return m_dicVIPGoodsDatas[membershipID];
        }
        return null;
    }

    /// <summary>
    /// Percent off for the goods, taken from the effective membership's discount for the goods' VIP
    /// price group: a discount of 0.75 gives 100 - floor(75) = 25. Returns 0 when the goods, the
    /// goods entry or its categories are missing.
    /// </summary>
    public int GetVipSaleRatio(GoodsBase goods)
    {
        int iSaleRatio = 0;

        VIPGoodsData vipGood = GetVipGood(true);
        if (goods != null && vipGood != null && vipGood.m_dicCategory.Count > 0)
        {
            float fDiscount = vipGood.Discount(goods.m_nVipPriceID);
            iSaleRatio = 100 - Mathf.FloorToInt(fDiscount * 100);
        }
        return iSaleRatio;
    }

    /// <summary>
    /// Same single-ID choice as GetVipGood, with no fallback to the owned membership.
    /// </summary>
    public VIPTourFeeData GetVipTourFeeData(bool includeEvent = true)
    {
        if (m_dicVIPTourFeeDatas.ContainsKey(includeEvent ? m_iMyMembershipID : m_iMyMembershipIDExcludeVipEvent))
        {
            return m_dicVIPTourFeeDatas[(includeEvent ? m_iMyMembershipID : m_iMyMembershipIDExcludeVipEvent)];
        }

        return null;
    }

	public VIPGuildFameData GetVipGuildFameData(bool includeEvent = true)
	{
        if (m_dicVIPGuildFameDatas.ContainsKey(includeEvent ? m_iMyMembershipID : m_iMyMembershipIDExcludeVipEvent))
		{
            return m_dicVIPGuildFameDatas[(includeEvent ? m_iMyMembershipID : m_iMyMembershipIDExcludeVipEvent)];
		}
		return null;
	}

    /// <summary>
    /// Looks up an explicit membership ID, independent of the player's own membership.
    /// </summary>
    public VIPGuildFameData GetVipGuildFameDatawithMembershipID(int membershipID)
    {
        if (m_dicVIPGuildFameDatas.ContainsKey(membershipID))
        {
            return m_dicVIPGuildFameDatas[membershipID];
        }
        return null;
    }

    /// <summary>
    /// Returns whatever GetReward gives for tournamentID from the chosen membership's rewards, or
    /// null when that membership has no reward entry.
    /// </summary>
    public VIPTournamentRewardData.TournamentReward GetVIPTournamentRewardData(int tournamentID, bool includeEvent = true)
	{
        if (m_dicVIPTournamentRewardDatas.ContainsKey(includeEvent ? m_iMyMembershipID : m_iMyMembershipIDExcludeVipEvent))
		{
            VIPTournamentRewardData data = m_dicVIPTournamentRewardDatas[(includeEvent ? m_iMyMembershipID : m_iMyMembershipIDExcludeVipEvent)];
            if (data == null)
                return null;
            return data.GetReward(tournamentID);
		}
		return null;
	}

    public VIPTournamentRewardData.TournamentReward GetVIPTournamentRewardDatawithMembershipID(int tournamentID, int membershipID)
    {
        if (m_dicVIPTournamentRewardDatas.ContainsKey(membershipID))
        {
            VIPTournamentRewardData data = m_dicVIPTournamentRewardDatas[membershipID];
            if (data == null)
                return null;
            return data.GetReward(tournamentID);
        }
        return null;
    }

    public VIPTournamentData GetVipTournamentData(int tourID, int membershipid)
    {
        if (m_dicVIPTournamentDatas.ContainsKey(membershipid))
        {
            return m_dicVIPTournamentDatas[membershipid];
        }
        return null;
    }

	/// <summary>
	/// False when the chosen membership has no VIP_Tournament_Set entry; otherwise that entry
	/// decides whether tourID is allowed.
	/// </summary>
	public bool CheckMembershipTournament(int tourID, bool includeEvent = true)
	{
        if (m_dicVIPTournamentDatas.ContainsKey(includeEvent ? m_iMyMembershipID : m_iMyMembershipIDExcludeVipEvent))
		{
            VIPTournamentData vipTourMode = m_dicVIPTournamentDatas[(includeEvent ? m_iMyMembershipID : m_iMyMembershipIDExcludeVipEvent)];
			return vipTourMode.CheckMembershipTournament(tourID);
		}
		return false;
	}

    /// <summary>
    /// True when tourID appears on any VIP_Tournament_Set row, whatever the player's membership.
    /// </summary>
    public bool CheckMembershipTournamentAll(int tourID)
    {
        return m_lstVIPTournaments.Contains(tourID);
    }
    private void RefreshMyMembershipType()
    {
        CheckCurrentMembership();

        m_fVipCheckTime = Time.realtimeSinceStartup;
        int myLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
        m_iMyMembershipIDExcludeVipEvent = (int)gs.MEMBERSHIPTYPE.NONE;
        // Scans every effect row and keeps the owned one with the highest Index; a membership
        // counts as owned when the inventory holds an etc item whose item ID equals the membership
        // ID. For example, owning 101 (Index 2) and 102 (Index 5) selects 102.
        Dictionary<int, VIPEffectData>.Enumerator it = m_dicVIPEffectDatas.GetEnumerator();
        int iitemID = 0;
        while (it.MoveNext())
        {
            if (Singleton<InvenManager>.Instance.GetEtcItemByItemID(it.Current.Key) != null)
            {
                VIPEffectData targetData = GetVIPEffect(it.Current.Key);
                if (targetData != null)
                {
                    // The first owned row is taken as is, and later rows replace it only with a
                    // strictly higher Index, so a tie keeps the row enumerated earlier.
                    if (iitemID == 0 || GetVIPEffect(iitemID).Index < targetData.Index)
                    {
                        iitemID = it.Current.Key;
                    }
                }
            }
        }

        // An unexpired period membership replaces the owned choice whatever its rank.
        if (mPeriodVipId > 0 && mPeriodVipEndTime > Singleton<TimeManager>.Instance.GetCurrentTime())
            iitemID = mPeriodVipId;

        m_iMyMembershipIDExcludeVipEvent = iitemID;
        // Without an event row, or if the event ID is missing from the effect table, the effective
        // ID is simply the owned one.
        if (m_VIPEvent == null || GetVIPEffect(m_VIPEvent.m_iMembershipID) == null)
        {
            m_iMyMembershipID = m_iMyMembershipIDExcludeVipEvent;
        }
        // 이벤트 멤버십을 보유한 가장 좋은 멤버십이 아닐경우 및 레벨이 충족될 경우 체험권이 보유한 가장 좋은 멤버십.
        else if(m_iMyMembershipIDExcludeVipEvent == (int)gs.MEMBERSHIPTYPE.NONE || GetVIPEffect(m_iMyMembershipIDExcludeVipEvent).Index < GetVIPEffect(m_VIPEvent.m_iMembershipID).Index)
        {
            // The event membership is used only when the owned membership ranks below it, or there
            // is none, and the player's level passes the VIP experience check for the period type;
            // otherwise the owned ID stands.
            if(CVipScript.Instance.IsVipExperimenceLevel(myLevel, gs.MEMBERSHIPTYPE.VIP_PERIOD))
            {
                m_iMyMembershipID = m_VIPEvent.m_iMembershipID;
            }
            else
            {
                m_iMyMembershipID = m_iMyMembershipIDExcludeVipEvent;
            }
        }
        else
        {
            m_iMyMembershipID = m_iMyMembershipIDExcludeVipEvent;
        }
    }

    /// <summary>
    /// Clears and refills the present list in dictionary enumeration order, skipping null rows and
    /// rows not marked MainActive.
    /// </summary>
    private void CheckCurrentMembership()
    {
        m_lstVIPPresentDatas.Clear();
        Dictionary<int, VIPEffectData>.Enumerator it = m_dicVIPEffectDatas.GetEnumerator();
        while (it.MoveNext())
        {
            if (it.Current.Value == null || !it.Current.Value.MainActive)
                continue;

            m_lstVIPPresentDatas.Add(it.Current.Value);
        }
    }

    /// <summary>
    /// 프레젠트 테이블에 정보를 가지고 있는 리스트 반환.
    /// </summary>
    /// <returns></returns>
	public List<VIPEffectData> GetDicPresentMemberShips()
	{
        return m_lstVIPPresentDatas;
	}

    /// <summary>
    /// Refreshes first when forced or when more than a second of real time has passed, then maps
    /// the chosen ID to its type. An ID with no effect row reports NONE.
    /// </summary>
    public gs.MEMBERSHIPTYPE GetMyMembershipType(bool includevipevent = true, bool ignorechecktime = false)
    {
        if (ignorechecktime || Time.realtimeSinceStartup > m_fVipCheckTime + 1f)
        {
            RefreshMyMembershipType();
        }

        if (includevipevent && !m_dicVIPEffectDatas.ContainsKey(m_iMyMembershipID))
        {
            return gs.MEMBERSHIPTYPE.NONE;
        }
        if (!includevipevent && !m_dicVIPEffectDatas.ContainsKey(m_iMyMembershipIDExcludeVipEvent))
        {
            return gs.MEMBERSHIPTYPE.NONE;
        }

        return includevipevent ? m_dicVIPEffectDatas[m_iMyMembershipID].MemberShipType : m_dicVIPEffectDatas[m_iMyMembershipIDExcludeVipEvent].MemberShipType;
    }

    /// <summary>
    /// Returns the cached ID after the same throttled refresh as GetMyMembershipType. The owned ID
    /// is zero when the player owns no membership item and no period membership is active.
    /// </summary>
    public int GetMyMembership(bool includevipevent = true, bool ignorechecktime = false)
    {
        if (ignorechecktime || Time.realtimeSinceStartup > m_fVipCheckTime + 1f)
        {
            RefreshMyMembershipType();
        }
        return includevipevent ? m_iMyMembershipID : m_iMyMembershipIDExcludeVipEvent;
    }

    /// <summary>
    /// Returns the current effective membership's localized refund text only when the new ID
    /// differs from it; null when the IDs match or the current ID has no effect row.
    /// </summary>
    public string GetMembershipRefundPriceText(int newmembershipID)
    {
        if (m_iMyMembershipID != newmembershipID && m_dicVIPEffectDatas.ContainsKey(m_iMyMembershipID))
        {
            return Singleton<LocalizedMgr>.Instance.GetLocalText(m_dicVIPEffectDatas[m_iMyMembershipID].m_strRefundText);
        }
        return null;
    }

    public string GetMembershipDescText(int membershipID)
    {
        if (m_dicVIPEffectDatas.ContainsKey(membershipID))
        {
            return Singleton<LocalizedMgr>.Instance.GetLocalText(m_dicVIPEffectDatas[membershipID].m_strBenefitText);
        }
        return null;
    }

    /// <summary>
    /// Rebuilds the present list when it is empty. If several present rows share the type, the last
    /// one in list order is returned, and -1 means none matched.
    /// </summary>
    public int GetMembershipIDwithPresentType(gs.MEMBERSHIPTYPE type)
    {
        if(m_lstVIPPresentDatas.Count <= 0)
        {
            CheckCurrentMembership();
        }

        VIPEffectData data = null;
        foreach(var pair in m_lstVIPPresentDatas)
        {
            if(pair.MemberShipType == type)
            {
                data = pair;
            }
        }
        if (data == null)
            return -1;
        return data.m_iMembershipID;
    }

    /// <summary>
    /// Returns the type of the first present row with this ID, or NONE when the ID is not in the
    /// present list.
    /// </summary>
    public gs.MEMBERSHIPTYPE GetPresentTypewithMembershipID(int membershipiD)
    {
        if (m_lstVIPPresentDatas.Count <= 0)
        {
            CheckCurrentMembership();
        }
        VIPEffectData data = m_lstVIPPresentDatas.Find( a => {
            return a.m_iMembershipID == membershipiD;
        });

        if (data == null)
            return gs.MEMBERSHIPTYPE.NONE;

        return data.MemberShipType;
    }

    /// <summary>
    /// The sale variant looks up goods by the sale shop ID that CVipScript maps the membership to.
    /// Otherwise it takes the hot-category goods whose item ID equals the membership ID.
    /// </summary>
    public GoodsBase GetMembershipGoods(int membershipID, bool sale = false)
    {
        return sale ? Singleton<GoodsManager>.Instance.GetGoods(CVipScript.Instance.GetMembershipSalwShopID(membershipID)) : Singleton<GoodsManager>.Instance.GetHotCategoryGoodsByItemID(membershipID);
    }

    public GoodsBase GetMembershipGoodsShopId(int shopId)
    {
        return Singleton<GoodsManager>.Instance.GetGoods(shopId);
    }

    /// <summary>
    /// Uses the first present row of the requested type, while GetMembershipIDwithPresentType takes
    /// the last.
    /// </summary>
    public GoodsBase GetMembershipGoods(gs.MEMBERSHIPTYPE membershipType, bool sale = false)
    {
        if (m_lstVIPPresentDatas.Count <= 0)
        {
            CheckCurrentMembership();
        }

        VIPEffectData data = m_lstVIPPresentDatas.Find(x => x.MemberShipType == membershipType);

        if (data == null)
            return null;

        return GetMembershipGoods(data.m_iMembershipID, sale);
    }

	/// <summary>
	/// Relies on enum order: any type at or above VIP_EVENT counts as VIP, so the event membership
	/// qualifies when includevipevent is set.
	/// </summary>
	public bool IsVipMember(bool includevipevent = true, bool ignorecheckTime = false)
    {
        return GetMyMembershipType(includevipevent, ignorecheckTime) >= gs.MEMBERSHIPTYPE.VIP_EVENT ? true : false;
    }

    /// <summary>
    /// Always includes the event membership and uses the throttled refresh; types ordered at or
    /// above VIP_SPECIAL count as special.
    /// </summary>
    public bool IsSpecialMember()
    {
        return GetMyMembershipType() >= gs.MEMBERSHIPTYPE.VIP_SPECIAL ? true : false;
    }

    /// <summary>
    /// Measures the time left until one minute past the stored end time.
    /// </summary>
    public TimeSpan GetPeriodVIPRemainTime()
    {
        TimeSpan remainTime = Singleton<TimeManager>.Instance.GetRemainTime(this.mPeriodVipEndTime.AddMinutes(1));
        if (remainTime <= TimeSpan.MinValue)
            remainTime = TimeSpan.MinValue;
        return remainTime;
    }

    public void GetPeriodVIPInfo(ref int id, ref DateTime endTime)
    {
        id = this.mPeriodVipId;
        endTime = this.mPeriodVipEndTime;
    }

    /// <summary>
    /// The refresh is skipped before parsing because it walks the effect table; Init performs it
    /// once parsing is done.
    /// </summary>
    public void SetPeriodVIP(int id, DateTime endTime)
    {
        this.mPeriodVipId = id;
        this.mPeriodVipEndTime = endTime;
        if(m_bParsed)
            RefreshMyMembershipType();
    }

    /// <summary>
    /// Empties the tables without replacing them and clears the parsed flag, so the next Init
    /// parses again. The dictionaries must already exist, so Init must have run at least once
    /// before this.
    /// </summary>
    public void ClearMemberShipData()
    {
        m_iMyMembershipID = 0;
        m_iMyMembershipIDExcludeVipEvent = 0;
        m_fVipCheckTime = 0;
        m_bParsed = false;
        m_dicVIPEffectDatas.Clear();
        m_dicVIPGoodsDatas.Clear();
        m_dicVIPFreeRoundingDatas.Clear();
        m_dicVIPDailyRewardDatas.Clear();
        m_dicVIPSkillPointDatas.Clear();
        m_dicVIPGuildFameDatas.Clear();
        m_dicVIPTournamentRewardDatas.Clear();
        m_dicVIPTournamentDatas.Clear();
        m_dicVIPTourFeeDatas.Clear();

        m_VIPEvent = null;
        m_lstVIPTournaments.Clear();
        m_lstVIPPresentDatas.Clear();

        mPeriodBeforeId = 0;
        mPeriodVipId = 0;
        mPeriodVipEndTime = DateTime.MinValue;
    }
}
