/*
 * Orders InvenEtcItem entries by the effects listed in their item base's m_dicEffect, then by item
 * ID. Effects are tested in a fixed rank: EQUIP_LEVELUP, ADD_SKILL_POINT, ADD_SKILL_EXP_PRO,
 * ATTR_LIMIT. At the first effect that exactly one of the two items has, that item sorts first.
 * When all four tests tie, the higher m_iItemID comes first, and equal IDs give 0.
 */
using System.Collections;
using System.Collections.Generic;

public class EtcUsefulItemCompare : IComparer<InvenEtcItem> 
{
    public int Compare(InvenEtcItem a, InvenEtcItem b)
    {
        // A negative result puts a before b. If both items have the effect, or both lack it, the
        // comparison falls through to the next test, so only the effect's presence matters, not
        // its value.
        if (a.m_ItemBase.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.ITEMEFFECT_EQUIP_LEVELUP) && !b.m_ItemBase.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.ITEMEFFECT_EQUIP_LEVELUP))
        {
            return -1;
        }
        if (!a.m_ItemBase.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.ITEMEFFECT_EQUIP_LEVELUP) && b.m_ItemBase.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.ITEMEFFECT_EQUIP_LEVELUP))
        {
            return 1;
        }

        if (a.m_ItemBase.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.ITEMEFFECT_ADD_SKILL_POINT) && !b.m_ItemBase.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.ITEMEFFECT_ADD_SKILL_POINT))
        {
            return -1;
        }
        if (!a.m_ItemBase.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.ITEMEFFECT_ADD_SKILL_POINT) && b.m_ItemBase.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.ITEMEFFECT_ADD_SKILL_POINT))
        {
            return 1;
        }

        if (a.m_ItemBase.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.ITEMEFFECT_ADD_SKILL_EXP_PRO) && !b.m_ItemBase.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.ITEMEFFECT_ADD_SKILL_EXP_PRO))
        {
            return -1;
        }
        if (!a.m_ItemBase.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.ITEMEFFECT_ADD_SKILL_EXP_PRO) && b.m_ItemBase.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.ITEMEFFECT_ADD_SKILL_EXP_PRO))
        {
            return 1;
        }

        if (a.m_ItemBase.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.ITEMEFFECT_ATTR_LIMIT) && !b.m_ItemBase.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.ITEMEFFECT_ATTR_LIMIT))
        {
            return -1;
        }
        if (!a.m_ItemBase.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.ITEMEFFECT_ATTR_LIMIT) && b.m_ItemBase.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.ITEMEFFECT_ATTR_LIMIT))
        {
            return 1;
        }

        // Example: with no effect deciding, IDs 7 and 3 give -1, so 7 sorts before 3 and the ID
        // order is descending.
        if (a.m_iItemID > b.m_iItemID)
        {
            return -1;
        }
        else if (a.m_iItemID < b.m_iItemID)
        {
            return 1;
        }

        return 0;
    }
}
