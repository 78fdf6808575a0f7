/// <summary>
/// Wraps inventory records received as NetMessage structs for cover, use, fashion and etc items,
/// pairing each record with its static item definition looked up by item id in ItemManager and
/// logging an error when the lookup finds no definition of the expected kind. The record classes
/// Save and Load their raw record into an XML attribute as space-separated decimal bytes produced
/// by MakeByteStream and read back by ParseByteStream. The cover item also rebuilds its transcend
/// info and compose-option list from the record and sums four ability values from enchant data and
/// those options.
/// </summary>
public class InvenCoverItem : InvenEquipmentItem
{
    public ItemCover m_ItemBase;

    /// <summary>
    /// The base constructor receives the inventory index and item id; the record is then kept as
    /// m_EquipInven and the derived transcend, option and definition fields are built from it.
    /// </summary>
    public InvenCoverItem(NetMessage.CORVERITEM kInven) : base(((NetMessage.EQUIPITEM)kInven).inventoryIndex, ((NetMessage.EQUIPITEM)kInven).itemId)
    {
        m_EquipInven = kInven;
        m_Trancsend = new TrancsendInfo(((NetMessage.EQUIPITEM)kInven).transcendInfo);

        // The option list is emptied before refilling so options from a previous record never
        // accumulate.
        m_lstComposeOption.Clear();
        foreach (NetMessage.ITEM_OPTION item in ((NetMessage.EQUIPITEM)kInven).option)
        {
            SetComposeOption(item);
        }

        m_ItemBase = Singleton<ItemManager>.Instance.GetItem(((NetMessage.EQUIPITEM)kInven).itemId) as ItemCover;
        m_ItemType = NetMessage.eITEM_TYPE.COVER;
        if (m_ItemBase == null)
        {
            Singleton<LogManager>.Instance.LogError("Invlaid ItemCover[ID:" + ((NetMessage.EQUIPITEM)kInven).itemId + "]");
        }
    }


    /// <summary>
    /// Reads the stored record back as a CORVERITEM; the constructor and Set both store a
    /// CORVERITEM here.
    /// </summary>
    public NetMessage.CORVERITEM m_Inven
    {
        get
        {
            return (NetMessage.CORVERITEM)m_EquipInven;
        }
    }


 
    /// <summary>
    /// Replaces the record on an existing object; unlike the constructor it must also refresh
    /// m_iItemID and m_shInvenIndex itself, since the base constructor does not run again.
    /// </summary>
    public void Set(NetMessage.CORVERITEM kInven)
    {
        m_EquipInven = kInven;
        m_Trancsend = new TrancsendInfo(((NetMessage.EQUIPITEM)kInven).transcendInfo);
        m_ItemBase = Singleton<ItemManager>.Instance.GetItem(((NetMessage.EQUIPITEM)kInven).itemId) as ItemCover;
        m_lstComposeOption.Clear();
        foreach (NetMessage.ITEM_OPTION item in ((NetMessage.EQUIPITEM)kInven).option)
        {
            SetComposeOption(item);
        }
        m_iItemID = ((NetMessage.EQUIPITEM)kInven).itemId;
        m_shInvenIndex = ((NetMessage.EQUIPITEM)kInven).inventoryIndex;
        if (m_ItemBase == null)
        {
            Singleton<LogManager>.Instance.LogError("Set Invlaid ItemCover[ID:" + ((NetMessage.EQUIPITEM)kInven).itemId + "]");
        }
    }

    /// <summary>
    /// Writes the byte count first, then each byte, each followed by a space: a 3-byte stream 5,0,7
    /// becomes "3 5 0 7 ".
    /// </summary>
    public void Save(System.Xml.XmlElement kElement)
    {
        byte[] buffer;
        int iLength;
        int i;
        string sInven;

        buffer = new byte[10240];
        iLength = 0;
        m_EquipInven.MakeByteStream(ref buffer, ref iLength);
        sInven = iLength.ToString() + " ";
        for (i = 0; i < iLength; i++)
        {
            sInven += buffer[i].ToString() + " ";
        }
        kElement.SetAttribute("InvenItem", sInven);
    }

    public void Load(System.Xml.XmlElement kElement)
    {
        string sInven;
        string[] tokens;
        int len;
        byte[] buffer;
        int iLength;
        int i;

        sInven = kElement.GetAttribute("InvenItem");
        tokens = sInven.Split(' ');
        // The leading count is capped by the token count; for "3 5 0 7 " Split yields five tokens
        // (the last one empty after the trailing space), so len = min(3, 5) = 3 and tokens 1 to 3
        // fill the buffer.
        len = System.Math.Min(System.Convert.ToInt32(tokens[0]), tokens.GetLength(0));
        buffer = new byte[len];
        iLength = 0;
        for (i = 0; i < len; i++)
        {
            buffer[i] = System.Convert.ToByte(tokens[i + 1]);
        }
        // Parsing fills m_EquipInven in place; the transcend info, definition, options, id and
        // index below are then rebuilt from it, matching what Set does.
        m_EquipInven.ParseByteStream(ref buffer, ref iLength);

        m_Trancsend = new TrancsendInfo(m_EquipInven.transcendInfo);
        m_ItemBase = (ItemCover)Singleton<ItemManager>.Instance.GetItem(m_EquipInven.itemId);
        m_lstComposeOption.Clear();
        foreach (NetMessage.ITEM_OPTION item in m_EquipInven.option)
        {
            SetComposeOption(item);
        }
        m_iItemID = m_EquipInven.itemId;
        m_shInvenIndex = m_EquipInven.inventoryIndex;
    }

    /// <summary>
    /// Returns four values indexed by eABILITY_TYPE 0 to 3: the enchant values plus each non-null
    /// option's stat count. With enchant abt 10,0,5,0 and one option adding 3 for type 0, the
    /// result is 13,0,5,0; with no record all four stay 0.
    /// </summary>
    public override int[] GetAbility()
    {
        int[] ret = new int[4];
        if (m_EquipInven == null)
        {
            return ret;
        }
        if (m_lstComposeOption.Count <= 0)
        {
            for (int i = 0; i < 4; i++)
            {
                ret[i] = m_Inven.enchantInfo.abt[i];
            }
            return ret;
        }
        for (int i = 0; i < 4; i++)
        {
            ret[i] = m_Inven.enchantInfo.abt[i];
        }
        foreach (CClubOptionTypeEntity Option in m_lstComposeOption)
        {
            if (Option == null)
                continue;
            for (int i = 0; i < 4; ++i)
                ret[i] += Option.GetClubOptionStatCount((NetMessage.eABILITY_TYPE)i);
        }
        return ret;
    }

    /// <summary>
    /// Same option sum as GetAbility but without the enchant base, so the example above gives
    /// 3,0,0,0.
    /// </summary>
    public override int[] GetClubOptionAbility()
    {
        int[] ret = new int[4];
        if (m_EquipInven == null)
        {
            return ret;
        }
        foreach (CClubOptionTypeEntity Option in m_lstComposeOption)
        {
            if (Option == null)
                continue;
            for (int i = 0; i < 4; ++i)
                ret[i] += Option.GetClubOptionStatCount((NetMessage.eABILITY_TYPE)i);
        }
        return ret;
    }
}


public class InvenUseItem : InvenItemBase
{
    public NetMessage.USEITEM m_Inven;
    public ItemUse m_ItemBase;

    /// <summary>
    /// A use item keeps its record in its own m_Inven field and has no transcend or option data.
    /// </summary>
    public InvenUseItem(NetMessage.USEITEM kInven) : base(kInven.inventoryIndex, kInven.itemId)
    {
        m_Inven = kInven;
        m_ItemBase = Singleton<ItemManager>.Instance.GetItem(kInven.itemId) as ItemUse;
        m_ItemType = NetMessage.eITEM_TYPE.USE;
        if (m_ItemBase == null)
        {
            Singleton<LogManager>.Instance.LogError("Invlaid ItemUse[ID:" + kInven.itemId + "]");
        }
    }

    /// <summary>
    /// Uses the same count-prefixed byte format as the cover item, so its Load reads it the same
    /// way.
    /// </summary>
    public void Save(System.Xml.XmlElement kElement)
    {
        byte[] buffer;
        int iLength;
        int i;
        string sInven;

        buffer = new byte[10240];
        iLength = 0;
        m_Inven.MakeByteStream(ref buffer, ref iLength);
        sInven = iLength.ToString() + " ";
        for (i = 0; i < iLength; i++)
        {
            sInven += buffer[i].ToString() + " ";
        }
        kElement.SetAttribute("InvenItem", sInven);
    }

    public void Load(System.Xml.XmlElement kElement)
    {
        string sInven;
        string[] tokens;
        int len;
        byte[] buffer;
        int iLength;
        int i;

        sInven = kElement.GetAttribute("InvenItem");
        tokens = sInven.Split(' ');
        len = System.Math.Min(System.Convert.ToInt32(tokens[0]), tokens.GetLength(0));
        buffer = new byte[len];
        iLength = 0;
        for (i = 0; i < len; i++)
        {
            buffer[i] = System.Convert.ToByte(tokens[i + 1]);
        }
        m_Inven.ParseByteStream(ref buffer, ref iLength);

        m_ItemBase = (ItemUse)Singleton<ItemManager>.Instance.GetItem(m_Inven.itemId);
        m_iItemID = m_Inven.itemId;
        m_shInvenIndex = m_Inven.inventoryIndex;
    }
}

public class InvenFashionItem : InvenItemBase
{
    public ushort m_SetID;
    // The fashion item of the id (null when the item data has none).
    public ItemFashion m_ItemBase;

    /// <summary>
    /// A fashion set has no network record: it passes inventory index 0 and the set id as the item
    /// id, and logs nothing when the lookup fails.
    /// </summary>
    public InvenFashionItem(ushort setId) : base(0, setId)
    {
        m_ItemType = NetMessage.eITEM_TYPE.FASHION;
        m_SetID = setId;
        m_ItemBase = Singleton<ItemManager>.Instance.GetItem(setId) as ItemFashion;
    }
}

public class InvenEtcItem : InvenItemBase
{
   public NetMessage.ETCITEM m_Inven;
   public ItemETC m_ItemBase;

    public InvenEtcItem(NetMessage.ETCITEM kInven): base(kInven.inventoryIndex, kInven.itemId)
    {
        m_Inven = kInven;
        m_ItemBase = Singleton<ItemManager>.Instance.GetItem(kInven.itemId) as ItemETC;
        m_ItemType = NetMessage.eITEM_TYPE.ETC;
        if (m_ItemBase == null)
        {
            Singleton<LogManager>.Instance.LogError("Invlaid ItemETC[ID:" + kInven.itemId + "]");
        }
    }

    /// <summary>
    /// Unlike the other Save methods this one writes no leading count, and it stores the definition
    /// id in a separate ItemBase attribute.
    /// </summary>
    public void Save(System.Xml.XmlElement kElement)
    {
        byte[] buffer;
        int iLength;
        int i;
        string sInven;

        buffer = new byte[10240];
        iLength = 0;
        m_Inven.MakeByteStream(ref buffer, ref iLength);
        sInven = string.Empty;
        for (i = 0; i < iLength; i++)
        {
            sInven += buffer[i].ToString() + " ";
        }
        kElement.SetAttribute("InvenItem", sInven);
        kElement.SetAttribute("ItemBase", m_ItemBase.m_iID.ToString());
    }

    public void Load(System.Xml.XmlNode kElement)
    {
        string[] tokens;
        byte[] buffer;
        int i;

        tokens = kElement.Attributes["InvenItem"].Value.Split(' ');
        // Without a count prefix, the trailing empty token is dropped by taking one fewer than the
        // token count: "5 0 7 " splits into four tokens, giving a 3-byte buffer 5,0,7.
        buffer = new byte[tokens.GetLength(0) - 1];
        for ( i = 0; i < tokens.GetLength(0) - 1; i++)
        {
            buffer[i] = System.Convert.ToByte(tokens[i]);
        }
        int iLength = 0;
        m_Inven.ParseByteStream(ref buffer, ref iLength);

        // Only the definition is refreshed here from the parsed record's item id.
        m_ItemBase = (ItemETC)Singleton<ItemManager>.Instance.GetItem(m_Inven.itemId);
    }
}
