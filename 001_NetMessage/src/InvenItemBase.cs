/*
 * Client-side inventory items: a base record of slot index and item id, an equipment layer holding
 * the server item record, its transcend data and the club option entities resolved from its
 * options, and club and golf-bag subclasses. Each subclass fills itself from a server record
 * through its constructor or Set, and can round-trip that record through one XML attribute as a
 * space-separated byte list with Save and Load. Ability arrays are built from the record's enchant
 * values plus each resolved option's stats. TrancsendInfo turns the record's integers into
 * per-digit byte arrays.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using NetMessage;

public class InvenItemBase
{
    public short m_shInvenIndex;

    public Int32 m_iItemID;
    public bool m_bNew;
    public eITEM_TYPE m_ItemType;

    /// <summary>
    /// Items start not new and with ITEM_TYPE_COUNT as their type until a subclass sets one.
    /// </summary>
    public InvenItemBase(short sbInvenIndex, Int32 iItemID)
    {
        m_bNew = false;
        m_iItemID = iItemID;
        m_shInvenIndex = sbInvenIndex;
        m_ItemType = eITEM_TYPE.ITEM_TYPE_COUNT;
    }

    /// <summary>
    /// The subclasses' Save and Load take XmlElement and are separate non-virtual methods, so a
    /// call through an InvenItemBase reference runs these empty bodies.
    /// </summary>
    public void Save(XmlNode kElement)
    {
    }

    public void Load(XmlNode kElement)
    {
    }
}

public class TrancsendInfo
{
    /// <summary>
    /// Sizes the initial arrays; the constructors replace them with IntToBytes results, which
    /// always hold five bytes.
    /// </summary>
    const int MAXGRADECOUNT = 5;

    public byte m_bytTranscendGrade;        //초월 단계
    public byte[] m_bytTranscendStat = new byte[MAXGRADECOUNT];         //초월 옵션 수치 pre
    public float m_dTranscendBonus;         //초월 보정수치 pre
    public byte[] m_bytTranscendRvsCount = new byte[MAXGRADECOUNT];     //초월 부분 재연마 시 사용한 큐브의 인덱스 값

    public byte[] m_bytTranscendResetCount;   //초월 부분 재연마 시 리셋 버튼을 누른 횟수

    /// <summary>
    /// Each integer in the record becomes five per-digit bytes through IntToBytes.
    /// </summary>
    public TrancsendInfo(TRANSCENDINFO info)
    {
        m_bytTranscendStat = IntToBytes(info.transcendStat);
        m_bytTranscendRvsCount = IntToBytes(info.transcendRvsCount);
        m_bytTranscendResetCount = IntToBytes(info.transcendResetCount);
        m_bytTranscendGrade = info.transcendGrade;
        m_dTranscendBonus = info.transcendBonus;
    }

    /// <summary>
    /// For when only a grade and stat are known: the RvsCount bytes become all zeros and the bonus
    /// 0, while m_bytTranscendResetCount is not assigned and stays null.
    /// </summary>
    public TrancsendInfo(byte grade, int stat)
    {
        m_bytTranscendStat = IntToBytes(stat);
        m_bytTranscendRvsCount = IntToBytes(0);
        m_bytTranscendGrade = grade;
        m_dTranscendBonus = 0;
    }

    /// <summary>
    /// With tenPower 1 it splits values from 0 to 99999 into five decimal digits, most significant
    /// first: 12345 gives 1,2,3,4,5 and 307 gives 0,0,3,0,7. Each step divides by 10 to the power i
    /// times tenPower, stores the quotient and subtracts it back out, so the remainder feeds the
    /// next position.
    /// </summary>
    public byte[] IntToBytes(int origin, int tenPower = 1)
    {
        byte[] changeBytes = new byte[5];

        int nIndex = 0;

        for (int i = 4; i >= 0; i--)
        {
            int result = origin / ((int)Mathf.Floor(Mathf.Pow(10, (i * tenPower))));

            changeBytes[nIndex] = (byte)result;

            ++nIndex;

            origin -= result * ((int)Mathf.Floor(Mathf.Pow(10, (i * tenPower))));
        }

        return changeBytes;
    }
}

public class InvenEquipmentItem : InvenItemBase
{
    //인벤세이브 값
    public EQUIPITEM m_EquipInven;

    //초월
    public TrancsendInfo m_Trancsend;

    /// <summary>
    /// Filled through SetComposeOption, one entity per option the compose script could resolve.
    /// </summary>
    public List<CClubOptionTypeEntity> m_lstComposeOption;

    public InvenEquipmentItem(short sbInvenIndex, Int32 iItemID)
        : base(sbInvenIndex,iItemID)
    {
        m_lstComposeOption = new List<CClubOptionTypeEntity>();
        m_lstComposeOption.Clear();
    }

    /// <summary>
    /// Looks the item up in ItemManager on every access using the record's itemId, so m_EquipInven
    /// must be set.
    /// </summary>
    public ItemBase m_Item
    {
        get
        {
            return ItemManager.Instance.GetItem(m_EquipInven.itemId);
        }
    }

    /// <summary>
    /// Copies field by field: the new list holds the same option entities, and m_Trancsend and
    /// m_EquipInven are shared references, so changes to them show in both items; the copy's slot
    /// index is -1.
    /// </summary>
    public InvenEquipmentItem Clone()
    {
        InvenEquipmentItem kInvenItem = new InvenEquipmentItem(m_shInvenIndex, m_iItemID);

        kInvenItem.m_Trancsend = m_Trancsend;
        foreach (CClubOptionTypeEntity item in m_lstComposeOption)
        {
            kInvenItem.m_lstComposeOption.Add(item);
        }
        kInvenItem.m_EquipInven = m_EquipInven;
        kInvenItem.m_iItemID = m_iItemID;
        kInvenItem.m_ItemType = m_ItemType;
        kInvenItem.m_shInvenIndex = -1;
        kInvenItem.m_bNew = m_bNew;

        return kInvenItem;
    }

    /// <summary>
    /// Null options and indices the compose script cannot resolve are skipped, so the list can be
    /// shorter than the record's option list.
    /// </summary>
    public void SetComposeOption(ITEM_OPTION option)
    {
        if (option == null)
            return;        

        CClubOptionTypeEntity clubOption = CComposeScript.Instance.GetClubOptionType(option.currentIndex);

        if(clubOption == null)
            return;

        m_lstComposeOption.Add(clubOption);
    }

    /// <summary>
    /// The base versions return all-zero arrays with one entry per eABILITY_TYPE.COUNT.
    /// </summary>
    public virtual int[] GetAbility()
    {
        return new int[(int)NetMessage.eABILITY_TYPE.COUNT];
    }

    public virtual int[] GetClubOptionAbility()
    {
        return new int[(int)NetMessage.eABILITY_TYPE.COUNT];
    }
}

public class InvenClubItem : InvenEquipmentItem
{
    public ItemClub m_ItemBase; 

    /// <summary>
    /// The type becomes CLUB; an unknown item id only logs an error and leaves m_ItemBase null.
    /// </summary>
    public InvenClubItem(CLUBITEM kInven)
        : base(kInven.inventoryIndex, kInven.itemId)
    {
        m_EquipInven = kInven;
        m_Trancsend = new TrancsendInfo(kInven.transcendInfo);
        m_ItemBase = ItemManager.Instance.GetItem(kInven.itemId) as ItemClub;
        m_ItemType = NetMessage.eITEM_TYPE.CLUB;

        m_lstComposeOption.Clear();

        foreach (ITEM_OPTION item in kInven.option)
        {
            SetComposeOption(item);
        }

        if (m_ItemBase == null)
        {
            LogManager.Instance.LogError("InvenClubItem Invlaid ItemClub[ID:" + kInven.itemId + "]");
        }
    }

    /// <summary>
    /// Casts the stored record, so it throws if m_EquipInven holds another EQUIPITEM subtype.
    /// </summary>
    public CLUBITEM m_Inven
    {
        get
        {
            return (CLUBITEM)m_EquipInven;
        }
    }

    /// <summary>
    /// Rebuilds everything from a new record as the constructor does, and also refreshes item id
    /// and slot index; m_ItemType keeps its current value.
    /// </summary>
    public void Set(CLUBITEM kInven)
    {
        m_EquipInven = kInven;
        m_Trancsend = new TrancsendInfo(kInven.transcendInfo);
        m_ItemBase = ItemManager.Instance.GetItem(kInven.itemId) as ItemClub;

        m_lstComposeOption.Clear();

        foreach (ITEM_OPTION item in kInven.option)
        {
            SetComposeOption(item);
        }

        m_iItemID = kInven.itemId;
        m_shInvenIndex = kInven.inventoryIndex;

        if (m_ItemBase == null)
        {
            LogManager.Instance.LogError("Set Invlaid ItemClub[ID:" + kInven.itemId + "]");
        }
    }

    /// <summary>
    /// Serializes the record into a 10 KiB scratch buffer, then writes the byte count followed by
    /// each byte, space-separated with a trailing space; e.g. bytes 10, 20, 30 give the text 3 10
    /// 20 30 with a final space.
    /// </summary>
    public void Save(XmlElement kElement)
    {
        byte[] kBuff = new byte[1024 * 10];
        int iOffset = 0;

        m_Inven.MakeByteStream(ref kBuff, ref iOffset);

        string itemInfo = iOffset.ToString() + " ";

        for (int i = 0; i < iOffset; ++i)
        {
            itemInfo = itemInfo + kBuff[i].ToString() + " ";
        }

        kElement.SetAttribute("InvenItem", itemInfo);
    }

    /// <summary>
    /// Reverses Save: splitting 3 10 20 30 with its trailing space yields five tokens, the last
    /// empty, so the size is min(3, 5 - 1) = 3 and tokens 1 to 3 become bytes. The bytes are parsed
    /// into the existing m_EquipInven, which must already be set, and everything derived from it is
    /// rebuilt afterwards.
    /// </summary>
    public void Load(XmlElement kElement)
    {
        string itemInfo = kElement.GetAttribute("InvenItem");

        string[] itemData = itemInfo.Split(' ');

        int iSize = Math.Min(Convert.ToInt32(itemData[0]), itemData.GetLength(0) - 1);
        byte[] kBuff = new byte[iSize];

        int iOffset = 0;

        for (int i = 0; i < iSize; ++i)
        {
            kBuff[i] = Convert.ToByte(itemData[i + 1]);
        }

        m_EquipInven.ParseByteStream(ref kBuff, ref iOffset);

        m_Trancsend = new TrancsendInfo(m_EquipInven.transcendInfo);
        // Unlike the as-cast in the constructor, this direct cast throws if the id resolves to a
        // non-club item; a null lookup still passes through as null.
        m_ItemBase = (ItemClub)ItemManager.Instance.GetItem(m_EquipInven.itemId);

        m_lstComposeOption.Clear();

        foreach (ITEM_OPTION item in m_EquipInven.option)
        {
            SetComposeOption(item);
        }

        m_iItemID = m_EquipInven.itemId;
        m_shInvenIndex = m_EquipInven.inventoryIndex;
    }

    /// <summary>
    /// Returns zeros when no record is set; otherwise it starts from enchantInfo.abt and adds each
    /// non-null option's stat per ability. E.g. enchant 5 plus options giving 2 and 3 yields 10,
    /// and with no options only the enchant values are returned.
    /// </summary>
    public override int[] GetAbility()
    {
        int[] pAbility = new int[(int)NetMessage.eABILITY_TYPE.COUNT];
        if (m_EquipInven == null)
            return pAbility;

        if (m_lstComposeOption.Count <= 0)
        {
            for (int idx = 0; idx < (int)NetMessage.eABILITY_TYPE.COUNT; ++idx)
            {
                pAbility[idx] = m_Inven.enchantInfo.abt[idx];
            }

            return pAbility;
        }

        for (int idx = 0; idx < (int)NetMessage.eABILITY_TYPE.COUNT; ++idx)
        {
            pAbility[idx] = m_Inven.enchantInfo.abt[idx];
        }

        foreach (CClubOptionTypeEntity item in m_lstComposeOption)
        {
            if (item == null)
                continue;

            for (int idx = 0; idx < (int)NetMessage.eABILITY_TYPE.COUNT; ++idx)
            {
                pAbility[idx] = pAbility[idx] + item.GetClubOptionStatCount((NetMessage.eABILITY_TYPE)idx);
            }
        }

        return pAbility;
    }

    /// <summary>
    /// Sums the contributions of every non-null compose option.
    /// </summary>
    public override int[] GetClubOptionAbility()
    {
        // Enchant values are not included, so GetAbility equals these sums plus enchantInfo.abt;
        // this version does not read m_EquipInven.
        int[] pAbility = new int[(int)NetMessage.eABILITY_TYPE.COUNT];

        foreach (CClubOptionTypeEntity item in m_lstComposeOption)
        {
            if (item == null)
                continue;

            for (int idx = 0; idx < (int)NetMessage.eABILITY_TYPE.COUNT; ++idx)
            {
                pAbility[idx] += item.GetClubOptionStatCount((NetMessage.eABILITY_TYPE)idx);
            }
        }

        return pAbility;
    }
}

/// <summary>
/// Golf-bag counterpart of InvenClubItem with the same construction, serialization and ability
/// logic, typed to GOLFBAGITEM and ItemGolfBag.
/// </summary>
public class InvenGolfBagItem : InvenEquipmentItem
{
    public ItemGolfBag m_ItemBase;

    /// <summary>
    /// Options are resolved before the item lookup, the reverse of the club constructor; the type
    /// becomes GOLFBAG.
    /// </summary>
    public InvenGolfBagItem(GOLFBAGITEM kInven)
        : base(kInven.inventoryIndex, kInven.itemId)
    {
        m_EquipInven = kInven;
        m_Trancsend = new TrancsendInfo(kInven.transcendInfo);

        m_lstComposeOption.Clear();

        foreach (ITEM_OPTION item in kInven.option)
        {
            SetComposeOption(item);
        }

        m_ItemBase = ItemManager.Instance.GetItem(kInven.itemId) as ItemGolfBag;
        m_ItemType = eITEM_TYPE.GOLFBAG;

        if (m_ItemBase == null)
        {
            LogManager.Instance.LogError("Invlaid ItemGolfBag[ID:" + kInven.itemId + "]");
        }
    }

    public GOLFBAGITEM m_Inven
    {
        get
        {
            return (GOLFBAGITEM)m_EquipInven;
        }
    }

    public void Set(GOLFBAGITEM kInven)
    {
        m_EquipInven = kInven;
        m_Trancsend = new TrancsendInfo(kInven.transcendInfo);
        m_ItemBase = ItemManager.Instance.GetItem(kInven.itemId) as ItemGolfBag;

        m_lstComposeOption.Clear();

        foreach (ITEM_OPTION item in kInven.option)
        {
            SetComposeOption(item);
        }

        m_iItemID = kInven.itemId;
        m_shInvenIndex = kInven.inventoryIndex;

        if (m_ItemBase == null)
        {
            LogManager.Instance.LogError("Invlaid ItemGolfBag[ID:" + kInven.itemId + "]");
        }
    }

    public void Save(XmlElement kElement)
    {
        byte[] kBuff = new byte[1024 * 10];
        int iOffset = 0;

        // Serializes through m_EquipInven directly rather than the m_Inven cast; the text format
        // matches InvenClubItem.Save.
        m_EquipInven.MakeByteStream(ref kBuff, ref iOffset);

        string itemInfo = iOffset.ToString() + " ";

        for (int i = 0; i < iOffset; ++i)
        {
            itemInfo = itemInfo + kBuff[i].ToString() + " ";
        }

        kElement.SetAttribute("InvenItem", itemInfo);
    }

    public void Load(XmlElement kElement)
    {
        string itemInfo = kElement.GetAttribute("InvenItem");

        string[] itemData = itemInfo.Split(' ');

        // Same size rule as InvenClubItem.Load: the declared count is capped at the number of
        // tokens after it.
        int iSize = Math.Min(Convert.ToInt32(itemData[0]), itemData.GetLength(0) - 1);
        byte[] kBuff = new byte[iSize];

        int iOffset = 0;

        for (int i = 0; i < iSize; ++i)
        {
            kBuff[i] = Convert.ToByte(itemData[i + 1]);
        }

        m_EquipInven.ParseByteStream(ref kBuff, ref iOffset);

        m_Trancsend = new TrancsendInfo(m_EquipInven.transcendInfo);
        // The direct cast throws if the id resolves to a non-golf-bag item.
        m_ItemBase = (ItemGolfBag)ItemManager.Instance.GetItem(m_EquipInven.itemId);

        m_lstComposeOption.Clear();

        foreach (ITEM_OPTION item in m_EquipInven.option)
        {
            SetComposeOption(item);
        }

        m_iItemID = m_EquipInven.itemId;
        m_shInvenIndex = m_EquipInven.inventoryIndex;
    }

    /// <summary>
    /// Same as the club version: enchant values plus option stats, or zeros when no record is set.
    /// </summary>
    public override int[] GetAbility()
    {
        int[] pAbility = new int[(int)NetMessage.eABILITY_TYPE.COUNT];
        if(m_EquipInven == null)
            return pAbility;

        if (m_lstComposeOption.Count <= 0)
        {
            for (int idx = 0; idx < (int)NetMessage.eABILITY_TYPE.COUNT; ++idx)
            {
                pAbility[idx] = m_Inven.enchantInfo.abt[idx];
            }
            return pAbility;
        }

        for (int idx = 0; idx < (int)NetMessage.eABILITY_TYPE.COUNT; ++idx)
        {
            pAbility[idx] = m_Inven.enchantInfo.abt[idx];
        }

        foreach (CClubOptionTypeEntity item in m_lstComposeOption)
        {
            if (item == null)
                continue;

            for (int idx = 0; idx < (int)NetMessage.eABILITY_TYPE.COUNT; ++idx)
            {
                pAbility[idx] = pAbility[idx] + item.GetClubOptionStatCount((NetMessage.eABILITY_TYPE)idx);
            }
        }

        return pAbility;
    }

    /// <summary>
    /// Sums the contributions of every non-null compose option; callers add the enchant values.
    /// </summary>
    public override int[] GetClubOptionAbility()
    {
        int[] pAbility = new int[(int)NetMessage.eABILITY_TYPE.COUNT];

        // Returns zeros while no record is set, even if option entities are present.
        if(m_EquipInven == null)
            return pAbility;

        foreach (CClubOptionTypeEntity item in m_lstComposeOption)
        {
            if (item == null)
                continue;

            for (int idx = 0; idx < (int)NetMessage.eABILITY_TYPE.COUNT; ++idx)
            {
                pAbility[idx] += item.GetClubOptionStatCount((NetMessage.eABILITY_TYPE)idx);
            }
        }

        return pAbility;
    }
}
