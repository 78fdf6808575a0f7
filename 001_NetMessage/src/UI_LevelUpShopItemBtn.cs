/*
 * Draws one goods slot of the level-up shop and opens a detail popup when tapped. The constructor
 * looks up the item image once through ItemManager. Draw paints the slot background, then picks a
 * routine by item type that places the image, the shortened name, the grade, abilities for clubs
 * and bags, and a quantity badge. Every routine measures from an anchor 70 scaled units below the
 * slot center.
 */
using UnityEngine;

public class UI_LevelUpShopItemBtn : Gui2ImgBtn 
{
	/// <summary>
	/// May be null; the slot then draws only its background.
	/// </summary>
	private GoodsBase mGoods = null;
	private TexInfo mGoodsImage = null;

	public UI_LevelUpShopItemBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GoodsBase goods) 
		: base(parent, "levelupshop_itembg", "levelupshop_itembg", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.LOBBY, 1f)
	{
		mGoods = goods;
		if (mGoods != null)
		{
			// The GetItem result is used directly, so the item ID must exist in ItemManager.
			mGoodsImage = TaiManager.Instance.GetInfo(Singleton<ItemManager>.Instance.GetItem(mGoods.m_iItemID).m_strImageFile);
		}
		else
		{
			// With null goods, mGoodsImage stays null and Draw skips the item part.
			Singleton<LogManager>.Instance.LogError("Good is null. Check Goods Script");
		}
	}

	public override void Draw (Material mat)
	{
		base.Draw (mat);
		if (mGoods != null)
		{
			// Anchor example: with SCALE 1 and a slot center y of 200, y is 270, so the image
			// lands at 157 and the name at 208.
			DrawItemCategory(mGoods.m_Item.m_eItemType, mRect.center.x, mRect.center.y + 70f * SCALE, mGoods, mGoodsImage);
		}
	}

	/// <summary>
	/// 상품 DrawItem
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	private void DrawItemCategory(gs.ITEM_TYPE type, float x, float y, GoodsBase goods, TexInfo info)
	{
		// USE and CONSUM share one layout; types outside these five get nothing drawn beyond the
		// background.
		switch (goods.m_Item.m_eItemType)
		{
		case gs.ITEM_TYPE.CLUB:
			DrawClubItem(x, y, info, goods);
			break;
		case gs.ITEM_TYPE.FASHION:
			DrawFashionItem(x, y, info, goods);
			break;
		case gs.ITEM_TYPE.USE:
			DrawUseItem(x, y, info, goods);
			break;
		case gs.ITEM_TYPE.BAG:
			DrawBagItem(x, y, info, goods);
			break;
		case gs.ITEM_TYPE.CONSUM:
			DrawUseItem(x, y, info, goods);
			break;
		}
	}

	private void DrawUseItem(float x, float y, TexInfo info, GoodsBase goods)
	{
		TextureMgr.Instance.DrawInfo(info, new Vector2(x - 30f * SCALE, y - 113f * SCALE), new Vector2(0.75f, 0.75f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

		// The localized name is cut to fit the slot width times the texture scale before it is
		// drawn.
		string name = CUtil.Instance.StringReduece("font20", Singleton<LocalizedMgr>.Instance.GetLocalText(goods.m_Item.m_strName, false), mRect.width * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f);
		TextureMgr.Instance.DrawFont("font20", x - 75f * SCALE, y - 62f * SCALE, name, Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f, true);
		TextureMgr.Instance.DrawItemGrade(x - 75f * SCALE , y - 48f * SCALE, goods.m_Item.m_eItemGrade);

		// The quantity badge appears only when more than one unit is sold, so a single unit shows
		// no count.
		if (goods.m_iBuyValue > 1)
		{
			TextureMgr.Instance.DrawFont("font20OutLine", x + 30f * SCALE, y - 100f * SCALE, "x" + goods.m_iBuyValue.ToString(), new Color(0, 1, 1), TextureMgr.AlignOPT.CENTER_MID, 2, 1f, true, -1, true);
		}
	}

	/// <summary>
	/// Same layout as the use-item routine, plus an ability row 15 scaled units above the anchor.
	/// </summary>
	private void DrawClubItem(float x, float y, TexInfo info, GoodsBase goods)
	{
		TextureMgr.Instance.DrawInfo(info, new Vector2(x - 30f * SCALE, y - 113f * SCALE), new Vector2(0.75f, 0.75f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

		string name = CUtil.Instance.StringReduece("font20", Singleton<LocalizedMgr>.Instance.GetLocalText(goods.m_Item.m_strName, false), mRect.width * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f);
		TextureMgr.Instance.DrawFont("font20", x - 75f * SCALE, y - 62f * SCALE, name, Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f, true);
		TextureMgr.Instance.DrawItemGrade(x - 75f * SCALE , y - 48f * SCALE, goods.m_Item.m_eItemGrade);

		TextureMgr.Instance.DrawAbility(x - 75f * SCALE, y - 15f * SCALE, goods.m_Item.m_iABT_Value, Color.black, 0f, true, 0.7f, 1f);
		if (goods.m_iBuyValue > 1)
		{
			TextureMgr.Instance.DrawFont("font20OutLine", x + 30f * SCALE, y - 100f * SCALE, "x" + goods.m_iBuyValue.ToString(), new Color(0, 1, 1), TextureMgr.AlignOPT.CENTER_MID, 2, 1f, true, -1, true);
		}
	}

	/// <summary>
	/// Identical to the club layout, including the ability row.
	/// </summary>
	private void DrawBagItem(float x, float y, TexInfo info, GoodsBase goods)
	{
		TextureMgr.Instance.DrawInfo(info, new Vector2(x - 30f * SCALE, y - 113f * SCALE), new Vector2(0.75f, 0.75f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

		string name = CUtil.Instance.StringReduece("font20", Singleton<LocalizedMgr>.Instance.GetLocalText(goods.m_Item.m_strName, false), mRect.width * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f);
		TextureMgr.Instance.DrawFont("font20", x - 75f * SCALE, y - 62f * SCALE, name, Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f, true);
		TextureMgr.Instance.DrawItemGrade(x - 75f * SCALE , y - 48f * SCALE, goods.m_Item.m_eItemGrade);

		TextureMgr.Instance.DrawAbility(x - 75f * SCALE ,y - 15f * SCALE, goods.m_Item.m_iABT_Value, Color.black, 0f, true, 0.7f, 1f);
		if (goods.m_iBuyValue > 1)
		{
			TextureMgr.Instance.DrawFont("font20OutLine", x + 30f * SCALE, y - 100f * SCALE, "x" + goods.m_iBuyValue.ToString(), new Color(0, 1, 1), TextureMgr.AlignOPT.CENTER_MID, 2, 1f, true, -1, true);
		}
	}

	/// <summary>
	/// Same as the use-item layout; fashion items show no ability row.
	/// </summary>
	private void DrawFashionItem(float x, float y, TexInfo info, GoodsBase goods)
	{
		TextureMgr.Instance.DrawInfo(info, new Vector2(x - 30f * SCALE, y - 113f * SCALE), new Vector2(0.75f, 0.75f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

		string name = CUtil.Instance.StringReduece("font20", Singleton<LocalizedMgr>.Instance.GetLocalText(goods.m_Item.m_strName, false), mRect.width * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f);
		TextureMgr.Instance.DrawFont("font20", x - 75f * SCALE, y - 62f * SCALE, name, Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f, true);
		TextureMgr.Instance.DrawItemGrade(x - 75f * SCALE , y - 48f * SCALE, goods.m_Item.m_eItemGrade);

		if (goods.m_iBuyValue > 1)
		{
			TextureMgr.Instance.DrawFont("font20OutLine", x + 30f * SCALE, y - 100f * SCALE, "x" + goods.m_iBuyValue.ToString(), new Color(0, 1, 1), TextureMgr.AlignOPT.CENTER_MID, 2, 1f, true, -1, true);
		}
	}

	/// <summary>
	/// Opens the detail popup on the canvas for this goods; mGoods must be non-null here because
	/// the popup reads its item ID at once.
	/// </summary>
	public override void ClickAction ()
	{
		new UI_LevelUpShopItemInfo(GuiManager.Instance.Canvas, mGoods);
	}

}
