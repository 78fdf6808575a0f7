/*
 * Answers buff questions for the local player by finding an etc item in the inventory's
 * EtcItemUseful map by its etc item type, then reading one effect from that item. Every lookup
 * falls back to 0, false or null when the entry or effect is missing. It also owns two description
 * popups, the buff description and the list description, and keeps them apart: opening either one
 * first closes the other. Level checks compare item effects with the player level held by
 * RoomManager, and HasNoHeartBuff lets a qualifying VIP effect decide before any item is
 * consulted.
 */
using System.Collections.Generic;
using UnityEngine;

public class EtcBuffMgr : Singleton<EtcBuffMgr>
{
    /// <summary>
    /// Item id of the buff whose description is open. CloseEtcBuffDesc resets it to 0, and
    /// OpenEtcBuffDesc treats a match with the clicked item as a request to close.
    /// </summary>
    protected int _nOpenEtcItemId;

    public int OpenEtcItemId
    {
        get { return _nOpenEtcItemId; }
        set { _nOpenEtcItemId = value; }
    }

    /// <summary>
    /// Returns the percent of the USE_ETCITEM_GET_PICS effect on the PRECIOUS item, narrowed to
    /// short, or 0 when that item or effect is absent.
    /// </summary>
    public short GetPICS()
    {
        if (Singleton<InvenManager>.Instance.EtcItemUseful.ContainsKey(NetMessage.eETCITEM_TYPE.PRECIOUS))
        {
            InvenEtcItem invenEtcItem = Singleton<InvenManager>.Instance.EtcItemUseful[NetMessage.eETCITEM_TYPE.PRECIOUS];
            if (invenEtcItem != null)
            {
                ItemETC item = invenEtcItem.m_ItemBase;

                ItemEffect ie = item.GetItemEffect(NetMessage.eITEM_EFFECT_TYPE.USE_ETCITEM_GET_PICS);
                if (ie != null)
                    return (short)ie.m_nPercent;
            }
        }

        return 0;
    }

    /// <summary>
    /// Same lookup as GetPICS, but for the BONUS_HEART item and the HEART_BONUS effect, and
    /// returned as a full int.
    /// </summary>
    public int GetHeartBonus()
    {
        if (Singleton<InvenManager>.Instance.EtcItemUseful.ContainsKey(NetMessage.eETCITEM_TYPE.BONUS_HEART))
        {
            InvenEtcItem invenEtcItem = Singleton<InvenManager>.Instance.EtcItemUseful[NetMessage.eETCITEM_TYPE.BONUS_HEART];
            if (invenEtcItem != null)
            {
                ItemETC item = invenEtcItem.m_ItemBase;

                ItemEffect ie = item.GetItemEffect(NetMessage.eITEM_EFFECT_TYPE.HEART_BONUS);
                if (ie != null)
                    return ie.m_nPercent;
            }
        }

        return 0;
    }

    public bool HasNoHeartBuff()
    {
        // (2015.01.26) - 하트 소모량 무료 처리 개선.
        // VIP 일 경우에는 VIP체크
        VIPEffectData viepData = Singleton<VIPManager>.Instance.GetVIPEffect(true);
        // A VIP effect with NoHeart set and a passing level check returns true without looking at
        // inventory items.
        if( viepData != null )
        {
             if (viepData.NoHeart == true && viepData.CheckMyLv() == true)
            {
                return true;
            }
        }
        bool bCheckedLevel = false;
        if (Singleton<InvenManager>.Instance.EtcItemUseful.ContainsKey(NetMessage.eETCITEM_TYPE.NOHEART))
        {
            InvenEtcItem invenEtcItem = Singleton<InvenManager>.Instance.EtcItemUseful[NetMessage.eETCITEM_TYPE.NOHEART];
            // Unlike the other lookups, the item definition is fetched from ItemManager by id
            // rather than taken from m_ItemBase.
            ItemETC item = Singleton<ItemManager>.Instance.GetItem(invenEtcItem.m_iItemID) as ItemETC;
            if (item != null)
            {
                // The buff applies only if both bounds pass. A missing bound counts as
                // passing, so an item with only a minimum level is checked against that
                // minimum alone.
                bCheckedLevel = IsCheckedLevel(item) && IsCheckedMinLevel(item);
            }
        }

        return bCheckedLevel;
    }
    
    /// <summary>
    /// Reads from the global item effect table rather than the inventory, so the result does not
    /// depend on owning an item. Only the first listed effect is returned.
    /// </summary>
    public ItemEffect GetMuligunEffect()
    {
        List<ItemEffect> itemEffect = Singleton<ItemEffectScript>.Instance.GetItemEffectData(NetMessage.eITEM_EFFECT_TYPE.USE_ETCITEM_GET_FIX_PROB);
        if (itemEffect != null && itemEffect.Count > 0)
        { 
            ItemEffect te = itemEffect[0];
            if (te != null)
            {
                return te;
            }
        }
        return null;
    }

    /// <summary>
    /// The EQUIP_CHECK_ITEM effect carries two values: m_nPercent, returned here, and m_nEffect,
    /// which GetInfiItemEffect returns and GetInfiItemIndex matches against item ids.
    /// </summary>
    public int GetInfiItemCount(NetMessage.eETCITEM_TYPE infiType)
    {
        if (Singleton<InvenManager>.Instance.EtcItemUseful.ContainsKey(infiType))
        {
            InvenEtcItem invenEtcItem = Singleton<InvenManager>.Instance.EtcItemUseful[infiType];
            if (invenEtcItem != null)
            {
                ItemETC item = invenEtcItem.m_ItemBase;
                
                ItemEffect ie = item.GetItemEffect(NetMessage.eITEM_EFFECT_TYPE.EQUIP_CHECK_ITEM);
                if (ie != null)
                    return ie.m_nPercent;
            }
        }

        return 0;
    }

    /// <summary>
    /// Scans the owned etc items and returns the inventory index of the first one whose
    /// EQUIP_CHECK_ITEM effect targets itemID, or 0 when none does.
    /// </summary>
    public short GetInfiItemIndex(int itemID)
    {
        foreach (KeyValuePair<NetMessage.eETCITEM_TYPE, InvenEtcItem> keyValue in Singleton<InvenManager>.Instance.EtcItemUseful)
        {
            InvenEtcItem invenEtcItem = keyValue.Value;
            ItemETC item = invenEtcItem.m_ItemBase;

            ItemEffect ie = item.GetItemEffect(NetMessage.eITEM_EFFECT_TYPE.EQUIP_CHECK_ITEM);
            if (ie != null && ie.m_nEffect == itemID)
                return invenEtcItem.m_shInvenIndex;
        }

        return 0;
    }

    public int GetInfiItemEffect(NetMessage.eETCITEM_TYPE infiType)
    {
        if (Singleton<InvenManager>.Instance.EtcItemUseful.ContainsKey(infiType))
        {
            InvenEtcItem invenEtcItem = Singleton<InvenManager>.Instance.EtcItemUseful[infiType];
            if (invenEtcItem != null)
            {
                ItemETC item = invenEtcItem.m_ItemBase;

                ItemEffect ie = item.GetItemEffect(NetMessage.eITEM_EFFECT_TYPE.EQUIP_CHECK_ITEM);
                if (ie != null)
                    return ie.m_nEffect;
            }
        }

        return 0;
    }

    /// <summary>
    /// Closes the list popup first. If the clicked item id equals OpenEtcItemId, the open buff
    /// popup is closed and nothing new opens; otherwise any old popup is replaced by a new one.
    /// </summary>
    public void OpenEtcBuffDesc(InvenEtcItem invenItem, Vector2 pos)
    {
        CloseInfiItemDesc();

        if (invenItem.m_iItemID == OpenEtcItemId)
        {
            CloseEtcBuffDesc();
            return;
        }

        CloseEtcBuffDesc();

        // The popup is placed in unscaled units, 76 to the right of the touch point: pos (300,
        // 200) at scale 2 gives (226, 100).
        float scale = TextureMgr.Instance.SCALE;
        // Platinum membership items get a different background texture, with the same position and
        // alignment.
        if (Singleton<VIPManager>.Instance.GetPresentTypewithMembershipID(invenItem.m_iItemID) == gs.MEMBERSHIPTYPE.PLATINUM)
        {
            // (2015.6.11 - 수정) - 상하가 바뀌어서 방향변경
            _mDescControl = new UI_EtcBuffDesc(GuiManager.Instance.Canvas, invenItem, "vippopup3_iosimgbuffbg", TextureMgr.AlignOPT.LEFT_TOP, pos.x / scale + 76.0f, pos.y / scale);
        }
        else
        {
            _mDescControl = new UI_EtcBuffDesc(GuiManager.Instance.Canvas, invenItem, "ios_img_buffbg", TextureMgr.AlignOPT.LEFT_TOP, pos.x / scale + 76.0f, pos.y / scale);
        }
    }

    /// <summary>
    /// Acts as a toggle: if the list popup is already open, this call only closes it.
    /// </summary>
    public void OpenInfiItemDesc(List<InvenEtcItem> listInvenItem, Vector2 pos)
    {
        CloseEtcBuffDesc();
        if (_mInfiItemDescControl != null)
        {
            CloseInfiItemDesc();
            return;
        }

        CloseInfiItemDesc();

        float scale = TextureMgr.Instance.SCALE;

        _mInfiItemDescControl = new UI_InfiItemDesc(GuiManager.Instance.Canvas, listInvenItem, "ios_img_buffbg", TextureMgr.AlignOPT.LEFT_TOP,  pos.x / scale + 76.0f, pos.y / scale);
    }

    /// <summary>
    /// Maximum level bound, inclusive: an effect value of 30 passes at level 30 and fails at level
    /// 31. Without a PLAYER_LEVEL effect there is no bound.
    /// </summary>
    public bool IsCheckedLevel(ItemETC item)
    {
        ItemEffect ieLevel = item.GetItemEffect(NetMessage.eITEM_EFFECT_TYPE.PLAYER_LEVEL);
        if (ieLevel == null)
            return true;

        if (ieLevel.m_nEffect < Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level)
            return false;

        return true;
    }

    /// <summary>
    /// Minimum level bound, inclusive: an effect value of 10 fails at level 9 and passes at level
    /// 10.
    /// </summary>
    public bool IsCheckedMinLevel(ItemETC item)
    {
        ItemEffect ieLevel = item.GetItemEffect(NetMessage.eITEM_EFFECT_TYPE.PLAYER_MIN_LEVEL);
        if (ieLevel == null)
            return true;

        if (ieLevel.m_nEffect > Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level)
            return false;

        return true;
    }

    /// <summary>
    /// Destroys the popup, drops the reference so a later open builds a new one, and clears
    /// OpenEtcItemId. Does nothing when no popup is open.
    /// </summary>
    public void CloseEtcBuffDesc()
    {
        if (_mDescControl != null)
        {
            _mDescControl.DestroyCtrl(false);
            _mDescControl = null;
            OpenEtcItemId = 0;
        }
    }

    public void CloseInfiItemDesc()
    {
        if (_mInfiItemDescControl != null)
        {
            _mInfiItemDescControl.DestroyCtrl(false);
            _mInfiItemDescControl = null;
        }
    }

    /// <summary>
    /// One slot per popup kind; null means that popup is closed.
    /// </summary>
    UI_EtcBuffDesc _mDescControl;
    UI_InfiItemDesc _mInfiItemDescControl;
}
