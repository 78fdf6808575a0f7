/*
 * Shows the items of a multiple draw as a centred grid over a dimmed screen and a popup
 * background. The constructor copies the answer's items into a list and adds a close button as a
 * child. Draw works out each item's place from its index every frame. It turns each CHANCEITEM
 * into an ItemBase through ChanceShopDataManager and draws the icon, grade and localized name,
 * then lets the base draw the children.
 */
using UnityEngine;

/// <summary>
/// The result of a multiple lucky box draw: the items won (the answer's draws and bonus draws), side by
/// side, each with its name and grade, and a close button.
/// </summary>
public class UI_Chance2MultiResult : UI_Chance2Result
{
    private System.Collections.Generic.List<NetMessage.CHANCEITEM> m_Items = new System.Collections.Generic.List<NetMessage.CHANCEITEM>();
    private TexInfo m_BG;

    public UI_Chance2MultiResult(NetMessage.CHANCEITEM[] chanceDropInfo)
    {
        m_BG = TaiManager.Instance.GetInfo("ios_img_popup_02");
        m_Items.AddRange(chanceDropInfo);
        new UI_Chance2ResultClose(this, TextureMgr.AlignOPT.CENTER_MID, 150f, -235f);
    }

    public override void Draw(Material mat)
    {
        // Drawn first, so the background, items and close button all lie over a 70% black veil.
        TextureMgr.Instance.DrawSolidRect(new Rect(0, 0, Screen.width, Screen.height), new Color(0, 0, 0, 0.7f));
        if (m_BG != null)
        {
            TextureMgr.Instance.DrawInfo(m_BG, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        }
        // Five items to a row, 150 units apart, centred.
        for (int i = 0; i < m_Items.Count; i++)
        {
            // Example with 7 items: row 0 holds 5, at offsets (col - 2) * 150, from -300 to 300.
            // Row 1 holds 2, at (col - 0.5) * 150, giving -75 and 75. Rows sit at -90 and +60 from
            // the centre.
            int col = i % 5;
            int row = i / 5;
            int inRow = Mathf.Min(5, m_Items.Count - row * 5);
            float x = mRect.center.x + (col - (inRow - 1) / 2f) * 150f * SCALE;
            float y = mRect.center.y + (row * 150f - 90f) * SCALE;
            ItemBase item = Singleton<ChanceShopDataManager>.Instance.CHANCEITEMtoItemBase(m_Items[i]);
            // An item with no ItemBase is skipped, but its grid place stays empty, so the others
            // don't shift.
            if (item == null)
            {
                continue;
            }
            TexInfo icon = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(item.m_iID));
            if (icon != null)
            {
                TextureMgr.Instance.DrawInfo(icon, x, y, TextureMgr.AlignOPT.CENTER_MID);
            }
            TextureMgr.Instance.DrawItemGrade(x - 40f * SCALE, y + 40f * SCALE, (NetMessage.eITEM_RANK)m_Items[i].itemRank, new Vector2(0.6f, 0.6f));
            TextureMgr.Instance.DrawFont("font20", x, y + 60f * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);
        }
        // The base comes last, so the close button draws above the items.
        base.Draw(mat);
    }
}
