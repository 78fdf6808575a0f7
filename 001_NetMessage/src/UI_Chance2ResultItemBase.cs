/*
 * Draws a won item over a one-shot animation. The constructor looks up the icon and localized name
 * once from the given ItemBase. Draw lets the animation draw first, then puts the item on top at
 * the animation's position. DrawItem is protected so it can place the same drawing elsewhere. With
 * a null ItemBase the icon and name stay empty, but the grade, enchant and count still come from
 * the drop item.
 */
using UnityEngine;

/// <summary>
/// The won item over the result's looping opening animation: its icon, grade, enchant level and
/// name at the animation's centre.
/// </summary>
public class UI_Chance2ResultItemBase : GuiOneShotAni
{
    protected NetMessage.CHANCEITEM m_DropItem;
    protected ItemBase m_ItemInfo;
    protected TexInfo m_ItemIcon;
    protected string m_strName = string.Empty;

    public UI_Chance2ResultItemBase(GuiControl parent, NetMessage.CHANCEITEM dropItem, ItemBase itemInfo, string aniName, Vector2 aniPos)
        : base(parent, aniName, aniPos, null, true, 0, false)
    {
        m_DropItem = dropItem;
        m_ItemInfo = itemInfo;
        if (m_ItemInfo != null)
        {
            m_ItemIcon = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(m_ItemInfo.m_iID));
            m_strName = Singleton<LocalizedMgr>.Instance.GetLocalText(m_ItemInfo.m_strName);
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        DrawItem(mAniPos.x, mAniPos.y);
    }

    protected void DrawItem(float x, float y)
    {
        if (m_ItemIcon != null)
        {
            TextureMgr.Instance.DrawInfo(m_ItemIcon, x, y, TextureMgr.AlignOPT.CENTER_MID);
        }
        TextureMgr.Instance.DrawItemGrade(x - 50f * SCALE, y + 45f * SCALE, (NetMessage.eITEM_RANK)m_DropItem.itemRank, new Vector2(0.8f, 0.8f));
        // Only a positive enchant rank is shown; rank 3 draws "+3" at the icon's upper left.
        if (m_DropItem.enchantInfo.enchantRank > 0)
        {
            TextureMgr.Instance.DrawFont("font20OutLine", x - 50f * SCALE, y - 50f * SCALE, "+" + m_DropItem.enchantInfo.enchantRank, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        string name = m_strName;
        // A count of 1 shows the bare name; 5 shows "Name x5".
        if (m_DropItem.itemCount > 1)
        {
            name += " x" + m_DropItem.itemCount;
        }
        TextureMgr.Instance.DrawFont("font30", x, y + 80f * SCALE, name, Color.white, TextureMgr.AlignOPT.CENTER_TOP);
    }
}
