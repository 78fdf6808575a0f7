/*
 * Full-screen item detail popup opened from a level-up shop slot; a tap anywhere closes it. Draw
 * places a balloon background centered and raised 41 scaled units, then the item image and name,
 * then rows chosen by item type. Clubs and bags get their abilities, the maximum enchant
 * abilities, the difference from the equipped item's enchant, and a gold row. Use and consumable
 * items get either a fashion set bonus, found through the goods package, or the item description.
 */
using System.Collections.Generic;
using UnityEngine;


public class UI_LevelUpShopItemInfo : GuiControl
{
	protected ItemBase mItem;                 // 정보 List 내 mItem Item Class 
	protected GoodsBase mGood;
	/// <summary>
	/// The popup attaches to the canvas rather than to this parent.
	/// </summary>
	private GuiControl mParent;
	
	private TexInfo m_BG = TaiManager.Instance.GetInfo("img_coupon_info_balloon");

	public UI_LevelUpShopItemInfo(GuiControl parent, GoodsBase goods) 
	{
		OriginalInfo orgInfo = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
		
		Init(GuiManager.Instance.Canvas, orgInfo);
		mParent = parent;
		mGood = goods;
		
		// Null when the ID is unknown; Draw then logs an error every frame and draws nothing past
		// the base.
		mItem = Singleton<ItemManager>.Instance.GetItem(goods.m_iItemID);
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		
		if (mItem == null)
		{
			Singleton<LogManager>.Instance.LogError("UI_LevelUpShopItemInfo - mItem is null!!");
			return;
		}
		
		string str;
		
		// Every offset below is an unscaled value times TextureMgr's current scale.
		float SCALE = TextureMgr.Instance.SCALE;
		// Example: a 1280x720 screen, a 600x400 balloon and scale 1 give x 340 and y 160 - 41 =
		// 119.
		Rect BGRect = new Rect((Screen.width - m_BG.Width * SCALE) / 2, (Screen.height - m_BG.Height * SCALE) / 2 - 41 * SCALE, m_BG.Width * SCALE, m_BG.Height * SCALE);
		
		// 보이는거 그림
		float x_Pos = BGRect.x + 35 * SCALE;    // 
		float x_Pos2 = BGRect.x + 552 * SCALE;
		
		TextureMgr.AlignOPT left = TextureMgr.AlignOPT.LEFT_MID;
		TextureMgr.AlignOPT right = TextureMgr.AlignOPT.RIGHT_MID;
		
		string font = "font20";
		Color color = Color.white;
		Color color2 = gs.gsColor.Orange;
		Color bgcol1 = new Color(0, 0, 0, 0.4f);
		// Each row moves ypos down 28 scaled units from a start 124 below the balloon top.
		float yterm = 28f * SCALE;
		
		float ypos = BGRect.y + 124 * SCALE;
		
		float Abilityx = BGRect.x + 378 * SCALE;
		float ChangeBasey = 0 * SCALE;
		float ChangeABTy = 0 * SCALE;
		
		float arrowSizeX = 28 * SCALE;
		float arrowSizeY = 14 * SCALE;
		
		float itemX = BGRect.x + BGRect.width / 2;
		float itemY = BGRect.y + 59 * SCALE;
		
		TextureMgr.Instance.DrawInfo(m_BG, BGRect.x, BGRect.y, new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		
		// The item column sits 133 from the balloon's left edge and replaces the centered x set
		// above.
		itemX = BGRect.x + 133 * SCALE;

		if(mItem.m_eItemType == gs.ITEM_TYPE.CLUB || mItem.m_eItemType == gs.ITEM_TYPE.BAG)
		{
			// Clubs and bags raise the name 20 units to leave room for the ability line drawn 45
			// below it.
			itemY += -20 * SCALE;
		}

		TexInfo info = TaiManager.Instance.GetTexInfo(mItem.m_strImageFile);
		// Bottom-centered, so the image's base sits its own height plus 16 below the balloon top,
		// left of the name column.
		TextureMgr.Instance.DrawInfo(info, itemX - (info.Width / 2 + 5) * SCALE, BGRect.y + (info.Height + 16) * SCALE, new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.CENTER_BOT);

		string itemstr = null;
		// Quantity is added to the name only for packs of more than one, as in "Ball x 3".
		if (mGood.m_iBuyValue > 1)
		{
			itemstr = string.Format("{0} x {1}", Singleton<LocalizedMgr>.Instance.GetLocalText(mItem.m_strName, false), mGood.m_iBuyValue);
		}
		else
		{
			itemstr = Singleton<LocalizedMgr>.Instance.GetLocalText(mItem.m_strName, false);
		}
		TextureMgr.Instance.DrawFont("font20", itemX + 2 * SCALE, itemY, itemstr, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.9f, true);
		
		if (mItem.m_eItemType == gs.ITEM_TYPE.CLUB)
		{
			InvenClubItem equipClub = Singleton<InvenManager>.Instance.GetEquipClub();
			// All-zero by default, so with no club equipped the change row equals the item's own
			// abilities.
			short[] equipClubEnchant = new short[4];
			
			if (equipClub != null)
			{
				equipClubEnchant = equipClub.m_Inven.enchantInfo.abt;
			}

			// Per-stat difference from the equipped enchant: abilities 10,5,3,2 minus enchant
			// 4,0,1,0 give 6,5,2,2. Both arrays need at least four entries.
			int[] calValue = new int[]{(mItem.m_iABT_Value[0] - equipClubEnchant[0]), (mItem.m_iABT_Value[1] - equipClubEnchant[1]), (mItem.m_iABT_Value[2] - equipClubEnchant[2]), (mItem.m_iABT_Value[3] - equipClubEnchant[3])};

			TextureMgr.Instance.DrawAbility(itemX + 2f * SCALE, itemY + 45f * SCALE, mItem.m_iABT_Value, Color.black, -2f, true, 1f ,1f);  //능력치
			
			TextureMgr.Instance.DrawFont(font, x_Pos, ypos + arrowSizeY, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2591"), color, left);   // 퍼센트
			int[] maxEnchant = Singleton<ItemManager>.Instance.GetMaxEnchantAblilty(mItem);
			// Drawn 208 left of the right column so the values line up with the change row below.
			TextureMgr.Instance.DrawAbility(x_Pos2 - 208f * SCALE, ypos + 3f * SCALE, maxEnchant, Color.black, -2f, true, 1f ,1f);
			ypos += yterm;
			
			
			TextureMgr.Instance.DrawFont(font, x_Pos, ypos + arrowSizeY, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_55"), color, left);   // +34%
			TextureMgr.Instance.DrawChangeAbility(x_Pos2 - 208f * SCALE, ypos + 3f * SCALE, calValue, Color.black, -2f, true);  //인첸도  능력치
			ypos += yterm;
			
			TextureMgr.Instance.DrawFont(font, x_Pos, ypos + arrowSizeY, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_421"), color, left);        // 골드
			// The gold row fills the localized template with a fixed 0.
			str = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_47"), 0);
			TextureMgr.Instance.DrawFont(font, x_Pos2, ypos + arrowSizeY, str, color2, right);
			ypos += yterm;

			ypos += yterm;
		}
		else if (mItem.m_eItemType == gs.ITEM_TYPE.USE || mItem.m_eItemType == gs.ITEM_TYPE.CONSUM)
		{
			bool isFashionIO = false;
			// Only the first goods that sells this item is checked, and only its first package
			// entry.
			List<GoodsBase> GoodList = Singleton<GoodsManager>.Instance.GetGoodsByItemID(mItem.m_iID);
			if (GoodList.Count > 0)
			{
				GoodsBase insertGood = GoodList[0];
				if (insertGood != null)
				{
					GoodsBase mPackage = Singleton<GoodsManager>.Instance.GetGoods(insertGood.m_iPackage[0]);
					if (mPackage != null && mPackage.m_Item != null)
					{
						ItemFashion itemFashion = mPackage.m_Item as ItemFashion;
						// The set bonus shows only when the package's item is a fashion item in a
						// known set.
						if (itemFashion != null)
						{
							FashionSet set = Singleton<FashionSetManager>.Instance.GetSet(itemFashion.m_iSetID);
							if (set != null)
							{
								isFashionIO = true;
								string setstr = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_43") + string.Format("+{0}", set.m_iAbtPoint);
								TextureMgr.Instance.DrawFont("font30", x_Pos, ypos - 5f * SCALE, setstr, gs.gsColor.SkyBlue, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true);
								ypos += yterm;
								
								TextureMgr.Instance.DrawFont(font, x_Pos, ypos + 30f * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_417"), color, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true);
							}
						}
					}
				}
			}

			// The description is drawn instead when no goods sells the item or any step of the set
			// lookup fails.
			if (!isFashionIO)
			{
				// 상세설명
				TextureMgr.Instance.DrawFont(font, x_Pos, ypos + arrowSizeY, Singleton<LocalizedMgr>.Instance.GetLocalText(mItem.m_strDesc), color, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true);
			}
		}
		else if(mItem.m_eItemType == gs.ITEM_TYPE.BAG)
		{
			InvenGolfBagItem equipBag = Singleton<InvenManager>.Instance.GetEquipGolfBag();
			short[] equipGolfBagEnchant = new short[4];
			
			if (equipBag != null)
			{
				equipGolfBagEnchant = equipBag.m_Inven.enchantInfo.abt;
			}

			int[] calValue = new int[]{(mItem.m_iABT_Value[0] - equipGolfBagEnchant[0]), (mItem.m_iABT_Value[1] - equipGolfBagEnchant[1]), (mItem.m_iABT_Value[2] - equipGolfBagEnchant[2]), (mItem.m_iABT_Value[3] - equipGolfBagEnchant[3])};

			TextureMgr.Instance.DrawAbility(itemX + 2f * SCALE, itemY + 45f * SCALE, mItem.m_iABT_Value, Color.black, -2f, true, 1f ,1f);  //능력치
			
			TextureMgr.Instance.DrawFont(font, x_Pos, ypos + arrowSizeY, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2591"), color, left);   // 퍼센트
			int[] maxEnchant = Singleton<ItemManager>.Instance.GetMaxEnchantAblilty(mItem);
			TextureMgr.Instance.DrawAbility(x_Pos2 - 208f * SCALE, ypos + 3f * SCALE, maxEnchant, Color.black, -2f, true, 1f ,1f);
			ypos += yterm;
			
			
			TextureMgr.Instance.DrawFont(font, x_Pos, ypos + arrowSizeY, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_55"), color, left);   // +34%
			TextureMgr.Instance.DrawChangeAbility(x_Pos2 - 208f * SCALE, ypos + 3f * SCALE, calValue, Color.black, -2f, true);  //인첸도  능력치
			ypos += yterm;
			
			TextureMgr.Instance.DrawFont(font, x_Pos, ypos + arrowSizeY, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_421"), color, left);        // 골드
			str = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_47"), 0);
			TextureMgr.Instance.DrawFont(font, x_Pos2, ypos + arrowSizeY, str, color2, right);
			ypos += yterm;
			ypos += yterm;
		}
	}
	
	public override bool onTap_1(Vector2 position)
	{
		// Any tap closes the popup before the tap goes to the base handler.
		Destroy(false);
		return base.onTap_1(position);
	}
}
