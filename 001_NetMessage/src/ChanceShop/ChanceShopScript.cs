/*
 * Parses chance-shop configuration from XML elements into plain record objects: drop series
 * (ChanceDropType), the item rows inside them (ChanceDropList), fever settings, event control
 * settings, multi-draw groups and guide language settings. Each class fills its public fields from
 * one element through Parse and reports with a bool whether the record was taken. ChanceDropType
 * and ChanceDropList also act as filters: they refuse rows whose drop type shares no bit with a
 * requested mask, or whose id lies outside a requested thousand-block. Failure handling differs by
 * class: some catch exceptions and show a message box, ChanceGuideInfo returns false quietly, and
 * ChanceDropType and ChanceDropList let parse exceptions reach their caller.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Collections.Generic;
using gs;



namespace ChanceShop
{
    public class ChanceDropType
    {
        /// <summary>
        /// Whether one purchase yields a single draw or several; Parse sets it from MULTI_TYPE and
        /// never assigns NONE.
        /// </summary>
        public enum eMULTI_TYPE
        {
            NONE,
            SINGLE,
            MULTI,
        }
        /// <summary>
        /// Bit flags, so a caller can ask Parse for several drop types at once; CASTALL combines
        /// every flag except CARD (2+4+8+16+32+64 = 126), so a CASTALL request accepts every row
        /// except card rows.
        /// </summary>
        public enum eDROP_TYPE
        {
            CARD            = 1 << 0,
            CHANCE          = 1 << 1,
            VIP             = 1 << 2,
            PREMIUM         = 1 << 3,
            LUCKY           = 1 << 4,
            MILEAGE         = 1 << 5,
            HEART           = 1 << 6,
            CASTALL         = CHANCE |
                              VIP |
                              PREMIUM |
                              LUCKY |
                              MILEAGE |
                              HEART,
        }
        /// <summary>
        /// Visual effect chosen from the EFFECT attribute; MAX counts the real entries and Parse
        /// never produces it.
        /// </summary>
        public enum eDROPEFFECT
        {
            GOLD            = 0,
            SILVER          = 1,
            RED             = 2,
            GOLD_TEN        = 3,
            SIVER_TEN       = 4,
            MAX             = 5
        }

        public eDROPEFFECT  eEffectType;
        public int TypeId;
        public int Order;
        public string TypeName;
        public string TypeName2;
        public int CharIndex;
        public int LevelMin;
        public int LevelMax;
        public eChanceConditon UnLockState;
        public int UnLockValue;
        public string ButtonImage;
        public string Image;
        public string Image2;
        public string Image3;
        public float ImageScale;
        public float Image2Scale;
        public float Image3Scale;
        public int CollectionId;
        public eChanceCost CostType;
        public int CostValue;
        public int CostValueType;
        public eChanceCost CostType2;
        public int CostValueType2;
        public int CostValue2;
        public DateTime StartTime;
        public DateTime EndTime;
        public eDAYOFWEEK eDayOfWeek;

        /// <summary>
        /// Stays SINGLE unless MULTI_TYPE reads MULTI.
        /// </summary>
        public eMULTI_TYPE m_eMultiType = eMULTI_TYPE.SINGLE;
        public eDROP_TYPE m_eDropType = eDROP_TYPE.CARD;

        /// <summary>
        /// Starts as "NONE", but Parse overwrites both country fields with whatever GetAttribute
        /// returns, which is an empty string when the attribute is missing.
        /// </summary>
        public string m_strCountry = "NONE";
        public string m_strExceptCountry = "NONE";

        /// <summary>
        /// True means the StartTime..EndTime window applies; Parse clears it when either end has
        /// zero ticks.
        /// </summary>
        public bool bTimeCheck = true;

        /// <summary>
        /// Fills this entry from a drop-series element if its DROP_TYPE matches the type mask, and
        /// returns false before reading anything else when it does not. Attributes read through
        /// xn.Attributes[...] are required: a missing one gives a null node and an exception.
        /// Attributes read through GetAttribute come back as an empty string, which TryParse turns
        /// into 0 but int.Parse and float.Parse reject with an exception. Nothing is caught here,
        /// so any such exception reaches the caller.
        /// </summary>
        public bool Parse(XmlNode xn, eDROP_TYPE type)
        {
            XmlElement cNodeElement = (XmlElement)xn;
            string strTemp = cNodeElement.GetAttribute("DROP_TYPE");
            // The comparison uses the upper-cased attribute; an unrecognised value keeps the
            // current m_eDropType, which is CARD on a fresh object.
            if (strTemp.ToUpper().Equals(eDROP_TYPE.CARD.ToString()))
                m_eDropType = eDROP_TYPE.CARD;
            else if (strTemp.ToUpper().Equals(eDROP_TYPE.CHANCE.ToString()))
                m_eDropType = eDROP_TYPE.CHANCE;
            else if (strTemp.ToUpper().Equals(eDROP_TYPE.VIP.ToString()))
                m_eDropType = eDROP_TYPE.VIP;	
            else if (strTemp.ToUpper().Equals(eDROP_TYPE.PREMIUM.ToString()))
                m_eDropType = eDROP_TYPE.PREMIUM;	
            else if (strTemp.ToUpper().Equals(eDROP_TYPE.LUCKY.ToString()))
                m_eDropType = eDROP_TYPE.LUCKY;	
            else if (strTemp.ToUpper().Equals(eDROP_TYPE.MILEAGE.ToString()))
                m_eDropType = eDROP_TYPE.MILEAGE;	
            else if (strTemp.ToUpper().Equals(eDROP_TYPE.HEART.ToString()))
                m_eDropType = eDROP_TYPE.HEART;	

            // Example: a HEART row (64) against a CASTALL request (126) gives 64, so it is kept; a
            // CARD row (1) against the same request gives 0 and is refused.
            if ((m_eDropType & type) == 0)
                return false;
            
            TypeId = int.Parse(xn.Attributes["DROPSERIES_ID"].Value);
            strTemp = xn.Attributes["EFFECT"].Value;
            // An unrecognised EFFECT leaves eEffectType unchanged, which is GOLD (0) on a fresh
            // object.
            if (strTemp.ToUpper().Equals("GOLD"))
                eEffectType = eDROPEFFECT.GOLD;
            else if (strTemp.ToUpper().Equals("RED"))
                eEffectType = eDROPEFFECT.RED;
            else if (strTemp.ToUpper().Equals("SILVER"))
                eEffectType = eDROPEFFECT.SILVER;
            else if (strTemp.ToUpper().Equals("GOLD_TEN"))
                eEffectType = eDROPEFFECT.GOLD_TEN;
            else if (strTemp.ToUpper().Equals("SILVER_TEN"))
                eEffectType = eDROPEFFECT.SIVER_TEN;

            // PRIORITY is optional: a missing or non-numeric value gives Order 0.
            int.TryParse(cNodeElement.GetAttribute("PRIORITY"), out Order);

            string tempKey = xn.Attributes["DROPSERIES_NAME_01_KEY"].Value;
            // Both names hold localized text looked up by key, not the raw keys; the second key is
            // read with GetAttribute, so it may be empty.
            TypeName = Singleton<LocalizedMgr>.Instance.GetLocalText(tempKey, false);
            tempKey = cNodeElement.GetAttribute("DROPSERIES_NAME_02_KEY");
            TypeName2 = Singleton<LocalizedMgr>.Instance.GetLocalText(tempKey, false);

            CharIndex = int.Parse(xn.Attributes["CHARACTERINDEX"].Value);
            LevelMin = int.Parse(xn.Attributes["DROPSERIES_LEVEL_MIN"].Value);
            LevelMax = int.Parse(xn.Attributes["DROPSERIES_LEVEL_MAX"].Value);
            string tempString = xn.Attributes["DROPSERIES_UNLOCKCONDITION"].Value;
            // An unknown unlock condition is only logged; UnLockState keeps its previous value and
            // parsing continues.
            if (tempString.ToUpper().Equals("LEVEL"))
                UnLockState = eChanceConditon.LEVEL;
            else if (tempString.ToUpper().Equals("GRADE"))
                UnLockState = eChanceConditon.GRADE;
            else if (tempString.ToUpper().Equals("COLLECTIONID"))
                UnLockState = eChanceConditon.COLLECTIONID;
            else if (tempString.ToUpper().Equals("COLLECTIONCOUNT"))
                UnLockState = eChanceConditon.COLLECTIONCOUNT;
            else
                Debug.LogError("Error :: unknown enumeration type : " + tempString);


            // For GRADE, the grade name is converted and stored as its integer value; every other
            // condition expects a plain number in DROPSERIES_UNLOCKVALUE.
            if (UnLockState == eChanceConditon.GRADE)
                UnLockValue = (int)Constants.GetStrToGrade(xn.Attributes["DROPSERIES_UNLOCKVALUE"].Value);
            else
                UnLockValue = int.Parse(xn.Attributes["DROPSERIES_UNLOCKVALUE"].Value);
            ButtonImage = xn.Attributes["DROPSERIES_BUTTONIMAGE"].Value;
            Image = xn.Attributes["DROPSERIES_IMAGE"].Value;
            Image2 = cNodeElement.GetAttribute("DROPSERIES_IMAGE2");
            Image3 = cNodeElement.GetAttribute("DROPSERIES_IMAGE3");
            

            // All three scales are parsed strictly, so each DROPSERIES_SCALE attribute must be
            // present and numeric even when the matching image is empty.
            ImageScale = float.Parse(cNodeElement.GetAttribute("DROPSERIES_SCALE"));
            Image2Scale = float.Parse(cNodeElement.GetAttribute("DROPSERIES_SCALE2"));
            Image3Scale = float.Parse(cNodeElement.GetAttribute("DROPSERIES_SCALE3"));

            int.TryParse(cNodeElement.GetAttribute("COLLECTIONID"), out CollectionId);
            // Reset to NONE before the conversion, so NONE remains whenever the conversion leaves
            // the value as it was.
            CostType = eChanceCost.NONE;

            XMLUtil.StringToEnum<eChanceCost>(cNodeElement.GetAttribute("DROPSERIES_COST_TYPE01").ToUpper(), ref CostType);
            // Both cost values use int.Parse, so each slot needs a numeric cost even when its cost
            // type is NONE.
            CostValue = int.Parse(cNodeElement.GetAttribute("DROPSERIES_COST_VALUE01"));

            // Value types are optional and fall back to 0.
            int.TryParse(cNodeElement.GetAttribute("DROPSERIES_VALUE_TYPE01"), out CostValueType);

            CostType2 = eChanceCost.NONE;
            XMLUtil.StringToEnum<eChanceCost>(cNodeElement.GetAttribute("DROPSERIES_COST_TYPE02").ToUpper(), ref CostType2);
            CostValue2 = int.Parse(cNodeElement.GetAttribute("DROPSERIES_COST_VALUE02"));

            int.TryParse(cNodeElement.GetAttribute("DROPSERIES_VALUE_TYPE02"), out CostValueType2);

            StartTime = CUtil.Instance.ParseDate(cNodeElement.GetAttribute("DROPSERIES_STARTTIME"));

            EndTime = CUtil.Instance.ParseDate(cNodeElement.GetAttribute("DROPSERIES_ENDTIME"));

            m_strCountry = cNodeElement.GetAttribute("Country");

            m_strExceptCountry = cNodeElement.GetAttribute("Except_Country");

            // A DateTime with zero ticks is DateTime.MinValue, so a window with either end at
            // MinValue turns time checking off for this entry.
            if (StartTime.Ticks == 0 || EndTime.Ticks == 0)
                bTimeCheck = false;

            // A missing or unrecognised DAY gives EVERY.
            eDayOfWeek = GetDayOfWeek(cNodeElement.GetAttribute("DAY"));

            strTemp = cNodeElement.GetAttribute("MULTI_TYPE");

            if (strTemp.ToUpper().Equals(eMULTI_TYPE.SINGLE.ToString()))
                m_eMultiType = eMULTI_TYPE.SINGLE;
            else if (strTemp.ToUpper().Equals(eMULTI_TYPE.MULTI.ToString()))
                m_eMultiType = eMULTI_TYPE.MULTI;

            return true;
        }

        /// <summary>
        /// Matches three-letter day names case-insensitively; anything else, including an empty
        /// string, yields EVERY.
        /// </summary>
        private eDAYOFWEEK GetDayOfWeek(string strDayOfWeek)
        {
            if (strDayOfWeek.ToUpper().Equals("MON"))
                return eDAYOFWEEK.MON;
            else if (strDayOfWeek.ToUpper().Equals("TUE"))
                return eDAYOFWEEK.TUE;
            else if (strDayOfWeek.ToUpper().Equals("WED"))
                return eDAYOFWEEK.WED;
            else if (strDayOfWeek.ToUpper().Equals("THU"))
                return eDAYOFWEEK.THU;
            else if (strDayOfWeek.ToUpper().Equals("FRI"))
                return eDAYOFWEEK.FRI;
            else if (strDayOfWeek.ToUpper().Equals("SAT"))
                return eDAYOFWEEK.SAT;
            else if (strDayOfWeek.ToUpper().Equals("SUN"))
                return eDAYOFWEEK.SUN;

            return eDAYOFWEEK.EVERY;
        }

        /// <summary>
        /// Maps COIN, GP and SP case-insensitively; any other text gives NONE.
        /// </summary>
        private eChanceCost CostTypeSetting(string costType)
        {
            eChanceCost buttonstate = eChanceCost.NONE;
            if (costType.ToUpper().Equals("COIN"))
                buttonstate = eChanceCost.COIN;
            else if (costType.ToUpper().Equals("GP"))
                buttonstate = eChanceCost.GP;
            else if (costType.ToUpper().Equals("SP"))
                buttonstate = eChanceCost.SP;
            return buttonstate;
        }

    }
    /// <summary>
    /// One item row of a drop series, with stats copied from ItemManager at parse time.
    /// </summary>
    public class ChanceDropList
    {
        /// <summary>
        /// The kind of reward the row grants; COUNT is the number of kinds, not a kind.
        /// </summary>
        public enum eDropListType
        {
            ITEM = 0,
            GP,
            SP,
            CHIP,
            HEART,
            COUNT
        }

        public bool Active;
        public int Id;
        public string Name;
        public int ItemId;
        public string ItemName;
        public int Level;
        public int Power;
        public int Impact;
        public int Control;
        public int Stamina;
        public int Grade;
        public int FeverList;
        public bool PrintNew;
        public eDropListType DropType;

        /// <summary>
        /// Accepts a row only when its series id lies in the block for itemtypeIdx, found by
        /// integer division by 1000. For example, id 3005 gives 3, so it is kept for itemtypeIdx 3
        /// and refused for any other. Active and Id are already set when a row is refused. Errors
        /// from int.Parse or Convert.ToBoolean are not caught.
        /// </summary>
        public bool Parse(XmlNode xn, int itemtypeIdx)
        {
            XmlElement cNodeElement = (XmlElement)xn;

            Active = Convert.ToBoolean(cNodeElement.GetAttribute("ACTIVE"));
            Id = int.Parse(cNodeElement.GetAttribute("DROPSERIES_ID"));
            if (itemtypeIdx != Id / 1000)
                return false;

            // Name is always left empty here; ItemName holds the NAME_KEY localization key, not
            // translated text.
            Name = string.Empty;
            ItemId = int.Parse(cNodeElement.GetAttribute("ITEMID"));
            ItemName = cNodeElement.GetAttribute("NAME_KEY");
            string tempString = cNodeElement.GetAttribute("ITEMGRADE");
            // Grade is the integer form of the rank name returned by Constants.GetStrToItemRank.
            Grade = (int)Constants.GetStrToItemRank(tempString);
            
            Level = int.Parse(cNodeElement.GetAttribute("LEVEL"));
            // An item that ItemManager does not return gets zero for all four stats, so stats are
            // filled only for items ItemManager already knows.
            if (Singleton<ItemManager>.Instance.GetItem(ItemId) == null)
            {
                Power = 0;
                Impact = 0;
                Control = 0;
                Stamina = 0;
            }
            else
            {
                // The index order in m_iABT_Value is Power 0, Control 1, Impact 2, Stamina 3,
                // which differs from the order of the fields here.
                Power = Singleton<ItemManager>.Instance.GetItem(ItemId).m_iABT_Value[0];
                Impact = Singleton<ItemManager>.Instance.GetItem(ItemId).m_iABT_Value[2];
                Control = Singleton<ItemManager>.Instance.GetItem(ItemId).m_iABT_Value[1];
                Stamina = Singleton<ItemManager>.Instance.GetItem(ItemId).m_iABT_Value[3];
            }

            FeverList = int.Parse(cNodeElement.GetAttribute("Fever_List"));
            PrintNew = Convert.ToBoolean(cNodeElement.GetAttribute("Print_New"));
            string strDropType = cNodeElement.GetAttribute("DROP_TYPE");
            this.DropType = GetDropListType(strDropType);

            return true;
        }

        /// <summary>
        /// Refreshes only PrintNew from an element and leaves every other field as it was.
        /// </summary>
        public bool Parse2(XmlNode xn)
        {
            XmlElement cNodeElement = (XmlElement)xn;
            PrintNew = Convert.ToBoolean(cNodeElement.GetAttribute("Print_New"));
            
            return true;
        }

        /// <summary>
        /// Unrecognised or empty DROP_TYPE text falls back to ITEM, the same result as an explicit
        /// ITEM.
        /// </summary>
        private eDropListType GetDropListType(string strDropType)
        {
            if (strDropType.ToUpper().Equals("ITEM"))
                return eDropListType.ITEM;
            else if (strDropType.ToUpper().Equals("GP"))
                return eDropListType.GP;
            else if (strDropType.ToUpper().Equals("SP"))
                return eDropListType.SP;
            else if (strDropType.ToUpper().Equals("CHIP"))
                return eDropListType.CHIP;
            else if (strDropType.ToUpper().Equals("HEART"))
                return eDropListType.HEART;
            
            return eDropListType.ITEM;
        }
    }
    //[Xml Element] FEVER_INFO
    public class ChanceFeverInfo
    {
        public bool                 mActive;
        public int                  mMaxPoint;
        public int                  mChanceCount;

        public ChanceFeverInfo() { }

        /// <summary>
        /// Any conversion failure shows a message box and returns false; fields read before the
        /// failure keep their new values. Convert.ToInt32 throws on an empty string, so both
        /// numbers are required.
        /// </summary>
        public bool Parse(XmlElement kElement)
        {
            try
            {
                mActive 		= Convert.ToBoolean(kElement.GetAttribute("Active"));
                
                mMaxPoint 		= Convert.ToInt32(kElement.GetAttribute("Max_Point"));
                mChanceCount 	= Convert.ToInt32(kElement.GetAttribute("Chance_Count"));
            }
            catch (Exception)
            {
                new UI_MessageBoxOK("ChanceShopScript FeverInfo Parsing error", ConstEHeader.EHTYPE.EH_NONE);
                return false;
            }
            return true;
        }
    }

    //[Xml Element] EVENT_CONTROL_SETTING
    public class EventControlSet
    {
        public bool                 mActive;
        /// <summary>
        /// Holds a single drop type, not a combination; a fresh object holds 0, which matches no
        /// member, until Parse assigns one.
        /// </summary>
        public ChanceDropType.eDROP_TYPE	mBoxCategory;
        public string               mTextKey;

        public EventControlSet() { }

        public bool Parse(XmlElement kElement)
        {
            try
            {
                // Upper-cased once here; a category that matches no member leaves mBoxCategory
                // unchanged, and the remaining attributes are still read.
                string category = kElement.GetAttribute("Box_Category").ToUpper();
                if (category.Equals(ChanceDropType.eDROP_TYPE.CARD.ToString()))
                    mBoxCategory = ChanceDropType.eDROP_TYPE.CARD;
                else if (category.Equals(ChanceDropType.eDROP_TYPE.CHANCE.ToString()))
                    mBoxCategory = ChanceDropType.eDROP_TYPE.CHANCE;
                else if (category.Equals(ChanceDropType.eDROP_TYPE.VIP.ToString()))
                    mBoxCategory = ChanceDropType.eDROP_TYPE.VIP;	
                else if (category.Equals(ChanceDropType.eDROP_TYPE.PREMIUM.ToString()))
                    mBoxCategory = ChanceDropType.eDROP_TYPE.PREMIUM;	
                else if (category.Equals(ChanceDropType.eDROP_TYPE.LUCKY.ToString()))
                    mBoxCategory = ChanceDropType.eDROP_TYPE.LUCKY;	
                else if (category.Equals(ChanceDropType.eDROP_TYPE.MILEAGE.ToString()))
                    mBoxCategory = ChanceDropType.eDROP_TYPE.MILEAGE;	
                else if (category.ToUpper().Equals(ChanceDropType.eDROP_TYPE.HEART.ToString()))
                    mBoxCategory = ChanceDropType.eDROP_TYPE.HEART;	
                
                // mActive comes from the Print attribute, so an entry is active exactly when Print
                // is true.
                mActive     = Convert.ToBoolean(kElement.GetAttribute("Print"));
                mTextKey    = kElement.GetAttribute("Text_Key");
            }
            catch (Exception)
            {
                new UI_MessageBoxOK("ChanceShopScript EventControlSet Parsing error", ConstEHeader.EHTYPE.EH_NONE);
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// One multi-draw definition: its series id, drop and bonus counts, up to ten drop ids and one
    /// bonus drop id.
    /// </summary>
    public class MultiDropTypeSet
    {
        public int m_DROPSERIES_ID;
        public int m_DROP_COUNT;
        public int m_BONUS_COUNT;
        /// <summary>
        /// Upper bound on numbered drop slots: attributes DROPSERIES_1 through DROPSERIES_10 are
        /// checked.
        /// </summary>
        private const int MAX_COUNT = 10;
        public List<int> m_DropID = new List<int>();
        public int m_BonusDropID;

        /// <summary>
        /// Appends to m_DropID without clearing it, so parsing the same object twice collects both
        /// sets of ids. Any failure shows a message box and returns false, possibly with some ids
        /// already added.
        /// </summary>
        public bool Parse(XmlNode xn)
        {
            XmlElement cNodeElement = (XmlElement)xn;
            try
            {
                m_DROPSERIES_ID = int.Parse(cNodeElement.GetAttribute("DROPSERIES_ID"));
                m_DROP_COUNT = int.Parse(cNodeElement.GetAttribute("DROP_COUNT"));
                m_BONUS_COUNT = int.Parse(cNodeElement.GetAttribute("BONUS_COUNT"));

                for (int i = 0; i < MAX_COUNT; ++i)
                {
                    string tempString = cNodeElement.GetAttribute(string.Format("DROPSERIES_{0}", (i + 1)));
                    // Empty or missing slots are skipped, so gaps are allowed: if slots 1, 2 and 5
                    // are filled, the list holds three ids in slot order.
                    if(string.IsNullOrEmpty(tempString))
                        continue;
  
                    m_DropID.Add(int.Parse(tempString));
                }

                // DROPSERIES_BONUS is required: an empty value makes int.Parse throw, and the
                // whole parse fails.
                m_BonusDropID = int.Parse(cNodeElement.GetAttribute("DROPSERIES_BONUS"));
            }
            catch (Exception)
            {
                new UI_MessageBoxOK("ChanceShopScript MultiDropType Parsing error", ConstEHeader.EHTYPE.EH_NONE);
                return false;
            }
            return true;
        }
    }

    public class ChanceGuideInfo
    {
        public ChanceDropType.eDROP_TYPE m_eDropType = ChanceDropType.eDROP_TYPE.CARD;
        public string m_Country = string.Empty;

        /// <summary>
        /// MAX marks no fixed language; the GuideText getter then returns the current
        /// LocalizedMgr.LocalIndex cast to a language code.
        /// </summary>
        private NetMessage.eLANGUAGE_CODE m_GuideText = NetMessage.eLANGUAGE_CODE.MAX;
        public NetMessage.eLANGUAGE_CODE GuideText
        {
            get 
            {
                if (m_GuideText == NetMessage.eLANGUAGE_CODE.MAX)
                    return (NetMessage.eLANGUAGE_CODE)Singleton<LocalizedMgr>.Instance.LocalIndex;
                return m_GuideText; 
            }
        }

        public enum ePlatform
        {
            IOS = 0,
            ANDROID,
            ALL,
            MAX
        }

        /// <summary>
        /// Starts as MAX; Parse sets it from Platform_Type.
        /// </summary>
        public ePlatform m_ePlatform = ePlatform.MAX;

        /// <summary>
        /// Exceptions are swallowed and reported only by the false result, with no message box,
        /// unlike the other parsers here. DROP_TYPE is passed to the conversion as read, not
        /// upper-cased.
        /// </summary>
        public bool Parse(XmlNode xn)
        {
            XmlElement cNodeElement = (XmlElement)xn;
            try
            {
                string tempString = cNodeElement.GetAttribute("DROP_TYPE");
                XMLUtil.StringToEnum<ChanceDropType.eDROP_TYPE>(tempString, ref m_eDropType);

                tempString = cNodeElement.GetAttribute("Country_Sort");
                m_Country = tempString;

                tempString = cNodeElement.GetAttribute("Guide_Text");
                // An exact "NONE" means follow the current locale; any other value is prefixed, so
                // "XX" is looked up as "LOCALE_XX".
                if(tempString.CompareTo("NONE") == 0)
                    m_GuideText = NetMessage.eLANGUAGE_CODE.MAX;
                else
                    XMLUtil.StringToEnum<NetMessage.eLANGUAGE_CODE>(string.Format("LOCALE_{0}",tempString), ref m_GuideText);

                tempString = cNodeElement.GetAttribute("Platform_Type");
                XMLUtil.StringToEnum<ePlatform>(tempString, ref m_ePlatform);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}

