/*
 * Loads configuration tables for four upgrade flows on clubs, golf bags and covers (enchant,
 * overflow, compose and combine) and keeps the client-side selection state for those flows. The
 * constructor reads four XML scripts into dictionaries and lists keyed by item type, rank, flow or
 * composite string keys, and the lookup methods read from those tables. A flow runs like this: UI
 * code fills the shared MainItem, MaterialItems, AssistItems or CombineMaterials. An On or Send
 * method builds the request, in some flows after a balance check, and either sends it or stages it
 * in EnchantLimiter for a limit check. A reply method stores the returned item, and an Update
 * method writes it into InvenManager and clears the selections. Changing CurrentType or CurrentTap
 * clears selected materials, and the MainItem setter resets the overflow step and refreshes the
 * cached enchant price.
 */
using System;
using NetMessage;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public partial class EnchantManager : Singleton<EnchantManager> {
    /// <summary>
    /// Set from the Active attribute of the last Combine_Control_Info node. It stays false when
    /// that section is missing, or when an earlier combine section throws and ParseCombine returns
    /// before reaching it.
    /// </summary>
    private bool mCombineActive;
    /// <summary>
    /// Result of the last CombineResult call. It is held until UpdateCombine adds it to the
    /// inventory and sets it back to null.
    /// </summary>
    private InvenEquipmentItem mCombineResultItem;
    /// <summary>
    /// True when the last compose reply carried a result code of zero. UpdateComposeItem and
    /// UpdateCompose read it.
    /// </summary>
    private bool mComposeSuccess;
    /// <summary>
    /// Option slot of the main item that compose targets. It is sent to the server as a byte and is
    /// later used to index the returned item's option array.
    /// </summary>
    private int m_iComposeIndex;
    private EnchantManager.eComposeType m_eCurrComposeType;
    /// <summary>
    /// ComposeRecvResult overwrites all three result fields. UpdateCompose uses the first non-null
    /// one, checking club, then bag, then cover.
    /// </summary>
    private NetMessage.CLUBITEM mComposeResultClub;
    private NetMessage.GOLFBAGITEM mComposeResultBag;
    private NetMessage.CORVERITEM mComposeResultCover;
    /// <summary>
    /// Maker window that is told about results. It can be null when that screen is not open, and
    /// most callers check for this before using it.
    /// </summary>
    public UI_ItemMaker m_UI_ItemMaker;
    public InvenEquipmentItem m_PreInvenItem;
    public const int MAXTRY_ENCHANT = 13;
    public const int MAXTRY_ENCHANT_COVER = 10;
    /// <summary>
    /// Backing field for MainItem. It is assigned only inside that property's setter, so the
    /// overflow step and the cached price are updated together with it.
    /// </summary>
    private InvenEquipmentItem m_MainItem;
    public int m_iItemAssistSlotNum;
    /// <summary>
    /// One exception list per flow. Each parser fills its own flow's list from the Except_Item_Set
    /// of its own script and replaces that list instead of merging into it.
    /// </summary>
    private Dictionary<EnchantManager.MANUFACT_TYPE, List<ExceptionItemInfo>> m_dicExceptionItemInfoDatas;
    private UI_EnchantLeftTabMenu.TapType m_CurrentTap;
    /// <summary>
    /// Price row that SetData caches for the main item's type and rank. It is null when there is no
    /// main item or no row matches.
    /// </summary>
    private EnchantPriceInfo m_Price;
    private int m_iTotalAddedEXP;
    /// <summary>
    /// Copy of the main item's inventory record. It is taken before an enchant or overflow request
    /// and taken again in UpdateSetItem, so the result popups can compare the state before and
    /// after.
    /// </summary>
    private NetMessage.EQUIPITEM mPreItem;
    /// <summary>
    /// Raw item from the latest enchant or overflow reply. A non-null value means a result is
    /// waiting, and UpdateSetItem writes it into the inventory.
    /// </summary>
    private NetMessage.EQUIPITEM mResultItem;
    public InvenEquipmentItem mResultEquipmentItem;
    /// <summary>
    /// Overflow step the player is currently viewing. The MainItem setter derives it from the
    /// transcend grade, and SetStep changes it later.
    /// </summary>
    private eOVERFLOW_GRADE m_iOverflowCurrentStep;
    /// <summary>
    /// Base and renewal rows are both parsed from the same Transcend_Control_Info nodes. Rate rows
    /// are stored one per rank, and stat rows are grouped per item type.
    /// </summary>
    private Dictionary<NetMessage.eITEM_TYPE, List<OverflowBaseInfo>> m_dicOverflowBaseInfoDatas;
    private Dictionary<NetMessage.eITEM_TYPE, List<OverflowRenewalInfo>> m_dicOverflowRenewalInfoDatas;
    private Dictionary<NetMessage.eITEM_RANK, OverflowRateInfo> m_dicOverflowRateInfoDatas;
    private Dictionary<NetMessage.eITEM_TYPE, List<OverflowStatInfo>> m_dicOverflowStatInfoDatas;
    /// <summary>
    /// Cache that the OverflowType getter rewrites on every read.
    /// </summary>
    private eOVERFLOW_TYPE m_eOverflowType;
    /// <summary>
    /// Callers set this through OverflowResultType. UpdateOverflowItem reads it to choose which
    /// popup to show.
    /// </summary>
    private eOVERFLOW_TYPE m_eOverflowResultType;
    /// <summary>
    /// Field initializers have already created the other tables before this body runs, so the
    /// parsers can fill them. The four parse calls run in this order and their bool results are
    /// ignored. A script that fails partway therefore keeps the tables it filled before the failure
    /// and leaves the rest empty.
    /// </summary>
    public EnchantManager() {
        // Must exist before the parse calls below, because each of them stores its own flow's
        // exception list in it.
        m_dicExceptionItemInfoDatas = new Dictionary<EnchantManager.MANUFACT_TYPE, List<ExceptionItemInfo>>();
        m_dicExceptionItemInfoDatas.Clear();
        ParseEnchant("GAMEDATA/EnchantScript");
        ParseCompose("GAMEDATA/ComposeScript");
        ParseOverflow("GAMEDATA/TranscendScript");
        ParseCombine("GAMEDATA/CombineScript");
    }
    /// <summary>
    /// Returns the live dictionary, not a copy. Entries are keyed by item ID, and nCount is the
    /// stock a use item needs before it can be picked for combine.
    /// </summary>
    public Dictionary<int, CombineItemInfo> DicCombineUseItem {
        get {
            return m_dicCombineUseItem;
        }
    }
    /// <summary>
    /// Returns the live list, not a copy. Index 0 is treated as the base item, and CombineResult
    /// and UpdateCombine clear the list through this property.
    /// </summary>
    public List<InvenItemBase> CombineMaterials {
        get {
            return m_CombineMaterials;
        }
    }
    public CombineControlInfo ControlMatetialInfoData {
        get {
            return m_ControlMatetialInfo;
        }
    }
    /// <summary>
    /// Delegates to MAX_ENCHANT_INGR_COUNT, which depends on CurrentType. It returns 2 only while
    /// CurrentType is COMBINE; otherwise it returns 10, 1 or 0.
    /// </summary>
    public int MAX_COMBINE_INGR_COUNT {
        get {
            return MAX_ENCHANT_INGR_COUNT;
        }
    }
    public bool CombineActive {
        get {
            return mCombineActive;
        }
    }
    /// <summary>
    /// Reads the combine script one section at a time. Each of the first seven sections has its own
    /// try block, and a failure there logs the exception and returns false, so no later section is
    /// read. The last two sections run outside any try block. Most sections keep the first row for
    /// a duplicate key; the exceptions are noted below.
    /// </summary>
    private bool ParseCombine(string filename) {
        XMLDoc xmlDoc = new XMLDoc(filename, false);
        // A missing file leaves every combine table empty and mCombineActive false.
        if (xmlDoc.FileNotFount) {
            return false;
        }
        System.Xml.XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/db/Combine_Material_Set/Combine_Material_Info");
        try {
            foreach (System.Xml.XmlNode xmlNode in xmlNodeList) {
                // A missing attribute makes the cast node null, and reading Value then throws. The
                // catch turns that into a false return for the whole method.
                string value = ((System.Xml.XmlNode)xmlNode.Attributes["Material_Grade"]).Value;
                // Six variables per material rank, read from Item_grade0_Variable through
                // Item_grade5_Variable. GetCombineItemRank adds these arrays across the selected
                // materials and uses rank values as indexes into them.
                float[] array = new float[6];
                for (int i = 0; i < 6; i++) {
                    // InvariantCulture makes a dot the decimal separator whatever the device
                    // locale is, so values such as 0.5 parse the same everywhere.
                    array[i] = float.Parse(((System.Xml.XmlNode)xmlNode.Attributes[string.Format("Item_grade{0}_Variable", i)]).Value, CultureInfo.InvariantCulture);
                }
                int num = int.Parse(((System.Xml.XmlNode)xmlNode.Attributes["Option_Grade"]).Value);
                string value2 = ((System.Xml.XmlNode)xmlNode.Attributes["Combine_Price_Type"]).Value;
                // Only the exact, case-sensitive strings GP and SP are recognized. Any other
                // Combine_Price_Type keeps the PERI default.
                NetMessage.eMONEY_TYPE moneyType = NetMessage.eMONEY_TYPE.MONEY_TYPE_PERI;
                if (value2.CompareTo("GP") == 0) {
                    moneyType = NetMessage.eMONEY_TYPE.MONEY_TYPE_PERI;
                }
                else if (value2.CompareTo("SP") == 0) {
                    moneyType = NetMessage.eMONEY_TYPE.MONEY_TYPE_CASH;
                }
                NetMessage.eITEM_RANK eItemRank = NetMessage.eITEM_RANK.NORMAL_RANK;
                // The grade text is used as written before _RANK is appended, so Material_Grade
                // must already match the enum member's case. The result group and group control
                // sections upper-case their text first.
                gs.XMLUtil.StringToEnum<NetMessage.eITEM_RANK>(string.Format("{0}_RANK", value), ref eItemRank);
                // Two prices per rank, from Combine_Price_1 and Combine_Price_2. GetCombinePrice
                // picks one by the number of selected materials of that rank minus one.
                int[] array2 = new int[2];
                for (int j = 0; j < 2; j++) {
                    array2[j] = int.Parse(((System.Xml.XmlNode)xmlNode.Attributes[string.Format("Combine_Price_{0}", j + 1)]).Value);
                }
                // The first row for a rank wins; later rows for the same rank are ignored.
                if (!this.m_CombineMaterialSets.ContainsKey(eItemRank)) {
                    this.m_CombineMaterialSets.Add(eItemRank, new CombineMaterialSet(eItemRank, array, num, moneyType, array2));
                }
            }
        }
        catch (System.Exception ex) {
            Singleton<LogManager>.Instance.LogUnity("Combine Parse Exception : " + ex);
            return false;
        }
        // Maps each result rank to a group ID. The first row for a rank wins.
        xmlNodeList = xmlDoc.SelectNodes("/db/Result_Group_Set/Result_Group_Info");
        try {
            foreach (System.Xml.XmlNode xmlNode2 in xmlNodeList) {
                string value3 = ((System.Xml.XmlNode)xmlNode2.Attributes["Result_Grade"]).Value;
                int num2 = int.Parse(((System.Xml.XmlNode)xmlNode2.Attributes["GroupID"]).Value);
                NetMessage.eITEM_RANK eItemRank = NetMessage.eITEM_RANK.NORMAL_RANK;
                gs.XMLUtil.StringToEnum<NetMessage.eITEM_RANK>(string.Format("{0}_RANK", value3.ToUpper()), ref eItemRank);
                if (!this.m_ResultGroupID.ContainsKey(eItemRank)) {
                    this.m_ResultGroupID.Add(eItemRank, num2);
                }
            }
        }
        catch (System.Exception ex2) {
            Singleton<LogManager>.Instance.LogUnity("Combine Parse Exception : " + ex2);
            return false;
        }
        // Group control rows are appended to their group's list, so one group can hold many
        // candidate items in file order.
        xmlNodeList = xmlDoc.SelectNodes("/db/Group_Control_Set/Group_Control_Info");
        try {
            foreach (System.Xml.XmlNode xmlNode3 in xmlNodeList) {
                int key = int.Parse(((System.Xml.XmlNode)xmlNode3.Attributes["GroupID"]).Value);
                int nItemId = int.Parse(((System.Xml.XmlNode)xmlNode3.Attributes["Itemid"]).Value);
                string value4 = ((System.Xml.XmlNode)xmlNode3.Attributes["ITEM_RANK"]).Value;
                NetMessage.eITEM_RANK eItemRank = NetMessage.eITEM_RANK.NORMAL_RANK;
                gs.XMLUtil.StringToEnum<NetMessage.eITEM_RANK>(string.Format("{0}_RANK", value4.ToUpper()), ref eItemRank);
                NetMessage.eITEM_TYPE eItemType = NetMessage.eITEM_TYPE.ITEM_TYPE_MAX;
                gs.XMLUtil.StringToEnum<NetMessage.eITEM_TYPE>("ITEM_TYPE_" + ((System.Xml.XmlNode)xmlNode3.Attributes["ITEM_TYPE"]).Value.ToUpper(), ref eItemType);
                // Four-slot array laid out as P, C, I, S at indexes 0 to 3. The initializer sets
                // only P; the next lines fill the other three.
                int[] array = new int[] {
					int.Parse(((System.Xml.XmlNode)xmlNode3.Attributes["P"]).Value),
					0,
					0,
					0
				};
                array[2] = int.Parse(((System.Xml.XmlNode)xmlNode3.Attributes["I"]).Value);
                array[1] = int.Parse(((System.Xml.XmlNode)xmlNode3.Attributes["C"]).Value);
                array[3] = int.Parse(((System.Xml.XmlNode)xmlNode3.Attributes["S"]).Value);
                bool bToPopup = gs.XMLUtil.ParseBool(((System.Xml.XmlNode)xmlNode3.Attributes["List_info"]).Value);
                float fRate = float.Parse(((System.Xml.XmlNode)xmlNode3.Attributes["Get_TYPE_Value"]).Value, CultureInfo.InvariantCulture);
                // The list for a GroupID is created the first time that ID appears, and later rows
                // are appended to it.
                if (this.m_ResultGroupItems.ContainsKey(key)) {
                    this.m_ResultGroupItems[key].Add(new CombineGroupItem(key, nItemId, eItemRank, eItemType, array, bToPopup, fRate));
                }
                else {
                    List<CombineGroupItem> list = new List<CombineGroupItem>();
                    list.Add(new CombineGroupItem(key, nItemId, eItemRank, eItemType, array, bToPopup, fRate));
                    this.m_ResultGroupItems.Add(key, list);
                }
            }
        }
        catch (System.Exception ex3) {
            Singleton<LogManager>.Instance.LogUnity("Combine Parse Exception : " + ex3);
            return false;
        }
        // Rows whose Parse fails are skipped, and only the first row for each item ID is kept.
        xmlNodeList = xmlDoc.SelectNodes("/db/Combine_Item_Set/Combine_Item_Info");
        try {
            foreach (System.Xml.XmlNode item in xmlNodeList) {
                System.Xml.XmlElement element = item as System.Xml.XmlElement;
                CombineItemInfo combineItemInfo = new CombineItemInfo();
                if (!combineItemInfo.Parse(element)) {
                    continue;
                }
                if (this.m_dicCombineUseItem.ContainsKey(combineItemInfo.nItemID)) {
                    continue;
                }
                this.m_dicCombineUseItem.Add(combineItemInfo.nItemID, combineItemInfo);
            }
        }
        catch (System.Exception ex4) {
            Singleton<LogManager>.Instance.LogUnity("Combine Parse Exception : " + ex4);
            return false;
        }
        // Fills m_CombineExceptItems from the same Except_Item_Set nodes that are parsed again
        // into ExceptionItemInfo further down. Rows with an empty Itemid are skipped before
        // int.Parse can throw on them.
        xmlNodeList = xmlDoc.SelectNodes("/db/Except_Item_Set/Except_Item_Info");
        try {
            foreach (System.Xml.XmlNode xmlNode4 in xmlNodeList) {
                if (string.IsNullOrEmpty(((System.Xml.XmlNode)xmlNode4.Attributes["Itemid"]).Value)) {
                    continue;
                }
                int key2 = int.Parse(((System.Xml.XmlNode)xmlNode4.Attributes["Itemid"]).Value);
                string value5 = ((System.Xml.XmlNode)xmlNode4.Attributes["Popup_Desc_Key"]).Value;
                if (!this.m_CombineExceptItems.ContainsKey(key2)) {
                    this.m_CombineExceptItems.Add(key2, new CombineExceptItem(key2, value5));
                }
            }
        }
        catch (System.Exception ex5) {
            Singleton<LogManager>.Instance.LogUnity("Combine Parse Exception : " + ex5);
            return false;
        }
        xmlNodeList = xmlDoc.SelectNodes("/db/Tip_Control_Set/Tip_Control_Info");
        try {
            foreach (System.Xml.XmlNode xmlNode5 in xmlNodeList) {
                string value6 = ((System.Xml.XmlNode)xmlNode5.Attributes["Page_Type"]).Value;
                int tipId = int.Parse(((System.Xml.XmlNode)xmlNode5.Attributes["TipId"]).Value);
                int tipOrder = int.Parse(((System.Xml.XmlNode)xmlNode5.Attributes["Tip_Order"]).Value);
                string value7 = ((System.Xml.XmlNode)xmlNode5.Attributes["Tip_Desc_Key"]).Value;
                EnchantManager.MANUFACT_TYPE key3 = EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_MAX;
                // The page type is matched against the four flow names without regard to case.
                // TRANSCEND maps to the overflow flow. Any other value becomes MAX, and the row is
                // dropped by the check below.
                switch (value6.ToUpper()) {
                    case "ENCHANT":
                        key3 = EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT;
                        break;
                    case "COMPOSE":
                        key3 = EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE;
                        break;
                    case "TRANSCEND":
                        key3 = EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW;
                        break;
                    case "COMBINE":
                        key3 = EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE;
                        break;
                    default:
                        key3 = EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_MAX;
                        break;
                }
                if (key3 != EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_MAX) {
                    EnchantRollingTip item = new EnchantRollingTip(value6, tipId, tipOrder, value7);
                    if (this.m_RollingTip.ContainsKey(key3)) {
                        this.m_RollingTip[key3].Add(item);
                    }
                    else {
                        List<EnchantRollingTip> list2 = new List<EnchantRollingTip>();
                        list2.Add(item);
                        this.m_RollingTip.Add(key3, list2);
                    }
                }
            }
            // The sort runs once, after all tips are added, so GetRollingTip returns each flow's
            // tips in ascending Tip_Order whatever the file order is. List.Sort is not stable, so
            // tips with the same Tip_Order can come out in either order.
            foreach (KeyValuePair<EnchantManager.MANUFACT_TYPE, List<EnchantRollingTip>> current in this.m_RollingTip) {
                List<EnchantRollingTip> value8 = current.Value;
                value8.Sort((EnchantRollingTip x, EnchantRollingTip y) => {
                    return x.mTipOrder.CompareTo(y.mTipOrder);
                });
            }
        }
        catch (System.Exception ex6) {
            Singleton<LogManager>.Instance.LogUnity("Combine Parse Exception : " + ex6);
            return false;
        }
        xmlNodeList = xmlDoc.SelectNodes("/db/Combine_Control_Set/Combine_Control_Info");
        try {
            foreach (System.Xml.XmlNode xmlNode6 in xmlNodeList) {
                // Every node overwrites the flag, so only the last Combine_Control_Info node
                // counts.
                this.mCombineActive = gs.XMLUtil.ParseBool(((System.Xml.XmlNode)xmlNode6.Attributes["Active"]).Value);
            }
        }
        catch (System.Exception ex7) {
            Singleton<LogManager>.Instance.LogUnity("Combine Parse Exception : " + ex7);
            return false;
        }
        xmlNodeList = xmlDoc.SelectNodes("/db/Item_Condition_Set/Item_Condition_Info");
        try {
            // Only the first condition node is read. XmlNodeList's indexer returns null when the
            // section is empty, and that null is passed on to ParseInfo.
            System.Xml.XmlNode node = xmlNodeList[0];
            System.Xml.XmlElement element2 = node as System.Xml.XmlElement;
            // The field is replaced with a new object before parsing. If ParseInfo fails, only an
            // error is logged and the new object is kept.
            this.m_ControlMatetialInfo = new CombineControlInfo();
            if (!this.m_ControlMatetialInfo.ParseInfo(element2)) {
                Singleton<LogManager>.Instance.LogError("alex] CombineControlInfo Parse error!!");
            }
        }
        catch (System.Exception ex8) {
            Singleton<LogManager>.Instance.LogUnity("Combine Parse Exception : " + ex8);
            return false;
        }
        // Runs outside any try block. An exception thrown while parsing these rows leaves
        // ParseCombine and reaches the constructor.
        xmlNodeList = xmlDoc.SelectNodes("/db/Except_Item_Set/Except_Item_Info");
        List<ExceptionItemInfo> list3 = new List<ExceptionItemInfo>();
        list3.Clear();
        foreach (System.Xml.XmlNode item2 in xmlNodeList) {
            System.Xml.XmlElement element3 = item2 as System.Xml.XmlElement;
            ExceptionItemInfo exceptionItemInfo = new ExceptionItemInfo();
            if (exceptionItemInfo.ParseData(element3)) {
                list3.Add(exceptionItemInfo);
            }
        }
        // Replaces the combine exception list as a whole, so parsing again does not add duplicate
        // entries.
        if (this.m_dicExceptionItemInfoDatas.ContainsKey(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE)) {
            this.m_dicExceptionItemInfoDatas[EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE] = list3;
        }
        else {
            this.m_dicExceptionItemInfoDatas.Add(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE, list3);
        }
        // Support items keyed by item ID. Unlike most tables here, a later duplicate row
        // overwrites an earlier one.
        xmlNodeList = xmlDoc.SelectNodes("/db/USE_Item_Set/USE_Item_Info");
        foreach (System.Xml.XmlNode item3 in xmlNodeList) {
            System.Xml.XmlElement element4 = item3 as System.Xml.XmlElement;
            CombineSupportItemInfo combineSupportItemInfo = new CombineSupportItemInfo();
            if (combineSupportItemInfo.ParseInfo(element4)) {
                if (this.m_dicCombineSupportItemDatas.ContainsKey(combineSupportItemInfo.ItemID)) {
                    this.m_dicCombineSupportItemDatas[combineSupportItemInfo.ItemID] = combineSupportItemInfo;
                }
                else {
                    this.m_dicCombineSupportItemDatas.Add(combineSupportItemInfo.ItemID, combineSupportItemInfo);
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Returns a new list of localization keys in the sorted tip order. A flow with no tips gives
    /// an empty list.
    /// </summary>
    public List<string> GetRollingTip(EnchantManager.MANUFACT_TYPE type) {
        List<string> list = new List<string>();
        if (!this.m_RollingTip.ContainsKey(type)) {
            return list;
        }
        foreach (EnchantRollingTip current in this.m_RollingTip[type]) {
            list.Add(current.mTipDescKey);
        }
        return list;
    }
    /// <summary>
    /// Adds the configured nCount once for each selected combine material with this item ID that
    /// has a use-item entry. With OneSlot set, it stops after the first match. Example: two slots
    /// holding an item whose nCount is 3 give 6, or 3 with OneSlot. An ID with no entry gives 0.
    /// </summary>
    public int GetCombineUseItemSelect(int itemID, bool OneSlot = false) {
        int num = 0;
        for (int i = 0; i < this.m_CombineMaterials.Count; i++) {
            if (this.m_CombineMaterials[i].m_iItemID == itemID) {
                if (this.m_dicCombineUseItem.ContainsKey(this.m_CombineMaterials[i].m_iItemID)) {
                    num += this.m_dicCombineUseItem[this.m_CombineMaterials[i].m_iItemID].nCount;
                    if (OneSlot) {
                        break;
                    }
                }
            }
        }
        return num;
    }
    /// <summary>
    /// Adds one price per distinct material rank and takes the money type from the highest of those
    /// ranks. The per-rank count starts at 0, so the stored value is the number of occurrences
    /// minus one, and it selects the price slot. One material of rank R adds R's first price; two
    /// of rank R add R's second price; one each of ranks R and Q add the first price of both.
    /// </summary>
    public void GetCombinePrice(ref int Price, ref NetMessage.eMONEY_TYPE moneytype) {
        Price = 0;
        moneytype = NetMessage.eMONEY_TYPE.MONEY_TYPE_CASH;
        Dictionary<NetMessage.eITEM_RANK, int> dictionary = new Dictionary<NetMessage.eITEM_RANK, int>();
        for (int i = 0; i < this.m_CombineMaterials.Count; i++) {
            ItemBase item = Singleton<ItemManager>.Instance.GetItem(this.m_CombineMaterials[i].m_iItemID);
            if (dictionary.ContainsKey(item.m_eItemGrade)) {
                dictionary[item.m_eItemGrade]++;
            }
            else {
                // The first occurrence stores 0 rather than 1. Only two price slots are parsed, so
                // a rank must appear at most twice, which holds while the combine limit is 2.
                dictionary.Add(item.m_eItemGrade, 0);
            }
        }
        NetMessage.eITEM_RANK eItemRank = NetMessage.eITEM_RANK.NORMAL_RANK;
        foreach (KeyValuePair<NetMessage.eITEM_RANK, int> current in dictionary) {
            if (this.m_CombineMaterialSets.ContainsKey(current.Key)) {
                // The comparison uses the enum's numeric order, so a larger eITEM_RANK value
                // counts as the higher rank.
                if (eItemRank < current.Key) {
                    eItemRank = current.Key;
                }
                Price += this.m_CombineMaterialSets[current.Key].m_Price[current.Value];
            }
        }
        // If no selected rank has a material set, eItemRank stays NORMAL_RANK. NORMAL_RANK then
        // needs a set of its own, or this indexer throws KeyNotFoundException.
        moneytype = this.m_CombineMaterialSets[eItemRank].m_MoneyType;
    }
    /// <summary>
    /// Returns the ranks the current materials can produce, highest first. Each material whose rank
    /// has a set adds that set's six variables into a running array. Ranks from 5 down to the
    /// highest material rank are kept where the sum is positive. Example: materials of rank values
    /// 2 and 3, with sums of 0.4 at index 3, 0 at 4 and 0.2 at 5, give ranks 5 and 3.
    /// </summary>
    public List<NetMessage.eITEM_RANK> GetCombineItemRank() {
        List<NetMessage.eITEM_RANK> list = new List<NetMessage.eITEM_RANK>();
        list.Clear();
        // Returns an empty list until the material count reaches the combine limit. That limit is
        // only 2 while CurrentType is COMBINE.
        if (Singleton<EnchantManager>.Instance.MAX_COMBINE_INGR_COUNT > this.m_CombineMaterials.Count) {
            return list;
        }
        float[] array = new float[6];
        NetMessage.eITEM_RANK maxRank = NetMessage.eITEM_RANK.NORMAL_RANK;
        for (int i = 0; i < this.m_CombineMaterials.Count; i++) {
            ItemBase item = Singleton<ItemManager>.Instance.GetItem(this.m_CombineMaterials[i].m_iItemID);
            if (this.m_CombineMaterialSets.ContainsKey(item.m_eItemGrade)) {
                // Materials whose rank has no set add nothing and do not raise maxRank.
                if (maxRank < item.m_eItemGrade) {
                    maxRank = item.m_eItemGrade;
                }
                CombineMaterialSet combineMaterialSet = this.m_CombineMaterialSets[item.m_eItemGrade];
                for (int j = 0; j < array.Length; j++) {
                    array[j] += combineMaterialSet.m_GradeVariable[j];
                }
            }
        }
        // Treats rank values 0 to 5 as indexes into the six-slot array. A rank below the highest
        // material rank is never reported.
        for (int k = 5; k >= (int)maxRank; k--) {
            if (array[k] > 0f) {
                list.Add((NetMessage.eITEM_RANK)k);
            }
        }
        return list;
    }
    public CombineMaterialSet GetCombineMaterialSet(NetMessage.eITEM_RANK rank) {
        if (!this.m_CombineMaterialSets.ContainsKey(rank)) {
            return null;
        }
        return this.m_CombineMaterialSets[rank];
    }
    public bool CheckCombineMaterial(InvenItemBase item) {
        ExceptionItemInfo exceptionItemInfo = null;
        if (Singleton<EnchantManager>.Instance.IsCombineExceptionItem(item.m_iItemID, ref exceptionItemInfo)) {
            new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText(exceptionItemInfo.m_strComment, true), ConstEHeader.EHTYPE.DIREX_MSG_BOX, false, false, 100f);
            return false;
        }
        return true;
    }
    /// <summary>
    /// The first selected material counts as the base. Returns null when nothing is selected.
    /// </summary>
    public InvenItemBase GetCombineBaseItem() {
        if (this.CombineMaterials.Count <= 0) {
            return null;
        }
        return this.CombineMaterials[0];
    }
    /// <summary>
    /// Collects every candidate from the group mapped to each reachable rank, highest rank first,
    /// then filters them by the support item. A rank without a group ID, or a group without items,
    /// adds nothing.
    /// </summary>
    public List<CombineGroupItem> GetCombineResultItems() {
        List<CombineGroupItem> list = new List<CombineGroupItem>();
        List<NetMessage.eITEM_RANK> combineItemRank = this.GetCombineItemRank();
        for (int i = 0; i < combineItemRank.Count; i++) {
            if (!this.m_ResultGroupID.ContainsKey(combineItemRank[i])) {
                continue;
            }
            int key = this.m_ResultGroupID[combineItemRank[i]];
            if (this.m_ResultGroupItems.ContainsKey(key)) {
                list.AddRange(this.m_ResultGroupItems[key]);
            }
        }
        return this.FilteringCombineGruopItem(list);
    }
    /// <summary>
    /// With no support item in assist slot 0, the input list is returned as it is, not copied.
    /// Otherwise a new list keeps only candidates whose m_Type equals the support item's ItemTyp.
    /// This expects the support item's ID to be in the support table.
    /// </summary>
    public List<CombineGroupItem> FilteringCombineGruopItem(List<CombineGroupItem> lst) {
        List<CombineGroupItem> list = new List<CombineGroupItem>();
        list.Clear();
        if (this.AssistItems.Count <= 0 || this.AssistItems[0] == null) {
            return lst;
        }
        CombineSupportItemInfo combineSupportItemInfo = Singleton<EnchantManager>.Instance.GetCombineSupportItemInfo();
        foreach (CombineGroupItem current in lst) {
            if (combineSupportItemInfo.ItemTyp == current.m_Type) {
                list.Add(current);
            }
        }
        return list;
    }
    public List<CombineSupportItemInfo> GetListSupportItem() {
        List<CombineSupportItemInfo> list = new List<CombineSupportItemInfo>();
        list.Clear();
        foreach (KeyValuePair<int, CombineSupportItemInfo> current in this.m_dicCombineSupportItemDatas) {
            CombineSupportItemInfo value = current.Value;
            if (value != null) {
                list.Add(value);
            }
        }
        return list;
    }
    /// <summary>
    /// Assigns info only when a combine exception list exists. It then becomes the matching row, or
    /// null when the ID is not listed. Returns true only when a row matches.
    /// </summary>
    public bool IsCombineExceptionItem(int itemID, ref ExceptionItemInfo info) {
        return this.m_dicExceptionItemInfoDatas.ContainsKey(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE) && (info = this.m_dicExceptionItemInfoDatas[EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE].Find((ExceptionItemInfo rx) => {
            return rx.ItemID == itemID;
        })) != null;
    }
    /// <summary>
    /// A use item must have a combine entry and at least its nCount in stock. The first material is
    /// checked on its own; later picks are checked against the first material. When the control
    /// info is null, any item is accepted.
    /// </summary>
    public bool IsCombineEnableSelect(InvenItemBase item) {
        if (item is InvenUseItem) {
            if (!Singleton<EnchantManager>.Instance.DicCombineUseItem.ContainsKey(item.m_iItemID)) {
                return false;
            }
            CombineItemInfo combineItemInfo = Singleton<EnchantManager>.Instance.DicCombineUseItem[item.m_iItemID];
            // Example: nCount 3 with 2 in stock rejects the item.
            if (((InvenUseItem)item).m_Inven.itemCount < combineItemInfo.nCount) {
                return false;
            }
        }
        if (this.m_CombineMaterials.Count <= 0) {
            return this.IsCombineFirstMaterialSelect(item);
        }
        return this.m_ControlMatetialInfo == null || this.m_ControlMatetialInfo.CheckAddMaterial(this.m_CombineMaterials[0], item);
    }
    public bool IsCombineFirstMaterialSelect(InvenItemBase item) {
        return this.m_ControlMatetialInfo == null || this.m_ControlMatetialInfo.CheckAddMaterial(null, item);
    }
    /// <summary>
    /// Looks up the support table for the item in assist slot 0. Returns null when there is no
    /// assist item or no entry for it.
    /// </summary>
    public CombineSupportItemInfo GetCombineSupportItemInfo() {
        if (this.AssistItems.Count <= 0) {
            return null;
        }
        if (this.m_dicCombineSupportItemDatas.ContainsKey(this.AssistItems[0].m_iItemID)) {
            return this.m_dicCombineSupportItemDatas[this.AssistItems[0].m_iItemID];
        }
        return null;
    }
    public CombineSupportItemInfo GetCombineSupportItemInfo(int itemID) {
        if (this.m_dicCombineSupportItemDatas.ContainsKey(itemID)) {
            return this.m_dicCombineSupportItemDatas[itemID];
        }
        return null;
    }
    /// <summary>
    /// Resolves each support entry to its ItemUse definition and skips IDs that are not ItemUse.
    /// Contains prevents adding the same object twice when two entries resolve to it.
    /// </summary>
    public List<ItemUse> GetCombineSupportItemList() {
        List<ItemUse> list = new List<ItemUse>();
        list.Clear();
        foreach (KeyValuePair<int, CombineSupportItemInfo> current in this.m_dicCombineSupportItemDatas) {
            if (current.Value != null) {
                ItemUse itemUse = Singleton<ItemManager>.Instance.GetItem(current.Value.ItemID) as ItemUse;
                if (itemUse != null) {
                    if (!list.Contains(itemUse)) {
                        list.Add(itemUse);
                    }
                }
            }
        }
        return list;
    }
    /// <summary>
    /// Checks that the player can afford the combine before asking for confirmation. Free and paid
    /// balances are added together. Example: a 500 GP price with 300 free and 100 paid GP opens the
    /// shop for the missing 100, and nothing else happens. A money type other than PERI or CASH
    /// returns without doing anything.
    /// </summary>
    public void OnCombine() {
        int num = 0;
        NetMessage.eMONEY_TYPE moneyType = NetMessage.eMONEY_TYPE.MONEY_TYPE_PERI;
        this.GetCombinePrice(ref num, ref moneyType);
        if (moneyType == NetMessage.eMONEY_TYPE.MONEY_TYPE_PERI) {
            int num2 = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney;
            if (num2 < num) {
                Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP, num - num2, false);
                return;
            }
        }
        else {
            if (moneyType != NetMessage.eMONEY_TYPE.MONEY_TYPE_CASH) {
                return;
            }
            int num3 = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar;
            if (num3 < num) {
                Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP, num - num3, false);
                return;
            }
        }
        if (Singleton<EnchantLimiter>.Instance.IsLimitedCountry()) {
            // Stages a combine action carrying the same confirmation text the yes/no box below
            // uses, then asks the server for the limit check.
            Singleton<EnchantLimiter>.Instance.mBase = new GrowTypeCombine(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2142", false));
            Singleton<CNetwork>.Instance.GAME_REQ_ITEM_GROW_LIMIT_CHECK((int)GrowType.eGROW_TYPE.COMBINE);
        }
        else {
            UIManager.Instance.OnYesNo(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2142", false), null, ConstEHeader.EHTYPE.DIREX_YESNO_BOX, ConstEHeader.EHTYPE.DIREX_MSG_BOX, null, null, null, null, false, null, ConstEHeader.EHTYPE.DIREX_MSG_BOX);
        }
    }
    /// <summary>
    /// Sends the selection as two parallel arrays in CombineMaterials order: item type and
    /// inventory index per material. It also sends the support item's inventory index, or -1 when
    /// there is none. The casts narrow both values, so types must fit a byte and indexes must fit a
    /// signed byte, from -128 to 127.
    /// </summary>
    public void SendCombine() {
        byte[] array = new byte[this.CombineMaterials.Count];
        sbyte[] array2 = new sbyte[this.CombineMaterials.Count];
        for (int i = 0; i < this.CombineMaterials.Count; i++) {
            array[i] = (byte)this.CombineMaterials[i].m_ItemType;
            array2[i] = (sbyte)this.CombineMaterials[i].m_shInvenIndex;
        }
        sbyte supportitem_index = -1;
        if (this.AssistItems.Count > 0 && this.AssistItems[0] != null) {
            supportitem_index = this.AssistItems[0].m_Inven.inventoryIndex;
        }
        Singleton<CNetwork>.Instance.GAME_REQ_ITEM_COMBINE(array, array2, supportitem_index);
    }
    public InvenEquipmentItem CombineResultItem {
        get {
            return this.mCombineResultItem;
        }
    }
    /// <summary>
    /// Applies the server's combine reply. Balances are written first, so they change even when the
    /// item is null. costValue holds free GP at index 0 and star at index 1, and paidValue holds
    /// the paid amounts in the same order.
    /// </summary>
    public void CombineResult(int[] costValue, int combinedItemType, NetMessage.EQUIPITEM item, int[] paidValue) {
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = costValue[0];
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star = costValue[1];
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney = paidValue[0];
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar = paidValue[1];
        if (item == null) {
            Debug.LogError("Null Item");
            return;
        }
        // Wraps the returned item in the inventory class for its type. For any other type,
        // mCombineResultItem keeps its earlier value, which UpdateCombine sets back to null.
        switch ((NetMessage.eITEM_TYPE)combinedItemType) {
            case NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB:
                {
                    NetMessage.CLUBITEM clubItem = new NetMessage.CLUBITEM(item);
                    this.mCombineResultItem = new InvenClubItem(clubItem);
                    break;
                }
            case NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG:
                {
                    NetMessage.GOLFBAGITEM golfBagItem = new NetMessage.GOLFBAGITEM(item);
                    this.mCombineResultItem = new InvenGolfBagItem(golfBagItem);
                    break;
                }
            case NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER:
                {
                    NetMessage.CORVERITEM coverItem = new NetMessage.CORVERITEM(item);
                    this.mCombineResultItem = new InvenCoverItem(coverItem);
                    break;
                }
        }
        if (this.mCombineResultItem == null) {
            Debug.Log("Combine Null");
            return;
        }
        // Combine count progress is reported on every non-null result. Ultimate progress is
        // reported only when the result's grade is ULTIMATE_RANK.
        Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eCombine_Count, 0f, true, false);
        if (this.mCombineResultItem.m_Item.m_eItemGrade == NetMessage.eITEM_RANK.ULTIMATE_RANK) {
            Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eCombine_Ultimate, (int)this.mCombineResultItem.m_Item.m_eItemGrade, true, false);
        }
        if (this.m_UI_ItemMaker != null) {
            this.m_UI_ItemMaker.OnDoneAction(this.mCombineResultItem);
        }
        // After the maker window is told about the result, the use-item window is closed and the
        // combine selection is cleared.
        Singleton<EnchantManager>.Instance.m_UI_ItemMaker.OnCloseEnchantUseWindow();
        Singleton<EnchantManager>.Instance.CombineMaterials.Clear();
    }
    public void UpdateCombineItem() {
        UIManager.Instance.CreateCombineResultPopup();
        this.mResultItem = null;
    }
    /// <summary>
    /// Moves the combine result into the inventory. Each material is removed by its inventory
    /// index, the result is added, and the material, combine and assist selections are cleared. A
    /// material that is also the main item sets MainItem to null first, which runs the setter's
    /// refresh. mCombineResultItem must be non-null when this runs.
    /// </summary>
    public void UpdateCombine() {
        for (int i = 0; i < Singleton<EnchantManager>.Instance.CombineMaterials.Count; i++) {
            if (Singleton<EnchantManager>.Instance.CombineMaterials[i] == Singleton<EnchantManager>.Instance.MainItem) {
                Singleton<EnchantManager>.Instance.MainItem = null;
            }
            switch (Singleton<EnchantManager>.Instance.CombineMaterials[i].m_ItemType) {
                case NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB:
                    Singleton<InvenManager>.Instance.RemoveCub(Singleton<EnchantManager>.Instance.CombineMaterials[i].m_shInvenIndex);
                    break;
                case NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG:
                    Singleton<InvenManager>.Instance.RemoveGolfBag(Singleton<EnchantManager>.Instance.CombineMaterials[i].m_shInvenIndex);
                    break;
                case NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER:
                    Singleton<InvenManager>.Instance.RemoveCover(Singleton<EnchantManager>.Instance.CombineMaterials[i].m_shInvenIndex);
                    break;
            }
        }
        // Adds the result only after all the removals above.
        Singleton<InvenManager>.Instance.AddEquipItem(this.mCombineResultItem.m_ItemType, this.mCombineResultItem.m_EquipInven, true);
        Singleton<EnchantManager>.Instance.MaterialItems.Clear();
        Singleton<EnchantManager>.Instance.CombineMaterials.Clear();
        Singleton<EnchantManager>.Instance.AssistItems.Clear();
        this.mCombineResultItem = null;
        if (UI_EnchantLeftBoarder.m_CurrentGui != null) {
            UI_EnchantLeftBoarder.m_CurrentGui.Refresh();
        }
        if (UI_EnchantRightBoarder.Instance != null) {
            UI_EnchantRightBoarder.Instance.Refresh();
        }
    }
    public bool ComposeSuccess {
        get {
            return this.mComposeSuccess;
        }
    }
    public int MAX_COMPOSE_INGR_COUNT {
        get {
            return this.m_iMAX_COMPOSE_INGR_COUNT;
        }
    }
    /// <summary>
    /// The setter does nothing when the value is unchanged. Otherwise it stores the new index and
    /// refreshes the compose slot display if the maker window exists.
    /// </summary>
    public int ComposeIndex {
        get {
            return this.m_iComposeIndex;
        }
        set {
            if (this.m_iComposeIndex == value) {
                return;
            }
            this.m_iComposeIndex = value;
            if (this.m_UI_ItemMaker != null) {
                this.m_UI_ItemMaker.mComposeWindow.SetComposeSlot();
            }
        }
    }
    public EnchantManager.eComposeType CurrComposeType {
        get {
            return this.m_eCurrComposeType;
        }
        set {
            this.m_eCurrComposeType = value;
        }
    }
    /// <summary>
    /// Live dictionary of the price chosen for each compose type. OnCompose reads it with the
    /// indexer, so the type must already have an entry.
    /// </summary>
    public Dictionary<EnchantManager.eComposeType, ComposePrice> CurrentComposePrice {
        get {
            return this.mCurrentComposePrice;
        }
    }
    public Dictionary<EnchantManager.eComposeType, ComposeRate> CurrentComposeRate {
        get {
            return this.mCurrentComposeRate;
        }
    }
    /// <summary>
    /// Loads compose success rates, prices with grade odds, option lists and guide text for clubs,
    /// bags and covers. Each section has its own try block; a failure logs and returns false, so no
    /// later section is read. A missing attribute makes reading its Value throw, which ends the
    /// method the same way.
    /// </summary>
    private bool ParseCompose(string filename) {
        XMLDoc xmlDoc = new XMLDoc(filename, false);
        if (xmlDoc.FileNotFount) {
            return false;
        }
        // Success rates are keyed by item type, material rank, cost type and material enchant
        // level. A repeated key keeps the first row.
        System.Xml.XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/db/ClubSuccessRateSet/MaterialType");
        try {
            foreach (System.Xml.XmlNode xmlNode in xmlNodeList) {
                string value = ((System.Xml.XmlNode)xmlNode.Attributes["Material_Grade"]).Value;
                int materialEnchant = int.Parse(((System.Xml.XmlNode)xmlNode.Attributes["Material_Enchant"]).Value);
                // Success_Rate is read as a double with InvariantCulture and stored as a float.
                double d = double.Parse(((System.Xml.XmlNode)xmlNode.Attributes["Success_Rate"]).Value, CultureInfo.InvariantCulture);
                string costType = ((System.Xml.XmlNode)xmlNode.Attributes["Cost_Type"]).Value;
                NetMessage.eITEM_RANK rank = NetMessage.eITEM_RANK.NORMAL_RANK;
                gs.XMLUtil.StringToEnum<NetMessage.eITEM_RANK>(string.Format("{0}_RANK", value), ref rank);
                this.AddComposeRate(NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB, rank, this.GetMoneyType(costType), materialEnchant, (float)d);
            }
        }
        catch (System.Exception ex) {
            Singleton<LogManager>.Instance.LogUnity("Compose Parse Exception : " + ex);
            return false;
        }
        xmlNodeList = xmlDoc.SelectNodes("/db/ClubbagSuccessRateSet/MaterialType");
        try {
            foreach (System.Xml.XmlNode xmlNode2 in xmlNodeList) {
                string value2 = ((System.Xml.XmlNode)xmlNode2.Attributes["Material_Grade"]).Value;
                int materialEnchant2 = int.Parse(((System.Xml.XmlNode)xmlNode2.Attributes["Material_Enchant"]).Value);
                double d2 = double.Parse(((System.Xml.XmlNode)xmlNode2.Attributes["Success_Rate"]).Value, CultureInfo.InvariantCulture);
                string costType = ((System.Xml.XmlNode)xmlNode2.Attributes["Cost_Type"]).Value;
                NetMessage.eITEM_RANK rank = NetMessage.eITEM_RANK.NORMAL_RANK;
                gs.XMLUtil.StringToEnum<NetMessage.eITEM_RANK>(string.Format("{0}_RANK", value2), ref rank);
                this.AddComposeRate(NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG, rank, this.GetMoneyType(costType), materialEnchant2, (float)d2);
            }
        }
        catch (System.Exception ex2) {
            Singleton<LogManager>.Instance.LogUnity("Compose Parse Exception : " + ex2);
            return false;
        }
        xmlNodeList = xmlDoc.SelectNodes("/db/ClubCoverSuccessRateSet/MaterialType");
        try {
            foreach (System.Xml.XmlNode xmlNode3 in xmlNodeList) {
                string value3 = ((System.Xml.XmlNode)xmlNode3.Attributes["Material_Grade"]).Value;
                int materialEnchant3 = int.Parse(((System.Xml.XmlNode)xmlNode3.Attributes["Material_Enchant"]).Value);
                double d3 = double.Parse(((System.Xml.XmlNode)xmlNode3.Attributes["Success_Rate"]).Value, CultureInfo.InvariantCulture);
                string costType = ((System.Xml.XmlNode)xmlNode3.Attributes["Cost_Type"]).Value;
                NetMessage.eITEM_RANK rank = NetMessage.eITEM_RANK.NORMAL_RANK;
                gs.XMLUtil.StringToEnum<NetMessage.eITEM_RANK>(string.Format("{0}_RANK", value3), ref rank);
                this.AddComposeRate(NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER, rank, this.GetMoneyType(costType), materialEnchant3, (float)d3);
            }
        }
        catch (System.Exception ex3) {
            Singleton<LogManager>.Instance.LogUnity("Compose Parse Exception : " + ex3);
            return false;
        }
        // Price rows per material rank and cost type. Each row carries odds for option grades 1 to
        // 5.
        xmlNodeList = xmlDoc.SelectNodes("/db/ClubGradeCheckSet/GradeType");
        try {
            foreach (System.Xml.XmlNode xmlNode4 in xmlNodeList) {
                int num = int.Parse(((System.Xml.XmlNode)xmlNode4.Attributes["Index"]).Value);
                string value4 = ((System.Xml.XmlNode)xmlNode4.Attributes["Material_Rank"]).Value;
                string costType = ((System.Xml.XmlNode)xmlNode4.Attributes["Cost_Type"]).Value;
                int costValue = int.Parse(((System.Xml.XmlNode)xmlNode4.Attributes["Cost_Value"]).Value);
                Dictionary<EnchantManager.eComposeOptionGrade, float> dictionary = new Dictionary<EnchantManager.eComposeOptionGrade, float>();
                // Grade_Rate_1 to Grade_Rate_5 map by value to C_RANK through SS_RANK. A missing
                // attribute gives 0. Example: a row with only Grade_Rate_1 and Grade_Rate_2 yields
                // C and B from the file and 0 for A, S and SS.
                for (int i = 1; i < 6; i++) {
                    // XmlAttributeCollection's string indexer returns null for an absent
                    // attribute, which this check relies on. The other attributes in this section
                    // have no such check, and a missing one ends the section.
                    if (xmlNode4.Attributes[string.Format("Grade_Rate_{0}", i)] == null) {
                        dictionary.Add((EnchantManager.eComposeOptionGrade)i, 0f);
                    }
                    else {
                        float value5 = float.Parse(((System.Xml.XmlNode)xmlNode4.Attributes[string.Format("Grade_Rate_{0}", i)]).Value, CultureInfo.InvariantCulture);
                        dictionary.Add((EnchantManager.eComposeOptionGrade)i, value5);
                    }
                }
                NetMessage.eITEM_RANK rank = NetMessage.eITEM_RANK.NORMAL_RANK;
                gs.XMLUtil.StringToEnum<NetMessage.eITEM_RANK>(string.Format("{0}_RANK", value4), ref rank);
                this.AddComposePrice(NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB, rank, this.GetMoneyType(costType), costValue, dictionary);
            }
        }
        catch (System.Exception ex4) {
            Singleton<LogManager>.Instance.LogUnity("Compose Parse Exception33 : " + ex4);
            return false;
        }
        xmlNodeList = xmlDoc.SelectNodes("/db/ClubbagGradeCheckSet/GradeType");
        try {
            foreach (System.Xml.XmlNode xmlNode5 in xmlNodeList) {
                int num2 = int.Parse(((System.Xml.XmlNode)xmlNode5.Attributes["Index"]).Value);
                string value6 = ((System.Xml.XmlNode)xmlNode5.Attributes["Material_Rank"]).Value;
                string costType = ((System.Xml.XmlNode)xmlNode5.Attributes["Cost_Type"]).Value;
                int costValue2 = int.Parse(((System.Xml.XmlNode)xmlNode5.Attributes["Cost_Value"]).Value);
                Dictionary<EnchantManager.eComposeOptionGrade, float> dictionary2 = new Dictionary<EnchantManager.eComposeOptionGrade, float>();
                for (int j = 1; j < 6; j++) {
                    if (xmlNode5.Attributes[string.Format("Grade_Rate_{0}", j)] == null) {
                        dictionary2.Add((EnchantManager.eComposeOptionGrade)j, 0f);
                    }
                    else {
                        float value7 = float.Parse(((System.Xml.XmlNode)xmlNode5.Attributes[string.Format("Grade_Rate_{0}", j)]).Value, CultureInfo.InvariantCulture);
                        dictionary2.Add((EnchantManager.eComposeOptionGrade)j, value7);
                    }
                }
                NetMessage.eITEM_RANK rank = NetMessage.eITEM_RANK.NORMAL_RANK;
                gs.XMLUtil.StringToEnum<NetMessage.eITEM_RANK>(string.Format("{0}_RANK", value6), ref rank);
                this.AddComposePrice(NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG, rank, this.GetMoneyType(costType), costValue2, dictionary2);
            }
        }
        catch (System.Exception ex5) {
            Singleton<LogManager>.Instance.LogUnity("Compose Parse Exception33 : " + ex5);
            return false;
        }
        xmlNodeList = xmlDoc.SelectNodes("/db/ClubCoverGradeCheckSet/GradeType");
        try {
            foreach (System.Xml.XmlNode xmlNode6 in xmlNodeList) {
                int num3 = int.Parse(((System.Xml.XmlNode)xmlNode6.Attributes["Index"]).Value);
                string value8 = ((System.Xml.XmlNode)xmlNode6.Attributes["Material_Rank"]).Value;
                string costType = ((System.Xml.XmlNode)xmlNode6.Attributes["Cost_Type"]).Value;
                int costValue3 = int.Parse(((System.Xml.XmlNode)xmlNode6.Attributes["Cost_Value"]).Value);
                Dictionary<EnchantManager.eComposeOptionGrade, float> dictionary3 = new Dictionary<EnchantManager.eComposeOptionGrade, float>();
                for (int k = 1; k < 6; k++) {
                    if (xmlNode6.Attributes[string.Format("Grade_Rate_{0}", k)] == null) {
                        dictionary3.Add((EnchantManager.eComposeOptionGrade)k, 0f);
                    }
                    else {
                        float value9 = float.Parse(((System.Xml.XmlNode)xmlNode6.Attributes[string.Format("Grade_Rate_{0}", k)]).Value, CultureInfo.InvariantCulture);
                        dictionary3.Add((EnchantManager.eComposeOptionGrade)k, value9);
                    }
                }
                NetMessage.eITEM_RANK rank = NetMessage.eITEM_RANK.NORMAL_RANK;
                gs.XMLUtil.StringToEnum<NetMessage.eITEM_RANK>(string.Format("{0}_RANK", value8), ref rank);
                this.AddComposePrice(NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER, rank, this.GetMoneyType(costType), costValue3, dictionary3);
            }
        }
        catch (System.Exception ex6) {
            Singleton<LogManager>.Instance.LogUnity("Compose Parse Exception33 : " + ex6);
            return false;
        }
        // Option rows keyed by item type and Index. GetComposeOption, AddEXP and UpdateCompose
        // later look them up by an option's currentIndex.
        xmlNodeList = xmlDoc.SelectNodes("/db/ClubOptionListSet/OptionType");
        try {
            foreach (System.Xml.XmlNode xmlNode7 in xmlNodeList) {
                int index = int.Parse(((System.Xml.XmlNode)xmlNode7.Attributes["Index"]).Value);
                int optionGrade = int.Parse(((System.Xml.XmlNode)xmlNode7.Attributes["Option_Grade"]).Value);
                string value10 = ((System.Xml.XmlNode)xmlNode7.Attributes["Option_Detail_Key"]).Value;
                string value11 = ((System.Xml.XmlNode)xmlNode7.Attributes["Option_Title_Key"]).Value;
                string value12 = ((System.Xml.XmlNode)xmlNode7.Attributes["Option_Detail_Key2"]).Value;
                string value13 = ((System.Xml.XmlNode)xmlNode7.Attributes["Option_Title_Key2"]).Value;
                string value14 = ((System.Xml.XmlNode)xmlNode7.Attributes["Option_Category"]).Value;
                this.AddComposeOption(NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB, index, optionGrade, value10, value11, value12, value13, value14);
            }
        }
        catch (System.Exception ex7) {
            Singleton<LogManager>.Instance.LogUnity("Compose Parse Exception44 : " + ex7);
            return false;
        }
        xmlNodeList = xmlDoc.SelectNodes("/db/ClubbagOptionListSet/OptionType");
        try {
            foreach (System.Xml.XmlNode xmlNode8 in xmlNodeList) {
                int index2 = int.Parse(((System.Xml.XmlNode)xmlNode8.Attributes["Index"]).Value);
                int optionGrade2 = int.Parse(((System.Xml.XmlNode)xmlNode8.Attributes["Option_Grade"]).Value);
                string value15 = ((System.Xml.XmlNode)xmlNode8.Attributes["Option_Detail_Key"]).Value;
                string value16 = ((System.Xml.XmlNode)xmlNode8.Attributes["Option_Title_Key"]).Value;
                string value17 = ((System.Xml.XmlNode)xmlNode8.Attributes["Option_Detail_Key2"]).Value;
                string value18 = ((System.Xml.XmlNode)xmlNode8.Attributes["Option_Title_Key2"]).Value;
                string value19 = ((System.Xml.XmlNode)xmlNode8.Attributes["Option_Category"]).Value;
                this.AddComposeOption(NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG, index2, optionGrade2, value15, value16, value17, value18, value19);
            }
        }
        catch (System.Exception ex8) {
            Singleton<LogManager>.Instance.LogUnity("Compose Parse Exception55 : " + ex8);
            return false;
        }
        xmlNodeList = xmlDoc.SelectNodes("/db/ClubCoverOptionListSet/OptionType");
        try {
            foreach (System.Xml.XmlNode xmlNode9 in xmlNodeList) {
                int index3 = int.Parse(((System.Xml.XmlNode)xmlNode9.Attributes["Index"]).Value);
                int optionGrade3 = int.Parse(((System.Xml.XmlNode)xmlNode9.Attributes["Option_Grade"]).Value);
                string value20 = ((System.Xml.XmlNode)xmlNode9.Attributes["Option_Detail_Key"]).Value;
                string value21 = ((System.Xml.XmlNode)xmlNode9.Attributes["Option_Title_Key"]).Value;
                string value22 = ((System.Xml.XmlNode)xmlNode9.Attributes["Option_Detail_Key2"]).Value;
                string value23 = ((System.Xml.XmlNode)xmlNode9.Attributes["Option_Title_Key2"]).Value;
                string value24 = ((System.Xml.XmlNode)xmlNode9.Attributes["Option_Category"]).Value;
                this.AddComposeOption(NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER, index3, optionGrade3, value20, value21, value22, value23, value24);
            }
        }
        catch (System.Exception ex9) {
            Singleton<LogManager>.Instance.LogUnity("Compose Parse Exception55 : " + ex9);
            return false;
        }
        xmlNodeList = xmlDoc.SelectNodes("/db/Compose_Guide_Set/Compose_Guide_Info");
        try {
            // The guide table is created again here, so parsing again replaces it.
            this.mComposeTextDic = new Dictionary<NetMessage.eITEM_TYPE, List<ComposeTextInfo>>();
            this.mComposeTextDic.Clear();
            foreach (System.Xml.XmlNode item in xmlNodeList) {
                System.Xml.XmlElement xmlElement = item as System.Xml.XmlElement;
                NetMessage.eITEM_TYPE itemType = NetMessage.eITEM_TYPE.ITEM_TYPE_MAX;
                // An unrecognized Itemtype logs an error and ends the parse with false.
                if (!gs.XMLUtil.StringToEnum<NetMessage.eITEM_TYPE>("ITEM_TYPE_" + xmlElement.GetAttribute("Itemtype").ToUpper(), ref itemType)) {
                    Singleton<LogManager>.Instance.LogError("alex] ComposeTextInfo Parse error!! - Itemtype is " + xmlElement.GetAttribute("Itemtype"));
                    return false;
                }
                // The first row for a type creates its list even when ParseInfo fails, which can
                // leave an empty list. Later rows that fail are skipped.
                if (!this.mComposeTextDic.ContainsKey(itemType)) {
                    List<ComposeTextInfo> list = new List<ComposeTextInfo>();
                    list.Clear();
                    ComposeTextInfo composeTextInfo = new ComposeTextInfo();
                    if (composeTextInfo.ParseInfo(xmlElement)) {
                        list.Add(composeTextInfo);
                    }
                    this.mComposeTextDic.Add(itemType, list);
                }
                else {
                    ComposeTextInfo composeTextInfo2 = new ComposeTextInfo();
                    if (composeTextInfo2.ParseInfo(xmlElement)) {
                        this.mComposeTextDic[itemType].Add(composeTextInfo2);
                    }
                }
            }
        }
        catch (System.Exception ex10) {
            Singleton<LogManager>.Instance.LogUnity("Compose Parse Exception55 : " + ex10);
            return false;
        }
        return true;
    }
    /// <summary>
    /// Matching ignores case. STAR maps to CASH and GP to PERI; anything else becomes
    /// MONEY_TYPE_MAX, which still builds a valid key and is stored under that name.
    /// </summary>
    private NetMessage.eMONEY_TYPE GetMoneyType(string costType) {
        switch (costType.ToUpper()) {
            case "STAR":
                return NetMessage.eMONEY_TYPE.MONEY_TYPE_CASH;
            case "GP":
                return NetMessage.eMONEY_TYPE.MONEY_TYPE_PERI;
            default:
                return NetMessage.eMONEY_TYPE.MONEY_TYPE_MAX;
        }
    }
    /// <summary>
    /// Builds keys from upper-cased enum names. ITEM_TYPE_CLUB, NORMAL_RANK and MONEY_TYPE_PERI
    /// give ITEM_TYPE_CLUB_NORMAL_RANK_MONEY_TYPE_PERI. AddComposePrice and GetComposePrice both
    /// build keys here, so written and looked-up keys match.
    /// </summary>
    private string GetCreateComposePriceKey(NetMessage.eITEM_TYPE mainType, NetMessage.eITEM_RANK materialRank, NetMessage.eMONEY_TYPE materialmoneyType) {
        return string.Format("{0}_{1}_{2}", 
            new object[] { mainType.ToString().ToUpper(), 
            materialRank.ToString().ToUpper(), 
            materialmoneyType.ToString().ToUpper() });
    }

    /// <summary>
    /// The first row for a key wins.
    /// </summary>
    private void AddComposePrice(NetMessage.eITEM_TYPE mainType, NetMessage.eITEM_RANK materialRank, NetMessage.eMONEY_TYPE moneytype, int cost, Dictionary<EnchantManager.eComposeOptionGrade, float> rateDic) {
        string createComposePriceKey = this.GetCreateComposePriceKey(mainType, materialRank, moneytype);
        if (this.mComposePriceDic.ContainsKey(createComposePriceKey)) {
            return;
        }

        this.mComposePriceDic.Add(createComposePriceKey, new ComposePrice(materialRank, moneytype, cost, rateDic));
    }

    /// <summary>
    /// Returns null when no row exists for the type, rank and money type.
    /// </summary>
    public ComposePrice GetComposePrice(NetMessage.eITEM_TYPE mainType, NetMessage.eITEM_RANK materialRank, NetMessage.eMONEY_TYPE materialmoneyType) {
        string createComposePriceKey = this.GetCreateComposePriceKey(mainType, materialRank, materialmoneyType);
        if (!this.mComposePriceDic.ContainsKey(createComposePriceKey)) {
            return null;
        }

        return this.mComposePriceDic[createComposePriceKey];
    }

    /// <summary>
    /// Same as the price key with the material enchant level appended, for example
    /// ITEM_TYPE_GOLFBAG_NORMAL_RANK_MONEY_TYPE_CASH_3.
    /// </summary>
    private string GetCreateComposeRateKey(NetMessage.eITEM_TYPE mainType, NetMessage.eITEM_RANK materialRank, NetMessage.eMONEY_TYPE materialType, int materialEnchant) {
        return string.Format("{0}_{1}_{2}_{3}", new object[] {
            mainType.ToString().ToUpper(),
            materialRank.ToString().ToUpper(),
            materialType.ToString().ToUpper(),
            materialEnchant
        });
    }

    /// <summary>
    /// The first row for a key wins.
    /// </summary>
    private void AddComposeRate(NetMessage.eITEM_TYPE mainType, NetMessage.eITEM_RANK rank, NetMessage.eMONEY_TYPE type, int materialEnchant, float rate) {
        string createComposeRateKey = this.GetCreateComposeRateKey(mainType, rank, type, materialEnchant);
        if (this.mComposeRateDic.ContainsKey(createComposeRateKey)) {
            return;
        }

        this.mComposeRateDic.Add(createComposeRateKey, new ComposeRate(rank, type, materialEnchant, rate));
    }

    public ComposeRate GetComposeRate(NetMessage.eITEM_TYPE mainType, NetMessage.eITEM_RANK materialRank, NetMessage.eMONEY_TYPE materialType, int materialEnchant) {
        string createComposeRateKey = this.GetCreateComposeRateKey(mainType, materialRank, materialType, materialEnchant);
        if (!this.mComposeRateDic.ContainsKey(createComposeRateKey)) {
            return null;
        }

        return this.mComposeRateDic[createComposeRateKey];
    }

    /// <summary>
    /// Item type name plus option index. ITEM_TYPE_CORVER and 7 give ITEM_TYPE_CORVER_7.
    /// </summary>
    private string GetCreateComposeOptionKey(NetMessage.eITEM_TYPE mainType, int optionindex) {
        return string.Format("{0}_{1}", mainType.ToString().ToUpper(), optionindex);
    }

    /// <summary>
    /// The first row for a type and index wins.
    /// </summary>
    private void AddComposeOption(NetMessage.eITEM_TYPE mainType, int index, int grade, string detailkey, string titlekey, string detailkey2, string titlekey2, string optionCategory) {
        string createComposeOptionKey = this.GetCreateComposeOptionKey(mainType, index);
        if (this.mComposeOptionDic.ContainsKey(createComposeOptionKey)) {
            return;
        }

        this.mComposeOptionDic.Add(createComposeOptionKey, new ComposeOptionList(index, grade, detailkey, titlekey, detailkey2, titlekey2, optionCategory));
    }

    public ComposeOptionList GetComposeOption(NetMessage.eITEM_TYPE mainType, int optionindex) {
        string createComposeOptionKey = this.GetCreateComposeOptionKey(mainType, optionindex);
        if (!this.mComposeOptionDic.ContainsKey(createComposeOptionKey)) {
            return null;
        }

        return this.mComposeOptionDic[createComposeOptionKey];
    }

    /// <summary>
    /// Returns 0 for an unknown option, which is the value of NONE in eComposeOptionGrade.
    /// </summary>
    public int GetComposeGrade(NetMessage.eITEM_TYPE mainType, int optionindex) {
        ComposeOptionList composeOption = this.GetComposeOption(mainType, optionindex);
        if (composeOption == null) {
            return 0;
        }

        return composeOption.mOptionGrade;
    }

    /// <summary>
    /// Returns an empty string when no option row exists.
    /// </summary>
    public string GetComposeTitleKey(NetMessage.eITEM_TYPE type, int optionindex) {
        ComposeOptionList composeOption = this.GetComposeOption(type, optionindex);
        if (composeOption == null) {
            return string.Empty;
        }

        return composeOption.mTitleKey;
    }

    public string GetComposeDetailKey(NetMessage.eITEM_TYPE type, int optionindex) {
        ComposeOptionList composeOption = this.GetComposeOption(type, optionindex);
        if (composeOption == null) {
            return string.Empty;
        }

        return composeOption.mDetailKey;
    }

    /// <summary>
    /// Keeps the guide strings whose duplication flag equals the argument, in file order. A type
    /// without guide rows gives an empty list.
    /// </summary>
    public List<string> GetComposeGuildString(NetMessage.eITEM_TYPE mainItemType, bool duplication) {
        List<string> list = new List<string>();
        list.Clear();
        if (!this.mComposeTextDic.ContainsKey(mainItemType)) {
            return list;
        }

        foreach (ComposeTextInfo current in this.mComposeTextDic[mainItemType]) {
            if (current.m_bDuplication != duplication) {
                continue;
            }

            list.Add(current.m_strDecription);
        }

        return list;
    }

    /// <summary>
    /// Needs a main item and at least one material. It then checks free plus paid balance against
    /// the price stored for this compose type and opens the shop for any shortfall. Only NORMAL and
    /// VIP send a request, paying PERI and CASH respectively. A price whose cost type is neither
    /// PERI nor CASH skips the balance check.
    /// </summary>
    public void OnCompose(EnchantManager.eComposeType type) {
        if (this.MainItem == null) {
            new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1173", false), ConstEHeader.EHTYPE.DIREX_MSG_BOX, false, false, 100f);
            return;
        }

        if (Singleton<EnchantManager>.Instance.MaterialItems.Count <= 0) {
            new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1173", false), ConstEHeader.EHTYPE.DIREX_MSG_BOX, false, false, 100f);
            return;
        }

        // The indexer throws KeyNotFoundException when no price has been stored for this type.
        ComposePrice composePrice = Singleton<EnchantManager>.Instance.CurrentComposePrice[type];
        int mCostValue = composePrice.mCostValue;
        if (composePrice.mCostType == NetMessage.eMONEY_TYPE.MONEY_TYPE_PERI) {
            int num = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney;
            if (num < mCostValue) {
                Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP, mCostValue - num, true);
                return;
            }
        }
        else if (composePrice.mCostType == NetMessage.eMONEY_TYPE.MONEY_TYPE_CASH) {
            int num2 = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar;
            if (num2 < mCostValue) {
                Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP, mCostValue - num2, true);
                return;
            }
        }

        switch (type) {
            case EnchantManager.eComposeType.NORMAL:
                this.Send_ComposePacket(NetMessage.eMONEY_TYPE.MONEY_TYPE_PERI);
                break;
            case EnchantManager.eComposeType.VIP:
                this.Send_ComposePacket(NetMessage.eMONEY_TYPE.MONEY_TYPE_CASH);
                break;
        }
    }
    /// <summary>
    /// Checks for materials again, since it is public. Only the first material is sent, together
    /// with the main item's inventory index, the money type and the option slot index. In limited
    /// countries the indexes are staged in EnchantLimiter, and a limit check is sent in place of
    /// the compose request. Main item types other than the three equipment types send nothing.
    /// </summary>
    public void Send_ComposePacket(NetMessage.eMONEY_TYPE moneyType) {
        if (Singleton<EnchantManager>.Instance.MaterialItems.Count <= 0) {
            new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1173", false), ConstEHeader.EHTYPE.DIREX_MSG_BOX, false, false, 100f);
            return;
        }

        switch (this.MainItem.m_ItemType) {
            case NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB:
                if (Singleton<EnchantLimiter>.Instance.IsLimitedCountry()) {
                    Singleton<EnchantLimiter>.Instance.mBase = new GrowTypeCompose_Club(this.MainItem.m_shInvenIndex, Singleton<EnchantManager>.Instance.MaterialItems[0].m_shInvenIndex, (int)moneyType);
                    Singleton<CNetwork>.Instance.GAME_REQ_ITEM_GROW_LIMIT_CHECK((int)GrowType.eGROW_TYPE.COMPOSE);
                }
                else {
                    Singleton<CNetwork>.Instance.GAME_REQ_CLUB_COMPOSE(this.MainItem.m_shInvenIndex, Singleton<EnchantManager>.Instance.MaterialItems[0].m_shInvenIndex, (int)moneyType, (byte)this.m_iComposeIndex);
                }
                break;
            case NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG:
                if (Singleton<EnchantLimiter>.Instance.IsLimitedCountry()) {
                    Singleton<EnchantLimiter>.Instance.mBase = new GrowTypeCompose_Bag(this.MainItem.m_shInvenIndex, Singleton<EnchantManager>.Instance.MaterialItems[0].m_shInvenIndex, (int)moneyType);
                    Singleton<CNetwork>.Instance.GAME_REQ_ITEM_GROW_LIMIT_CHECK((int)GrowType.eGROW_TYPE.COMPOSE);
                }
                else {
                    Singleton<CNetwork>.Instance.GAME_REQ_GOLFBAG_COMPOSE(this.MainItem.m_shInvenIndex, Singleton<EnchantManager>.Instance.MaterialItems[0].m_shInvenIndex, (int)moneyType, (byte)this.m_iComposeIndex);
                }
                break;
            case NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER:
                if (Singleton<EnchantLimiter>.Instance.IsLimitedCountry()) {
                    Singleton<EnchantLimiter>.Instance.mBase = new GrowTypeCompose_Cover(this.MainItem.m_shInvenIndex, Singleton<EnchantManager>.Instance.MaterialItems[0].m_shInvenIndex, (int)moneyType);
                    Singleton<CNetwork>.Instance.GAME_REQ_ITEM_GROW_LIMIT_CHECK((int)GrowType.eGROW_TYPE.COMPOSE);
                }
                else {
                    Singleton<CNetwork>.Instance.GAME_REQ_CORVER_COMPOSE(this.MainItem.m_shInvenIndex, Singleton<EnchantManager>.Instance.MaterialItems[0].m_shInvenIndex, (int)moneyType, (byte)this.m_iComposeIndex);
                }
                break;
        }
    }
    /// <summary>
    /// A result code of 0 means success. All three result fields are overwritten, so results from
    /// an earlier reply are not kept.
    /// </summary>
    public void ComposeRecvResult(int bSuccess, NetMessage.CLUBITEM newClub, NetMessage.GOLFBAGITEM newGolfBag, NetMessage.CORVERITEM newCover) {
        this.mComposeSuccess = ((bSuccess == 0) ? true : false);
        this.mComposeResultClub = newClub;
        this.mComposeResultBag = newGolfBag;
        this.mComposeResultCover = newCover;
        if (this.m_UI_ItemMaker != null) {
            this.m_UI_ItemMaker.OnDoneAction(this.mCombineResultItem);
        }
        else if (UI_EnchantLeftBoarder.m_CurrentGui != null) {
            // The enchant screen's compose board plays the outcome, then takes it (EndEffect).
            UI_EnchantLeftBoarder.m_CurrentGui.StartEffect();
        }
    }
    /// <summary>
    /// Chooses the success or failure popup from the stored flag.
    /// </summary>
    public void UpdateComposeItem() {
        if (this.mComposeSuccess) {
            UIManager.Instance.CreateComposeSuccessPopup();
            return;
        }
        UIManager.Instance.CreateComposeFailPopup();
    }
    /// <summary>
    /// Applies the stored compose reply. The material is removed from the inventory whether or not
    /// compose succeeded. On success the returned item is written at its own inventory index. When
    /// both the club and bag results are null, the cover branch runs.
    /// </summary>
    public void UpdateCompose() {
        if (this.mComposeResultClub != null) {
            Singleton<InvenManager>.Instance.RemoveCub(Singleton<EnchantManager>.Instance.MaterialItems[0].m_shInvenIndex);
            if (this.mComposeSuccess) {
                Singleton<InvenManager>.Instance.SetClubItem(this.mComposeResultClub.inventoryIndex, this.mComposeResultClub);
                // Reads the option now in the compose slot. Grade 5 is SS_RANK in
                // eComposeOptionGrade and triggers the SS progress.
                ComposeOptionList composeOption = Singleton<EnchantManager>.Instance.GetComposeOption(NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB, this.mComposeResultClub.option[this.m_iComposeIndex].currentIndex);
                if (composeOption != null && composeOption.mOptionGrade == 5) {
                    Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eCompose_SS, 0f, true, false);
                }
            }
        }
        else if (this.mComposeResultBag != null) {
            Singleton<InvenManager>.Instance.RemoveGolfBag(Singleton<EnchantManager>.Instance.MaterialItems[0].m_shInvenIndex);
            if (this.mComposeSuccess) {
                Singleton<InvenManager>.Instance.SetGolfBagItem(this.mComposeResultBag.inventoryIndex, this.mComposeResultBag);
                ComposeOptionList composeOption2 = Singleton<EnchantManager>.Instance.GetComposeOption(NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG, this.mComposeResultBag.option[this.m_iComposeIndex].currentIndex);
                if (composeOption2 != null && composeOption2.mOptionGrade == 5) {
                    Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eCompose_SS, 0f, true, false);
                }
            }
        }
        else {
            Singleton<InvenManager>.Instance.RemoveCover(Singleton<EnchantManager>.Instance.MaterialItems[0].m_shInvenIndex);
            if (this.mComposeSuccess) {
                Singleton<InvenManager>.Instance.SetCoverItem(this.mComposeResultCover.inventoryIndex, this.mComposeResultCover);
                ComposeOptionList composeOption3 = Singleton<EnchantManager>.Instance.GetComposeOption(NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER, this.mComposeResultCover.option[this.m_iComposeIndex].currentIndex);
                if (composeOption3 != null && composeOption3.mOptionGrade == 5) {
                    Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eCompose_SS, 0f, true, false);
                }
            }
        }
        // Reports progress once the main item lists three or more compose options. MainItem must
        // be set at this point.
        if (Singleton<EnchantManager>.Instance.MainItem.m_lstComposeOption.Count >= 3) {
            Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eCompose_AllSlot, 0f, true, false);
        }
        Singleton<EnchantManager>.Instance.MaterialItems.Clear();
        if (UI_EnchantLeftBoarder.m_CurrentGui != null) {
            UI_EnchantLeftBoarder.m_CurrentGui.Refresh();
        }
        if (UI_EnchantRightBoarder.Instance != null) {
            UI_EnchantRightBoarder.Instance.Refresh();
        }
    }
    /// <summary>
    /// NONE, MAX and any other value give null. The alias members share values with C_RANK through
    /// SS_RANK, so they hit the same cases.
    /// </summary>
    public static TexInfo GetGradeTex(EnchantManager.eComposeOptionGrade OptionGrade) {
        TexInfo result = null;
        switch (OptionGrade) {
            case EnchantManager.eComposeOptionGrade.C_RANK:
                result = TaiManager.Instance.GetInfo("ios_img_enchant_c");
                break;
            case EnchantManager.eComposeOptionGrade.B_RANK:
                result = TaiManager.Instance.GetInfo("ios_img_enchant_b");
                break;
            case EnchantManager.eComposeOptionGrade.A_RANK:
                result = TaiManager.Instance.GetInfo("ios_img_enchant_a");
                break;
            case EnchantManager.eComposeOptionGrade.S_RANK:
                result = TaiManager.Instance.GetInfo("ios_img_enchant_s");
                break;
            case EnchantManager.eComposeOptionGrade.SS_RANK:
                result = TaiManager.Instance.GetInfo("ios_img_enchant_ss");
                break;
        }
        return result;
    }
    /// <summary>
    /// Same mapping as GetGradeTex, using the round image set.
    /// </summary>
    public static TexInfo GetGradeTexRound(EnchantManager.eComposeOptionGrade OptionGrade) {
        TexInfo result = null;
        switch (OptionGrade) {
            case EnchantManager.eComposeOptionGrade.C_RANK:
                result = TaiManager.Instance.GetInfo("ios_enchant_r_item_g_c");
                break;
            case EnchantManager.eComposeOptionGrade.B_RANK:
                result = TaiManager.Instance.GetInfo("ios_enchant_r_item_g_b");
                break;
            case EnchantManager.eComposeOptionGrade.A_RANK:
                result = TaiManager.Instance.GetInfo("ios_enchant_r_item_g_a");
                break;
            case EnchantManager.eComposeOptionGrade.S_RANK:
                result = TaiManager.Instance.GetInfo("ios_enchant_r_item_g_s");
                break;
            case EnchantManager.eComposeOptionGrade.SS_RANK:
                result = TaiManager.Instance.GetInfo("ios_enchant_r_item_g_ss");
                break;
        }
        return result;
    }
    /// <summary>
    /// Returns the image names GetGradeTexRound uses, or an empty string for grades outside C to
    /// SS.
    /// </summary>
    public string GetGradeStringTex(EnchantManager.eComposeOptionGrade OptionGrade) {
        switch (OptionGrade) {
            case EnchantManager.eComposeOptionGrade.C_RANK:
                return "ios_enchant_r_item_g_c";
            case EnchantManager.eComposeOptionGrade.B_RANK:
                return "ios_enchant_r_item_g_b";
            case EnchantManager.eComposeOptionGrade.A_RANK:
                return "ios_enchant_r_item_g_a";
            case EnchantManager.eComposeOptionGrade.S_RANK:
                return "ios_enchant_r_item_g_s";
            case EnchantManager.eComposeOptionGrade.SS_RANK:
                return "ios_enchant_r_item_g_ss";
        }
        return string.Empty;
    }
    /// <summary>
    /// Switching to a different flow clears the equipment materials only; assist and ignored items
    /// stay. Setting the same value keeps everything.
    /// </summary>
    public EnchantManager.MANUFACT_TYPE CurrentType {
        get {
            return this.m_eCurrentType;
        }
        set {
            if (this.m_eCurrentType != value) {
                this.m_MaterialItems.Clear();
            }
            this.m_eCurrentType = value;
        }
    }
    /// <summary>
    /// The setter keeps the overflow step in range and refreshes dependent state. Only when a main
    /// item is picked while none was set does the step become the transcend grade plus one: grade 2
    /// gives step value 3. Swapping or clearing the main item keeps the old step apart from the
    /// clamps below. The window then refreshes, and SetData recomputes the cached price.
    /// </summary>
    public InvenEquipmentItem MainItem {
        get {
            return this.m_MainItem;
        }
        set {
            if (this.m_MainItem == null && value != null) {
                this.m_iOverflowCurrentStep = (eOVERFLOW_GRADE)(value.m_Trancsend.m_bytTranscendGrade + 1);
            }
            // NONE is raised to FIRST and MAX is lowered to FIFTH, so the step always points at a
            // real step.
            if (this.m_iOverflowCurrentStep == eOVERFLOW_GRADE.OVERFLOW_GRADE_STEP_NONE) {
                this.m_iOverflowCurrentStep = eOVERFLOW_GRADE.OVERFLOW_GRADE_STEP_FIRST;
            }
            if (this.m_iOverflowCurrentStep == eOVERFLOW_GRADE.OVERFLOW_GRADE_MAX) {
                this.m_iOverflowCurrentStep = eOVERFLOW_GRADE.OVERFLOW_GRADE_STEP_FIFTH;
            }
            this.m_MainItem = value;
            if (this.m_UI_ItemMaker != null) {
                this.m_UI_ItemMaker.RefreshMainItem();
            }
            this.SetData();
        }
    }
    public List<InvenEquipmentItem> MaterialItems {
        get {
            return this.m_MaterialItems;
        }
    }
    /// <summary>
    /// The getter rewrites its backing field on every read, based on CurrentType. It gives 10 for
    /// enchant, 1 for overflow and compose, 2 for combine, and 0 otherwise, including the starting
    /// MAX type.
    /// </summary>
    public int MAX_ENCHANT_INGR_COUNT {
        get {
            switch (this.CurrentType) {
                case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT:
                    this.m_iMAX_ENCHANT_INGR_COUNT = 10;
                    break;
                case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW:
                    this.m_iMAX_ENCHANT_INGR_COUNT = 1;
                    break;
                case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE:
                    this.m_iMAX_ENCHANT_INGR_COUNT = 1;
                    break;
                case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE:
                    this.m_iMAX_ENCHANT_INGR_COUNT = 2;
                    break;
                default:
                    this.m_iMAX_ENCHANT_INGR_COUNT = 0;
                    break;
            }
            return this.m_iMAX_ENCHANT_INGR_COUNT;
        }
    }
    public List<InvenUseItem> AssistItems {
        get {
            return this.m_AssistItems;
        }
    }
    /// <summary>
    /// Same pattern: 4 assist slots for enchant, 1 for combine, and 0 for every other type.
    /// </summary>
    public int MAX_ENCHANT_ASSIST_COUNT {
        get {
            switch (this.CurrentType) {
                case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT:
                    this.m_iMAX_ENCHANT_ASSIST_COUNT = 4;
                    break;
                case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW:
                    this.m_iMAX_ENCHANT_ASSIST_COUNT = 0;
                    break;
                case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE:
                    this.m_iMAX_ENCHANT_ASSIST_COUNT = 0;
                    break;
                case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE:
                    this.m_iMAX_ENCHANT_ASSIST_COUNT = 1;
                    break;
                default:
                    this.m_iMAX_ENCHANT_ASSIST_COUNT = 0;
                    break;
            }
            return this.m_iMAX_ENCHANT_ASSIST_COUNT;
        }
    }
    public int MAX_ENCHANT_LV {
        get {
            return this.m_iMAX_ENCHANT_LV;
        }
    }
    public List<InvenItemBase> EnchantIgnrItems {
        get {
            return this.m_EnchantIgnrItems;
        }
    }
    /// <summary>
    /// Changing the tab clears materials, assist and ignored items, and closes the use-item window
    /// if it is showing. Setting the same tab again clears nothing.
    /// </summary>
    public UI_EnchantLeftTabMenu.TapType CurrentTap {
        get {
            return this.m_CurrentTap;
        }
        set {
            if (this.m_CurrentTap != value) {
                this.m_MaterialItems.Clear();
                this.m_AssistItems.Clear();
                this.m_EnchantIgnrItems.Clear();
                if (this.m_UI_ItemMaker != null && this.m_UI_ItemMaker.m_objMakerInvenUseItemView.activeSelf) {
                    this.m_UI_ItemMaker.CloseUseItemWindow();
                }
            }
            this.m_CurrentTap = value;
        }
    }
    /// <summary>
    /// Loads the enchant tables for clubs, bags and covers. These cover prices, per-level base
    /// rows, material EXP, overflow EXP bonuses, bonus multipliers, compose-grade EXP bonuses,
    /// growth rates, support rows, exception items and flat-EXP items. Nothing here catches
    /// exceptions, so one propagates to the constructor. Each table is cleared or recreated first,
    /// so this can run again.
    /// </summary>
    public bool ParseEnchant(string filename) {
        XMLDoc xmlDoc = new XMLDoc(filename, false);
        this.m_dicEnchantPriceInfos.Clear();
        List<EnchantPriceInfo> list = new List<EnchantPriceInfo>();
        // Rows whose ParseInfo fails are dropped. The list for each type is stored even when it is
        // empty.
        System.Xml.XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/db/Enchant_Price_Club_Set/Enchant_Price_Info");
        list.Clear();
        foreach (System.Xml.XmlNode item in xmlNodeList) {
            System.Xml.XmlElement element = item as System.Xml.XmlElement;
            EnchantPriceInfo enchantPriceInfo = new EnchantPriceInfo();
            if (enchantPriceInfo.ParseInfo(element)) {
                list.Add(enchantPriceInfo);
            }
        }
        // The dictionary was cleared above, so this key is never present yet and the list is
        // always added.
        if (!this.m_dicEnchantPriceInfos.ContainsKey(NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB)) {
            this.m_dicEnchantPriceInfos.Add(NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB, list);
        }
        xmlNodeList = xmlDoc.SelectNodes("/db/Enchant_Price_Bag_Set/Enchant_Price_Info");
        List<EnchantPriceInfo> list2 = new List<EnchantPriceInfo>();
        list2.Clear();
        foreach (System.Xml.XmlNode item2 in xmlNodeList) {
            System.Xml.XmlElement element2 = item2 as System.Xml.XmlElement;
            EnchantPriceInfo enchantPriceInfo2 = new EnchantPriceInfo();
            if (enchantPriceInfo2.ParseInfo(element2)) {
                list2.Add(enchantPriceInfo2);
            }
        }
        if (!this.m_dicEnchantPriceInfos.ContainsKey(NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG)) {
            this.m_dicEnchantPriceInfos.Add(NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG, list2);
        }
        xmlNodeList = xmlDoc.SelectNodes("/db/Enchant_Price_Cover_Set/Enchant_Price_Info");
        List<EnchantPriceInfo> list3 = new List<EnchantPriceInfo>();
        list3.Clear();
        foreach (System.Xml.XmlNode item3 in xmlNodeList) {
            System.Xml.XmlElement element3 = item3 as System.Xml.XmlElement;
            EnchantPriceInfo enchantPriceInfo3 = new EnchantPriceInfo();
            if (enchantPriceInfo3.ParseInfo(element3)) {
                list3.Add(enchantPriceInfo3);
            }
        }
        if (!this.m_dicEnchantPriceInfos.ContainsKey(NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER)) {
            this.m_dicEnchantPriceInfos.Add(NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER, list3);
        }
        // Base rows hold the EXP needed per level. GetBaseItemInfo matches EnchantLv against the
        // current level plus one.
        System.Xml.XmlNodeList xmlNodeList2 = xmlDoc.SelectNodes("/db/Enchant_Base_Club_Set/Enchant_Base_Info");
        this.m_lstEnchantClubBases.Clear();
        foreach (System.Xml.XmlNode item4 in xmlNodeList2) {
            System.Xml.XmlElement element4 = item4 as System.Xml.XmlElement;
            EnchantBaseInfo enchantBaseInfo = new EnchantBaseInfo();
            if (enchantBaseInfo.ParseInfo(element4, gs.ITEM_TYPE.CLUB)) {
                this.m_lstEnchantClubBases.Add(enchantBaseInfo);
            }
        }
        System.Xml.XmlNodeList xmlNodeList3 = xmlDoc.SelectNodes("/db/Enchant_Base_Bag_Set/Enchant_Base_Info");
        this.m_lstEnchantGolfBagBases.Clear();
        foreach (System.Xml.XmlNode item5 in xmlNodeList3) {
            System.Xml.XmlElement element5 = item5 as System.Xml.XmlElement;
            EnchantBaseInfo enchantBaseInfo2 = new EnchantBaseInfo();
            if (enchantBaseInfo2.ParseInfo(element5, gs.ITEM_TYPE.GOLFBAG)) {
                this.m_lstEnchantGolfBagBases.Add(enchantBaseInfo2);
            }
        }
        System.Xml.XmlNodeList xmlNodeList4 = xmlDoc.SelectNodes("/db/Enchant_Base_Cover_Set/Enchant_Base_Info");
        this.m_lstEnchantCoverBases.Clear();
        foreach (System.Xml.XmlNode item6 in xmlNodeList4) {
            System.Xml.XmlElement element6 = item6 as System.Xml.XmlElement;
            EnchantBaseInfo enchantBaseInfo3 = new EnchantBaseInfo();
            if (enchantBaseInfo3.ParseInfo(element6, gs.ITEM_TYPE.CORVER)) {
                this.m_lstEnchantCoverBases.Add(enchantBaseInfo3);
            }
        }
        // Material rows give the EXP that a sacrificed item of a given rank and enchant level
        // contributes. They are matched by exact level.
        this.m_dicEnchantMaterialInfos.Clear();
        List<EnchantMaterialInfo> list4 = new List<EnchantMaterialInfo>();
        System.Xml.XmlNodeList xmlNodeList5 = xmlDoc.SelectNodes("/db/Enchant_Material_Club_Set/Enchant_Material_Info");
        list4.Clear();
        foreach (System.Xml.XmlNode item7 in xmlNodeList5) {
            System.Xml.XmlElement element7 = item7 as System.Xml.XmlElement;
            EnchantMaterialInfo enchantMaterialInfo = new EnchantMaterialInfo();
            if (enchantMaterialInfo.ParseInfo(element7)) {
                list4.Add(enchantMaterialInfo);
            }
        }
        if (!this.m_dicEnchantMaterialInfos.ContainsKey(NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB)) {
            this.m_dicEnchantMaterialInfos.Add(NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB, list4);
        }
        xmlNodeList5 = xmlDoc.SelectNodes("/db/Enchant_Material_Bag_Set/Enchant_Material_Info");
        List<EnchantMaterialInfo> list5 = new List<EnchantMaterialInfo>();
        list5.Clear();
        foreach (System.Xml.XmlNode item8 in xmlNodeList5) {
            System.Xml.XmlElement element8 = item8 as System.Xml.XmlElement;
            EnchantMaterialInfo enchantMaterialInfo2 = new EnchantMaterialInfo();
            if (enchantMaterialInfo2.ParseInfo(element8)) {
                list5.Add(enchantMaterialInfo2);
            }
        }
        if (!this.m_dicEnchantMaterialInfos.ContainsKey(NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG)) {
            this.m_dicEnchantMaterialInfos.Add(NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG, list5);
        }
        xmlNodeList5 = xmlDoc.SelectNodes("/db/Enchant_Material_Cover_Set/Enchant_Material_Info");
        List<EnchantMaterialInfo> list6 = new List<EnchantMaterialInfo>();
        list6.Clear();
        foreach (System.Xml.XmlNode item9 in xmlNodeList5) {
            System.Xml.XmlElement element9 = item9 as System.Xml.XmlElement;
            EnchantMaterialInfo enchantMaterialInfo3 = new EnchantMaterialInfo();
            if (enchantMaterialInfo3.ParseInfo(element9)) {
                list6.Add(enchantMaterialInfo3);
            }
        }
        if (!this.m_dicEnchantMaterialInfos.ContainsKey(NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER)) {
            this.m_dicEnchantMaterialInfos.Add(NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER, list6);
        }
        // Overflow rows add EXP for a material's transcend grade.
        this.m_dicEnchantOverflowInfos.Clear();
        List<EnchantOverflowInfo> list7 = new List<EnchantOverflowInfo>();
        System.Xml.XmlNodeList xmlNodeList6 = xmlDoc.SelectNodes("/db/Enchant_Transcend_Club_Set/Enchant_Material_Info");
        list7.Clear();
        foreach (System.Xml.XmlNode item10 in xmlNodeList6) {
            System.Xml.XmlElement element10 = item10 as System.Xml.XmlElement;
            EnchantOverflowInfo enchantOverflowInfo = new EnchantOverflowInfo();
            if (enchantOverflowInfo.ParseInfo(element10)) {
                list7.Add(enchantOverflowInfo);
            }
        }
        if (!this.m_dicEnchantOverflowInfos.ContainsKey(NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB)) {
            this.m_dicEnchantOverflowInfos.Add(NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB, list7);
        }
        xmlNodeList6 = xmlDoc.SelectNodes("/db/Enchant_Transcend_Bag_Set/Enchant_Material_Info");
        List<EnchantOverflowInfo> list8 = new List<EnchantOverflowInfo>();
        list8.Clear();
        foreach (System.Xml.XmlNode item11 in xmlNodeList6) {
            System.Xml.XmlElement element11 = item11 as System.Xml.XmlElement;
            EnchantOverflowInfo enchantOverflowInfo2 = new EnchantOverflowInfo();
            if (enchantOverflowInfo2.ParseInfo(element11)) {
                list8.Add(enchantOverflowInfo2);
            }
        }
        if (!this.m_dicEnchantOverflowInfos.ContainsKey(NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG)) {
            this.m_dicEnchantOverflowInfos.Add(NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG, list8);
        }
        xmlNodeList6 = xmlDoc.SelectNodes("/db/Enchant_Transcend_Cover_Set/Enchant_Material_Info");
        List<EnchantOverflowInfo> list9 = new List<EnchantOverflowInfo>();
        list9.Clear();
        foreach (System.Xml.XmlNode item12 in xmlNodeList6) {
            System.Xml.XmlElement element12 = item12 as System.Xml.XmlElement;
            EnchantOverflowInfo enchantOverflowInfo3 = new EnchantOverflowInfo();
            if (enchantOverflowInfo3.ParseInfo(element12)) {
                list9.Add(enchantOverflowInfo3);
            }
        }
        if (!this.m_dicEnchantOverflowInfos.ContainsKey(NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER)) {
            this.m_dicEnchantOverflowInfos.Add(NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER, list9);
        }
        // Bonus rows. GetAddedEXPRate multiplies in the ones with the SAME_EQUIPMENT option.
        System.Xml.XmlNodeList xmlNodeList7 = xmlDoc.SelectNodes("/db/Enchant_Bonus_Set/Enchant_Material_Info");
        this.m_lstEnchantTypeOptionalInfos.Clear();
        foreach (System.Xml.XmlNode item13 in xmlNodeList7) {
            System.Xml.XmlElement element13 = item13 as System.Xml.XmlElement;
            EnchantTypeOptionalInfo enchantTypeOptionalInfo = new EnchantTypeOptionalInfo();
            if (enchantTypeOptionalInfo.ParseInfo(element13)) {
                this.m_lstEnchantTypeOptionalInfos.Add(enchantTypeOptionalInfo);
            }
        }
        // Extra EXP for each compose option grade that a material carries.
        System.Xml.XmlNodeList xmlNodeList8 = xmlDoc.SelectNodes("/db/Enchant_Compose_Set/Enchant_Material_Info");
        this.m_lstEnchantComposeAddtionInfos.Clear();
        foreach (System.Xml.XmlNode item14 in xmlNodeList8) {
            System.Xml.XmlElement element14 = item14 as System.Xml.XmlElement;
            EnchantComposeAddtionInfo enchantComposeAddtionInfo = new EnchantComposeAddtionInfo();
            if (enchantComposeAddtionInfo.ParseInfo(element14)) {
                this.m_lstEnchantComposeAddtionInfos.Add(enchantComposeAddtionInfo);
            }
        }
        // Cleared before the three Add calls below, which do not check for existing keys and would
        // otherwise throw on a second run.
        this.m_dicEnchantGrowthGradeInfos.Clear();
        List<GrowthGradeInfo> list10 = new List<GrowthGradeInfo>();
        list10.Clear();
        System.Xml.XmlNodeList xmlNodeList9 = xmlDoc.SelectNodes("/db/Growth_Value_Club_Set/Growth_Value_Info");
        this.m_lstEnchantGrowthGradeInfos.Clear();
        foreach (System.Xml.XmlNode item15 in xmlNodeList9) {
            System.Xml.XmlElement element15 = item15 as System.Xml.XmlElement;
            GrowthGradeInfo growthGradeInfo = new GrowthGradeInfo();
            if (growthGradeInfo.ParseInfo(element15)) {
                list10.Add(growthGradeInfo);
            }
        }
        this.m_dicEnchantGrowthGradeInfos.Add(NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB, list10);
        List<GrowthGradeInfo> list11 = new List<GrowthGradeInfo>();
        list11.Clear();
        xmlNodeList9 = xmlDoc.SelectNodes("/db/Growth_Value_Bag_Set/Growth_Value_Info");
        this.m_lstEnchantGrowthGradeInfos.Clear();
        foreach (System.Xml.XmlNode item16 in xmlNodeList9) {
            System.Xml.XmlElement element16 = item16 as System.Xml.XmlElement;
            GrowthGradeInfo growthGradeInfo2 = new GrowthGradeInfo();
            if (growthGradeInfo2.ParseInfo(element16)) {
                list11.Add(growthGradeInfo2);
            }
        }
        this.m_dicEnchantGrowthGradeInfos.Add(NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG, list11);
        List<GrowthGradeInfo> list12 = new List<GrowthGradeInfo>();
        list12.Clear();
        xmlNodeList9 = xmlDoc.SelectNodes("/db/Growth_Value_Cover_Set/Growth_Value_Info");
        this.m_lstEnchantGrowthGradeInfos.Clear();
        foreach (System.Xml.XmlNode item17 in xmlNodeList9) {
            System.Xml.XmlElement element17 = item17 as System.Xml.XmlElement;
            GrowthGradeInfo growthGradeInfo3 = new GrowthGradeInfo();
            if (growthGradeInfo3.ParseInfo(element17)) {
                list12.Add(growthGradeInfo3);
            }
        }
        this.m_dicEnchantGrowthGradeInfos.Add(NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER, list12);
        System.Xml.XmlNodeList xmlNodeList10 = xmlDoc.SelectNodes("/db/Enchant_Support_Set/Enchant_Support_Info");
        this.m_lstEnchantSupportUseItemInfos.Clear();
        foreach (System.Xml.XmlNode item18 in xmlNodeList10) {
            System.Xml.XmlElement element18 = item18 as System.Xml.XmlElement;
            EnchantSupportUseItemInfo enchantSupportUseItemInfo = new EnchantSupportUseItemInfo();
            if (enchantSupportUseItemInfo.ParseInfo(element18)) {
                this.m_lstEnchantSupportUseItemInfos.Add(enchantSupportUseItemInfo);
            }
        }
        System.Xml.XmlNodeList xmlNodeList11 = xmlDoc.SelectNodes("/db/Except_Item_Set/Except_Item_Info");
        List<ExceptionItemInfo> list13 = new List<ExceptionItemInfo>();
        list13.Clear();
        foreach (System.Xml.XmlNode item19 in xmlNodeList11) {
            System.Xml.XmlElement element19 = item19 as System.Xml.XmlElement;
            ExceptionItemInfo exceptionItemInfo = new ExceptionItemInfo();
            if (exceptionItemInfo.ParseData(element19)) {
                list13.Add(exceptionItemInfo);
            }
        }
        if (this.m_dicExceptionItemInfoDatas.ContainsKey(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT)) {
            this.m_dicExceptionItemInfoDatas[EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT] = list13;
        }
        else {
            this.m_dicExceptionItemInfoDatas.Add(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT, list13);
        }
        // Flat-EXP items keyed by item ID. The table is recreated, and a later duplicate
        // overwrites an earlier one. AddEXP values these items only by their EXP, and
        // CheckEnableMain never accepts them as main items.
        System.Xml.XmlNodeList xmlNodeList12 = xmlDoc.SelectNodes("/db/Exp_Item_Set/Exp_Item_Info");
        this.m_dicEnchantAddedEXPItems = new Dictionary<int, EnchantMaterialItemOnlyInfo>();
        this.m_dicEnchantAddedEXPItems.Clear();
        foreach (System.Xml.XmlNode item20 in xmlNodeList12) {
            System.Xml.XmlElement element20 = item20 as System.Xml.XmlElement;
            EnchantMaterialItemOnlyInfo enchantMaterialItemOnlyInfo = new EnchantMaterialItemOnlyInfo();
            if (enchantMaterialItemOnlyInfo.ParseInfo(element20)) {
                if (this.m_dicEnchantAddedEXPItems.ContainsKey(enchantMaterialItemOnlyInfo.ItemID)) {
                    this.m_dicEnchantAddedEXPItems[enchantMaterialItemOnlyInfo.ItemID] = enchantMaterialItemOnlyInfo;
                }
                else {
                    this.m_dicEnchantAddedEXPItems.Add(enchantMaterialItemOnlyInfo.ItemID, enchantMaterialItemOnlyInfo);
                }
            }
        }
        return true;
    }
    public int TotalAddedEXP {
        get {
            return this.m_iTotalAddedEXP;
        }
    }
    public Dictionary<int, EnchantMaterialItemOnlyInfo> EnchantAddedEXPItems {
        get {
            return this.m_dicEnchantAddedEXPItems;
        }
    }
    /// <summary>
    /// Caches the price row for the main item's type and rank, or null when there is no main item.
    /// </summary>
    public void SetData() {
        if (this.m_MainItem != null) {
            this.m_Price = this.GetEnchantPrice(this.m_MainItem.m_ItemType, (NetMessage.eITEM_RANK)this.m_MainItem.m_EquipInven.itemRank);
            return;
        }
        this.m_Price = null;
    }
    /// <summary>
    /// Throws KeyNotFoundException for a type with no price list. Find returns null when no row has
    /// the rank.
    /// </summary>
    public EnchantPriceInfo GetEnchantPrice(NetMessage.eITEM_TYPE itemtype, NetMessage.eITEM_RANK rank) {
        return this.m_dicEnchantPriceInfos[itemtype].Find((EnchantPriceInfo rx) => {
            return rx.Rank == rank;
        });
    }
    /// <summary>
    /// The price is PriceRatio times the EXP that will actually be used, rounded. A ratio of 2 with
    /// 150 usable EXP costs 300. A rank without a price row leaves enchantPrice null.
    /// </summary>
    public int GetEnchantTryPrice(NetMessage.eITEM_TYPE type, NetMessage.eITEM_RANK rank) {
        EnchantPriceInfo enchantPrice = this.GetEnchantPrice(type, rank);
        return Mathf.RoundToInt((float)enchantPrice.PriceRatio * (float)this.GetTotalEXPReal());
    }
    /// <summary>
    /// The result comes from m_Price, which SetData cached for the current main item, not from the
    /// arguments. With nothing cached it returns PERI.
    /// </summary>
    public NetMessage.eMONEY_TYPE GetMoneyType(NetMessage.eITEM_TYPE itemtype, NetMessage.eITEM_RANK rank) {
        EnchantPriceInfo enchantPrice = this.GetEnchantPrice(itemtype, rank);
        if (this.m_Price == null) {
            return NetMessage.eMONEY_TYPE.MONEY_TYPE_PERI;
        }
        return this.m_Price.PriceType;
    }
    /// <summary>
    /// Finds the row for the level after enchantedLv: an item at level 3 uses the row with
    /// EnchantLv 4. Returns null for other item types or when no such row exists.
    /// </summary>
    public EnchantBaseInfo GetBaseItemInfo(gs.ITEM_TYPE type, NetMessage.eITEM_RANK rank, int enchantedLv) {
        switch (type) {
            case gs.ITEM_TYPE.CLUB:
                return this.m_lstEnchantClubBases.Find((EnchantBaseInfo rx) => {
                    return rx.Rank == rank && rx.EnchantLv == enchantedLv + 1;
                });
            case gs.ITEM_TYPE.GOLFBAG:
                return this.m_lstEnchantGolfBagBases.Find((EnchantBaseInfo rx) => {
                    return rx.Rank == rank && rx.EnchantLv == enchantedLv + 1;
                });
            case gs.ITEM_TYPE.CORVER:
                return this.m_lstEnchantCoverBases.Find((EnchantBaseInfo rx) => {
                    return rx.Rank == rank && rx.EnchantLv == enchantedLv + 1;
                });
            default:
                return null;
        }
    }
    /// <summary>
    /// EXP needed to reach the next level, or -1 when no row exists for it. Requires a main item.
    /// </summary>
    public int GetNeedEXPTotal() {
        EnchantBaseInfo baseItemInfo = this.GetBaseItemInfo(this.MainItem.m_Item.m_eItemType, this.MainItem.m_Item.m_eItemGrade, (int)this.MainItem.m_EquipInven.enchantInfo.enchantLevel);
        if (baseItemInfo == null) {
            return -1;
        }
        return baseItemInfo.NeedEnchantEXP;
    }
    /// <summary>
    /// Same lookup and result as GetNeedEXPTotal.
    /// </summary>
    public int GetNeedEXP() {
        EnchantBaseInfo baseItemInfo = this.GetBaseItemInfo(this.MainItem.m_Item.m_eItemType, this.MainItem.m_Item.m_eItemGrade, (int)this.MainItem.m_EquipInven.enchantInfo.enchantLevel);
        if (baseItemInfo == null) {
            return -1;
        }
        return baseItemInfo.NeedEnchantEXP;
    }
    /// <summary>
    /// Other values are cast across by their number.
    /// </summary>
    public NetMessage.eITEM_TYPE ConvertEquipItemType(gs.ITEM_TYPE itemtype) {
        switch (itemtype) {
            case gs.ITEM_TYPE.CLUB:
                return NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB;
            case gs.ITEM_TYPE.GOLFBAG:
                return NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG;
            case gs.ITEM_TYPE.CORVER:
                return NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER;
            default:
                return (NetMessage.eITEM_TYPE)itemtype;
        }
    }
    /// <summary>
    /// Matches the enchant level exactly, without the plus one that GetBaseItemInfo uses. Returns
    /// null for an unknown type or a missing row.
    /// </summary>
    public EnchantMaterialInfo GetMaterialItemInfo(NetMessage.eITEM_TYPE itemtype, NetMessage.eITEM_RANK rank, int enchantedLv) {
        if (this.m_dicEnchantMaterialInfos.ContainsKey(itemtype)) {
            return this.m_dicEnchantMaterialInfos[itemtype].Find((EnchantMaterialInfo rx) => {
                return rx.Rank == rank && rx.EnchantedLv == enchantedLv;
            });
        }
        return null;
    }
    /// <summary>
    /// Raw EXP of the current selection before the cap. Each assist entry counts once, so the same
    /// item listed twice counts twice.
    /// </summary>
    public int GetTotalEXP() {
        int num = 0;
        foreach (InvenEquipmentItem invenEquipmentItem in this.MaterialItems) {
            num += this.AddEXP(invenEquipmentItem);
        }
        foreach (InvenUseItem invenUseItem in this.AssistItems) {
            num += this.AddEXP(invenUseItem);
        }
        return num;
    }
    /// <summary>
    /// Caps the selection's EXP at what the main item can still take up to its maximum level.
    /// Example: 300 raw EXP that is 50 over the cap returns 250. With room left, GetOverAddedEXP is
    /// negative and the raw sum is returned.
    /// </summary>
    public int GetTotalEXPReal() {
        int num = 0;
        foreach (InvenEquipmentItem invenEquipmentItem in this.MaterialItems) {
            num += this.AddEXP(invenEquipmentItem);
        }
        foreach (InvenUseItem invenUseItem in this.AssistItems) {
            num += this.AddEXP(invenUseItem);
        }
        if (this.GetOverAddedEXP() < 0) {
            return num;
        }
        return num - this.GetOverAddedEXP();
    }
    /// <summary>
    /// True when the current surplus plus this item's EXP is zero or more, meaning adding it would
    /// reach or pass the cap. Example: 40 short of the cap plus an item worth 50 gives 10, so it
    /// returns true.
    /// </summary>
    public bool CheckUseItemAdded(int itemID, int amount = 1) {
        int overAddedEXP = this.GetOverAddedEXP();
        int useItemEXP = this.GetUseItemEXP(itemID, amount);
        return overAddedEXP + useItemEXP >= 0;
    }
    public bool IsEnchantAddedEXPItem(int itemID) {
        return this.m_dicEnchantAddedEXPItems.ContainsKey(itemID);
    }
    /// <summary>
    /// Returns the flat EXP times count for items in the EXP table, and 0 for any other item.
    /// </summary>
    public int AddEXP(InvenUseItem IngrItem, int count = 1) {
        if (this.m_dicEnchantAddedEXPItems.ContainsKey(IngrItem.m_iItemID) && this.m_dicEnchantAddedEXPItems[IngrItem.m_iItemID] != null) {
            return this.m_dicEnchantAddedEXPItems[IngrItem.m_iItemID].EXP * count;
        }
        return 0;
    }
    /// <summary>
    /// Items in the flat-EXP table return that EXP with no multiplier. Otherwise the material row
    /// supplies the base. The overflow bonus and a bonus per composed option grade are added, then
    /// the sum is scaled by the same-equipment rate and rounded. Example: base 100, overflow 20 and
    /// one option worth 30 make 150, and a rate of 1.5 gives 225.
    /// </summary>
    public int AddEXP(InvenEquipmentItem IngrItem) {
        if (this.m_dicEnchantAddedEXPItems.ContainsKey(IngrItem.m_iItemID) && this.m_dicEnchantAddedEXPItems[IngrItem.m_iItemID] != null) {
            return this.m_dicEnchantAddedEXPItems[IngrItem.m_iItemID].EXP;
        }
        float num = 0f;
        EnchantMaterialInfo materialItemInfo = this.GetMaterialItemInfo(IngrItem.m_ItemType, IngrItem.m_Item.m_eItemGrade, (int)IngrItem.m_EquipInven.enchantInfo.enchantLevel);
        // Without a material row the item is worth 0, and its overflow and option bonuses are not
        // counted either.
        if (materialItemInfo == null) {
            return 0;
        }
        num += (float)materialItemInfo.AddEnchantEXP;
        EnchantOverflowInfo overflowInfo = this.GetOverflowInfo(IngrItem.m_ItemType, IngrItem.m_Item.m_eItemGrade, (int)IngrItem.m_Trancsend.m_bytTranscendGrade);
        if (overflowInfo != null) {
            num += (float)overflowInfo.AddEnchantEXP;
        }
        foreach (NetMessage.ITEM_OPTION option in IngrItem.m_EquipInven.option) {
            if (option == null) {
                continue;
            }
            // Index 0 is skipped, as is any index that has no option row.
            if (option.currentIndex > 0) {
                ComposeOptionList composeOption = this.GetComposeOption(IngrItem.m_ItemType, option.currentIndex);
                if (composeOption == null) {
                    continue;
                }
                EnchantComposeAddtionInfo materialComposeAddInfo = this.GetMaterialComposeAddInfo((EnchantManager.eComposeOptionGrade)composeOption.mOptionGrade);
                if (materialComposeAddInfo != null) {
                    num += (float)materialComposeAddInfo.AddEnchantEXP;
                }
            }
        }
        num *= this.GetAddedEXPRate(IngrItem);
        return Mathf.RoundToInt(num);
    }
    /// <summary>
    /// Value for a given count, whatever is currently selected.
    /// </summary>
    public int GetUseItemEXP(int itemID, int count) {
        int num = count;
        if (this.m_dicEnchantAddedEXPItems.ContainsKey(itemID) && this.m_dicEnchantAddedEXPItems[itemID] != null) {
            return this.m_dicEnchantAddedEXPItems[itemID].EXP * num;
        }
        return 0;
    }
    /// <summary>
    /// Multiplies the item's EXP by how many times the item appears in AssistItems.
    /// </summary>
    public int GetUseItemEXP(int itemID) {
        int useItemSelectCount = this.GetUseItemSelectCount(itemID);
        if (this.m_dicEnchantAddedEXPItems.ContainsKey(itemID) && this.m_dicEnchantAddedEXPItems[itemID] != null) {
            return this.m_dicEnchantAddedEXPItems[itemID].EXP * useItemSelectCount;
        }
        return 0;
    }
    public int GetUseItemSelectCount(int itemID) {
        int num = 0;
        foreach (InvenUseItem current in this.AssistItems) {
            if (current.m_iItemID == itemID) {
                num++;
            }
        }
        return num;
    }
    /// <summary>
    /// Matches rank and transcend grade exactly. Returns null for an unknown type or a missing row.
    /// </summary>
    public EnchantOverflowInfo GetOverflowInfo(NetMessage.eITEM_TYPE itemtype, NetMessage.eITEM_RANK rank, int overflow) {
        if (this.m_dicEnchantOverflowInfos.ContainsKey(itemtype)) {
            return this.m_dicEnchantOverflowInfos[itemtype].Find((EnchantOverflowInfo rx) => {
                return rx.Rank == rank && rx.OverflowGrade == overflow;
            });
        }
        return null;
    }
    public EnchantComposeAddtionInfo GetMaterialComposeAddInfo(EnchantManager.eComposeOptionGrade compose) {
        return this.m_lstEnchantComposeAddtionInfos.Find((EnchantComposeAddtionInfo rx) => {
            return rx.ComposeGrade == compose;
        });
    }
    /// <summary>
    /// Starts at 1 and multiplies in every SAME_EQUIPMENT row when the material's item type matches
    /// the main item's. Two rows of 1.5 and 1.2 give 1.8. Requires a main item.
    /// </summary>
    public float GetAddedEXPRate(InvenEquipmentItem IngrItem) {
        float num = 1f;
        foreach (EnchantTypeOptionalInfo current in this.m_lstEnchantTypeOptionalInfos) {
            if (current.Option == ENCHANT_OPTION_TYPE.SAME_EQUIPMENT) {
                if (this.IsSameEquip(this.MainItem, IngrItem)) {
                    num *= current.MultiEnchantEXP;
                }
            }
        }
        return num;
    }
    /// <summary>
    /// Compares item types only, so any club matches any other club.
    /// </summary>
    public bool IsSameEquip(InvenEquipmentItem baseItem, InvenEquipmentItem ingrItem) {
        return baseItem.m_Item.m_eItemType == ingrItem.m_Item.m_eItemType;
    }
    public EnchantTypeOptionalInfo GetMaterialOptionRateInfo(ENCHANT_OPTION_TYPE option) {
        return this.m_lstEnchantTypeOptionalInfos.Find((EnchantTypeOptionalInfo rx) => {
            return rx.Option == option;
        });
    }
    /// <summary>
    /// Growth per level is the main item's first ability value times its rank's growth rate,
    /// rounded up, then multiplied by the levels gained. Example: first ability 30 and rate 0.25
    /// give ceil(7.5) = 8, so 3 levels predict 24. Returns 0 without a main item or growth row.
    /// </summary>
    public int GetPredictGrownABT(int AddedLV) {
        if (this.MainItem == null) {
            return 0;
        }
        if (this.GetGrowthGradeInfo() == null) {
            return 0;
        }
        int num = (int)this.MainItem.m_Item.m_iFirstABT;
        int num2 = Mathf.CeilToInt((float)num * this.GetGrowthGradeInfo().GrowthRate);
        return num2 * AddedLV;
    }
    /// <summary>
    /// Spreads the predicted growth evenly over the four ability values. The step is ceil(total
    /// times rate), added once plus once per extra level, so AddedLV 0 and 1 both give one step.
    /// Example: values 10, 20, 30, 40 with rate 0.25 and AddedLV 2 reach 150. The gain of 50 gives
    /// 12 per stat (22, 32, 42, 52), and the 2 left over raise the first value to 24.
    /// </summary>
    public int[] GetPredictGrownABTwithItemBase(ItemBase item, int AddedLV) {
        int[] array = new int[4];
        if (item == null) {
            return array;
        }
        // Returns null, not zeros, when the item type has no growth data; a null item or a missing
        // rank row returns zeros.
        if (!this.m_dicEnchantGrowthGradeInfos.ContainsKey(this.ConvertEquipItemType(item.m_eItemType))) {
            return null;
        }
        GrowthGradeInfo growthGradeInfo = this.m_dicEnchantGrowthGradeInfos[this.ConvertEquipItemType(item.m_eItemType)].Find((GrowthGradeInfo rx) => {
            return rx.Rank == item.m_eItemGrade;
        });
        if (growthGradeInfo == null) {
            return array;
        }
        int num = 0;
        int num2 = 0;
        for (int i = 0; i < 4; i++) {
            num += item.m_iABT_Value[i];
        }
        num2 = num + Mathf.CeilToInt((float)num * growthGradeInfo.GrowthRate);
        for (int j = 1; j < AddedLV; j++) {
            num2 += Mathf.CeilToInt((float)num * growthGradeInfo.GrowthRate);
        }
        // Integer division; the remainder goes to index 0 below.
        int num3 = (num2 - num) / 4;
        for (int k = 0; k < 4; k++) {
            array[k] = item.m_iABT_Value[k] + num3;
            num2 -= array[k];
        }
        if (num2 > 0) {
            array[0] += num2;
        }
        return array;
    }
    /// <summary>
    /// Growth row for the main item's type and rank, or null when either is missing.
    /// </summary>
    public GrowthGradeInfo GetGrowthGradeInfo() {
        if (this.MainItem == null) {
            return null;
        }
        if (!this.m_dicEnchantGrowthGradeInfos.ContainsKey(this.MainItem.m_ItemType)) {
            return null;
        }
        return this.m_dicEnchantGrowthGradeInfos[this.MainItem.m_ItemType].Find((GrowthGradeInfo rx) => {
            return rx.Rank == this.MainItem.m_Item.m_eItemGrade;
        });
    }
    public bool IsOldTypeItem(InvenEquipmentItem item) {
        return false;
    }
    public bool IsOldTypeMainItem() {
        return false;
    }
    public int GetExchangeEnchantLV(int enchantRank) {
        return enchantRank;
    }
    /// <summary>
    /// Copies the first four values into a new array, so ability must have at least four entries.
    /// </summary>
    public int[] GetExchangeAbility(int[] ability) {
        int[] array = new int[4];
        for (int i = 0; i < 4; i++) {
            array[i] = ability[i];
        }
        return array;
    }
    /// <summary>
    /// Requires a main item, and compares against that item's own maximum level.
    /// </summary>
    public bool IsMAXEnchantLV(int lv) {
        return lv >= this.MainItem.m_EquipInven.enchantInfo.enchantLevelMax;
    }
    /// <summary>
    /// True while the selection still leaves room below the cap.
    /// </summary>
    public bool CheckAddedMaterial() {
        return this.GetOverAddedEXP() < 0;
    }
    /// <summary>
    /// The main item's stored EXP plus the selection's raw EXP, minus the EXP needed for every
    /// remaining level. Negative means room is left, zero means exactly full, and positive is the
    /// surplus. Example: at level 18 of 20, with rows for 19 and 20 needing 100 and 200, stored 50
    /// plus selected 300 gives 350 - 300 = 50 over. Returns 0 without a main item.
    /// </summary>
    public int GetOverAddedEXP() {
        int num = 0;
        if (this.MainItem == null) {
            return 0;
        }
        int num2 = (int)(this.MainItem.m_EquipInven.enchantInfo.enchantExp + this.GetTotalEXP());
        // The loop includes the maximum level. At that level the lookup asks for a row one past
        // it, and a missing row is skipped.
        for (int i = (int)this.MainItem.m_EquipInven.enchantInfo.enchantLevel; i <= (int)this.MainItem.m_EquipInven.enchantInfo.enchantLevelMax; i++) {
            EnchantBaseInfo baseItemInfo = Singleton<EnchantManager>.Instance.GetBaseItemInfo(this.MainItem.m_Item.m_eItemType, this.MainItem.m_Item.m_eItemGrade, i);
            if (baseItemInfo != null) {
                num2 -= baseItemInfo.NeedEnchantEXP;
            }
        }
        return num2;
    }
    /// <summary>
    /// Same contract as IsCombineExceptionItem, using the enchant list.
    /// </summary>
    public bool IsEnchantExceptionItem(int itemID, ref ExceptionItemInfo info) {
        return this.m_dicExceptionItemInfoDatas.ContainsKey(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT) && (info = this.m_dicExceptionItemInfoDatas[EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT].Find((ExceptionItemInfo rx) => {
            return rx.ItemID == itemID;
        })) != null;
    }
    /// <summary>
    /// Copies the main item into PreItem, then sends the enchant request. In limited countries it
    /// instead stages the request in EnchantLimiter with the inventory index and asks for a limit
    /// check. For other item types it returns false and sends nothing.
    /// </summary>
    public bool SendEnchant_Item() {
        switch (this.MainItem.m_ItemType) {
            case NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB:
                this.mPreItem = new NetMessage.CLUBITEM(this.MainItem.m_EquipInven);
                if (Singleton<EnchantLimiter>.Instance.IsLimitedCountry()) {
                    Singleton<EnchantLimiter>.Instance.mBase = new GrowTypeEnchant_Club((sbyte)this.MainItem.m_shInvenIndex);
                    Singleton<CNetwork>.Instance.GAME_REQ_ITEM_GROW_LIMIT_CHECK((int)GrowType.eGROW_TYPE.ENCHANT);
                }
                else {
                    Singleton<CNetwork>.Instance.GAME_REQ_ENCHANT_ITEM();
                }
                break;
            case NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG:
                this.mPreItem = new NetMessage.GOLFBAGITEM(this.MainItem.m_EquipInven);
                if (Singleton<EnchantLimiter>.Instance.IsLimitedCountry()) {
                    Singleton<EnchantLimiter>.Instance.mBase = new GrowTypeEnchant_Bag((sbyte)this.MainItem.m_shInvenIndex);
                    Singleton<CNetwork>.Instance.GAME_REQ_ITEM_GROW_LIMIT_CHECK((int)GrowType.eGROW_TYPE.ENCHANT);
                }
                else {
                    Singleton<CNetwork>.Instance.GAME_REQ_ENCHANT_ITEM();
                }
                break;
            case NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER:
                this.mPreItem = new NetMessage.CORVERITEM(this.MainItem.m_EquipInven);
                if (Singleton<EnchantLimiter>.Instance.IsLimitedCountry()) {
                    Singleton<EnchantLimiter>.Instance.mBase = new GrowTypeEnchant_Cover((sbyte)this.MainItem.m_shInvenIndex);
                    Singleton<CNetwork>.Instance.GAME_REQ_ITEM_GROW_LIMIT_CHECK((int)GrowType.eGROW_TYPE.ENCHANT);
                }
                else {
                    Singleton<CNetwork>.Instance.GAME_REQ_ENCHANT_ITEM();
                }
                break;
            default:
                return false;
        }
        return true;
    }
    /// <summary>
    /// Package goods open the package window; other goods open the single-item buy box. An unknown
    /// shop ID does nothing.
    /// </summary>
    public void BuyQuickShopGoods(int tapType, int nShopId) {
        GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(nShopId);
        if (goods != null) {
            if (goods.m_bPackage) {
                UIManager.Instance.CreatePackageUI(goods, false);
                return;
            }
            UIManager.Instance.CreateBuyItem<UIBuyUseMsgBox>(goods, false);
        }
    }
    public NetMessage.EQUIPITEM PreItem {
        get {
            return this.mPreItem;
        }
    }
    /// <summary>
    /// Shared tail of the three reply overloads. It refreshes the cached price, reports enchant
    /// progress, reports max progress when the new level equals the main item's maximum, and starts
    /// the result animation.
    /// </summary>
    protected void AnsPacket_EnchantItem(NetMessage.ENCHANTINFO enchantInfo) {
        this.SetData();
        Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eEnchant_Count, 0f, true, false);
        if (enchantInfo.enchantLevel == Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevelMax) {
            Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eEnchant_MAX, 0f, true, false);
        }
        if (this.m_UI_ItemMaker != null) {
            this.m_UI_ItemMaker.OnResultAni();
        }
    }
    /// <summary>
    /// Keeps both the wrapped and the raw reply. The raw one waits for UpdateSetItem to write it
    /// into the inventory at its own index.
    /// </summary>
    public void AnsPacket_EnchantItem(byte enchantResult, NetMessage.CLUBITEM clubItem) {
        this.mResultEquipmentItem = new InvenClubItem(clubItem);
        this.mResultItem = clubItem;
        GolfShopActionMgr.Instance.Item = Singleton<InvenManager>.Instance.GetClubItem(clubItem.inventoryIndex);
        this.AnsPacket_EnchantItem(clubItem.enchantInfo);
    }
    public void AnsPacket_EnchantItem(byte enchantResult, NetMessage.GOLFBAGITEM golfBagItem) {
        this.mResultEquipmentItem = new InvenGolfBagItem(golfBagItem);
        this.mResultItem = golfBagItem;
        GolfShopActionMgr.Instance.Item = Singleton<InvenManager>.Instance.GetGolfBagItem(golfBagItem.inventoryIndex);
        this.AnsPacket_EnchantItem(golfBagItem.enchantInfo);
    }
    public void AnsPacket_EnchantItem(byte enchantResult, NetMessage.CORVERITEM coverItem) {
        this.mResultEquipmentItem = new InvenCoverItem(coverItem);
        this.mResultItem = coverItem;
        GolfShopActionMgr.Instance.Item = Singleton<InvenManager>.Instance.GetCoverItem(coverItem.inventoryIndex);
        this.AnsPacket_EnchantItem(coverItem.enchantInfo);
    }
    /// <summary>
    /// Writes the waiting result, then shows the result popup only if the level rose. UpdateSetItem
    /// has just copied PreItem from the main item again before writing. mResultItem is cleared
    /// afterwards, so a second call returns early.
    /// </summary>
    public void UpdateEnchantItem() {
        if (!this.UpdateSetItem()) {
            return;
        }
        if (this.PreItem.enchantInfo.enchantLevel < this.MainItem.m_EquipInven.enchantInfo.enchantLevel) {
            UIManager.Instance.CreateEnchantResultPopup();
        }
        this.mResultItem = null;
    }
    /// <summary>
    /// Returns false when no reply is waiting. Otherwise it copies PreItem from the main item again
    /// and writes the reply into the inventory at the reply's own index, choosing the setter by the
    /// reply's runtime type.
    /// </summary>
    public bool UpdateSetItem() {
        if (this.mResultItem == null) {
            return false;
        }
        if (this.mResultItem is NetMessage.CLUBITEM) {
            this.mPreItem = new NetMessage.CLUBITEM(this.MainItem.m_EquipInven);
            Singleton<InvenManager>.Instance.SetClubItem(this.mResultItem.inventoryIndex, (NetMessage.CLUBITEM)this.mResultItem);
        }
        else if (this.mResultItem is NetMessage.GOLFBAGITEM) {
            this.mPreItem = new NetMessage.GOLFBAGITEM(this.MainItem.m_EquipInven);
            Singleton<InvenManager>.Instance.SetGolfBagItem(this.mResultItem.inventoryIndex, (NetMessage.GOLFBAGITEM)this.mResultItem);
        }
        else if (this.mResultItem is NetMessage.CORVERITEM) {
            this.mPreItem = new NetMessage.CORVERITEM(this.MainItem.m_EquipInven);
            Singleton<InvenManager>.Instance.SetCoverItem(this.mResultItem.inventoryIndex, (NetMessage.CORVERITEM)this.mResultItem);
        }
        return true;
    }
    /// <summary>
    /// Uses up the selection after an enchant. It removes each equipment material from the
    /// inventory and lowers the use count once per assist entry, then clears materials, assist and
    /// ignored items. A material that is also the main item sets MainItem to null first.
    /// </summary>
    public void UpdateEnchant() {
        for (int i = 0; i < Singleton<EnchantManager>.Instance.MaterialItems.Count; i++) {
            if (Singleton<EnchantManager>.Instance.MaterialItems[i] == Singleton<EnchantManager>.Instance.MainItem) {
                Singleton<EnchantManager>.Instance.MainItem = null;
            }
            switch (Singleton<EnchantManager>.Instance.MaterialItems[i].m_ItemType) {
                case NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB:
                    Singleton<InvenManager>.Instance.RemoveCub(Singleton<EnchantManager>.Instance.MaterialItems[i].m_shInvenIndex);
                    break;
                case NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG:
                    Singleton<InvenManager>.Instance.RemoveGolfBag(Singleton<EnchantManager>.Instance.MaterialItems[i].m_shInvenIndex);
                    break;
                case NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER:
                    Singleton<InvenManager>.Instance.RemoveCover(Singleton<EnchantManager>.Instance.MaterialItems[i].m_shInvenIndex);
                    break;
            }
        }
        foreach (InvenUseItem current in this.AssistItems) {
            Singleton<InvenManager>.Instance.DecreaseUseCount(current.m_iItemID);
        }
        Singleton<EnchantManager>.Instance.MaterialItems.Clear();
        this.m_AssistItems.Clear();
        this.m_EnchantIgnrItems.Clear();
        if (Singleton<EnchantManager>.Instance.m_UI_ItemMaker != null) {
            Singleton<EnchantManager>.Instance.m_UI_ItemMaker.OnCloseEnchantUseWindow();
        }
        this.mResultEquipmentItem = null;
    }
    public int MAX_OVERFLOW_INGR_COUNT {
        get {
            return this.m_iMAX_OVERFLOW_INGR_COUNT;
        }
    }
    public eOVERFLOW_GRADE OverflowCurrentStep {
        get {
            return this.m_iOverflowCurrentStep;
        }
    }
    /// <summary>
    /// RENEWAL when the viewed step is at or below the main item's current transcend grade, meaning
    /// a step already reached is rolled again; NORMAL when it is above. Example: grade 2 with step
    /// 2 is RENEWAL, and step 3 is NORMAL. Requires a main item.
    /// </summary>
    public eOVERFLOW_TYPE OverflowType {
        get {
            if ((int)this.m_iOverflowCurrentStep <= (int)this.MainItem.m_Trancsend.m_bytTranscendGrade) {
                this.m_eOverflowType = eOVERFLOW_TYPE.eOVERFLOW_TYPE_RENEWAL;
            }
            else {
                this.m_eOverflowType = eOVERFLOW_TYPE.eOVERFLOW_TYPE_NORMAL;
            }
            return this.m_eOverflowType;
        }
    }
    public eOVERFLOW_TYPE OverflowResultType {
        get {
            return this.m_eOverflowResultType;
        }
        set {
            this.m_eOverflowResultType = value;
        }
    }
    /// <summary>
    /// Loads overflow control, rate, stat, reset and exception data. The same control nodes are
    /// parsed twice, once as base rows and once as renewal rows. Nothing here catches exceptions,
    /// so one propagates to the constructor. Every table is cleared or recreated first.
    /// </summary>
    public bool ParseOverflow(string filename) {
        XMLDoc xmlDoc = new XMLDoc(filename, false);
        System.Xml.XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/db/Transcend_Control_Set/Transcend_Control_Info");
        this.m_dicOverflowBaseInfoDatas = new Dictionary<NetMessage.eITEM_TYPE, List<OverflowBaseInfo>>();
        this.m_dicOverflowBaseInfoDatas.Clear();
        foreach (System.Xml.XmlNode item in xmlNodeList) {
            NetMessage.eITEM_TYPE itemType = NetMessage.eITEM_TYPE.ITEM_TYPE_MAX;
            System.Xml.XmlElement xmlElement = item as System.Xml.XmlElement;
            // The script's CLUBCOVER and CLUBSET names map to the cover and club enum members; any
            // other value just gets the ITEM_TYPE_ prefix. An unknown type is logged and the row
            // is skipped.
            string text = xmlElement.GetAttribute("Item_Type").ToUpper();
            if (text.Equals("CLUBCOVER")) {
                text = "ITEM_TYPE_CORVER";
            }
            else if (text.Equals("CLUBSET")) {
                text = "ITEM_TYPE_CLUB";
            }
            else {
                text = "ITEM_TYPE_" + xmlElement.GetAttribute("Item_Type").ToUpper();
            }
            if (!gs.XMLUtil.StringToEnum<NetMessage.eITEM_TYPE>(text, ref itemType)) {
                Singleton<LogManager>.Instance.LogError("alex] Transcend_Control_Info Parse error!! - Item_Type is " + xmlElement.GetAttribute("Item_Type"));
            }
            else {
                // The first row for a type creates the list even when ParseData fails, and later
                // rows append to it.
                if (!this.m_dicOverflowBaseInfoDatas.ContainsKey(itemType)) {
                    List<OverflowBaseInfo> list = new List<OverflowBaseInfo>();
                    list.Clear();
                    OverflowBaseInfo overflowBaseInfo = new OverflowBaseInfo();
                    if (overflowBaseInfo.ParseData(xmlElement)) {
                        list.Add(overflowBaseInfo);
                    }
                    this.m_dicOverflowBaseInfoDatas.Add(itemType, list);
                }
                else {
                    OverflowBaseInfo overflowBaseInfo2 = new OverflowBaseInfo();
                    if (overflowBaseInfo2.ParseData(xmlElement)) {
                        this.m_dicOverflowBaseInfoDatas[itemType].Add(overflowBaseInfo2);
                    }
                }
            }
        }
        System.Xml.XmlNodeList xmlNodeList2 = xmlDoc.SelectNodes("/db/Transcend_Control_Set/Transcend_Control_Info");
        this.m_dicOverflowRenewalInfoDatas = new Dictionary<NetMessage.eITEM_TYPE, List<OverflowRenewalInfo>>();
        this.m_dicOverflowRenewalInfoDatas.Clear();
        foreach (System.Xml.XmlNode item2 in xmlNodeList2) {
            NetMessage.eITEM_TYPE itemType2 = NetMessage.eITEM_TYPE.ITEM_TYPE_MAX;
            System.Xml.XmlElement xmlElement2 = item2 as System.Xml.XmlElement;
            string text2 = xmlElement2.GetAttribute("Item_Type").ToUpper();
            if (text2.Equals("CLUBCOVER")) {
                text2 = "ITEM_TYPE_CORVER";
            }
            else if (text2.Equals("CLUBSET")) {
                text2 = "ITEM_TYPE_CLUB";
            }
            else {
                text2 = "ITEM_TYPE_" + xmlElement2.GetAttribute("Item_Type").ToUpper();
            }
            if (!gs.XMLUtil.StringToEnum<NetMessage.eITEM_TYPE>(text2, ref itemType2)) {
                Singleton<LogManager>.Instance.LogError("alex] Transcend_Control_Info Parse error!! - Item_Type is " + xmlElement2.GetAttribute("Item_Type"));
            }
            else {
                if (!this.m_dicOverflowRenewalInfoDatas.ContainsKey(itemType2)) {
                    List<OverflowRenewalInfo> list2 = new List<OverflowRenewalInfo>();
                    list2.Clear();
                    OverflowRenewalInfo overflowRenewalInfo = new OverflowRenewalInfo();
                    if (overflowRenewalInfo.ParseData(xmlElement2)) {
                        list2.Add(overflowRenewalInfo);
                    }
                    this.m_dicOverflowRenewalInfoDatas.Add(itemType2, list2);
                }
                else {
                    OverflowRenewalInfo overflowRenewalInfo2 = new OverflowRenewalInfo();
                    if (overflowRenewalInfo2.ParseData(xmlElement2)) {
                        this.m_dicOverflowRenewalInfoDatas[itemType2].Add(overflowRenewalInfo2);
                    }
                }
            }
        }
        System.Xml.XmlNodeList xmlNodeList3 = xmlDoc.SelectNodes("/db/Transcend_Rate_Set/Transcend_Rate_Info");
        this.m_dicOverflowRateInfoDatas = new Dictionary<NetMessage.eITEM_RANK, OverflowRateInfo>();
        this.m_dicOverflowRateInfoDatas.Clear();
        foreach (System.Xml.XmlNode item3 in xmlNodeList3) {
            // The rank is preset to RANK_COUNT before conversion. There is one rate row per rank,
            // and a later row for the same rank replaces the earlier one.
            NetMessage.eITEM_RANK itemRank = NetMessage.eITEM_RANK.RANK_COUNT;
            System.Xml.XmlElement xmlElement3 = item3 as System.Xml.XmlElement;
            if (!gs.XMLUtil.StringToEnum<NetMessage.eITEM_RANK>(xmlElement3.GetAttribute("Item_Grade").ToUpper() + "_RANK", ref itemRank)) {
                Singleton<LogManager>.Instance.LogError("alex] Transcend_Rate_Info Parse error!! - Item_Grade is " + xmlElement3.GetAttribute("Item_Grade"));
            }
            else {
                OverflowRateInfo overflowRateInfo = new OverflowRateInfo();
                if (overflowRateInfo.ParseData(xmlElement3)) {
                    if (!this.m_dicOverflowRateInfoDatas.ContainsKey(itemRank)) {
                        this.m_dicOverflowRateInfoDatas.Add(itemRank, overflowRateInfo);
                    }
                    else {
                        this.m_dicOverflowRateInfoDatas[itemRank] = overflowRateInfo;
                    }
                }
            }
        }
        System.Xml.XmlNodeList xmlNodeList4 = xmlDoc.SelectNodes("/db/Transcend_Stat_Set/Transcend_stat_Info");
        this.m_dicOverflowStatInfoDatas = new Dictionary<NetMessage.eITEM_TYPE, List<OverflowStatInfo>>();
        this.m_dicOverflowStatInfoDatas.Clear();
        foreach (System.Xml.XmlNode item4 in xmlNodeList4) {
            NetMessage.eITEM_TYPE itemType3 = NetMessage.eITEM_TYPE.ITEM_TYPE_MAX;
            System.Xml.XmlElement xmlElement4 = item4 as System.Xml.XmlElement;
            string text3 = xmlElement4.GetAttribute("Item_Type").ToUpper();
            if (text3.Equals("CLUBCOVER")) {
                text3 = "ITEM_TYPE_CORVER";
            }
            else if (text3.Equals("CLUBSET")) {
                text3 = "ITEM_TYPE_CLUB";
            }
            else {
                text3 = "ITEM_TYPE_" + xmlElement4.GetAttribute("Item_Type").ToUpper();
            }
            if (!gs.XMLUtil.StringToEnum<NetMessage.eITEM_TYPE>(text3, ref itemType3)) {
                Singleton<LogManager>.Instance.LogError("alex] Transcend_stat_Info Parse error!! - Item_Type is " + xmlElement4.GetAttribute("Item_Type"));
            }
            else {
                if (!this.m_dicOverflowStatInfoDatas.ContainsKey(itemType3)) {
                    List<OverflowStatInfo> list3 = new List<OverflowStatInfo>();
                    list3.Clear();
                    OverflowStatInfo overflowStatInfo = new OverflowStatInfo();
                    if (overflowStatInfo.ParseData(xmlElement4)) {
                        list3.Add(overflowStatInfo);
                    }
                    this.m_dicOverflowStatInfoDatas.Add(itemType3, list3);
                }
                else {
                    OverflowStatInfo overflowStatInfo2 = new OverflowStatInfo();
                    if (overflowStatInfo2.ParseData(xmlElement4)) {
                        this.m_dicOverflowStatInfoDatas[itemType3].Add(overflowStatInfo2);
                    }
                }
            }
        }
        // Cleared rather than recreated. Entries are keyed by GetOverflowKey strings, and the
        // first row for a key wins.
        this.m_dicOverflowResetInfo.Clear();
        System.Xml.XmlNodeList xmlNodeList5 = xmlDoc.SelectNodes("/db/Transcend_Reset_Set/Transcend_Reset_Info");
        foreach (System.Xml.XmlNode item5 in xmlNodeList5) {
            System.Xml.XmlElement element = item5 as System.Xml.XmlElement;
            OverflowResetInfo overflowResetInfo = new OverflowResetInfo();
            if (overflowResetInfo.Parse(element)) {
                string overflowKey = this.GetOverflowKey(overflowResetInfo.ItemType, overflowResetInfo.ItemGrade, overflowResetInfo.nOverflowGrade);
                if (!this.m_dicOverflowResetInfo.ContainsKey(overflowKey)) {
                    this.m_dicOverflowResetInfo.Add(overflowKey, overflowResetInfo);
                }
            }
        }
        System.Xml.XmlNodeList xmlNodeList6 = xmlDoc.SelectNodes("/db/Except_Item_Set/Except_Item_Info");
        List<ExceptionItemInfo> list4 = new List<ExceptionItemInfo>();
        list4.Clear();
        foreach (System.Xml.XmlNode item6 in xmlNodeList6) {
            System.Xml.XmlElement element2 = item6 as System.Xml.XmlElement;
            ExceptionItemInfo exceptionItemInfo = new ExceptionItemInfo();
            if (exceptionItemInfo.ParseData(element2)) {
                list4.Add(exceptionItemInfo);
            }
        }
        if (this.m_dicExceptionItemInfoDatas.ContainsKey(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW)) {
            this.m_dicExceptionItemInfoDatas[EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW] = list4;
        }
        else {
            this.m_dicExceptionItemInfoDatas.Add(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW, list4);
        }
        return true;
    }
    /// <summary>
    /// Base row for a type, rank and step. Returns null when the type or the row is missing.
    /// </summary>
    public OverflowBaseInfo GetBaseInfo(NetMessage.eITEM_TYPE type, NetMessage.eITEM_RANK rank, eOVERFLOW_GRADE overflowGrade) {
        if (this.m_dicOverflowBaseInfoDatas.ContainsKey(type)) {
            return this.m_dicOverflowBaseInfoDatas[type].Find((OverflowBaseInfo rx) => {
                return rx.Grade == rank && rx.OverflowGrade == overflowGrade;
            });
        }
        return null;
    }
    /// <summary>
    /// Maps a compose slot number to the overflow step that opens it. A running total starts at 1,
    /// and each step 1 to 5 that has a row adds its ComposeSlotNum; the first step whose total
    /// reaches slotnum is returned. Example: one slot per step gives totals 2, 3, 4, so slots 1 and
    /// 2 map to step 1. MAX means no step opens the slot.
    /// </summary>
    public eOVERFLOW_GRADE GetComposeSlotInfo(int slotnum) {
        int num = 1;
        for (int i = 1; i < 6; i++) {
            // Find runs the lambda immediately, so it reads the loop variable i at its current
            // value. An item type with no base rows makes the dictionary indexer throw.
            OverflowBaseInfo overflowBaseInfo = this.m_dicOverflowBaseInfoDatas[this.MainItem.m_ItemType].Find((OverflowBaseInfo rx) => {
                return rx.Grade == this.MainItem.m_Item.m_eItemGrade && (int)rx.OverflowGrade == i;
            });
            if (overflowBaseInfo != null) {
                num += overflowBaseInfo.ComposeSlotNum;
                if (slotnum <= num) {
                    return overflowBaseInfo.OverflowGrade;
                }
            }
        }
        return eOVERFLOW_GRADE.OVERFLOW_GRADE_MAX;
    }
    /// <summary>
    /// Same walk as the previous overload, for a given item instead of the main item.
    /// </summary>
    public eOVERFLOW_GRADE GetComposeSlotInfo(InvenEquipmentItem item, int slotnum) {
        int num = 1;
        for (int i = 1; i < 6; i++) {
            OverflowBaseInfo overflowBaseInfo = this.m_dicOverflowBaseInfoDatas[item.m_ItemType].Find((OverflowBaseInfo rx) => {
                return rx.Grade == item.m_Item.m_eItemGrade && (int)rx.OverflowGrade == i;
            });
            if (overflowBaseInfo != null) {
                num += overflowBaseInfo.ComposeSlotNum;
                if (slotnum <= num) {
                    return overflowBaseInfo.OverflowGrade;
                }
            }
        }
        return eOVERFLOW_GRADE.OVERFLOW_GRADE_MAX;
    }
    /// <summary>
    /// Same walk, using an explicit type and rank.
    /// </summary>
    public eOVERFLOW_GRADE GetComposeSlotInfo(int slotnum, NetMessage.eITEM_TYPE type, NetMessage.eITEM_RANK grade) {
        int num = 1;
        for (int i = 1; i < 6; i++) {
            OverflowBaseInfo overflowBaseInfo = this.m_dicOverflowBaseInfoDatas[type].Find((OverflowBaseInfo rx) => {
                return rx.Grade == grade && (int)rx.OverflowGrade == i;
            });
            if (overflowBaseInfo != null) {
                num += overflowBaseInfo.ComposeSlotNum;
                if (slotnum <= num) {
                    return overflowBaseInfo.OverflowGrade;
                }
            }
        }
        return eOVERFLOW_GRADE.OVERFLOW_GRADE_MAX;
    }
    /// <summary>
    /// Base row for the main item at the viewed step, which can differ from its current grade.
    /// </summary>
    public OverflowBaseInfo GetMainBaseInfo() {
        return this.GetBaseInfo(this.ConvertEquipItemType(this.MainItem.m_Item.m_eItemType), this.MainItem.m_Item.m_eItemGrade, this.OverflowCurrentStep);
    }
    /// <summary>
    /// Falls back to PERI when there is no base row.
    /// </summary>
    public NetMessage.eMONEY_TYPE GetBaseCostType() {
        if (this.GetMainBaseInfo() == null) {
            return NetMessage.eMONEY_TYPE.MONEY_TYPE_PERI;
        }
        return this.GetMainBaseInfo().CostType;
    }
    /// <summary>
    /// Returns 0 when there is no base row.
    /// </summary>
    public int GetBaseCostPrice() {
        if (this.GetMainBaseInfo() == null) {
            return 0;
        }
        return this.GetMainBaseInfo().CostPrice;
    }
    public OverflowRenewalInfo GetRenewalInfo(NetMessage.eITEM_TYPE type, NetMessage.eITEM_RANK rank, eOVERFLOW_GRADE overflowGrade) {
        if (this.m_dicOverflowRenewalInfoDatas.ContainsKey(type)) {
            return this.m_dicOverflowRenewalInfoDatas[type].Find((OverflowRenewalInfo rx) => {
                return rx.Grade == rank && rx.OverflowGrade == overflowGrade;
            });
        }
        return null;
    }
    /// <summary>
    /// Renewal row for the main item at the viewed step.
    /// </summary>
    public OverflowRenewalInfo GetMainRenewalInfo() {
        return this.GetRenewalInfo(this.ConvertEquipItemType(this.MainItem.m_Item.m_eItemType), this.MainItem.m_Item.m_eItemGrade, this.OverflowCurrentStep);
    }
    public NetMessage.eMONEY_TYPE GetRenewalCostType() {
        if (this.GetMainRenewalInfo() == null) {
            return NetMessage.eMONEY_TYPE.MONEY_TYPE_PERI;
        }
        return this.GetMainRenewalInfo().CostType;
    }
    public int GetRenewalCostPrice() {
        if (this.GetMainRenewalInfo() == null) {
            return 0;
        }
        return this.GetMainRenewalInfo().CostPrice;
    }
    /// <summary>
    /// True when the inventory holds at least the renewal's required count of its cost item. A
    /// missing item counts as 0, and no renewal row gives false.
    /// </summary>
    public bool CheckCostItemAmount() {
        OverflowRenewalInfo mainRenewalInfo = this.GetMainRenewalInfo();
        if (mainRenewalInfo == null) {
            return false;
        }
        InvenUseItem useItemByItemID = Singleton<InvenManager>.Instance.GetUseItemByItemID(mainRenewalInfo.CostItem.m_iID);
        int num;
        if (useItemByItemID == null) {
            num = 0;
        }
        else {
            num = (int)useItemByItemID.m_Inven.itemCount;
        }
        int num2 = num;
        return num2 >= mainRenewalInfo.CostItemNeedAmount;
    }
    public OverflowRateInfo GetRateInfo(NetMessage.eITEM_RANK rank) {
        if (this.m_dicOverflowRateInfoDatas.ContainsKey(this.MainItem.m_Item.m_eItemGrade)) {
            return this.m_dicOverflowRateInfoDatas[this.MainItem.m_Item.m_eItemGrade];
        }
        return null;
    }
    /// <summary>
    /// Matches rank and stat grade. Returns null for a missing type or row.
    /// </summary>
    public OverflowStatInfo GetStatInfo(NetMessage.eITEM_TYPE type, NetMessage.eITEM_RANK rank, eOVERFLOW_STAT_GRADE overflowStatGrade) {
        if (this.m_dicOverflowStatInfoDatas.ContainsKey(type)) {
            return this.m_dicOverflowStatInfoDatas[type].Find((OverflowStatInfo rx) => {
                return rx.ItemGrade == rank && rx.StatGrade == overflowStatGrade;
            });
        }
        return null;
    }
    /// <summary>
    /// Uses the main item's transcend grade as the stat grade by value.
    /// </summary>
    public OverflowStatInfo GetMainStatInfo() {
        return this.GetStatInfo(this.ConvertEquipItemType(this.MainItem.m_Item.m_eItemType), this.MainItem.m_Item.m_eItemGrade, (eOVERFLOW_STAT_GRADE)this.MainItem.m_Trancsend.m_bytTranscendGrade);
    }
    public OverflowStatInfo GetMainStatInfo(eOVERFLOW_STAT_GRADE statGrade) {
        return this.GetStatInfo(this.ConvertEquipItemType(this.MainItem.m_Item.m_eItemType), this.MainItem.m_Item.m_eItemGrade, statGrade);
    }
    /// <summary>
    /// The ability gain at a stat grade is GrowthValue times the item's first ability, rounded up:
    /// 0.25 and 30 give 8. Returns 0 for a null item or a missing row.
    /// </summary>
    public int GetAbilityEachGrade(InvenEquipmentItem item, eOVERFLOW_STAT_GRADE statGrade) {
        if (item == null) {
            return 0;
        }
        OverflowStatInfo statInfo = this.GetStatInfo(item.m_ItemType, item.m_Item.m_eItemGrade, statGrade);
        if (statInfo == null) {
            return 0;
        }
        return Mathf.CeilToInt(statInfo.GrowthValue * item.m_Item.m_iFirstABT);
    }
    /// <summary>
    /// Resolves the item definition by ID first, and returns 0 when it is unknown.
    /// </summary>
    public int GetAbilityEachGrade(NetMessage.EQUIPITEM item, eOVERFLOW_STAT_GRADE statGrade) {
        if (item == null) {
            return 0;
        }
        ItemBase item2 = Singleton<ItemManager>.Instance.GetItem(item.itemId);
        if (item2 == null) {
            return 0;
        }
        OverflowStatInfo statInfo = this.GetStatInfo(this.ConvertEquipItemType(item2.m_eItemType), item2.m_eItemGrade, statGrade);
        if (statInfo == null) {
            return 0;
        }
        return Mathf.CeilToInt(statInfo.GrowthValue * item2.m_iFirstABT);
    }
    public int GetAbilityMainEachGrade(eOVERFLOW_STAT_GRADE statGrade) {
        if (this.MainItem == null) {
            return 0;
        }
        return this.GetAbilityEachGrade(this.MainItem, statGrade);
    }
    /// <summary>
    /// Gain at the fifth stat grade for the main item, or 0 without a row.
    /// </summary>
    public int GetMaxAddedAbility() {
        OverflowStatInfo mainStatInfo = this.GetMainStatInfo(eOVERFLOW_STAT_GRADE.OVERFLOW_STAT_GRADE_FIFTH);
        if (mainStatInfo == null) {
            return 0;
        }
        return Mathf.CeilToInt(mainStatInfo.GrowthValue * this.MainItem.m_Item.m_iFirstABT);
    }
    /// <summary>
    /// Reads the stat grade recorded for the viewed step at index step minus one, so step 3 reads
    /// index 2. A step value of 0 or less is treated as 1.
    /// </summary>
    public int GetCurrAddedAbility() {
        int num = (int)this.OverflowCurrentStep;
        if (num <= 0) {
            num = 1;
        }
        eOVERFLOW_STAT_GRADE statGrade = (eOVERFLOW_STAT_GRADE)this.MainItem.m_Trancsend.m_bytTranscendStat[num - 1];
        OverflowStatInfo mainStatInfo = this.GetMainStatInfo(statGrade);
        if (mainStatInfo == null) {
            return 0;
        }
        return Mathf.CeilToInt(mainStatInfo.GrowthValue * this.MainItem.m_Item.m_iFirstABT);
    }
    /// <summary>
    /// Gain at the first stat grade for the main item, or 0 without a row.
    /// </summary>
    public int GetMinAddedAbility() {
        OverflowStatInfo mainStatInfo = this.GetMainStatInfo(eOVERFLOW_STAT_GRADE.OVERFLOW_STAT_GRADE_FIRST);
        if (mainStatInfo == null) {
            return 0;
        }
        return Mathf.CeilToInt(mainStatInfo.GrowthValue * this.MainItem.m_Item.m_iFirstABT);
    }
    /// <summary>
    /// Current option slots plus the slots the viewed step adds, never fewer than the current
    /// count. Two slots and a step adding 1 give 3. Returns the current count when there is no base
    /// row.
    /// </summary>
    public int GetPredComposeSlotCount() {
        if (Singleton<EnchantManager>.Instance.MainItem == null) {
            return 0;
        }
        int num = (int)Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.optionSlotCount;
        OverflowBaseInfo mainBaseInfo = this.GetMainBaseInfo();
        if (mainBaseInfo == null) {
            return num;
        }
        return Math.Max(num + mainBaseInfo.ComposeSlotNum, num);
    }
    public bool IsEnableMain() {
        return this.MainItem != null && this.CheckEnableMain(this.MainItem);
    }
    /// <summary>
    /// Flat-EXP items can never be the main item. For enchant the item must not be on the exception
    /// list. For overflow it must also not be listed and must already be at its maximum enchant
    /// level. Compose accepts any item, combine accepts none, and any other type accepts.
    /// </summary>
    public bool CheckEnableMain(InvenEquipmentItem item) {
        if (Singleton<EnchantManager>.Instance.IsEnchantAddedEXPItem(item.m_iItemID)) {
            return false;
        }
        ExceptionItemInfo info = null;
        switch (Singleton<EnchantManager>.Instance.CurrentType) {
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT:
                return !this.IsEnchantExceptionItem(item.m_iItemID, ref info);
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW:
                if (this.IsOverflowExceptionItem(item.m_iItemID, ref info)) {
                    return false;
                }
                return item.m_EquipInven.enchantInfo.enchantLevel >= item.m_EquipInven.enchantInfo.enchantLevelMax;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE:
                return true;
            case EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE:
                return false;
        }
        return true;
    }
    /// <summary>
    /// Clamps the step to FIFTH and ignores a repeat of the current step. Otherwise it drops the
    /// chosen overflow material and refreshes the step panel. Requires the maker window.
    /// </summary>
    public void SetStep(eOVERFLOW_GRADE step) {
        if (step > eOVERFLOW_GRADE.OVERFLOW_GRADE_STEP_FIFTH) {
            step = eOVERFLOW_GRADE.OVERFLOW_GRADE_STEP_FIFTH;
        }
        if (this.m_iOverflowCurrentStep == step) {
            return;
        }
        this.m_iOverflowCurrentStep = step;
        this.m_UI_ItemMaker.mOverflowWindow.ReleaseIngrItem();
        this.m_UI_ItemMaker.mOverflowWindow.OnRefreshStepInfo();
    }
    /// <summary>
    /// Adds the shorts into an int, so the total is not limited to the short range.
    /// </summary>
    public int GetTotalAbilityStat(short[] ABT) {
        int num = 0;
        short[] array = ABT;
        for (int i = 0; i < array.Length; i++) {
            short num2 = array[i];
            num += (int)num2;
        }
        return num;
    }
    /// <summary>
    /// Total of the abilities the item computes.
    /// </summary>
    public int GetTotalAbilityStatWithOverflow(InvenEquipmentItem item, TrancsendInfo OFInfo, eOVERFLOW_GRADE OFGrade = eOVERFLOW_GRADE.OVERFLOW_GRADE_STEP_NONE) {
        int num = 0;
        int[] ability = item.GetAbility();
        for (int i = 0; i < ability.Length; i++) {
            int num2 = ability[i];
            num += num2;
        }
        return num;
    }

    /// <summary>
    /// Adds up the abilities computed by the typed inventory wrapper. It falls back to the raw
    /// enchant values when the definition is unknown or the type is not club, bag or cover.
    /// </summary>
    public int GetTotalAbilityStatWithOverflow(NetMessage.EQUIPITEM item, TrancsendInfo OFInfo, eOVERFLOW_GRADE OFGrade = eOVERFLOW_GRADE.OVERFLOW_GRADE_STEP_NONE) {
        int num = 0;
        ItemBase item2 = Singleton<ItemManager>.Instance.GetItem(item.itemId);
        if (item2 == null) {
            short[] abt = item.enchantInfo.abt;
            for (int i = 0; i < abt.Length; i++) {
                int num2 = (int)abt[i];
                num += num2;
            }
            return num;
        }
        int num3 = 0;
        short[] abt2 = item.enchantInfo.abt;
        for (int j = 0; j < abt2.Length; j++) {
            short num4 = abt2[j];
            num3 += (int)num4;
        }
        int[] array = new int[4];
        switch (item2.m_eItemType) {
            case gs.ITEM_TYPE.CLUB:
                {
                    NetMessage.CLUBITEM clubItem = new NetMessage.CLUBITEM(item);
                    if (clubItem == null) {
                        return num3;
                    }
                    InvenClubItem invenClubItem = new InvenClubItem(clubItem);
                    if (invenClubItem == null) {
                        return num3;
                    }
                    array = invenClubItem.GetAbility();
                    break;
                }
            case gs.ITEM_TYPE.GOLFBAG:
                {
                    NetMessage.GOLFBAGITEM golfBagItem = new NetMessage.GOLFBAGITEM(item);
                    if (golfBagItem == null) {
                        return num3;
                    }
                    InvenGolfBagItem invenGolfBagItem = new InvenGolfBagItem(golfBagItem);
                    if (invenGolfBagItem == null) {
                        return num3;
                    }
                    array = invenGolfBagItem.GetAbility();
                    break;
                }
            case gs.ITEM_TYPE.CORVER:
                {
                    NetMessage.CORVERITEM coverItem = new NetMessage.CORVERITEM(item);
                    if (coverItem == null) {
                        return num3;
                    }
                    InvenCoverItem invenCoverItem = new InvenCoverItem(coverItem);
                    if (invenCoverItem == null) {
                        return num3;
                    }
                    array = invenCoverItem.GetAbility();
                    break;
                }
            default:
                return num3;
        }
        int[] array2 = array;
        for (int l = 0; l < array2.Length; l++) {
            int num6 = array2[l];
            num += num6;
        }
        return num;
    }

    /// <summary>
    /// Unlike the compose keys, this is not upper-cased. It joins the enum names as they are with
    /// the grade number, for example ITEM_TYPE_CLUB_NORMAL_RANK_2.
    /// </summary>
    private string GetOverflowKey(NetMessage.eITEM_TYPE type, NetMessage.eITEM_RANK grade, int OverflowGrade) {
        string result = string.Format("{0}_{1}_{2}", type, grade, OverflowGrade);
        return result;
    }
    public OverflowResetInfo GetOverflowResetInfo(NetMessage.eITEM_TYPE type, NetMessage.eITEM_RANK grade, int OverflowGrade) {
        string overflowKey = this.GetOverflowKey(type, grade, OverflowGrade);
        if (!this.m_dicOverflowResetInfo.ContainsKey(overflowKey)) {
            return null;
        }
        return this.m_dicOverflowResetInfo[overflowKey];
    }
    /// <summary>
    /// Reset row for the main item's rank and the viewed step.
    /// </summary>
    public OverflowResetInfo GetOverflowMainItemInfo() {
        return this.GetOverflowResetInfo(this.MainItem.m_ItemType, (NetMessage.eITEM_RANK)this.MainItem.m_EquipInven.itemRank, (int)this.OverflowCurrentStep);
    }
    /// <summary>
    /// Copies the main item into PreItem, then sends either a transcend or a revision request
    /// depending on OverflowType. In limited countries the request is staged through
    /// EnchantLimiter. Returns false for non-equipment types without sending anything.
    /// </summary>
    public bool SendOverflow_Item() {
        switch (this.MainItem.m_ItemType) {
            case NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB:
                this.mPreItem = new NetMessage.CLUBITEM(this.MainItem.m_EquipInven);
                break;
            case NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG:
                this.mPreItem = new NetMessage.GOLFBAGITEM(this.MainItem.m_EquipInven);
                break;
            case NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER:
                this.mPreItem = new NetMessage.CORVERITEM(this.MainItem.m_EquipInven);
                break;
            default:
                return false;
        }
        if (this.OverflowType == eOVERFLOW_TYPE.eOVERFLOW_TYPE_NORMAL) {
            if (Singleton<EnchantLimiter>.Instance.IsLimitedCountry()) {
                Singleton<EnchantLimiter>.Instance.mBase = new GrowTypeOverflowNormal();
                Singleton<CNetwork>.Instance.GAME_REQ_ITEM_GROW_LIMIT_CHECK((int)GrowType.eGROW_TYPE.TRANSCEND_NORMAL);
            }
            else {
                Singleton<CNetwork>.Instance.GAME_REQ_TRANSCEND_ITEM();
            }
        }
        else if (Singleton<EnchantLimiter>.Instance.IsLimitedCountry()) {
            Singleton<EnchantLimiter>.Instance.mBase = new GrowTypeOverflowRevision();
            Singleton<CNetwork>.Instance.GAME_REQ_ITEM_GROW_LIMIT_CHECK((int)GrowType.eGROW_TYPE.TRANSCEND_REVISION);
        }
        else {
            Singleton<CNetwork>.Instance.GAME_REQ_TRANSCEND_ITEM_REVISION();
        }
        return true;
    }
    public bool IsOverflowExceptionItem(int itemID, ref ExceptionItemInfo info) {
        return this.m_dicExceptionItemInfoDatas.ContainsKey(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW) && (info = this.m_dicExceptionItemInfoDatas[EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW].Find((ExceptionItemInfo rx) => {
            return rx.ItemID == itemID;
        })) != null;
    }
    /// <summary>
    /// Stores the reply the same way the enchant overloads do, then reports overflow progress and
    /// passes the wrapped result to the maker window.
    /// </summary>
    public void AnsPacket_OverflowItem(byte enchantResult, NetMessage.CLUBITEM clubItem) {
        this.mResultEquipmentItem = new InvenClubItem(clubItem);
        this.mResultItem = clubItem;
        GolfShopActionMgr.Instance.Item = Singleton<InvenManager>.Instance.GetClubItem(clubItem.inventoryIndex);
        this.AnsPacket_OverflowItem(clubItem.enchantInfo);
    }
    public void AnsPacket_OverflowItem(byte enchantResult, NetMessage.GOLFBAGITEM golfBagItem) {
        this.mResultEquipmentItem = new InvenGolfBagItem(golfBagItem);
        this.mResultItem = golfBagItem;
        GolfShopActionMgr.Instance.Item = Singleton<InvenManager>.Instance.GetGolfBagItem(golfBagItem.inventoryIndex);
        this.AnsPacket_OverflowItem(golfBagItem.enchantInfo);
    }
    public void AnsPacket_OverflowItem(byte enchantResult, NetMessage.CORVERITEM coverItem) {
        this.mResultEquipmentItem = new InvenCoverItem(coverItem);
        this.mResultItem = coverItem;
        GolfShopActionMgr.Instance.Item = Singleton<InvenManager>.Instance.GetCoverItem(coverItem.inventoryIndex);
        this.AnsPacket_OverflowItem(coverItem.enchantInfo);
    }
    protected void AnsPacket_OverflowItem(NetMessage.ENCHANTINFO enchantInfo) {
        Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eTranscend_Count, 0f, true, false);
        if (this.m_UI_ItemMaker != null) {
            this.m_UI_ItemMaker.OnDoneAction(this.mResultEquipmentItem);
        }
    }
    /// <summary>
    /// For a NORMAL attempt, an unchanged transcend grade between the snapshot and the reply means
    /// failure, and any change means success. Other attempts show the completion popup. mResultItem
    /// is read before it is cleared.
    /// </summary>
    public void UpdateOverflowItem() {
        if (!this.UpdateSetItem()) {
            return;
        }
        if (this.m_eOverflowResultType == eOVERFLOW_TYPE.eOVERFLOW_TYPE_NORMAL) {
            if (this.mPreItem.transcendInfo.transcendGrade == this.mResultItem.transcendInfo.transcendGrade) {
                UIManager.Instance.CreateOverflowFailPopup();
            }
            else {
                UIManager.Instance.CreateOverflowSuccessPopup();
            }
        }
        else {
            UIManager.Instance.CreateOverflowCompletePopup();
        }
        this.mResultItem = null;
    }
    /// <summary>
    /// Removes the overflow materials from the inventory and reports max progress when the main
    /// item's transcend grade is 5 or more. It then clears the selection.
    /// </summary>
    public void UpdateOverflow() {
        for (int i = 0; i < Singleton<EnchantManager>.Instance.MaterialItems.Count; i++) {
            if (Singleton<EnchantManager>.Instance.MaterialItems[i] == Singleton<EnchantManager>.Instance.MainItem) {
                Singleton<EnchantManager>.Instance.MainItem = null;
            }
            switch (Singleton<EnchantManager>.Instance.MaterialItems[i].m_ItemType) {
                case NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB:
                    Singleton<InvenManager>.Instance.RemoveCub(Singleton<EnchantManager>.Instance.MaterialItems[i].m_shInvenIndex);
                    break;
                case NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG:
                    Singleton<InvenManager>.Instance.RemoveGolfBag(Singleton<EnchantManager>.Instance.MaterialItems[i].m_shInvenIndex);
                    break;
                case NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER:
                    Singleton<InvenManager>.Instance.RemoveCover(Singleton<EnchantManager>.Instance.MaterialItems[i].m_shInvenIndex);
                    break;
            }
        }
        if (this.MainItem.m_Trancsend.m_bytTranscendGrade >= 5) {
            Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eTranscend_MAX, 0f, true, false);
        }
        Singleton<EnchantManager>.Instance.MaterialItems.Clear();
        this.mResultEquipmentItem = null;
    }
    /// <summary>
    /// The grades run opposite to the numbers in the image names: FIRST uses the highest-numbered
    /// star image and FIFTH the lowest. Any other value gets the blank image.
    /// </summary>
    public static TexInfo GetOverflowGradeImg(eOVERFLOW_STAT_GRADE grade) {
        TexInfo result;
        switch (grade) {
            case eOVERFLOW_STAT_GRADE.OVERFLOW_STAT_GRADE_FIRST:
                result = TaiManager.Instance.GetInfo("ios_transcend_star_05");
                break;
            case eOVERFLOW_STAT_GRADE.OVERFLOW_STAT_GRADE_SECOND:
                result = TaiManager.Instance.GetInfo("ios_transcend_star_04");
                break;
            case eOVERFLOW_STAT_GRADE.OVERFLOW_STAT_GRADE_THIRD:
                result = TaiManager.Instance.GetInfo("ios_transcend_star_03");
                break;
            case eOVERFLOW_STAT_GRADE.OVERFLOW_STAT_GRADE_FOURTH:
                result = TaiManager.Instance.GetInfo("ios_transcend_star_02");
                break;
            case eOVERFLOW_STAT_GRADE.OVERFLOW_STAT_GRADE_FIFTH:
                result = TaiManager.Instance.GetInfo("ios_transcend_star_01");
                break;
            default:
                result = TaiManager.Instance.GetInfo("ios_item_info_blank");
                break;
        }
        return result;
    }
    public enum eEnchantTYPE {
        NONE,
        NORMAL,
        VIP,
        VVIP,
        MAX
    }
    /// <summary>
    /// MAX also serves as the no-flow value. CurrentType starts there, and unknown tip pages map to
    /// it.
    /// </summary>
    public enum MANUFACT_TYPE {
        MANUFACT_TYPE_ENCHANT,
        MANUFACT_TYPE_OVERFLOW,
        MANUFACT_TYPE_COMPOSE,
        MANUFACT_TYPE_COMBINE,
        MANUFACT_TYPE_MAX
    }
    public enum eComposeType {
        NONE,
        NORMAL,
        VIP,
        MAX
    }
    /// <summary>
    /// Values 1 to 5 match the Grade_Rate_1 to Grade_Rate_5 attributes and the option grades in the
    /// compose script; 5 is SS_RANK.
    /// </summary>
    public enum eComposeOptionGrade {
        NONE,
        C_RANK,
        B_RANK,
        A_RANK,
        S_RANK,
        SS_RANK,
        MAX,
        // the compose alarm's spellings
        eCOMPOSEOPTIONGRADE_C = C_RANK, eCOMPOSEOPTIONGRADE_B = B_RANK, eCOMPOSEOPTIONGRADE_A = A_RANK,
        eCOMPOSEOPTIONGRADE_S = S_RANK, eCOMPOSEOPTIONGRADE_SS = SS_RANK,
    }
    /// <summary>
    /// Combine material data per rank: six grade variables, option grade, money type and two
    /// prices.
    /// </summary>
    private Dictionary<NetMessage.eITEM_RANK, CombineMaterialSet> m_CombineMaterialSets = new Dictionary<NetMessage.eITEM_RANK, CombineMaterialSet>();
    /// <summary>
    /// Maps a result rank to its group ID.
    /// </summary>
    private Dictionary<NetMessage.eITEM_RANK, int> m_ResultGroupID = new Dictionary<NetMessage.eITEM_RANK, int>();
    /// <summary>
    /// Maps a group ID to its candidate result items, in file order.
    /// </summary>
    private Dictionary<int, List<CombineGroupItem>> m_ResultGroupItems = new Dictionary<int, List<CombineGroupItem>>();
    private Dictionary<int, CombineExceptItem> m_CombineExceptItems = new Dictionary<int, CombineExceptItem>();
    /// <summary>
    /// Rolling tips per flow, sorted by Tip_Order after parsing.
    /// </summary>
    private Dictionary<EnchantManager.MANUFACT_TYPE, List<EnchantRollingTip>> m_RollingTip = new Dictionary<EnchantManager.MANUFACT_TYPE, List<EnchantRollingTip>>();
    private Dictionary<int, CombineSupportItemInfo> m_dicCombineSupportItemDatas = new Dictionary<int, CombineSupportItemInfo>();
    /// <summary>
    /// Use items allowed as combine materials, keyed by item ID.
    /// </summary>
    private Dictionary<int, CombineItemInfo> m_dicCombineUseItem = new Dictionary<int, CombineItemInfo>();
    private List<InvenItemBase> m_CombineMaterials = new List<InvenItemBase>();
    /// <summary>
    /// Replaced during parsing. It holds the rules checked when a combine material is added.
    /// </summary>
    private CombineControlInfo m_ControlMatetialInfo = new CombineControlInfo();
    private int m_iMAX_COMBINE_INGR_COUNT = 2;
    private int m_iMAX_COMPOSE_INGR_COUNT = 1;
    /// <summary>
    /// The parsers here leave both dictionaries empty. OnCompose reads the price by compose type.
    /// </summary>
    private Dictionary<EnchantManager.eComposeType, ComposePrice> mCurrentComposePrice = new Dictionary<EnchantManager.eComposeType, ComposePrice>();
    private Dictionary<EnchantManager.eComposeType, ComposeRate> mCurrentComposeRate = new Dictionary<EnchantManager.eComposeType, ComposeRate>();
    /// <summary>
    /// Keyed by the strings the GetCreateCompose key builders produce.
    /// </summary>
    private Dictionary<string, ComposePrice> mComposePriceDic = new Dictionary<string, ComposePrice>();
    private Dictionary<string, ComposeRate> mComposeRateDic = new Dictionary<string, ComposeRate>();
    private Dictionary<string, ComposeOptionList> mComposeOptionDic = new Dictionary<string, ComposeOptionList>();
    private Dictionary<NetMessage.eITEM_TYPE, List<ComposeTextInfo>> mComposeTextDic = new Dictionary<NetMessage.eITEM_TYPE, List<ComposeTextInfo>>();
    /// <summary>
    /// Equipment materials for enchant, overflow and compose. Compose sends only index 0.
    /// </summary>
    private List<InvenEquipmentItem> m_MaterialItems = new List<InvenEquipmentItem>();
    /// <summary>
    /// Public, so assigning it directly skips the material clearing that the CurrentType setter
    /// does.
    /// </summary>
    public EnchantManager.MANUFACT_TYPE m_eCurrentType = EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_MAX;
    /// <summary>
    /// The initial value is overwritten the first time MAX_ENCHANT_INGR_COUNT is read.
    /// </summary>
    private int m_iMAX_ENCHANT_INGR_COUNT = 10;
    /// <summary>
    /// Use items added for enchant or combine. Combine reads slot 0 as the support item.
    /// </summary>
    private List<InvenUseItem> m_AssistItems = new List<InvenUseItem>();
    private int m_iMAX_ENCHANT_ASSIST_COUNT = 4;
    private int m_iMAX_ENCHANT_LV = 20;
    private List<InvenItemBase> m_EnchantIgnrItems = new List<InvenItemBase>();
    private Dictionary<NetMessage.eITEM_TYPE, List<EnchantPriceInfo>> m_dicEnchantPriceInfos = new Dictionary<NetMessage.eITEM_TYPE, List<EnchantPriceInfo>>();
    private List<EnchantBaseInfo> m_lstEnchantClubBases = new List<EnchantBaseInfo>();
    private List<EnchantBaseInfo> m_lstEnchantGolfBagBases = new List<EnchantBaseInfo>();
    private List<EnchantBaseInfo> m_lstEnchantCoverBases = new List<EnchantBaseInfo>();
    private Dictionary<NetMessage.eITEM_TYPE, List<EnchantMaterialInfo>> m_dicEnchantMaterialInfos = new Dictionary<NetMessage.eITEM_TYPE, List<EnchantMaterialInfo>>();
    private Dictionary<NetMessage.eITEM_TYPE, List<EnchantOverflowInfo>> m_dicEnchantOverflowInfos = new Dictionary<NetMessage.eITEM_TYPE, List<EnchantOverflowInfo>>();
    private List<EnchantTypeOptionalInfo> m_lstEnchantTypeOptionalInfos = new List<EnchantTypeOptionalInfo>();
    private List<EnchantComposeAddtionInfo> m_lstEnchantComposeAddtionInfos = new List<EnchantComposeAddtionInfo>();
    private List<GrowthGradeInfo> m_lstEnchantGrowthGradeInfos = new List<GrowthGradeInfo>();
    private List<EnchantSupportUseItemInfo> m_lstEnchantSupportUseItemInfos = new List<EnchantSupportUseItemInfo>();
    /// <summary>
    /// Flat-EXP items keyed by item ID; ParseEnchant replaces this instance.
    /// </summary>
    private Dictionary<int, EnchantMaterialItemOnlyInfo> m_dicEnchantAddedEXPItems = new Dictionary<int, EnchantMaterialItemOnlyInfo>();
    private Dictionary<NetMessage.eITEM_TYPE, List<GrowthGradeInfo>> m_dicEnchantGrowthGradeInfos = new Dictionary<NetMessage.eITEM_TYPE, List<GrowthGradeInfo>>();
    private int m_iMAX_OVERFLOW_INGR_COUNT = 1;
    /// <summary>
    /// Keyed by GetOverflowKey strings.
    /// </summary>
    private Dictionary<string, OverflowResetInfo> m_dicOverflowResetInfo = new Dictionary<string, OverflowResetInfo>();
}
