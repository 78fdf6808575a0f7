/*
 * Holds the logged-in player's own state on top of the shared player base: character info, PvP
 * record, skill levels, money, reconnect state and the option entries taken from equipped gear.
 * The three ability methods each add up four stats from base ability, equipment, ball, tee pin, a
 * buff value and club options, then scale each stat by an option ratio. RefreshClubOption fills
 * m_sClubOptionTypeGroup, which those sums and GetMySkillLevel with club options read, so it has
 * to run after equipment changes and before those values are used. Money and game-result setters
 * write into m_MyInfo, and the level is also mirrored into the join info.
 */
using UnityEngine;
using System;
using NetMessage;
using gs;

public class NetMyPlayer : NetPlayerBase
{
    /// <summary>
    /// The constructor sets this true; when it is false, MakeEquipFashionIndex hands the work to
    /// the base class.
    /// </summary>
    protected bool m_bMyPlayer = false; //내 플레이어(로그인 플레이어)

    /// <summary>
    /// Own character info; the money, level, exp, grade and ability methods read and write it.
    /// </summary>
    public CHAR_INFO_ m_MyInfo = new CHAR_INFO_();
    // the fashion slots the server tells at login
    public FashionSlotData m_kFashionSlotData = new FashionSlotData();
    /// <summary>
    /// Current level per skill, indexed by the SKILL value; it has 26 entries, so the skill setters
    /// reject indexes of 26 and above.
    /// </summary>
    public int[]		m_nMySkillLevel = new int[26];
    /// <summary>
    /// PvP record read and changed by the streak methods and BeforeRank.
    /// </summary>
    public PVP_INFO m_PvPInfo = new PVP_INFO();
    /// <summary>
    /// Option entries collected from the equipped club, bag and cover; RefreshClubOption rebuilds
    /// it, and it supplies skill bonuses and stat counts and ratios.
    /// </summary>
    public CClubOptionTypeGroup m_sClubOptionTypeGroup = new CClubOptionTypeGroup();
    /// <summary>
    /// One-step backup of each skill level: SetMySkillLevel writes it just before overwriting, and
    /// SetMyPreSkillLevel copies it back.
    /// </summary>
    public int[]		m_nPreSkillLevel = new int[26];

    /// <summary>
    /// Passes 0 as the base's second argument and starts the own info at level 1 with 0 exp.
    /// </summary>
    public NetMyPlayer(JOIN_INFO joininfo)
        : base(joininfo, 0)
    {
        m_MyInfo.exp = 0;
        m_MyInfo.level = 1;
        m_bMyPlayer = true;
    }

    /// <summary>
    /// The streak comes from the PvP record instead of the base class.
    /// </summary>
    public override int WinningStreakCount
    {
        get { return m_PvPInfo.currentWinningStreak; }
    }

    public int BeforeRank
    {
        get { return m_PvPInfo.beforeRank; }
        set { m_PvPInfo.beforeRank = value; }
    }

    /// <summary>
    /// Counts a loss: the current streak goes back to 0 and the loss total rises by one.
    /// </summary>
    public override void ResetWinningStreakCount()
    {
        m_PvPInfo.currentWinningStreak = 0;
        m_PvPInfo.totalLose++;
    }
    /// <summary>
    /// Counts a win and lifts the best streak when the current one passes it, e.g. best 3 with
    /// current going from 3 to 4 makes best 4.
    /// </summary>
    public override void IncWinningStreakCount()
    {
        m_PvPInfo.currentWinningStreak++;
        m_PvPInfo.totalWin++;
        if (m_PvPInfo.bestWinningStreak < m_PvPInfo.currentWinningStreak)
        {
            m_PvPInfo.bestWinningStreak = m_PvPInfo.currentWinningStreak;
        }   
    }

    private float m_fRoomJoinTime;
    public float JoinTime    
    {
        get { return m_fRoomJoinTime; }
        set { m_fRoomJoinTime = value; }
    }
	
	/*******************************************************************************************/
	/*  Reconnect State 관련 (임시)                                                                */
	/*******************************************************************************************/
	private eUSER_STATE m_eReconnectState;
	/// <summary>
	/// Gives the reconnect state without the logging the ReconnectState getter does on every read.
	/// </summary>
	public eUSER_STATE ReconnectStateGetOrigin
    {
        get { return m_eReconnectState; }
    }

    /// <summary>
    /// Each read and write logs the state's name under "UserState"; a value EnumToString can't name
    /// is logged as "StateError!!" but is still returned or stored.
    /// </summary>
    public eUSER_STATE ReconnectState
    {
        get 
		{
			string StateError = string.Empty;
			bool Trans = XMLUtil.EnumToString<eUSER_STATE>((int)m_eReconnectState, ref StateError, "eUSER_STATE");
			if (Trans == false)
				StateError = "StateError!!";
			Singleton<LogMgrEX>.Instance.AddLog("Get))"+ StateError, "UserState");
			
			return m_eReconnectState; 
		}
        set 
		{ 
			string StateError = string.Empty;
			bool Trans = XMLUtil.EnumToString<eUSER_STATE>((int)value, ref StateError, "eUSER_STATE");
			if (Trans == false)
				StateError = "StateError!!";
			
			// m_eReconnectState still holds the old value here, so the log shows old => new before
			// the assignment below.
			UnityEngine.Debug.Log("[GolfUserStateData: Mgr]  Set  : " + m_eReconnectState.ToString() + " => " + StateError );
			Singleton<LogMgrEX>.Instance.AddLog("Set))"+ StateError, "UserState");
			m_eReconnectState = value;
		}
    }

    /// <summary>
    /// Swaps in a fresh empty join info before the base reads the XML, so the base always starts
    /// from empty join data.
    /// </summary>
    public override bool Load(System.Xml.XmlElement kElement)
    {
        m_JoinInfo = new JOIN_INFO(); //가상 조인정보로 자동화
        //조인조건: [캐릭터생성이 안되었기 때문에 정보를 넣을곳이 없다]

        //내 정보 //안쓰는곳을 줄이겠다. 32=>29
        if (!base.Load(kElement))
            return false;
        return true;
    }

    /// <summary>
    /// Saves the old level before writing the new one, so SetMyPreSkillLevel undoes only the latest
    /// change; a second call overwrites that backup. Indexes of 26 or more are logged and ignored.
    /// </summary>
    public void SetMySkillLevel(SKILL skill, int skilllevel)
    {
        if ((int)skill >= 26)
        {
            Debug.LogError("SetMySkillLevel Error : " + skill + ", " + skilllevel);
            return;
        }

        m_nPreSkillLevel[(int)skill] = m_nMySkillLevel[(int)skill];
        m_nMySkillLevel[(int)skill] = skilllevel;
    }

    /// <summary>
    /// Out-of-range skills give 0. Without club options it returns the stored level; with them it
    /// adds the count m_sClubOptionTypeGroup reports for that skill, e.g. 3 plus 2 gives 5, leaving
    /// the stored level unchanged.
    /// </summary>
    public int GetMySkillLevel(SKILL skill, bool applycluboption = false)
    {
        if ((int)skill < 0 || (int)skill >= 26)
            return 0;

        //이 코드는 필드에 영향으로 써주서는 안된다. 필드에 반올림 처리x
        int nMyBasicSkillLevel = m_nMySkillLevel[(int)skill];

		if (applycluboption == false)
		{
			return nMyBasicSkillLevel;
		}
		
        int nClubOptionSkillCount = m_sClubOptionTypeGroup.GetClubOptionSkillCount(skill);
        return nMyBasicSkillLevel + nClubOptionSkillCount;
    }

    //각 클럽의 능력에 따른 스킬레벨 변경
    public void SetMyPreSkillLevel(SKILL skill)
    {
        // Restores the level saved by the last SetMySkillLevel, so calling it twice gives the same
        // result; indexes of 26 or more are logged and ignored.
        if ((int)skill >= 26)
        {
            Debug.LogError("SetMySkillLevel Error : " + skill);
            return;
        }

        m_nMySkillLevel[(int)skill] = m_nPreSkillLevel[(int)skill];
    }

    public eCHAR_GRADE GetGrade()
    {
        // The grade is read straight from the own character info.
        return (eCHAR_GRADE)m_MyInfo.grade;
    }

    //1. 레벨한계에 도달함..//경험치최대치를 서버는 직접계산해서 보내지않는다.
    public bool IsMaxLevelMaxExp()
    {
        // Level is read from the join info but exp from m_MyInfo; true only at or above the max
        // level with exp at least that level's needExp, e.g. needExp 1000 with exp 1000 gives true
        // and 999 gives false; a missing table entry gives false.
        int nCurLevel = m_JoinInfo.level;
        if (nCurLevel >= CConst.MAX_PLAYER_LEVEL)
        {
            LevelInfoSt pLevel_Prev = Singleton<CLevelData>.Instance.GetInfo((int)nCurLevel);
            if (pLevel_Prev != null && m_MyInfo.exp >= pLevel_Prev.needExp)
            {
                return true;
            }
        }
        return false;
    }

    public override int[] MakeEquipFashionIndex()
    {
        // Other players use the base class's indexes; the own player builds them from the equipped
        // fashion set.
        if (!m_bMyPlayer)
            return base.MakeEquipFashionIndex();
        //내것이라면 장착하고 있는 코스튬을 직접 체크해서 골라준다.

        int[] nFashionIndex = new int[] { 1, 1, 1, 1, 1, 1, 1, 1 };

        // All eight slots start at 1, and a slot whose piece is missing from the set keeps that 1;
        // the set is found from the equipped fashion id.
        int nEquipFashion = Singleton<InvenManager>.Instance.GetEquipFashion();
        FashionSet fSet = Singleton<FashionSetManager>.Instance.GetFashionSet(nEquipFashion);
        ItemFashion itemFashion = fSet.GetItemByFashionType((byte)eEQ_FASHION_TYPE.EQ_SHOES);  //신발
        if (itemFashion != null)
            nFashionIndex[(int)FASHION_INDEX.SHOSE] = itemFashion.m_iMeshIndex;

        itemFashion = fSet.GetItemByFashionType((byte)eEQ_FASHION_TYPE.EQ_HEAD);
        if (itemFashion != null)
            nFashionIndex[(int)FASHION_INDEX.HAIR] = itemFashion.m_iMeshIndex;

        // The clothes piece fills UPPER and UPPER_TOP here, and the same lookup below fills
        // UPPER_OUT and LOWER, so all four slots get that one mesh index.
        itemFashion = fSet.GetItemByFashionType((byte)eEQ_FASHION_TYPE.EQ_CLOTHES);
        if (itemFashion != null)
        {
            //보네로 남녀 사용 안함. 이 경우 모디파이어인덱스 참조해서 판단.
            nFashionIndex[(int)FASHION_INDEX.UPPER] = itemFashion.m_iMeshIndex;
            nFashionIndex[(int)FASHION_INDEX.UPPER_TOP] = itemFashion.m_iMeshIndex;
        }

        itemFashion = fSet.GetItemByFashionType((byte)eEQ_FASHION_TYPE.EQ_CLOTHES);
        if (itemFashion != null)
            nFashionIndex[(int)FASHION_INDEX.UPPER_OUT] = itemFashion.m_iMeshIndex;

        itemFashion = fSet.GetItemByFashionType((byte)eEQ_FASHION_TYPE.EQ_CLOTHES);
        if (itemFashion != null)
            nFashionIndex[(int)FASHION_INDEX.LOWER] = itemFashion.m_iMeshIndex;

        // Sex and skin come from the join info's base body, not from any item.
        nFashionIndex[(int)FASHION_INDEX.SEX] = m_JoinInfo.baseBody[(int)BASE_BODY.SEX];
        nFashionIndex[(int)FASHION_INDEX.SKIN] = m_JoinInfo.baseBody[(int)BASE_BODY.SKIN];

        return nFashionIndex;
    }

    /// <summary>
    /// Same steps as GetTotalAbility but fed by an experience-slot record: club, bag and cover
    /// stats come from its arrays, and ball and tee pin items are looked up by id, adding nothing
    /// when ItemManager has no item.
    /// </summary>
    public short[] GetItemExperienceAbility(ItemExperience itemEx)
    {
        // 장비 경험치 슬롯에서 능력치 합산. 클럽, 가방, 볼커버
        short[] totalAbility = new short[4];
        short[] myAbility = m_MyInfo.ability;

        short[] clubAbt = new short[4];
        short[] bagAbt = new short[4];
        short[] coverAbt = new short[4];

        clubAbt = itemEx.mClubAbt;
        bagAbt = itemEx.mBagAbt;
        coverAbt = itemEx.mCoverAbt;

        // Each stat starts as base ability plus the three equipment arrays, cast to short.
        for (int i = 0; i < 4; i++)
        {
            totalAbility[i] += (short)(myAbility[i] + clubAbt[i] + bagAbt[i] + coverAbt[i]);
        }

        // 볼 경험치 슬롯에서 능력치 합산 
        ItemBase ballItem = Singleton<ItemManager>.Instance.GetItem(itemEx.mBallItemId);

        if (ballItem != null)
        {
            for (int i = 0; i < 4; i++)
            {
                totalAbility[i] += (short)ballItem.m_iABT_Value[i];
            }
        }

        // 티핀 경험치 슬롯에서 능력치 합산
        ItemBase teePinItem = Singleton<ItemManager>.Instance.GetItem(itemEx.mTeePinItemId);

        if (teePinItem != null)
        {
            for (int i = 0; i < 4; i++)
            {
                totalAbility[i] += (short)teePinItem.m_iABT_Value[i];
            }
        }

        // The same GetPICS value is added to all four stats.
        for (int i = 0; i < 4; i++)
        {
            totalAbility[i] += Singleton<EtcBuffMgr>.Instance.GetPICS();
        }

        // Flat option bonus per stat, from the entries RefreshClubOption collected.
        for (int i = 0; i < 4; i++)
        {
            totalAbility[i] += m_sClubOptionTypeGroup.GetClubOptionStatCount((eABILITY_TYPE)i);
        }

        //옵션에 따른 스탯 변화율 계산 속도(+) 방향(+) 점적(+) 타격(+)

        for (int i = 0; i < 4; i++)
        {
            // The ratio is applied last, to the whole sum so far: a sum of 100 with ratio 0.1
            // gains 10 and becomes 110; any fraction is dropped by the cast to short.
            totalAbility[i] += (short)(totalAbility[i] * m_sClubOptionTypeGroup.GetClubOptionStatRatio((eABILITY_TYPE)i));
        }
        return totalAbility;
    }

    /// <summary>
    /// Sums the most each stat could reach: equipment stats go through GetMaxEnchantAblilty on the
    /// base item's values, and a slot with nothing equipped uses the newcomer max-distribution item
    /// of that type instead; ball, tee pin, buff and option steps match GetTotalAbility.
    /// </summary>
    public short[] GetMaxTotalAbility()
    {
        short[] totalAbility = new short[4];
        short[] myAbility = m_MyInfo.ability;

        int[] clubAbt = new int[4];
        int[] bagAbt = new int[4];
        int[] coverAbt = new int[4];

        // Looked up once for all three fallbacks; when it is null, an empty slot adds zero.
        NewComerDataDist dist = Singleton<NewcomerManager>.Instance.GetNewComerMaxDist();

        //클럽에서 능력치 합산//클럽
        InvenClubItem inven = Singleton<InvenManager>.Instance.GetEquipClub();
        if (inven != null)
        {
            ItemClub club = Singleton<ItemManager>.Instance.GetItem(inven.m_iItemID) as ItemClub;
            if (club != null)
            {
                clubAbt = Singleton<ItemManager>.Instance.GetMaxEnchantAblilty(club.m_iABT_Value);
            }
        }
        else //뉴비
        {
            if (dist != null && dist.GetItem(ITEM_TYPE.CLUB) != null)
            {
                ItemClub club = dist.GetItem(ITEM_TYPE.CLUB).BaseItem as ItemClub;
                if (club != null)
                {
                    clubAbt = Singleton<ItemManager>.Instance.GetMaxEnchantAblilty(club.m_iABT_Value);
                }
            }
        }

        //가방에서 능력치 합산//가방
        InvenGolfBagItem bag = Singleton<InvenManager>.Instance.GetEquipGolfBag();
        if (bag != null)
        {
            ItemGolfBag golfBag = Singleton<ItemManager>.Instance.GetItem(bag.m_iItemID) as ItemGolfBag;
            if (golfBag != null)
            {
                bagAbt = Singleton<ItemManager>.Instance.GetMaxEnchantAblilty(golfBag.m_iABT_Value);
            }
        }
        else
        {
            if (dist != null && dist.GetItem(ITEM_TYPE.GOLFBAG) != null)
            {
                ItemGolfBag golfBag = dist.GetItem(ITEM_TYPE.GOLFBAG).BaseItem as ItemGolfBag;
                if (golfBag != null)
                {
                    bagAbt = Singleton<ItemManager>.Instance.GetMaxEnchantAblilty(golfBag.m_iABT_Value);
                }
            }
        }

        //볼커버에서 능력치 합산//볼커버
        InvenCoverItem cover = Singleton<InvenManager>.Instance.GetEquipCover();
        if (cover != null)
        {
            ItemCover golfCover = Singleton<ItemManager>.Instance.GetItem(cover.m_iItemID) as ItemCover;
            if (golfCover != null)
            {
                // Only the cover passes true to GetMaxEnchantAblilty, in both the equipped and
                // fallback cases.
                coverAbt = Singleton<ItemManager>.Instance.GetMaxEnchantAblilty(golfCover.m_iABT_Value, true);
            }
        }
        else
        {
            if (dist != null && dist.GetItem(ITEM_TYPE.COVER) != null)
            {
                ItemCover golfCover = dist.GetItem(ITEM_TYPE.COVER).BaseItem as ItemCover;
                if (golfCover != null)
                {
                    coverAbt = Singleton<ItemManager>.Instance.GetMaxEnchantAblilty(golfCover.m_iABT_Value, true);
                }
            }
        }

        for (int i = 0; i < 4; i++)
        {
            totalAbility[i] += (short)(myAbility[i] + clubAbt[i] + bagAbt[i] + coverAbt[i]);
        }

        //볼에서 능력치 합산 
        InvenUseItem ballInven = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.GOLF_BALL);
        if (ballInven != null)
        {
            for (int i = 0; i < 4; i++)
            {
                totalAbility[i] += (short)ballInven.m_ItemBase.m_iABT_Value[i];
            }
        }

        //티핀에서 능력치 합산
        InvenUseItem teePinInven = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.GOLF_TEEPIN);
        if (teePinInven != null)
        {
            for (int i = 0; i < 4; i++)
            {
                totalAbility[i] += (short)teePinInven.m_ItemBase.m_iABT_Value[i];
            }
        }

        for (int i = 0; i < 4; i++)
        {
            totalAbility[i] += Singleton<EtcBuffMgr>.Instance.GetPICS();
        }

        for (int i = 0; i < 4; i++)
        {
            totalAbility[i] += m_sClubOptionTypeGroup.GetClubOptionStatCount((eABILITY_TYPE)i);
        }

        //옵션에 따른 스탯 변화율 계산 속도(+) 방향(+) 점적(+) 타격(+)
        for (int i = 0; i < 4; i++)
        {
            totalAbility[i] += (short)(totalAbility[i] * m_sClubOptionTypeGroup.GetClubOptionStatRatio((eABILITY_TYPE)i));
        }
        return totalAbility;
    }

    // The one-to-one ladder's points, as the server last told them: the join info the PvP screens read.
    public void SetLadderPoint(int point)
    {
        m_JoinInfo.ladderPoint = point;
    }

    /// <summary>
    /// Current total per stat: equipment stats are the enchant ability arrays stored on the
    /// equipped inventory items, then ball, tee pin, buff, option counts and option ratios are
    /// added in that order; a missing item adds zero.
    /// </summary>
    public short[] GetTotalAbility()
    {
        short[] totalAbility = new short[4];
        short[] myAbility = m_MyInfo.ability;

        short[] clubAbt = new short[4];
        short[] bagAbt = new short[4];
        short[] coverAbt = new short[4];

        //클럽에서 능력치 합산//클럽
        InvenClubItem inven = Singleton<InvenManager>.Instance.GetEquipClub();
        if (inven != null)
        {
            clubAbt = inven.m_Inven.enchantInfo.abt;
        }

        //가방에서 능력치 합산//가방
        InvenGolfBagItem bag = Singleton<InvenManager>.Instance.GetEquipGolfBag();
        if (bag != null)
        {
            bagAbt = bag.m_Inven.enchantInfo.abt;
        }

        //볼커버에서 능력치 합산//볼커버
        InvenCoverItem cover = Singleton<InvenManager>.Instance.GetEquipCover();
        if (cover != null)
        {
            coverAbt = cover.m_Inven.enchantInfo.abt;
        }

        for (int i = 0; i < 4; i++)
        {
            totalAbility[i] += (short)(myAbility[i] + clubAbt[i] + bagAbt[i] + coverAbt[i]);
        }

        //볼에서 능력치 합산 
        InvenUseItem ballInven = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.GOLF_BALL);
        if (ballInven != null)
        {
            for (int i = 0; i < 4; i++)
            {
                totalAbility[i] += (short)ballInven.m_ItemBase.m_iABT_Value[i];
            }
        }

        //티핀에서 능력치 합산
        InvenUseItem teePinInven = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.GOLF_TEEPIN);
        if (teePinInven != null)
        {
            for (int i = 0; i < 4; i++)
            {
                totalAbility[i] += (short)teePinInven.m_ItemBase.m_iABT_Value[i];
            }
        }

        for (int i = 0; i < 4; i++)
        {
            totalAbility[i] += Singleton<EtcBuffMgr>.Instance.GetPICS();
        }

        for (int i = 0; i < 4; i++)
        {
            totalAbility[i] += m_sClubOptionTypeGroup.GetClubOptionStatCount((eABILITY_TYPE)i);
        }

        //옵션에 따른 스탯 변화율 계산 속도(+) 방향(+) 점적(+) 타격(+)
        for (int i = 0; i < 4; i++)
        {
            totalAbility[i] += (short)(totalAbility[i] * m_sClubOptionTypeGroup.GetClubOptionStatRatio((eABILITY_TYPE)i));
        }
        return totalAbility;
    }

    //내 돈 정보 세팅
    public void SetMoney(int nMoney, int nMoneyType, int nPaidMoney=0)
    {
        // Picks the field by money type: GP and STAR also store the paid amount, COIN and DRINK
        // ignore nPaidMoney, and any other type changes nothing.
        eMONEY_TYPE eMoneyType = (eMONEY_TYPE)nMoneyType;
        if (eMoneyType == eMONEY_TYPE.GP)
        {
            m_MyInfo.gpMoney = nMoney;
            m_MyInfo.paidGpMoney = nPaidMoney;
        }
        else if (eMoneyType == eMONEY_TYPE.STAR)
        {
            m_MyInfo.star = nMoney;
            m_MyInfo.paidStar = nPaidMoney;
        }
        else if (eMoneyType == eMONEY_TYPE.COIN) //마일리지는 현재는 코인(캐쉬)로 사용한다.
        {
            m_MyInfo.coin = nMoney;
        }
        else if (eMoneyType == eMONEY_TYPE.DRINK)
        {
            // Drink is kept as ushort, so values outside 0 to 65535 wrap.
            m_MyInfo.drink = (ushort)nMoney;
        }
    }

    /// <summary>
    /// Reads the same fields SetMoney writes; any other type gives 0.
    /// </summary>
    public int GetMoney(int nMoneyType)
    {
        eMONEY_TYPE eMoneyType = (eMONEY_TYPE)nMoneyType;
        if (eMoneyType == eMONEY_TYPE.GP)
        {
            return m_MyInfo.gpMoney;
        }
        else if (eMoneyType == eMONEY_TYPE.STAR)
        {
            return m_MyInfo.star;
        }
        else if (eMoneyType == eMONEY_TYPE.COIN)
        {
            return m_MyInfo.coin;
        }
        else if (eMoneyType == eMONEY_TYPE.DRINK)
        {
            return m_MyInfo.drink;
        }

        return 0;
    }

    /// <summary>
    /// Answers false here; being virtual, a derived class can change the answer.
    /// </summary>
    public virtual bool ShowAlways()
    {
        return false;
    }

    /// <summary>
    /// Level goes to both the join info and own info; mileage is stored in coin, the same field
    /// SetMoney's COIN case writes.
    /// </summary>
    public void SetGameResult(Byte level, Int32 exp, Int32 gpMoney, Int32 mileage, Int32 star, UInt16 drink)
    {
        // JoinInfo 자료도 증강시켜준다.
        m_JoinInfo.level = level;              // 레벨
        // CHAR_INFO_ 자료 Update
        m_MyInfo.level = level;
        m_MyInfo.exp = exp;
        m_MyInfo.gpMoney = gpMoney;
        m_MyInfo.coin = mileage;
        m_MyInfo.star = star;
        m_MyInfo.drink = drink;
    }

    /// <summary>
    /// Rebuilds the option list from scratch: for each equipped club, bag and cover it builds the
    /// item's compose options from the raw option list if none exist yet, then appends the non-null
    /// entries; an empty slot or an item of another type adds nothing.
    /// </summary>
    public void RefreshClubOption()
    {
        m_sClubOptionTypeGroup.m_sClubOptionType.Clear();

        InvenClubItem invenClub = Singleton<InvenManager>.Instance.GetEquipClub();
        if (invenClub != null)
        {
            CLUBITEM item = invenClub.m_Inven as CLUBITEM;
            if (item != null)
            {
                //옵션정보가 없으면 새로고침
                if (invenClub.m_lstComposeOption.Count <= 0)
                {
                    foreach (ITEM_OPTION option_ in item.option)
                    {
                        invenClub.SetComposeOption(option_);
                    }
                }

                foreach (CClubOptionTypeEntity entity in invenClub.m_lstComposeOption)
                {
                    if (entity != null)
                    {
                        m_sClubOptionTypeGroup.m_sClubOptionType.Add(entity);
                    }
                }
            }
        }

        InvenGolfBagItem invengolfbag = Singleton<InvenManager>.Instance.GetEquipGolfBag();
        if (invengolfbag != null)
        {
            GOLFBAGITEM item = invengolfbag.m_Inven as GOLFBAGITEM;
            if (item != null)
            {
                //옵션정보가 없으면 새로고침
                if (invengolfbag.m_lstComposeOption.Count <= 0)
                {
                    foreach (ITEM_OPTION option_ in item.option)
                    {
                        invengolfbag.SetComposeOption(option_);
                    }
                }

                foreach (CClubOptionTypeEntity entity in invengolfbag.m_lstComposeOption)
                {
                    if (entity != null)
                    {
                        m_sClubOptionTypeGroup.m_sClubOptionType.Add(entity);
                    }
                }
            }
        }

        InvenCoverItem invenCover = Singleton<InvenManager>.Instance.GetEquipCover();
        if (invenCover != null)
        {
            CORVERITEM item = invenCover.m_Inven as CORVERITEM;
            if (item != null)
            {
                //옵션정보가 없으면 새로고침
                if (invenCover.m_lstComposeOption.Count <= 0)
                {
                    foreach (ITEM_OPTION option_ in item.option)
                    {
                        invenCover.SetComposeOption(option_);
                    }
                }

                foreach (CClubOptionTypeEntity entity in invenCover.m_lstComposeOption)
                {
                    if (entity != null)
                    {
                        m_sClubOptionTypeGroup.m_sClubOptionType.Add(entity);
                    }
                }
            }
        }
    }
}
