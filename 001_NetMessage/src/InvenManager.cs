/*
 * Keeps the local player's inventory in memory. Club, cover, golf bag, use and etc items sit in
 * maps keyed by inventory slot index, fashion sets sit in a list, and separate item-id maps serve
 * lookups by item id. The Add methods wrap server messages into Inven*Item objects, while the
 * Remove, Set, Equip and Release methods keep EquipManager, ItemEffectManager and the player's
 * club options in step. Every change to the etc items runs RefreshEtcItem, which rebuilds a
 * best-item-per-type map and adds or drops a locally built beginner gift. The GetFirst/GetNext
 * pairs share enumerator fields, so a First call must come before any Next call.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class InvenManager : Singleton<InvenManager>
{
    /// <summary>
    /// Slot key for the beginner gift etc item, which is built locally and stored in m_dicEtc.
    /// AddBeginnerEtc, RefreshEtcItem, RemoveEtc and GetUsefulEtcItemList_forInven all test or use
    /// this key.
    /// </summary>
    protected const sbyte BEGINNER_ETC_IDX = -1;
    protected bool _bEquipTry;
    /// <summary>
    /// Starts at -1. Within this class it is only read and written through sbEquipTryInvenIndex.
    /// </summary>
    protected short _sbEquipTryInventoryIndex = -1;
    protected short[] _sbEquipTryFashionInventoryIndexes;

    /// <summary>
    /// Cached membership that includes the VIP experience level check. RefreshMyMembershipType
    /// writes it and GetMyMembershipType returns it when includevipevent is true.
    /// </summary>
    protected gs.MEMBERSHIPTYPE m_eMyMembershipType;
    /// <summary>
    /// Cached membership taken only from owned etc item ids, without the VIP experience level
    /// check.
    /// </summary>
    protected gs.MEMBERSHIPTYPE m_eMyMembershipTypeExcludeVipEvent;
    /// <summary>
    /// realtimeSinceStartup at the last membership refresh. GetMyMembershipType recomputes only
    /// when more than one second has passed since this value.
    /// </summary>
    protected float m_fVipCheckTime;

    /// <summary>
    /// One entry per AddFashion call, so the same set can appear more than once. ContainsFashionSet
    /// and IsHaveFashionItem scan this list linearly.
    /// </summary>
    protected List<InvenFashionItem> m_listFashion = new List<InvenFashionItem>();
    /// <summary>
    /// The slot-index maps handle a repeated slot in different ways. Club, cover and golf bag keep
    /// the first item stored for a slot, use updates count and valid date in place, and etc
    /// replaces the stored item.
    /// </summary>
    protected Dictionary<short, InvenClubItem> m_dicClub = new Dictionary<short, InvenClubItem>();
    protected Dictionary<short, InvenUseItem> m_dicUse = new Dictionary<short, InvenUseItem>();
    protected Dictionary<short, InvenGolfBagItem> m_dicGolfBag = new Dictionary<short, InvenGolfBagItem>();
    protected Dictionary<short, InvenEtcItem> m_dicEtc = new Dictionary<short, InvenEtcItem>();
    protected Dictionary<short, InvenCoverItem> m_dicCover = new Dictionary<short, InvenCoverItem>();

    /// <summary>
    /// Item-id maps hold one item per id even when several slots share that id. AddUse keeps the
    /// first item registered for an id, and AddEtc keeps the last one.
    /// </summary>
    protected Dictionary<int, InvenFashionItem> m_dicItemIDFashion = new Dictionary<int, InvenFashionItem>();
    protected Dictionary<int, InvenUseItem> m_dicItemIDUse = new Dictionary<int, InvenUseItem>();
    protected Dictionary<int, InvenEtcItem> m_dicItemIDEtc = new Dictionary<int, InvenEtcItem>();
    /// <summary>
    /// One winning etc item per etc type. RefreshEtcItem clears and rebuilds it from m_dicEtc each
    /// time it runs.
    /// </summary>
    protected Dictionary<NetMessage.eETCITEM_TYPE, InvenEtcItem> m_dicItemPriorityEtc = new Dictionary<NetMessage.eETCITEM_TYPE, InvenEtcItem>();

    /// <summary>
    /// Holds the equipped items. RemoveCub, RemoveCover and the IsEquip* checks consult it before
    /// touching the slot maps.
    /// </summary>
    protected EquipManager m_kEquipManager = new EquipManager();

    /// <summary>
    /// Expansion price rows keyed by m_nKey from the XML. Each row's m_nNextKey names the key of
    /// the following expansion step.
    /// </summary>
    protected Dictionary<int, InvenInfo> m_ClubInvenInfo = new Dictionary<int, InvenInfo>();
    protected Dictionary<int, InvenInfo> m_UseInvenInfo = new Dictionary<int, InvenInfo>();

    /// <summary>
    /// Starts at LAST. Within this class it is only read and written through ExpensionItemType.
    /// </summary>
    protected gs.ITEM_LOCKER_EXPENSION_TYPE _eExpensionItemType = gs.ITEM_LOCKER_EXPENSION_TYPE.LAST;

    //장착시도중인가?
    public bool bEquipTry { get { return _bEquipTry; } set { _bEquipTry = value; } }

    //장착시도중이었던 인벤인덱스
    public short sbEquipTryInvenIndex { get { return _sbEquipTryInventoryIndex; } set { _sbEquipTryInventoryIndex = value; } }
    public short[] sbEquipTryFashionInventoryIndexes { get { return _sbEquipTryFashionInventoryIndexes; } set { _sbEquipTryFashionInventoryIndexes = value; } }

    /* --- Iterator ---*/
    protected Dictionary<short, InvenFashionItem>.Enumerator m_itFashion;
    protected Dictionary<short, InvenClubItem>.Enumerator m_itClub;
    protected Dictionary<short, InvenUseItem>.Enumerator m_itUse;
    protected Dictionary<short, InvenGolfBagItem>.Enumerator m_itGolfBag;
    protected Dictionary<short, InvenEtcItem>.Enumerator m_itEtc;
    protected Dictionary<short, InvenCoverItem>.Enumerator m_itCover;

    /// <summary>
    /// Gives callers the live priority map, so they see each later RefreshEtcItem rebuild without
    /// fetching it again.
    /// </summary>
    public Dictionary<NetMessage.eETCITEM_TYPE, InvenEtcItem> EtcItemUseful
    {
        get { return m_dicItemPriorityEtc; }
    }

    public EquipManager EquipManager
    {
        get { return m_kEquipManager; }
    }

    public gs.ITEM_LOCKER_EXPENSION_TYPE ExpensionItemType
    {
        get { return _eExpensionItemType; }
        set { _eExpensionItemType = value; }
    }

    /// <summary>
    /// Gives callers the live slot map. RefreshEtcItem and IsDoubleChance iterate it through this
    /// property.
    /// </summary>
    public Dictionary<short, InvenEtcItem> EtcItems
    {
        get { return m_dicEtc; }
    }

    //인벤토리확장가격정보
    public bool ParseInventoryInfo(string sFileName)
    {
        XMLDoc doc = new XMLDoc(sFileName, false);

        XmlNodeList nodelist;
        // Reads the club rows first and the use rows after them. Dictionary.Add throws on a
        // repeated m_nKey, so keys must be unique within each section. A second call without
        // clearing throws as well, because nothing here empties these maps.
        nodelist = doc.SelectNodes("/db/CLUB/Inventory_Expansion_Info");

        foreach (XmlNode node in nodelist)
        {
            // A node that is not an element becomes null through the as cast and is still passed
            // to Parse.
            XmlElement element = node as XmlElement;
            InvenInfo kInven = new InvenInfo();
            kInven.Parse(element);

            m_ClubInvenInfo.Add(kInven.m_nKey,kInven);
        }

        nodelist = doc.SelectNodes("/db/USE/Inventory_Expansion_Info");

        foreach (XmlNode node in nodelist)
        {
            XmlElement element = node as XmlElement;
            InvenInfo kInven = new InvenInfo();
            kInven.Parse(element);

            m_UseInvenInfo.Add(kInven.m_nKey, kInven);
        }

        // No path returns false, so a bad file can only show up as an exception.
        return true;
    }


    public void Load()
    {
    }

    public void Save()
    {
    }




    //패션아이템
    public int AddFashion(ushort setitemId)
    {
        // Appends without any duplicate check. The return value is the set id widened to int.
        InvenFashionItem kInven = new InvenFashionItem(setitemId);
        m_listFashion.Add(kInven);

        if(kInven == null)
            return (int)-1;

        return (int)setitemId;
    }

    public void ClearFashion()
    {
        m_listFashion.Clear();
    }

    //아이템
    public void AddEquipItem(NetMessage.eITEM_TYPE type, NetMessage.EQUIPITEM equipitem, bool bIsNew = false)
    {
        // Converts the generic EQUIPITEM into the typed message for its category and hands it to
        // the matching Add method. Any other item type is only logged and is not stored.
        switch (type)
        {
            case NetMessage.eITEM_TYPE.CLUB:
                NetMessage.CLUBITEM Club = new NetMessage.CLUBITEM(equipitem);
                this.AddCub(Club, bIsNew);
                break;
            case NetMessage.eITEM_TYPE.GOLFBAG:
                NetMessage.GOLFBAGITEM gb = new NetMessage.GOLFBAGITEM(equipitem);
                this.AddGolfBag(gb, bIsNew);
                break;
            case NetMessage.eITEM_TYPE.COVER:
                NetMessage.CORVERITEM Cov = new NetMessage.CORVERITEM(equipitem);
                this.AddCover(Cov, bIsNew);
                break;
            default:
                Singleton<LogManager>.Instance.LogError("Combine NotType");
                break;
        }
    }

    //클럽
    public void AddCub(NetMessage.CLUBITEM kInven, bool bIsNew = false)
    {
        // The new flag is set before insertion. If the slot is already taken, the wrapped item is
        // dropped and the stored item keeps its old m_bNew.
        InvenClubItem v = new InvenClubItem(kInven);
        v.m_bNew = bIsNew;
        this.AddCub(v);
    }

    public void AddCub(InvenClubItem kInven)
    {
        // The first item stored for a slot wins. SetClubItem is the path for updating an existing
        // club.
        if (m_dicClub.ContainsKey(kInven.m_shInvenIndex))
            return;

        m_dicClub.Add(kInven.m_shInvenIndex, kInven);
    }


    //CoverItem
    public void AddCover(NetMessage.CORVERITEM kInven, bool bIsNew = false)
    {
        InvenCoverItem v = new InvenCoverItem(kInven);
        v.m_bNew = bIsNew;
        this.AddCover(v);
    }


    public void AddCover(InvenCoverItem kInven)
    {
        // Same first-wins rule as clubs. Use SetCoverItem to change a cover that is already
        // stored.
        if (m_dicCover.ContainsKey(kInven.m_shInvenIndex))
            return;

        m_dicCover.Add(kInven.m_shInvenIndex, kInven);
    }


    //GolfbagItem
    public void AddGolfBag(NetMessage.GOLFBAGITEM kInven, bool bIsNew = false)
    {
        InvenGolfBagItem v = new InvenGolfBagItem(kInven);
        v.m_bNew = bIsNew;
        this.AddGolfBag(v);
    }

    public void AddGolfBag(InvenGolfBagItem kInven)
    {
        // Same first-wins rule as clubs. Use SetGolfBagItem to change a bag that is already
        // stored.
        if (m_dicGolfBag.ContainsKey(kInven.m_shInvenIndex))
            return;

        m_dicGolfBag.Add(kInven.m_shInvenIndex, kInven);
    }



    //useItem
    public bool AddUse(NetMessage.USEITEM kInven, bool bIsNew = false)
    {
        // Returns the overload's result, which is false when another slot already owns this item
        // id in m_dicItemIDUse.
        InvenUseItem v = new InvenUseItem(kInven);
        v.m_bNew = bIsNew;
        return this.AddUse(v);
    }

    /// <summary>
    /// Builds a debug dump of the slot map followed by the id map. Example: two slots both holding
    /// id 500 give two lines under INDEX but only one under ID.
    /// </summary>
    public string UseLog()
    {
        string str = string.Empty ;

        str = "INDEX\n";
        InvenUseItem inven ;
        var enumerator = m_dicUse.GetEnumerator();
        while( enumerator.MoveNext() )
        {
            inven = enumerator.Current.Value;
            str = str + "[id:" + inven.m_iItemID + " index:" + inven.m_shInvenIndex + " count:" + inven.m_Inven.itemCount + "]\n"; 
        }
        str += "ID\n";

        var enumerator2 = m_dicItemIDUse.GetEnumerator();
        while (enumerator2.MoveNext())
        {
            inven = enumerator2.Current.Value;
            str = str + "[id:" + inven.m_iItemID + " index:" + inven.m_shInvenIndex + " count:" + inven.m_Inven.itemCount + "]\n"; 
        }

        return str;
    }


    public void SetUseCount(short sbInvenIndex, ushort nCount)
    {
        if (m_dicUse.ContainsKey(sbInvenIndex))
        {
            // The count is written before the zero check, so a slot that is about to be removed
            // briefly holds a count of 0. Unknown slots are ignored.
            m_dicUse[sbInvenIndex].m_Inven.itemCount = nCount;

            // nCount is a ushort, so this branch is taken only for exactly 0.
            if (nCount <= 0)
            {
                RemoveUse(sbInvenIndex);
            }
        }
    }

    public void SetEtcCount(short sbInvenIndex, ushort nCount)
    {
        if (m_dicEtc.ContainsKey(sbInvenIndex))
        {
            // Same write-then-remove order as SetUseCount. Unknown slots are ignored.
            m_dicEtc[sbInvenIndex].m_Inven.itemCount = nCount;

            if (nCount <= 0)
            {
                RemoveEtc(sbInvenIndex);
            }
        }

        // Runs for unknown slots too. At zero, RemoveEtc has already run its own rebuild before
        // this one.
        RefreshEtcItem(); // item effect, possesion etc item
    }



    public void DecreaseUseCount(int iItemID)
    {
        // Resolves through the id map, so it decrements the slot registered for that id, not any
        // other slot holding the same id.
        InvenUseItem inven = GetUseItemByItemID(iItemID);
        if (inven != null)
        {
            inven.m_Inven.itemCount--;
            if (inven.m_Inven.itemCount <= 0)
            {
                // RemoveUse releases the equip and the effect, and passes the id registration to
                // another slot with the same id if one exists.
                RemoveUse(inven.m_shInvenIndex);
            }
        }
    }



    public bool RemoveCub(short sbInvenIndex)
    {
        // When the slot is the equipped club, the call only releases it from EquipManager and
        // returns true, and the m_dicClub entry stays. Otherwise it returns whether an entry was
        // removed. EquipManager is called directly here, so RefreshClubOption does not run.
        InvenClubItem kInven = m_kEquipManager.GetClub();
        if ( kInven != null && ((NetMessage.EQUIPITEM)kInven.m_Inven).inventoryIndex == sbInvenIndex)
        {
            m_kEquipManager.ReleaseClub();
            return true;
        }

        if (m_dicClub.Remove(sbInvenIndex))
            return true;
        return false;
    }


    public bool RemoveCover(short sbInvenIndex)
    {
        // Same equipped-first rule as RemoveCub, applied to covers.
        InvenCoverItem kInven = m_kEquipManager.GetCover();
        if (kInven != null && ((NetMessage.EQUIPITEM)kInven.m_Inven).inventoryIndex == sbInvenIndex)
        {
            m_kEquipManager.ReleaseCover();
            return true;
        }

        if (m_dicCover.Remove(sbInvenIndex))
            return true;
        return false;
    }

    public bool RemoveGolfBag(short sbInvenIndex)
    {
        InvenGolfBagItem kInven = GetGolfBagItem(sbInvenIndex);

        // Unlike clubs and covers, there is no equip check here. The slot is dropped from the map
        // even if it is equipped.
        if (m_dicGolfBag.Remove(sbInvenIndex))
            return true;
        return false;
    }

    public InvenClubItem GetFirstClubItem(bool bFirstNextMove = true)
    {
        // With bFirstNextMove false, the cursor is reset and null is returned. The caller's first
        // GetNextClubItem call then yields the first club.
        m_itClub = m_dicClub.GetEnumerator();
        if (!bFirstNextMove)
            return null;

        if (m_itClub.MoveNext())
            return m_itClub.Current.Value;
        return null;
    }

    public InvenClubItem GetNextClubItem()
    {
        // Returns null once the cursor passes the end. It depends on an earlier GetFirstClubItem
        // having set m_itClub.
        if (m_itClub.MoveNext())
            return m_itClub.Current.Value;
        return null;
    }

    public InvenUseItem GetFirstUseItem()
    {
        // Resets m_itUse. GetUseUnEquipItemList and GetUseEquipItemList are built on this cursor.
        m_itUse = m_dicUse.GetEnumerator();
        if (m_itUse.MoveNext())
            return m_itUse.Current.Value;
        return null;
    }

    public InvenUseItem GetNextUseItem()
    {
        if (m_itUse.MoveNext())
            return m_itUse.Current.Value;
        return null;
    }

    public List<InvenUseItem> GetUseUnEquipItemList()
    {
        // IsEquipUse asks EquipManager and leaves m_itUse alone, so the loop can test each slot
        // without disturbing the cursor. This list and GetUseEquipItemList together split m_dicUse
        // into unequipped and equipped items.
        List<InvenUseItem> list = new List<InvenUseItem>();

        for(InvenUseItem item = GetFirstUseItem() ; item != null ; item = GetNextUseItem())
        {
            if (IsEquipUse(item.m_shInvenIndex))
                continue;

            list.Add(item);
        }
        return list;
    }

    public List<ItemUse> GetUseEnchantItemList()
    {
        List<ItemUse> list = new List<ItemUse>();
        return list;
    }

    public List<ItemUse> GetUseOverflowItemList()
    {
        List<ItemUse> list = new List<ItemUse>();
        return list;
    }

    public List<ItemUse> GetUseComposeItemList()
    {
        List<ItemUse> list = new List<ItemUse>();
        return list;
    }

    public List<ItemUse> GetUseCombineItemList()
    {
        List<ItemUse> list = new List<ItemUse>();
        // Returns the list EnchantManager supplies rather than one built from this inventory.
        list = Singleton<EnchantManager>.Instance.GetCombineSupportItemList();

        return list;
    }


    public List<InvenUseItem> GetUseEquipItemList()
    {
        List<InvenUseItem> list = new List<InvenUseItem>();

        for (InvenUseItem item = GetFirstUseItem(); item != null; item = GetNextUseItem())
        {
            if (!IsEquipUse(item.m_shInvenIndex))
                continue;

            list.Add(item);
        }
        return list;
    } 

    public InvenGolfBagItem GetFirstGolfBagItem()
    {
        m_itGolfBag = m_dicGolfBag.GetEnumerator();
        if (m_itGolfBag.MoveNext())
            return m_itGolfBag.Current.Value;

        return null;
    }

    public InvenCoverItem GetFirstCoverItem()
    {
        m_itCover = m_dicCover.GetEnumerator();
        if (m_itCover.MoveNext())
            return m_itCover.Current.Value;

        return null;
    }

    public InvenGolfBagItem GetNextGolfBagItem()
    {
        if (m_itGolfBag.MoveNext())
            return m_itGolfBag.Current.Value;
        return null;
    }

    public InvenCoverItem GetNextCoverItem()
    {
        if (m_itCover.MoveNext())
            return m_itCover.Current.Value;
        return null;
    }


    public InvenEquipmentItem GetInvenItem(short sbInvenIndex)
    {
        // Searches club, then cover, then golf bag. A slot index present in more than one map
        // resolves to the earliest of these. Use and etc slots are never searched, and null comes
        // back when nothing matches.
        InvenEquipmentItem kInven = null;
        kInven = GetClubItem(sbInvenIndex);
        if (kInven != null)
            return kInven;

        kInven = GetCoverItem(sbInvenIndex);
        if (kInven != null)
            return kInven;

        kInven = GetGolfBagItem(sbInvenIndex);
        if (kInven != null)
            return kInven;


        return kInven;
    }

    public InvenClubItem GetClubItem(short sbInvenIndex)
    {
        // The slot getters share one pattern: they return null for a missing slot instead of
        // throwing.
        if (m_dicClub.ContainsKey(sbInvenIndex))
            return m_dicClub[sbInvenIndex];
        return null;
    }

    public InvenCoverItem GetCoverItem(short sbInvenIndex)
    {
        if (m_dicCover.ContainsKey(sbInvenIndex))
            return m_dicCover[sbInvenIndex];
        return null;
    }

    public InvenUseItem GetUseItem(short sbInvenIndex)
    {
        if (m_dicUse.ContainsKey(sbInvenIndex))
            return m_dicUse[sbInvenIndex];
        return null;
    }

    public InvenEtcItem GetEtcItem(short sbInvenIndex)
    {
        if (m_dicEtc.ContainsKey(sbInvenIndex))
            return m_dicEtc[sbInvenIndex];
        return null;
    }

    public InvenEtcItem GetEtcItemByItemID(int nID)
    {
        if (m_dicItemIDEtc.ContainsKey(nID))
            return m_dicItemIDEtc[nID];
        return null;
    }

    public ushort GetEquipFashion()
    {
        // The equipped fashion set comes from the player's info, not from EquipManager.
        return Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipSetId;
    }

    public int GetEquipFashionItemId(NetMessage.eEQ_FASHION_TYPE type)
    {
        return m_kEquipManager.GetEquipFashionItemId(type);
    }

    public bool IsEquipFashion(ushort setId)
    {
        return (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipSetId == setId);
    }

    public InvenGolfBagItem GetGolfBagItem(short sbInvenIndex)
    {
        if (m_dicGolfBag.ContainsKey(sbInvenIndex))
            return m_dicGolfBag[sbInvenIndex];
        return null;
    }


    public InvenFashionItem GetFashionListByItemID(int iID)
    {
        // m_dicItemIDFashion is only read here and cleared in AllClear.
        if (!m_dicItemIDFashion.ContainsKey(iID))
            return null;
        return m_dicItemIDFashion[iID];
    }

    public InvenUseItem GetUseItemByItemID(int nID)
    {
        if (m_dicItemIDUse.ContainsKey(nID))
            return m_dicItemIDUse[nID];
        return null;
    }




    public InvenClubItem GetEquipClub()
    {
        return m_kEquipManager.GetClub();
    }

    public int GetEquipClubItemId()
    {
        InvenClubItem v = m_kEquipManager.GetClub();
        // Returns 0 when no club is equipped, so 0 stands for "none" to callers.
        return (v == null) ? 0 : v.m_iItemID;
    }

    public bool IsEquipClub(short sbInvenIndex)
    {
        InvenClubItem kInven = m_kEquipManager.GetClub();
        if (kInven == null)
            return false;
        // The equipped club's message is cast to EQUIPITEM to compare its inventoryIndex with the
        // requested slot.
        return ((NetMessage.EQUIPITEM)kInven.m_Inven).inventoryIndex == sbInvenIndex;
    }


    public InvenCoverItem GetEquipCover()
    {
        return m_kEquipManager.GetCover();
    }

    public bool IsEquipCover(short sbInvenIndex)
    {
        InvenCoverItem kInven = m_kEquipManager.GetCover();
        if (kInven == null)
            return false;
        return ((NetMessage.EQUIPITEM)kInven.m_Inven).inventoryIndex == sbInvenIndex;
    }


    public InvenGolfBagItem GetEquipGolfBag()
    {
        return m_kEquipManager.GetGolfBag();
    }

    public int GetEquipGolfBagItemId()
    {
        InvenGolfBagItem v = GetEquipGolfBag();
        return (v == null) ? 0 : v.m_iItemID;
    }

    public bool IsEquipGolfBag(short sbInvenIndex)
    {
        InvenGolfBagItem kInven = m_kEquipManager.GetGolfBag();
        if (kInven == null)
            return false;
        return ((NetMessage.EQUIPITEM)kInven.m_Inven).inventoryIndex == sbInvenIndex;
    }


    public InvenUseItem GetEquipUse(NetMessage.eUSEITEM_TYPE type)
    {
        return m_kEquipManager.GetEquipUse(type);
    }

    public int GetEquipUseItemId(NetMessage.eUSEITEM_TYPE type)
    {
        InvenUseItem v = m_kEquipManager.GetEquipUse(type);
        return (v == null) ? 0 : v.m_iItemID;
    }

    public bool IsEquipUse(short sbInvenIndex)
    {
        // Asks EquipManager by slot index. Any use item it returns for that slot counts as
        // equipped.
        return (null == m_kEquipManager.GetEquipUse(sbInvenIndex) ? false : true);
    }

    public InvenClubItem SetClubItem(short sbInvenIndex, NetMessage.CLUBITEM clubItem)
    {
        if (!m_dicClub.ContainsKey(sbInvenIndex))
            return null;

        // The stored object is updated in place, so references that callers already hold see the
        // new values.
        m_dicClub[sbInvenIndex].Set(clubItem);
        if (IsEquipClub(sbInvenIndex))
        {
            // Re-running EquipClub for an equipped club also calls RefreshClubOption, so the
            // player's club options pick up the change.
            EquipClub(sbInvenIndex);
        }

        return m_dicClub[sbInvenIndex];
    }

    public InvenCoverItem SetCoverItem(short sbInvenIndex, NetMessage.CORVERITEM coverItem)
    {
        if (!m_dicCover.ContainsKey(sbInvenIndex))
            return null;

        m_dicCover[sbInvenIndex].Set(coverItem);
        if (IsEquipCover(sbInvenIndex))
        {
            EquipCover(sbInvenIndex);
        }

        return m_dicCover[sbInvenIndex];
    }

    public InvenGolfBagItem SetGolfBagItem(short sbInvenIndex, NetMessage.GOLFBAGITEM golfBagItem)
    {
        if (!m_dicGolfBag.ContainsKey(sbInvenIndex))
            return null;

        m_dicGolfBag[sbInvenIndex].Set(golfBagItem);
        if (IsEquipGolfBag(sbInvenIndex))
        {
            EquipGolfBag(sbInvenIndex);
        }

        return m_dicGolfBag[sbInvenIndex];
    }

    public bool IsEquipItem(InvenEquipmentItem item)
    {
        bool bEquip = false;
        // Only club, golf bag and cover are checked. Any other item type reports false.
        switch (item.m_ItemType)
        {
            case NetMessage.eITEM_TYPE.CLUB:
                bEquip = Singleton<InvenManager>.Instance.IsEquipClub(item.m_shInvenIndex);
                break;
            case NetMessage.eITEM_TYPE.GOLFBAG:
                bEquip = Singleton<InvenManager>.Instance.IsEquipGolfBag(item.m_shInvenIndex);
                break;
            case NetMessage.eITEM_TYPE.COVER:
                bEquip = Singleton<InvenManager>.Instance.IsEquipCover(item.m_shInvenIndex);
                break;
        }

        return bEquip;
    }

    public int GetClubItemCount()
    {
        return m_dicClub.Count;
    }

    public int GetGolfBagItemCount()
    {
        return m_dicGolfBag.Count;
    }

    public int GetCoverItemCount()
    {
        return m_dicCover.Count;
    }

    public int GetFashionItemCount()
    {
        // Counts list entries, so a set added twice is counted twice.
        return m_listFashion.Count;
    }

    public int GetUseItemCount()
    {
        return m_dicUse.Count;
    }

    public int GetEtcItemCount()
    {
        return m_dicEtc.Count;
    }



    public bool IsHaveItem(int itemId)
    {
        // The category comes from the ItemManager catalog. An id unknown to the catalog returns
        // false, and so do types other than the five handled below.
        ItemBase kItem = Singleton<ItemManager>.Instance.GetItem(itemId);
        if (kItem == null)
            return false;

        if (kItem.m_eItemType == gs.ITEM_TYPE.CLUB)
        {
            return IsHaveClubItem(itemId);
        }
        else if (kItem.m_eItemType == gs.ITEM_TYPE.FASHION)
        {
            return IsHaveFashionItem(itemId);
        }
        else if (kItem.m_eItemType == gs.ITEM_TYPE.USE)
        {
            return IsHaveUseItem(itemId);
        }
        else if (kItem.m_eItemType == gs.ITEM_TYPE.GOLFBAG)
        {
            return IsHaveGolfBagInInven(itemId);
        }
        else if (kItem.m_eItemType == gs.ITEM_TYPE.ETC)
        {
            return IsHaveEtcItem(itemId);
        }

        return false;
    }

    public bool ContainsFashionSet(int setId)
    {
        for (int i = 0; i < m_listFashion.Count; ++i)
        {
            if (m_listFashion[i].m_SetID == setId)
                return true;
        }

        return false;
    }

    public bool IsHaveFashionItem(int itemId)
    {
        for (int i = 0; i < m_listFashion.Count; ++i)
        {
            // Returns true as soon as any owned set contains the item, checked through
            // FashionSetManager's set definition.
            FashionSet set = Singleton<FashionSetManager>.Instance.GetFashionSet(m_listFashion[i].m_SetID);
            if (set.Contains(itemId))
            {
                return true;
            }
        }

        return false;
    }

    public bool IsHaveClubItem(int itemId)
    {
        // Linear scan by item id. It resets m_itClub.
        m_itClub = m_dicClub.GetEnumerator();
        while (m_itClub.MoveNext())
        {
            InvenClubItem item = m_itClub.Current.Value;
            if (item.m_iItemID == itemId)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsHaveGolfBagInInven(int itemId)
    {
        m_itGolfBag = m_dicGolfBag.GetEnumerator();
        while (m_itGolfBag.MoveNext())
        {
            InvenGolfBagItem item = m_itGolfBag.Current.Value;
            if (item.m_iItemID == itemId)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsHaveUseItem(int itemId)
    {
        foreach (KeyValuePair<short, InvenUseItem> item in m_dicUse)
        {
            if (item.Value.m_iItemID == itemId)
            {
                return true;
            }
        }

        return false;
    }

    public int GetEtcItemCount(int itemId)
    {
        // Returns the count of the first matching slot the enumeration reaches, not a sum across
        // every slot with this id. Returns 0 when no slot matches.
        foreach (KeyValuePair<short, InvenEtcItem> item in m_dicEtc)
        {
            if (item.Value.m_iItemID == itemId)
            {
                return item.Value.m_Inven.itemCount;
            }
        }

        return 0;
    }

    public int GetUseItemCount(int itemId)
    {
        foreach (KeyValuePair<short, InvenUseItem> item in m_dicUse)
        {
            if (item.Value.m_iItemID == itemId)
            {
                return item.Value.m_Inven.itemCount;
            }
        }

        return 0;
    }

    public bool IsHaveEtcItem(int itemId)
    {
        // Linear scan by item id. It resets m_itEtc.
        m_itEtc = m_dicEtc.GetEnumerator();
        while (m_itEtc.MoveNext())
        {
            InvenEtcItem item = m_itEtc.Current.Value;
            if (item.m_iItemID == itemId)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsHaveEtcToIndex(short sbInvenIndex)
    {
        if (m_dicEtc.ContainsKey(sbInvenIndex))
        {
            return true;
        }

        return false;
    }

    public short GetEtcItemInvenIndex(int itemId)
    {
        // Returns 0 both when nothing matches and when the match is in slot 0. Pair it with
        // IsHaveEtcItem to tell the two cases apart.
        m_itEtc = m_dicEtc.GetEnumerator();
        while (m_itEtc.MoveNext())
        {
            InvenEtcItem item = m_itEtc.Current.Value;
            if (item.m_iItemID == itemId)
            {
                return item.m_shInvenIndex;
            }
        }

        return (short)0;
    }



    //*** 구매 ***
    //다음 클럽 인벤토리확장정보
    public InvenInfo GetClubNextInvenInfo(int nInvenCount)
    {
        // Follows one link in the chain. Example: a row with key 20 and m_nNextKey 25 returns row
        // 25. If 20 is unknown or 25 is absent, the result is null.
        if(m_ClubInvenInfo.ContainsKey(nInvenCount))
        {
            if (m_ClubInvenInfo.ContainsKey(m_ClubInvenInfo[nInvenCount].m_nNextKey))
            {
                return m_ClubInvenInfo[m_ClubInvenInfo[nInvenCount].m_nNextKey];
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
        
    }

    public InvenInfo GetClubInvenInfo(int nInvenCount)
    {
        if (m_ClubInvenInfo.ContainsKey(nInvenCount))
        {
            return m_ClubInvenInfo[nInvenCount];
        }
        else
        {
            return null;
        }

    }

    public InvenInfo GetUseNextInvenInfo(int nInvenCount)
    {
        if (m_UseInvenInfo.ContainsKey(nInvenCount))
        {
            // Same one-step chain walk as GetClubNextInvenInfo, using the use table.
            if (m_UseInvenInfo.ContainsKey(m_UseInvenInfo[nInvenCount].m_nNextKey))
            {
                return m_UseInvenInfo[m_UseInvenInfo[nInvenCount].m_nNextKey];
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }

    }

    public InvenInfo GetUseInvenInfo(int nInvenCount)
    {
        if (m_UseInvenInfo.ContainsKey(nInvenCount))
        {
            return m_UseInvenInfo[nInvenCount];
        }
        else
        {
            return null;
        }
    }

    public int GetUseInvenInfoMaxCount()
    {
        // Counts down while enumerating and returns the key of the last entry the enumeration
        // reaches. Example: with three rows, count goes 2, 1, 0 and the third key enumerated is
        // returned. An empty table gives 0.
        int count = m_UseInvenInfo.Count;
        bool isMax = false;
        foreach (KeyValuePair<int, InvenInfo> info in m_UseInvenInfo )
        {
            --count;

            isMax = count == 0;
            if (isMax)
            {
                return info.Key;
            }
        }

        return 0;
    }

    public int GetClubInvenInfoMaxCount()
    {
        // Same countdown as GetUseInvenInfoMaxCount, applied to the club table.
        int count = m_ClubInvenInfo.Count;
        bool isMax = false;
        foreach (KeyValuePair<int, InvenInfo> info in m_ClubInvenInfo)
        {
            --count;

            isMax = count == 0;
            if (isMax)
            {
                return info.Key;
            }
        }

        return 0;
    }

    public bool IsNewFashionInInven()
    {
        // Walks FashionSetManager's own set cursor and takes each set's item for fashion type 0.
        // It reports true when the id map holds that item flagged as new.
        for (FashionSet set = Singleton<FashionSetManager>.Instance.GetFirstSet(); set != null; set = Singleton<FashionSetManager>.Instance.GetNextSet())
        {
            ItemFashion fashion = set.GetItemByFashionType(0);
            if (fashion != null)
            {
                InvenItemBase item = Singleton<InvenManager>.Instance.GetFashionListByItemID(fashion.m_iID);
                if (item != null && item.m_bNew == true)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool IsNewClubInInven()
    {
        // True when any club slot is flagged new. This scan resets m_itClub.
        m_itClub = m_dicClub.GetEnumerator();
        while (m_itClub.MoveNext())
        {
            InvenClubItem item = m_itClub.Current.Value;
            if (item.m_bNew)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsNewGolfBagInInven()
    {
        m_itGolfBag = m_dicGolfBag.GetEnumerator();
        while (m_itGolfBag.MoveNext())
        {
            InvenGolfBagItem item = m_itGolfBag.Current.Value;
            if (item.m_bNew)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsNewUseInInven()
    {
        m_itUse = m_dicUse.GetEnumerator();
        while (m_itUse.MoveNext())
        {
            InvenUseItem item = m_itUse.Current.Value;
            if (item.m_bNew)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsDoubleChance(bool includevipevent = true)
    {
        // A double-chance VIP effect short-circuits to true before any etc items are examined.
        VIPEffectData data = Singleton<VIPManager>.Instance.GetVIPEffect(includevipevent);
        if(data != null)
        {
            if(data.DoulbeChance)
                return true;
        }

        Dictionary<short, InvenEtcItem>.Enumerator etcenumerator = this.EtcItems.GetEnumerator();
        while (etcenumerator.MoveNext())
        {
            InvenEtcItem etc = etcenumerator.Current.Value;

            // Etc items missing from the catalog are logged and skipped instead of ending the
            // scan.
            ItemETC etcitem = Singleton<ItemManager>.Instance.GetItem(etc.m_iItemID) as ItemETC;
            if (etcitem == null)
            {
                Singleton<LogManager>.Instance.LogError("Item id null : " + etc.m_iItemID);
                continue;
            }

            List<ItemEffect> list = etcitem.GetItemAllEffect();

            if (etcitem != null)
            {
                foreach (ItemEffect effect in list)
                {
                    // Returns true for the first owned etc item with an effect whose type value is
                    // 35.
                    if (effect.m_eEffectType == (NetMessage.eITEM_EFFECT_TYPE)35)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    private void RefreshMyMembershipType()
    {
        // The time is stamped first, so the one-second throttle in GetMyMembershipType counts from
        // the start of this refresh.
        m_fVipCheckTime = Time.realtimeSinceStartup;

        int iMyLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;

        //VIP2 추가지급 예외 처리
        if (GetEtcItemByItemID(36602) != null
            || GetEtcItemByItemID(36605) != null
            || GetEtcItemByItemID(36606) != null
            || GetEtcItemByItemID(36607) != null)
        {
            m_eMyMembershipTypeExcludeVipEvent = gs.MEMBERSHIPTYPE.PREMIUM;
        }
        else if (GetEtcItemByItemID(36601) != null)
        {
            m_eMyMembershipTypeExcludeVipEvent = gs.MEMBERSHIPTYPE.VIPONLY;
        } //VIP1 추가지급 예외 처리
        else if (GetEtcItemByItemID(36600) != null)
        {
            m_eMyMembershipTypeExcludeVipEvent = gs.MEMBERSHIPTYPE.REGULAR;
        }
        else if (GetEtcItemByItemID(36400) != null)
        {
            m_eMyMembershipTypeExcludeVipEvent = gs.MEMBERSHIPTYPE.REGULAR;
        }
        else if (GetEtcItemByItemID(36401) != null)
        {
            m_eMyMembershipTypeExcludeVipEvent = gs.MEMBERSHIPTYPE.REGULAR;
        }
        else
        {
            m_eMyMembershipTypeExcludeVipEvent = gs.MEMBERSHIPTYPE.RATINGMEMBER;
        }

        // The event-inclusive value keeps PREMIUM. Otherwise it becomes VIPEXPERIENCE when
        // CVipScript accepts the player's level for PREMIUM, and in all other cases it copies the
        // exclude-event value.
        if (m_eMyMembershipTypeExcludeVipEvent == gs.MEMBERSHIPTYPE.PREMIUM)
        {
            // PREMIUN 제한 레벨에 도달했으면
            m_eMyMembershipType = gs.MEMBERSHIPTYPE.PREMIUM;
        }
        else if (CVipScript.Instance.IsVipExperimenceLevel(iMyLevel, gs.MEMBERSHIPTYPE.PREMIUM))
        {
            // VIP 경험자 레벨 체크
            m_eMyMembershipType = gs.MEMBERSHIPTYPE.VIPEXPERIENCE;
        }
        else
        {
            // 아직 어느 레벨도 도달 하지 않았다면 ..
            m_eMyMembershipType = m_eMyMembershipTypeExcludeVipEvent;
        }
    }

    public gs.MEMBERSHIPTYPE GetMyMembershipType(bool includevipevent = true, bool ignorechecktime = false)
    {
        // Example: after a refresh at 10.0s, a call at 10.8s returns the cached value and a call
        // at 11.2s recomputes. Because m_fVipCheckTime starts at 0, calls in the first second
        // after startup return the field defaults unless ignorechecktime is set.
        if (ignorechecktime || Time.realtimeSinceStartup > m_fVipCheckTime + 1f)
        {
            RefreshMyMembershipType();
        }

        return includevipevent ? m_eMyMembershipType : m_eMyMembershipTypeExcludeVipEvent;
    }

    public void AddEtc(InvenEtcItem kInven)
    {
        if (m_dicEtc.ContainsKey(kInven.m_shInvenIndex))
        {
            // Unlike clubs, a repeated slot or id replaces the stored item, so the last one added
            // wins in both maps.
            m_dicEtc[kInven.m_shInvenIndex] = kInven;
        }
        else
        {
            m_dicEtc.Add(kInven.m_shInvenIndex, kInven);
        }

        if (m_dicItemIDEtc.ContainsKey(kInven.m_iItemID))
        {
            m_dicItemIDEtc[kInven.m_iItemID] = kInven;
        }
        else
        {
            m_dicItemIDEtc.Add(kInven.m_iItemID, kInven);
        }

        // Rebuilds the priority map so that EtcItemUseful and the buff UI reflect the new item.
        RefreshEtcItem();
    }


    public void AddEtc(NetMessage.ETCITEM etcItem, bool bIsNew = false)
    {
        InvenEtcItem etc = new InvenEtcItem(etcItem);
        etc.m_bNew = bIsNew;
        AddEtc(etc);
    }

    #region Beginner Item
    public void AddBeginnerEtc()
    {
        // The gift is only created while the provide-item setting is active and the player's grade
        // equals its eUseGrade.
        if(!Singleton<ItemManager>.Instance.ProvideItemInfo.bActive)
        {
            return;
        }

        if ((int) Singleton<ItemManager>.Instance.ProvideItemInfo.eUseGrade != Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade)
        {
            return;
        }

        // An existing slot -1 entry is left as it is, so repeated calls create only one gift.
        if (IsHaveEtcToIndex(BEGINNER_ETC_IDX)) return;

        NetMessage.ETCITEM newetc = new NetMessage.ETCITEM();
        newetc.inventoryIndex = BEGINNER_ETC_IDX;
        newetc.itemCount = 1;
        // The gift is always count 1, and the configured id is narrowed to ushort.
        newetc.itemId = (ushort)Singleton<ItemManager>.Instance.ProvideItemInfo.itemID;

        InvenEtcItem etc = new InvenEtcItem(newetc);
        if (m_dicEtc.ContainsKey(etc.m_shInvenIndex))
        {
            m_dicEtc[etc.m_shInvenIndex] = etc;
        }
        else
        {
            m_dicEtc.Add(etc.m_shInvenIndex, etc);
        }

        // The gift also takes over the id map entry for its item id. RemoveEtc later drops that
        // entry only while it still points to the removed item.
        if (m_dicItemIDEtc.ContainsKey(etc.m_iItemID))
        {
            m_dicItemIDEtc[etc.m_iItemID] = etc;
        }
        else
        {
            m_dicItemIDEtc.Add(etc.m_iItemID, etc);
        }

        // RefreshEtcItem calls back into AddBeginnerEtc only while slot -1 is empty. The slot is
        // filled by now, so the calls do not loop.
        RefreshEtcItem();
    }
    #endregion

    public void RefreshEtcItem(bool beginnerItem = true)
    {
        // Reconciles the beginner slot first. With the setting active and the grade matching, the
        // slot is added when beginnerItem is true and removed when it is false. A grade mismatch
        // removes it, and an inactive setting leaves it untouched. AddBeginnerEtc and RemoveEtc
        // each run their own nested rebuild before this one continues.
        if(Singleton<ItemManager>.Instance.ProvideItemInfo.bActive)
        {
            if ((int)Singleton<ItemManager>.Instance.ProvideItemInfo.eUseGrade == Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade)
            {
                if (beginnerItem)
                {
                    if (!IsHaveEtcToIndex(BEGINNER_ETC_IDX))
                    {
                        AddBeginnerEtc();
                    }
                }
                else if (IsHaveEtcToIndex(BEGINNER_ETC_IDX))
                {
                    RemoveEtc(BEGINNER_ETC_IDX);
                }
            }
            else
            {
                if (IsHaveEtcToIndex(BEGINNER_ETC_IDX))
                {
                    RemoveEtc(BEGINNER_ETC_IDX);
                }
            }
        }

        Dictionary<short, InvenEtcItem>.Enumerator enumerator = Singleton<InvenManager>.Instance.EtcItems.GetEnumerator();
        
        // The rebuild starts from an empty map. Only the priority map is cleared, not the etc
        // slots being enumerated.
        EtcItemUseful.Clear();
        while(enumerator.MoveNext())
        {
            InvenEtcItem etc = enumerator.Current.Value;

            ItemETC etcitem = Singleton<ItemManager>.Instance.GetItem(etc.m_iItemID) as ItemETC;
            if (etcitem == null)
            {
                Singleton<LogManager>.Instance.LogError("Item id null : " + etc.m_iItemID);
                continue;
            }

            int temp = 0;
            if (etc.m_iItemID == 36600)
            {
                temp++;
                NetMessage.eETCITEM_TYPE v = etcitem.m_eEtcType;
                int ber = (int)etcitem.m_eEtcType;
                Debug.Log(v);
            }

            List<ItemEffect> list = etcitem.GetItemAllEffect();

            if ( etcitem != null )
            {
                // Items that fail either EtcBuffMgr level check are left out of the priority map,
                // though they stay in m_dicEtc.
                if (!Singleton<EtcBuffMgr>.Instance.IsCheckedLevel(etcitem))
                {
                    continue;
                }

                if (!Singleton<EtcBuffMgr>.Instance.IsCheckedMinLevel(etcitem))
                {
                    continue;
                }

                // Item 36923 is kept out of the map while beginnerItem is false.
                if (!beginnerItem && etcitem.m_iID == 36923)
                {
                    continue;
                }

                int iMembershipID = 0;
                DateTime mstime = DateTime.MinValue;

                Singleton<VIPManager>.Instance.GetPeriodVIPInfo(ref iMembershipID, ref mstime);

                // A PASSIVE_VIP item that is the current period membership is skipped once its end
                // time is not after the current time.
                if (etcitem.m_eEtcType == NetMessage.eETCITEM_TYPE.PASSIVE_VIP)
                {
                    if (etcitem.m_iID == iMembershipID)
                    {
                        if (mstime <= Singleton<TimeManager>.Instance.GetCurrentTime())
                        {
                            continue;
                        }
                    }
                }

                // A newcomer replaces the held item when any of its effects has a higher
                // m_nPriority than the held item's effect of the same type. Effects the held item
                // lacks do not count. Example: held priority 2 against new priority 5 means the
                // newcomer replaces it.
                if (m_dicItemPriorityEtc.ContainsKey(etcitem.m_eEtcType))
                {
                    bool bChange = false;

                    ItemETC preitemety = Singleton<ItemManager>.Instance.GetItem(m_dicItemPriorityEtc[etcitem.m_eEtcType].m_iItemID) as ItemETC;
                    foreach (ItemEffect effect in list)
                    {
                        ItemEffect preitemeffect = preitemety.GetItemEffect(effect.m_eEffectType);
                        if (preitemeffect != null && preitemeffect.m_nPriority < effect.m_nPriority)
                        {
                            bChange = true;
                        }
                    }

                    // For PASSIVE_VIP, a higher item-level m_iPriority also wins. It also updates
                    // VIPManager's remembered earlier membership. With a live period membership
                    // that is the displaced item, the period VIP is cleared. With a live one that
                    // is another item, the displaced id is stored. With no live period, the stored
                    // id is reset to 0.
                    if (etcitem.m_eEtcType == NetMessage.eETCITEM_TYPE.PASSIVE_VIP)
                    {
                        if (preitemety.m_iPriority < etcitem.m_iPriority)
                        {
                            if (iMembershipID > 0 && mstime > Singleton<TimeManager>.Instance.GetCurrentTime())
                            {
                                if (iMembershipID == preitemety.m_iID)
                                {
                                    Singleton<VIPManager>.Instance.mPeriodBeforeId = 0;
                                    Singleton<VIPManager>.Instance.SetPeriodVIP(0, DateTime.MinValue);
                                }
                                else
                                {
                                    Singleton<VIPManager>.Instance.mPeriodBeforeId = preitemety.m_iID;
                                }
                            }
                            else
                            {
                                Singleton<VIPManager>.Instance.mPeriodBeforeId = 0;
                            }

                            bChange = true;
                        }
                    }

                    if (bChange)
                    {
                        m_dicItemPriorityEtc[etcitem.m_eEtcType] = etc;
                    }
                }
                else
                {
                    // The first item seen for a type is accepted without comparison.
                    m_dicItemPriorityEtc.Add(etcitem.m_eEtcType, etc);
                }
            }
        }

        // The buff UI is refreshed only when that control currently exists on the canvas.
        UI_EtcBuff ctrl = GuiManager.Instance.Canvas.FindControl<UI_EtcBuff>();
        if(ctrl != null)
        {
            ctrl.Refresh();
        }
    }

    public List<InvenEtcItem> GetUsefulEtcItemList()
    {
        List<InvenEtcItem> inventoryUsefulList = new List<InvenEtcItem>();
        Dictionary<NetMessage.eETCITEM_TYPE, InvenEtcItem>.Enumerator enumerator = EtcItemUseful.GetEnumerator();
        EtcUsefulItemCompare CompItemUseful = new EtcUsefulItemCompare();

        while (enumerator.MoveNext())
        {
            inventoryUsefulList.Add(enumerator.Current.Value);
        }

        // The output order comes entirely from EtcUsefulItemCompare. The map itself holds only one
        // item per etc type.
        inventoryUsefulList.Sort(CompItemUseful);
        return inventoryUsefulList;
    }

    public List<InvenEtcItem> GetUsefulEtcItemList_forInven()
    {
        if(Singleton<ItemManager>.Instance.ProvideItemInfo.bActive)
        {
            // Side effect: with the setting active, this rebuild removes slot -1 from m_dicEtc and
            // drops item 36923 from the priority map. Both stay out until some later
            // RefreshEtcItem runs with its default true, such as the one inside AddEtc.
            RefreshEtcItem(false);
        }

        List<InvenEtcItem> list = new List<InvenEtcItem>();
        Dictionary<short, InvenEtcItem>.Enumerator iter = Singleton<InvenManager>.Instance.EtcItems.GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.Value == null)
                continue;

            // Each slot is added except VIP present memberships, item 37200 and the five INFI
            // types. The INFI types are taken from the priority list below instead, so each
            // appears at most once.
            if (Singleton<VIPManager>.Instance.ListVIPPresentDatas.Find(x => x.m_iMembershipID == iter.Current.Value.m_iItemID) != null
                || iter.Current.Value.m_iItemID == 37200)
                continue;

            ItemETC item = Singleton<ItemManager>.Instance.GetItem(iter.Current.Value.m_iItemID) as ItemETC;
            if (item == null)
                continue;

            if (item.m_eEtcType == NetMessage.eETCITEM_TYPE.INFI_DISTANCELASER
                || item.m_eEtcType == NetMessage.eETCITEM_TYPE.INFI_INITIALTIME
                || item.m_eEtcType == NetMessage.eETCITEM_TYPE.INFI_WINDMETER
                || item.m_eEtcType == NetMessage.eETCITEM_TYPE.INFI_FALLING
                || item.m_eEtcType == NetMessage.eETCITEM_TYPE.INFI_REMOCON)
                continue;

            list.Add(iter.Current.Value);
        }

        foreach( var kvp in Singleton<InvenManager>.Instance.GetUsefulEtcItemList())
        {
            if (kvp == null)
                continue;

            ItemETC item = Singleton<ItemManager>.Instance.GetItem(kvp.m_iItemID) as ItemETC;
            if (item == null)
                continue;

            if (item.m_eEtcType == NetMessage.eETCITEM_TYPE.INFI_DISTANCELASER
                || item.m_eEtcType == NetMessage.eETCITEM_TYPE.INFI_INITIALTIME
                || item.m_eEtcType == NetMessage.eETCITEM_TYPE.INFI_WINDMETER
                || item.m_eEtcType == NetMessage.eETCITEM_TYPE.INFI_FALLING
                || item.m_eEtcType == NetMessage.eETCITEM_TYPE.INFI_REMOCON)
            {
                list.Add(kvp);
            }
        }

        if(Singleton<ItemManager>.Instance.ProvideItemInfo.bActive)
        {
            if((int)Singleton<ItemManager>.Instance.ProvideItemInfo.eUseGrade == Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade)
            {
                NetMessage.ETCITEM one = new NetMessage.ETCITEM();
                one.inventoryIndex = BEGINNER_ETC_IDX;
                one.itemCount = 1;
                one.itemId = (ushort)Singleton<ItemManager>.Instance.ProvideItemInfo.itemID;
                // A fresh beginner entry is appended for display only. It is not stored in
                // m_dicEtc or the id map.
                list.Add(new InvenEtcItem(one));
            }
        }

        return list;
    }

    public bool AddUse(InvenUseItem kInven)
    {
        bool bAdd = true;

        // For a known slot, only count and valid date are copied into the stored object. The
        // effect registration is not touched and the call returns true.
        if (m_dicUse.ContainsKey(kInven.m_shInvenIndex))
        {
            m_dicUse[kInven.m_shInvenIndex].m_Inven.itemCount = kInven.m_Inven.itemCount;
            m_dicUse[kInven.m_shInvenIndex].m_Inven.validDate = kInven.m_Inven.validDate;
        }
        else
        {
            m_dicUse.Add(kInven.m_shInvenIndex, kInven);
            // A second slot with an id that is already registered is still stored by slot but
            // stays out of the id map, and the call returns false. Example: two potions with the
            // same id in slots 3 and 7 return true and then false.
            if (!m_dicItemIDUse.ContainsKey(kInven.m_iItemID))
            {
                m_dicItemIDUse.Add(kInven.m_iItemID, kInven);
            }
            else
            {
                bAdd = false;
            }

            // The effect is registered when ItemEffectManager treats the use type as non-equip, or
            // when the slot is already equipped. Without a catalog entry, only an equipped slot
            // registers.
            if(kInven.m_ItemBase != null)
            {
                if (!Singleton<ItemEffectManager>.Instance.IsEquipItem(kInven.m_ItemBase.m_eUseType))
                {
                    Singleton<ItemEffectManager>.Instance.AddItem(kInven);
                }
                else if (IsEquipUse(kInven.m_shInvenIndex))
                {
                    Singleton<ItemEffectManager>.Instance.AddItem(kInven);
                }
            }           
            else if (IsEquipUse(kInven.m_shInvenIndex))
            {
                Singleton<ItemEffectManager>.Instance.AddItem(kInven);
            }
        }

        return bAdd;
    }

    /// <summary>
    /// Releases any equip and effect before dropping the item from both maps, so EquipManager and
    /// ItemEffectManager never keep a removed item. If the id index pointed at this slot, another
    /// slot with the same id takes its place there.
    /// </summary>
    public bool RemoveUse(short sbInvenIndex)
    {
        InvenUseItem use = GetUseItem(sbInvenIndex);
        if (use == null)
            return false;

        if (IsEquipUse(sbInvenIndex))
            ReleaseUse(sbInvenIndex);

        Singleton<ItemEffectManager>.Instance.RemoveItem(sbInvenIndex);//수량 변경시 효과가 사용되는 거리측정기능에 이상.. 

        if (m_dicItemIDUse.ContainsKey(use.m_iItemID) && m_dicItemIDUse[use.m_iItemID] == use)
        {
            m_dicItemIDUse.Remove(use.m_iItemID);
            // The removed item is still in m_dicUse at this point, which is why it is excluded by
            // reference while searching for a replacement.
            foreach (InvenUseItem other in m_dicUse.Values)
            {
                if (other != use && other.m_iItemID == use.m_iItemID)
                {
                    m_dicItemIDUse.Add(other.m_iItemID, other);
                    break;
                }
            }
        }

        // Slot removal comes last, after the equip release, the effect removal and the id map
        // update.
        if (m_dicUse.Remove(sbInvenIndex))
            return true;
        return false;
    }

    public void EquipUse(short sbInvenIndex)
    {
        InvenUseItem kInven = GetUseItem(sbInvenIndex);
        // An unknown slot is ignored, so no equip state or effect is created for it.
        if(kInven == null)
            return;

        m_kEquipManager.EquipUse(kInven);
        //아이템효과
        Singleton<ItemEffectManager>.Instance.AddItem(kInven);
    }

    public void ReleaseUse(short sbInvenIndex)
    {
        // The slot lookup may yield null, and that value is passed to EquipManager unchanged.
        m_kEquipManager.ReleaseUse(GetUseItem(sbInvenIndex));
        //아이템효과
        Singleton<ItemEffectManager>.Instance.RemoveItem(sbInvenIndex);
    }

    public bool RemoveEtc(short sbInvenIndex)
    {
        InvenEtcItem etc = GetEtcItem(sbInvenIndex);
        if (etc == null)
            return false;

        // The effect is removed before the slot, matching RemoveUse's order.
        Singleton<ItemEffectManager>.Instance.RemoveItem(sbInvenIndex);

        if (m_dicEtc.Remove(sbInvenIndex))
        {
            // Unlike RemoveUse, no other slot with the same id is promoted, so the id lookup stays
            // empty until another AddEtc.
            if (m_dicItemIDEtc.ContainsKey(etc.m_iItemID) && m_dicItemIDEtc[etc.m_iItemID] == etc)
                m_dicItemIDEtc.Remove(etc.m_iItemID);

            // Entries for this slot are purged only while the setting is active. The
            // RefreshEtcItem call below clears and rebuilds the map in every case anyway.
            if (Singleton<ItemManager>.Instance.ProvideItemInfo.bActive)
            {
                ItemETC preitemety = Singleton<ItemManager>.Instance.GetItem(etc.m_iItemID) as ItemETC;
                if (preitemety != null)
                {
                    foreach (var item in m_dicItemPriorityEtc)
                    {
                        // Removing from the map inside foreach is followed at once by break, so
                        // the enumerator is not advanced after the change.
                        if (item.Value.m_shInvenIndex == sbInvenIndex)
                        {
                            m_dicItemPriorityEtc.Remove(item.Key);
                            break;
                        }
                    }
                }
            }

            // When the beginner slot is removed, this rebuild runs without the beginner gift, so
            // the gift is not added back here.
            RefreshEtcItem(sbInvenIndex != BEGINNER_ETC_IDX);
            return true;
        }

        return false;
    }

    public void EquipClub(short sbInvenIndex)
    {
        // A missing slot passes null to EquipManager. Every equip and release here ends with
        // RefreshClubOption so the player's club options follow the change.
        m_kEquipManager.EquipClub(GetClubItem(sbInvenIndex));
        Singleton<RoomManager>.Instance.MyPlayer.RefreshClubOption();
    }

    public void ReleaseClub(bool bRealEquip = false)
    {
        m_kEquipManager.ReleaseClub();
        Singleton<RoomManager>.Instance.MyPlayer.RefreshClubOption();
    }

    public void EquipCover(short sbInvenIndex)
    {
        m_kEquipManager.EquipCover(GetCoverItem(sbInvenIndex));
        Singleton<RoomManager>.Instance.MyPlayer.RefreshClubOption();
    }

    public void ReleaseCover(bool bRealEquip = false)
    {
        m_kEquipManager.ReleaseCover();
        Singleton<RoomManager>.Instance.MyPlayer.RefreshClubOption();
    }

    public void EquipGolfBag(short sbInvenIndex)
    {
        m_kEquipManager.EquipGolfBag(GetGolfBagItem(sbInvenIndex));
        Singleton<RoomManager>.Instance.MyPlayer.RefreshClubOption();
    }

    public void ReleaseGolfBag()
    {
        m_kEquipManager.ReleaseGolfBag();
        Singleton<RoomManager>.Instance.MyPlayer.RefreshClubOption();
    }

    public int GetClubMaxInventoryCount()
    {
        // The capacities come from the player's info, not from the expansion tables.
        return Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.golfInventoryCount;
    }

    public int GetUseMaxInventoryCount()
    {
        return Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.useInventoryCount;
    }

    // 0 : singleplay , 1 : multiplay
    public int GetInventoryIndexPlayFreeItemEffect()
    {
        // Any other mode, such as a PVP multiplayer game, returns -1.
        int nIndex = -1;

        if (Singleton<RoomManager>.Instance.IsSingleGame())
        {
            nIndex = 0;
        }
        else if (Singleton<RoomManager>.Instance.IsMultiGame()
            && false == Singleton<RoomManager>.Instance.IsPVP())
        {
            nIndex = 1;
        }

        return nIndex;
    }

    public short GetInventoryIndexPlayFreeItem()
    {
        int nIndex = GetInventoryIndexPlayFreeItemEffect();
        // Asks ItemEffectManager for the FREE-effect item registered for the current mode's index.
        InvenUseItem pItem = Singleton<ItemEffectManager>.Instance.GetEffectItem(NetMessage.eITEM_EFFECT_TYPE.FREE, nIndex);
        if (pItem != null)
        {
            return pItem.m_shInvenIndex;
        }

        // -1 means no free-play item is registered for the current mode.
        return -1;
    }

    //무료 아이템을 보유중인가?
    public bool IsHavePlayFreeItem()
    {
        //무료 아이템 체크
        if (-1 != GetInventoryIndexPlayFreeItem())
        {
            return true;
        }

        return false;
    }

    public void AllClear()
    {
        // Expansion tables and cached membership values are kept. Item maps, equipped state and
        // effects are all emptied, and then the player's club options are refreshed.
        m_listFashion.Clear();
        m_dicClub.Clear();
        m_dicUse.Clear();
        m_dicGolfBag.Clear();
        m_dicCover.Clear();
        m_dicItemIDFashion.Clear();
        m_dicItemIDUse.Clear();
        Singleton<LogManager>.Instance.LogUnityWarning("### Etc item clear");
        m_dicEtc.Clear();
        m_dicItemIDEtc.Clear();
        m_dicItemPriorityEtc.Clear();

        EquipManager.AllClear();

        Singleton<ItemEffectManager>.Instance.ClearAll();

        Singleton<RoomManager>.Instance.MyPlayer.RefreshClubOption();
    }

    //긴급 조치로 인해 사용하는 임시방편함수
    public bool HavePouch()
    {
        // Returns true outright when FreeRoundingMgr reports the new version. Otherwise it returns
        // true when the five INFI types together report any infinite items.
        if( Singleton<FreeRoundingMgr>.Instance.IsNewVer() == true )
        {
            return true ;
        }

        int result = 0 ;
        result += Singleton<EtcBuffMgr>.Instance.GetInfiItemCount(NetMessage.eETCITEM_TYPE.INFI_INITIALTIME) ;
        result += Singleton<EtcBuffMgr>.Instance.GetInfiItemCount(NetMessage.eETCITEM_TYPE.INFI_DISTANCELASER) ;
        result += Singleton<EtcBuffMgr>.Instance.GetInfiItemCount(NetMessage.eETCITEM_TYPE.INFI_REMOCON) ;
        result += Singleton<EtcBuffMgr>.Instance.GetInfiItemCount(NetMessage.eETCITEM_TYPE.INFI_WINDMETER) ;
        result += Singleton<EtcBuffMgr>.Instance.GetInfiItemCount(NetMessage.eETCITEM_TYPE.INFI_FALLING) ;

        if( result > 0 )
        {
            return true ;
        }
            
        return false ;
    }

    // 인피니티 아이템 보유한 전체 갯수 (기간제 제외)
    public int GetRemainInfiItemCount()
    {
        int result = 0;

        // Steps through the enum by numeric value from INFI_INITIALTIME to INFI_WINDMETER
        // inclusive. The types covered depend on the enum numbering, and types whose effect value
        // is 0 are skipped.
        for (NetMessage.eETCITEM_TYPE i = NetMessage.eETCITEM_TYPE.INFI_INITIALTIME ; i <= NetMessage.eETCITEM_TYPE.INFI_WINDMETER ; ++i)
        {
            int effectType = Singleton<EtcBuffMgr>.Instance.GetInfiItemEffect(i);
            if (effectType == 0)
            {
                continue;
            }

            result += Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.GetRemainingInfiItem(effectType);
        }

        return result;
    }

    // 각각 인피니티 아이템 보유한 갯수 (기간제 제외)
    public int GetRemainInfiItemCount(NetMessage.eETCITEM_TYPE type)
    {
        int result = 0;

        // An effect value of 0 returns 0 without querying the use record.
        int effectType = Singleton<EtcBuffMgr>.Instance.GetInfiItemEffect(type);
        if (effectType == 0)
        {
            return 0;
        }
        result += Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.GetRemainingInfiItem(effectType);

        return result;
    }
}
