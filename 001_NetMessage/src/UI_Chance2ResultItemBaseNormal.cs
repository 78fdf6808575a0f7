/*
 * A 200 by 200 design-unit box placed in its parent by alignment and margins. The constructor
 * converts the drop item through ChanceShopDataManager to fetch the icon and localized name once.
 * Draw puts the icon at the box centre, the grade at its lower left and the name, with " xN" above
 * one, just under the box, then draws the children.
 */
using UnityEngine;

/// <summary>
/// The won item of a low rank (no opening animation): its icon, grade and name at the control's
/// place.
/// </summary>
public class UI_Chance2ResultItemBaseNormal : GuiControl
{
    private NetMessage.CHANCEITEM m_DropItem;
    private TexInfo m_ItemIcon;
    private string m_strName = string.Empty;

    public UI_Chance2ResultItemBaseNormal(GuiControl parent, NetMessage.CHANCEITEM dropItem, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, 200f, 200f));
        m_DropItem = dropItem;
        ItemBase item = Singleton<ChanceShopDataManager>.Instance.CHANCEITEMtoItemBase(dropItem);
        if (item != null)
        {
            m_ItemIcon = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(item.m_iID));
            m_strName = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName);
        }
    }

    public override void Draw(Material mat)
    {
        if (m_ItemIcon != null)
        {
            TextureMgr.Instance.DrawInfo(m_ItemIcon, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        }
        // The grade sits 40 scaled units above the box's bottom edge, so it does not overlap the
        // name drawn from yMax down.
        TextureMgr.Instance.DrawItemGrade(mRect.x, mRect.yMax - 40f * SCALE, (NetMessage.eITEM_RANK)m_DropItem.itemRank, new Vector2(0.8f, 0.8f));
        string name = m_strName;
        if (m_DropItem.itemCount > 1)
        {
            name += " x" + m_DropItem.itemCount;
        }
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.yMax, name, Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        base.Draw(mat);
    }
}
