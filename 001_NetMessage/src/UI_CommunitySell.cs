/*
 * Draws one invite reward cell: the required invite count, then either a currency icon with an
 * amount or an item icon with its name and a count or grade badge. The constructor resolves
 * textures once from the reward type, while Draw repeats the goods and item lookups on every call
 * to get names and grades. Eternium rewards go through GoodsManager from a goods id to an item id,
 * while ITEM uses the reward value directly as the item id.
 */
using UnityEngine;


public class UI_CommunitySell : GuiControl
{
	/// <summary>
	/// sRewardValue holds an id for item-type rewards, and nRewardCount is the amount shown.
	/// </summary>
	protected CommunityData.sRewardContainer _mData;

	/// <summary>
	/// _texMoney is set only for cash, drink, GP and EXP; _texItem is set only for item-type
	/// rewards whose lookup succeeds; in every other case they stay null.
	/// </summary>
	private TexInfo _texMoney;
	private TexInfo _texItem;
	private TexInfo _TexClear;

	private string _strDescription;

	int _index;

	public UI_CommunitySell(GuiControl parent, CommunityData.sRewardContainer data,
		TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int index)
	{
		// Fixed 210 by 100 cell placed inside the parent's rectangle by AdjRect with the given
		// alignment and margins.
		OriginalInfo tOriginalInfo = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, 210.0f, 100.0f);
		Init(parent, tOriginalInfo);

		_mData = data;

		// Texture choice follows eRewardType; types outside these branches leave both textures
		// null.
		if (_mData.eRewardType == gs.eREWARD_TYPE.eTPYE_CASH)
		{
			_texMoney = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
		}
		else if (_mData.eRewardType == gs.eREWARD_TYPE.eTPYE_DRINK)
		{
			_texMoney = TaiManager.Instance.GetInfo("ios_img_main_drink");
		}
		else if (_mData.eRewardType == gs.eREWARD_TYPE.eTPYE_GP)
		{
			_texMoney = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
		}
		else if (_mData.eRewardType == gs.eREWARD_TYPE.eTPYE_EXP)
		{
			_texMoney = TaiManager.Instance.GetInfo("ios_img_main_exp");
			
		}
		else if (_mData.eRewardType == gs.eREWARD_TYPE.eTPYE_ETERNIUM ||
			_mData.eRewardType == gs.eREWARD_TYPE.eTPYE_ETERNIUM_ITEM)
		{
			int reward;
			// A non-numeric reward value parses to 0, and that 0 is then used as the goods id.
			int.TryParse(_mData.sRewardValue, out reward);

			Debug.Log("_mData.sRewardValue : " + _mData.sRewardValue);
			Debug.Log("reward : " + reward);

			// For an unknown goods id the whole item setup is skipped and _texItem stays null.
			GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(reward);
			if (goods != null)
			{
				int itemIndex = goods.m_iItemID;

				Debug.Log("itemId : " + itemIndex);

				string strTextureName = gs.gsString.GetItemTextureName(itemIndex);

				Singleton<LogManager>.Instance.LogUnity("[dbg] UI_CommunitySell >> textureName : " + strTextureName);

				_texItem = TaiManager.Instance.GetTexInfo(Singleton<ItemManager>.Instance.GetItem(itemIndex).m_strImageFile);
			}
		}
		else if (_mData.eRewardType == gs.eREWARD_TYPE.eTPYE_ITEM)
		{
			int reward;
			int.TryParse(_mData.sRewardValue, out reward);

			Debug.Log("_mData.sRewardValue : " + _mData.sRewardValue);
			Debug.Log("reward : " + reward);

			int itemIndex = reward;

			Debug.Log("itemId : " + itemIndex);

			string strTextureName = gs.gsString.GetItemTextureName(itemIndex);

			Singleton<LogManager>.Instance.LogUnity("[dbg] UI_CommunitySell >> textureName : " + strTextureName);

			// The item id comes straight from the reward value; a missing item leaves the texture
			// null.
			ItemBase itemBase = Singleton<ItemManager>.Instance.GetItem(itemIndex);
			// A missing item leaves _texItem null.
			if (itemBase != null)
			{
				_texItem = TaiManager.Instance.GetTexInfo(itemBase.m_strImageFile);
			}
		}
		// The localized text is a format string whose {0} receives nInviteCount.
		_strDescription = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_870"), _mData.nInviteCount);
		_TexClear = TaiManager.Instance.GetInfo("ios_img_friendinvite_clear");
		_index = index;
	}

	public override void Draw(Material mat)
	{
		float SCALE = TextureMgr.Instance.SCALE;

		base.Draw(mat);
		
		// Both offsets are zero, so every position below reduces to fixed offsets from mRect
		// scaled by SCALE.
		Vector2 itemDrawVector = Vector2.zero;
		Vector2 descriptionVector = Vector2.zero;
		
		// Description is centred horizontally, 15 scaled units below the top.
		TextureMgr.Instance.DrawFont("font20", mRect.x + (mRect.width / 2) + (descriptionVector.x * SCALE), mRect.y + 15f * SCALE  + (descriptionVector.y * SCALE), _strDescription,
			Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, NetMessage.MessageInfo.ALL_LANGUAGE, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_MAX);
		
		if (_mData.eRewardType == gs.eREWARD_TYPE.eTPYE_ETERNIUM ||
			_mData.eRewardType == gs.eREWARD_TYPE.eTPYE_ETERNIUM_ITEM)
		{
			int reward;
			int.TryParse(_mData.sRewardValue, out reward);
			GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(reward);
			if (goods != null)
			{
				int itemIndex = goods.m_iItemID;
				
				// Item name is drawn in orange 110 units down, and the icon is drawn at (74, 27)
				// at 0.8 scale.
				string strText = Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<ItemManager>.Instance.GetItem(itemIndex).m_strName);
				
				TextureMgr.Instance.DrawFont("font20", mRect.x + (mRect.width / 2) + (itemDrawVector.x * SCALE), mRect.y + 110f * SCALE + (itemDrawVector.y * SCALE), strText,
					gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, NetMessage.MessageInfo.ALL_LANGUAGE, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_MAX);
				
				Rect mRectTex = mRect;
				TextureMgr.Instance.DrawInfo(_texItem, new Vector2(mRectTex.x + 74 * SCALE + (itemDrawVector.x * SCALE), mRectTex.y + 27 * SCALE + (itemDrawVector.y * SCALE)), new Vector2(0.8f, 0.8f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

					int widthPart = 77;
					int heightPart = 90;
					float itemScale = 0.7f;
				
				int itemGradeIndex = (int)Singleton<ItemManager>.Instance.GetItem(goods.m_iItemID).m_eItemGrade;

				ItemBase itemDat = Singleton<ItemManager>.Instance.GetItem(goods.m_iItemID);
				if (itemDat != null)
				{
					// Currencies and plain items get an "x" count; other item types get a grade
					// badge at (77, 90) at 0.7 scale. Example with SCALE 1: the count sits at
					// mRect.x + (77 + 68) = mRect.x + 145 and mRect.y + (90 - 7) = mRect.y + 83.
					if (itemDat.m_eItemType == gs.ITEM_TYPE.CURRENCY ||
						itemDat.m_eItemType == gs.ITEM_TYPE.ITEM)
					{
						string Text = string.Format("x{0}", _mData.nRewardCount);

						TextureMgr.Instance.DrawFont("font20", mRect.x + (widthPart + 68) * SCALE + (itemDrawVector.x * SCALE), mRect.y + (heightPart - 7) * SCALE + (itemDrawVector.y * SCALE), 
							Text, gs.gsColor.SkyBlue, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, NetMessage.MessageInfo.ALL_LANGUAGE, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_MAX);
					}
					else
					{
						TextureMgr.Instance.DrawItemGrade(mRect.x + (widthPart) * SCALE + (itemDrawVector.x * SCALE), mRect.y + (heightPart) * SCALE + (itemDrawVector.y * SCALE), (NetMessage.eITEM_RANK)itemGradeIndex, new Vector2(itemScale, itemScale));
					}
				}
			}
		}

		else if (_mData.eRewardType == gs.eREWARD_TYPE.eTPYE_ITEM)
		{
			// ITEM rewards use the parsed value directly as the item id and, when the item exists,
			// draw the same name, icon and count-or-grade layout.
			int reward;
			int.TryParse(_mData.sRewardValue, out reward);
			int itemIndex = reward;

			ItemBase itemDat = Singleton<ItemManager>.Instance.GetItem(reward);
			if (itemDat != null)
			{
				string strText = Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<ItemManager>.Instance.GetItem(itemIndex).m_strName);
	
				TextureMgr.Instance.DrawFont("font20", mRect.x + (mRect.width / 2) + (itemDrawVector.x * SCALE) , mRect.y + 110f * SCALE + (itemDrawVector.y * SCALE), strText,
					gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, NetMessage.MessageInfo.ALL_LANGUAGE, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_MAX);
	
				Rect mRectTex = mRect;
				TextureMgr.Instance.DrawInfo(_texItem, new Vector2(mRectTex.x + 74 * SCALE + (itemDrawVector.x * SCALE), mRectTex.y + 27 * SCALE + (itemDrawVector.y * SCALE)), new Vector2(0.8f, 0.8f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
	
					int widthPart = 77;
					int heightPart = 90;
					float itemScale = 0.7f;
			
					int itemGradeIndex = (int)Singleton<ItemManager>.Instance.GetItem(itemIndex).m_eItemGrade;

					if (itemDat.m_eItemType == gs.ITEM_TYPE.CURRENCY ||
						itemDat.m_eItemType == gs.ITEM_TYPE.ITEM)
					{
						string Text = string.Format("x{0}", _mData.nRewardCount);
						TextureMgr.Instance.DrawFont("font20", mRect.x + (widthPart + 68) * SCALE + (itemDrawVector.x * SCALE), mRect.y + (heightPart - 7) * SCALE + (itemDrawVector.y * SCALE),
							Text, gs.gsColor.SkyBlue, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, NetMessage.MessageInfo.ALL_LANGUAGE, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_MAX);
					}
					else
					{
						TextureMgr.Instance.DrawItemGrade(mRect.x + (widthPart) * SCALE + (itemDrawVector.x * SCALE), mRect.y + (heightPart) * SCALE + (itemDrawVector.y * SCALE), (NetMessage.eITEM_RANK)itemGradeIndex, new Vector2(itemScale, itemScale));
					}
			}

		}
		else
		{
			// Currency-type rewards: the amount is drawn in the larger font 40 units down; the
			// icon is drawn at the top-left of the rectangle DrawFont returns, raised 5 scaled
			// units, so it sits over the four leading spaces.
			string strValue = string.Format("    x{0}", _mData.nRewardCount);
			
			Rect mRectValue = TextureMgr.Instance.DrawFont("font30_Main", mRect.x + (mRect.width / 2) + (descriptionVector.x * SCALE), mRect.y + 40f * SCALE + (descriptionVector.y * SCALE), strValue,
				gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, NetMessage.MessageInfo.ALL_LANGUAGE, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_MAX);
			
			TextureMgr.Instance.DrawInfo(_texMoney, new Vector2(mRectValue.x, mRectValue.y - 5 * SCALE), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		}
	}
}
