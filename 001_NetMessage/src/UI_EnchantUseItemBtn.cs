/*
 * A button that shows one enchant helper item with its count. Its selected state mirrors whether
 * the item's ID is a key in EnchantManager.UseItem. SetItem adds needed items, and optional ones
 * newly bound with a positive count, to that dictionary, and removes the entry again when the
 * count is zero or less. ClickAction lets only optional items with a positive count be toggled
 * through AddOrRemoveUseItem.
 */
using NetMessage;
using UnityEngine;

public class UI_EnchantUseItemBtn : Gui2ImgBtn 
{
	private TexInfo m_TexItem;

	/// <summary>
	/// Count captured in SetItem; Refresh and ClickAction use this copy rather than re-reading the
	/// item.
	/// </summary>
	private int m_nCount = 0;
	private Color m_Color;
	private EnchantUseItem.EnchantShowItem m_Item;

	//string
	private string m_strCount = string.Empty;

	public UI_EnchantUseItemBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, EnchantUseItem.EnchantShowItem item)
		: base(parent, "ios_enchant_item_bg", "ios_enchant_item_bg_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.LOW_GS_UI_EnchantAttributeUP, 1f)
	{
		SetItem(item);
	}

	public void SetItem(EnchantUseItem.EnchantShowItem item)
	{
		// Needed items are registered whatever their count, for example a needed item with count 0
		// is added here and then removed below, leaving the button unselected.
		if (item.NeedItem && Singleton<EnchantManager>.Instance.UseItem.ContainsKey(item.ItemID) == false)
		{
			Singleton<EnchantManager>.Instance.UseItem.Add(item.ItemID, item);
		}
		else
		{
            // An optional item is registered only when the button is newly bound or switches to a
            // different ID, so rebinding the same ID keeps the player's earlier choice.
            if (m_Item == null || (m_Item != null && m_Item.ItemID != item.ItemID))
            {
                if (item.Count > 0 || item.NeedItem)
                {
                    if (Singleton<EnchantManager>.Instance.UseItem.ContainsKey(item.ItemID) == false)
                    {
                        Singleton<EnchantManager>.Instance.UseItem.Add(item.ItemID, item);
                    }
                }
            }
		}
		m_Item = item;
		m_TexItem = TaiManager.Instance.GetItemTexInfo(m_Item.ItemID);
        m_nCount = m_Item.Count;
		
        if (m_Item.Count > 0)
            m_Color = new Color(0f, 1f, 1f, 1f);
        else
            m_Color = new Color(1f, 0f, 0f, 1f);

        m_strCount = string.Format("+{0}", m_nCount);

		if(Singleton<EnchantManager>.Instance.UseItem.ContainsKey(m_Item.ItemID))
		{
			if(m_Item.Count <= 0)
			{
				 Singleton<EnchantManager>.Instance.UseItem.Remove(m_Item.ItemID);
			}
		}
		// Selection follows the dictionary after the adds and removals above.
		mClicked = Singleton<EnchantManager>.Instance.UseItem.ContainsKey(m_Item.ItemID);
	}

	public override void Refresh()
	{
		base.Refresh();

		if (m_Item.Count > 0)
			m_Color = new Color(0f, 1f, 1f, 1f);
		else
			m_Color = new Color(1f, 0f, 0f, 1f);

        // Uses m_nCount from the last SetItem, so the text only changes once SetItem runs again.
        m_strCount = string.Format("+{0}", m_nCount);
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		TextureMgr.Instance.DrawInfo(m_TexItem,mRect.center.x,mRect.center.y,new Vector2(0.8f,0.8f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		
		TextureMgr.Instance.DrawFont("font20OutLine", mRect.xMax, mRect.yMax, m_strCount, m_Color, TextureMgr.AlignOPT.RIGHT_BOT, 0, 1f, true);
	}

	public override void ClickAction()
	{
		base.ClickAction();

		// Items with zero or fewer left cannot be selected.
		if(m_nCount <= 0)
			return;

        // Needed items cannot be toggled; the click only resyncs mClicked with the dictionary.
        if (m_Item.NeedItem == false)
        {
            Singleton<EnchantManager>.Instance.AddOrRemoveUseItem(m_Item);
        }
		mClicked =  Singleton<EnchantManager>.Instance.UseItem.ContainsKey(m_Item.ItemID);
	}

}
