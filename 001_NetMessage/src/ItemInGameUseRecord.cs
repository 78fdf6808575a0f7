using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using NetMessage;

/// <summary>
/// The items used in the round (the two in-round item slots, the mulligan, the shot guide and
/// the items of unlimited use), counted so that the result tells the server what was spent.
/// </summary>
public class ItemInGameUseRecord
{
    // 슬롯에 선택한 아이템 (0 = 없음)
    public int SelectItem = 0;
    public int SelectItemNew = 0;
    public bool OpenPop = false;
    public bool continued = false;

    public MuligunItemUseInfo MuligunItemUse = new MuligunItemUseInfo();
    public ShotGuideItemUseInfo ShotGuideItemUse = new ShotGuideItemUseInfo();

    // itemId -> 이번 라운드에 사용한 수
    protected Dictionary<int, int> m_dicUseItem = new Dictionary<int, int>();
    // 무제한 아이템: key -> 이번 라운드에 남은 수
    protected Dictionary<int, int> m_dicInfiItem = new Dictionary<int, int>();

    public void ClearHistory()
    {
        SelectItem = 0;
        SelectItemNew = 0;
        OpenPop = false;
        continued = false;
        m_dicUseItem.Clear();
        m_dicInfiItem.Clear();
        MuligunItemUse = new MuligunItemUseInfo();
        ShotGuideItemUse = new ShotGuideItemUseInfo();
    }

    protected void AddUse(int itemId, int count)
    {
        if (itemId == 0)
            return;
        int used;
        m_dicUseItem.TryGetValue(itemId, out used);
        m_dicUseItem[itemId] = used + count;
    }

    public int GetUseItemReduceCountSingle(int itemId)
    {
        int used;
        m_dicUseItem.TryGetValue(itemId, out used);
        return used;
    }

    /// <summary>
    /// The item of the slot is used on the shot: counted when bCount (an item of unlimited use spends
    /// one of its uses instead); the slot keeps it until the shot is over (CPlayer empties it).
    /// </summary>
    public void UseSelectedItem(bool bCount, ItemUse.INGAME_USE_ITEM_SLOT slot)
    {
        int itemId = (slot == ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_FIRST) ? SelectItem : SelectItemNew;
        if (itemId == 0)
            return;

        if (bCount)
        {
            if (IsAvailableInfiItem(itemId))
                m_dicInfiItem[itemId]--;
            else
                AddUse(itemId, 1);
        }
    }

    public void UseMuligunItem()
    {
        AddUse(MuligunItemUse.ItemID, 1);
        MuligunItemUse.Cnt++;
        MuligunItemUse.IsUsed = true;
        MuligunItemUse.CheckAvailableMuligun();
    }

    /// <summary>
    /// An item chosen for a gauge it does not fit (a putting item off the green, ...) is put
    /// back.
    /// </summary>
    public void CheckCurrentItemOnGaugeType(gs.GAUGEFACTORTYPE eType)
    {
        if (SelectItem != 0 && !FitsGauge(SelectItem, eType))
            SelectItem = 0;
        if (SelectItemNew != 0 && !FitsGauge(SelectItemNew, eType))
            SelectItemNew = 0;
    }

    protected bool FitsGauge(int itemId, gs.GAUGEFACTORTYPE eType)
    {
        ItemUse item = Singleton<ItemManager>.Instance.GetItem(itemId) as ItemUse;
        return item != null;
    }

    #region Items of unlimited use
    public void ReSetDicInfiItem()
    {
        m_dicInfiItem.Clear();
    }

    public void SetInfiItem(int key, int count)
    {
        m_dicInfiItem[key] = count;
    }

    public bool IsAvailableInfiItem(int key)
    {
        return GetRemainingInfiItem(key) > 0;
    }

    public int GetRemainingInfiItem(int key)
    {
        int remain;
        m_dicInfiItem.TryGetValue(key, out remain);
        return remain;
    }
    #endregion

    /// <summary>
    /// The items spent in the round as the result packet carries them: 12 entries, an item id of
    /// 0 marking an empty one.
    /// </summary>
    public EXPENDROUNDUSEITEM[] MakeHoleResult()
    {
        EXPENDROUNDUSEITEM[] result = new EXPENDROUNDUSEITEM[12];
        for (int i = 0; i < result.Length; i++)
            result[i] = new EXPENDROUNDUSEITEM();

        int n = 0;
        foreach (KeyValuePair<int, int> kv in m_dicUseItem)
        {
            if (n >= result.Length)
                break;
            InvenUseItem inven = Singleton<InvenManager>.Instance.GetUseItemByItemID(kv.Key);
            result[n].itemId = (ushort)kv.Key;
            result[n].inventoryIndex = (inven == null) ? (sbyte)-1 : inven.m_Inven.inventoryIndex;
            result[n].itemcount = (ushort)kv.Value;
            n++;
        }
        return result;
    }

    public void Save(XmlElement kElement)
    {
        XmlElement e = kElement.OwnerDocument.CreateElement("useItem");
        kElement.AppendChild(e);
        foreach (KeyValuePair<int, int> kv in m_dicUseItem)
        {
            XmlElement item = kElement.OwnerDocument.CreateElement("item");
            item.SetAttribute("id", kv.Key.ToString());
            item.SetAttribute("count", kv.Value.ToString());
            e.AppendChild(item);
        }
        e.SetAttribute("muligun", MuligunItemUse.Cnt.ToString());
    }
}
