/*
 * Builds the horizontal row of membership and buff icons, the popups those icons open, and small
 * data classes filled from XML attributes for enchant reselling, enchant quick-shop entries and
 * enchant item lists. UI_EtcBuff.Refresh rebuilds its children from inventory and membership state
 * read from singleton managers. A VIP player gets per-item buff buttons or a period-membership
 * button; anyone else gets one membership-status button. The grade reward button is added last in
 * both cases. Clicking a buff or infinite-item button passes its inventory data to EtcBuffMgr,
 * which opens the matching description popup; tapping a popup closes it again through EtcBuffMgr.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using gs;
using NetMessage;
using UnityEngine;
using Rect = UnityEngine.Rect;
using Object = UnityEngine.Object;

public class UI_EtcBuff : GuiScrollX_EX2
{
	static string imgname = "itemfree_main";

	/// <summary>
	/// Passes 0f as the last base argument and asks InvenManager to refresh the etc item data
	/// before any Refresh of this row reads it.
	/// </summary>
	public UI_EtcBuff(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize, 0f)
	{
		InvenManager.Instance.RefreshEtcItem(true);
	}

	// 승급 등급 설정 버튼 설정
	public bool GradeButtonSetting()
	{
		// Returns true when the player holds enough of the item that the GRADE drop type costs, or
		// when the weekly tour grade reward is receivable and the player's grade is at least 5.
		bool IsActiveBTN = false;

		ChanceDropType _dropdata = ChanceShopDataManager.Instance.GetDropType(ChanceDropType.eDROP_TYPE.GRADE);

		// With no GRADE drop type, IsActiveBTN stays false and only the weekly check can turn the
		// button on.
		if (_dropdata != null)
		{
			InvenUseItem makeItem = InvenManager.Instance.GetUseItemByItemID(_dropdata.m_nItemCostValue);

			if (makeItem != null)
			{
				// The held count must reach the cost count: a cost of 3 with 5 held gives true,
				// and 2 held gives false.
				IsActiveBTN = makeItem.m_Inven.itemCount >= _dropdata.m_nItemCostCount ? true : false;
			}
			else
			{
				IsActiveBTN = false;
			}
		}

		DBTIMESTAMP td1 = RoomManager.Instance.MyPlayer.m_MyInfo.gradeBonusRecvDate;
		// Builds a DateTime from the server timestamp fields; the DateTime constructor throws
		// ArgumentOutOfRangeException if any field is outside its valid range.
		DateTime GradeBonusRecDate = new DateTime(td1.year, td1.month, td1.day, td1.hour, td1.minute, td1.second);

		// [D20180212] 등급 보상 받은 시간 서버에 널널한 타임을 두고 보냄. 5초 추가
		GradeWeeklyRewardManager.Instance.m_LastRewardReceivedTime_Tour = GradeBonusRecDate.AddSeconds(5);

		// This runs after the reward time above has been assigned. That assignment happens on
		// every call, even when the method returns false.
		bool weeklyGradeBtn = (GradeWeeklyRewardManager.Instance.IsReceiveState(GradeWeek.GRADEWEEK_TICKET_TYPE.GRADEWEEK_TICKET_TYPE_TOUR) && RoomManager.Instance.MyPlayer.m_MyInfo.grade >= 5);

		return (IsActiveBTN || weeklyGradeBtn);
	}

	public override void Refresh()
	{
		// DelChild runs before any button is created, so each Refresh builds the row again rather
		// than adding to the old buttons.
		base.Refresh();
		DelChild();

		// holeCount stays 0 outside the main game scene or when there is no current tournament.
		int holeCount = 0;
		if (CSceneMgr.Instance.IsSceneMainGame() && RoomManager.Instance.CurTournament != null)
		{
			int startIdx = RoomManager.Instance.CurTournament.m_byStartHole[(int)RoomManager.Instance.RoomInfo.roundIdx];
			int hc = CTerrain.Instance().GetHoleNumber();

			// The number of holes already played this round; a start hole of 1 with current hole 4
			// gives 3.
			holeCount = hc - startIdx;
		}


		mWidthOffset = -5f * TextureMgr.Instance.SCALE;

		List<InvenEtcItem> infiItems = new List<InvenEtcItem>();
		List<InvenEtcItem> usefulEtcItems = InvenManager.Instance.GetUsefulEtcItemList();
		UI_EtcBuffBtn etcBuffBtn = null;

		// ResetPosition runs before the buttons below are constructed, so placement starts from
		// the beginning of the row.
		ResetPosition();

		// Evaluated before the game-state check, so the grade reward time is updated even when no
		// buttons are built.
		bool weeklyGradeBtn = GradeButtonSetting();												//주간 등급 보상 버튼 추가
		// While in the game state nothing is added, and the row stays empty after DelChild.
		if (!CEngine.Instance.IsInGameState())
		{
			if (VIPManager.Instance.IsVipMember(false, false))
			{
				// These defaults keep the period-VIP branch from being taken unless
				// GetPeriodVIPInfo sets a positive item ID and a later end time.
				int periodVipItemID = 0;
				DateTime periodVipEndDateTime = DateTime.MinValue;
				VIPManager.Instance.GetPeriodVIPInfo(ref periodVipItemID, ref periodVipEndDateTime);
				foreach (var item in usefulEtcItems)
				{
					ItemETC etcItem = ItemManager.Instance.GetItem(item.m_iItemID) as ItemETC;

					int tmpCnt = item.m_Inven.itemCount;

					// The displayed count is reduced by the holes already played: 10 held with
					// holeCount 3 shows 7. Tournament-swing items keep the full count of 10.
					int x = tmpCnt - holeCount;
					if (etcItem.m_dicEffect.ContainsKey(eITEM_EFFECT_TYPE.EFFECT_TOURNAMENT_SWING))
						x = tmpCnt;

					// Items with the NO_HEART effect, or with no remaining count (x of 0 or less),
					// get no button.
					if (etcItem != null && !etcItem.m_dicEffect.ContainsKey(eITEM_EFFECT_TYPE.NO_HEART) && x > 0)
					{
						// Passing either level check is enough here, while UI_EtcBuffDesc requires
						// both checks to pass for the items it lists.
						if (EtcBuffMgr.Instance.IsCheckedLevel(etcItem) || EtcBuffMgr.Instance.IsCheckedMinLevel(etcItem))
						{
							if (etcItem.m_eEtcType == eETCITEM_TYPE.BUFF)
							{
								// An active period membership replaces the buff button with a
								// period button whose texture depends on the membership item ID.
								// An ID other than the three listed creates no button.
								if (periodVipItemID > 0 && periodVipEndDateTime > TimeManager.Instance.GetCurrentTime())
								{
									if (periodVipItemID == 36605)
										new UI_PeriodVipBuffBtn(this, "Main_Vip_7", TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, 0.8f);
									else if (periodVipItemID == 36606)
										new UI_PeriodVipBuffBtn(this, "Main_Vip_15", TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, 0.8f);
									else if (periodVipItemID == 36607)
										new UI_PeriodVipBuffBtn(this, "Main_Vip_30", TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, 0.8f);
								}
								else
								{
									string textureName = gsString.GetItemTextureName(etcItem.m_iID);
									etcBuffBtn = new UI_EtcBuffBtn(this, textureName, x, item, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, 0.8f);
								}
							}
						}
					}

					// Runs for every useful item, whether or not it passed the filters above.
					if (IsInfiItem(etcItem.m_eEtcType))
					{
						infiItems.Add(item);
					}
				}
				// Added after the loop, so the grade reward button sits after all buff buttons in
				// the VIP row.
				new UI_GradeRewardBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, weeklyGradeBtn);
			}
			else
			{
				// Only the first matching status is used: the IsVipMember(true, true) check, then
				// special member, then a NO_HEART buff, then the plain non-member image. Each
				// branch adds one status button and then the grade reward button.
				if (VIPManager.Instance.IsVipMember(true, true))
				{
					new UI_NonVipBuffBtn(this, "Main_Trial_Memvership", TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, 0.8f);
					new UI_GradeRewardBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, weeklyGradeBtn);
				}
				else if (VIPManager.Instance.IsSpecialMember())
				{
					new UI_NonVipBuffBtn(this, "Main_Special_Memvership", TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, 0.8f);
					new UI_GradeRewardBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, weeklyGradeBtn);
				}
				else if (EtcBuffMgr.Instance.HasNoHeartBuff())
				{
					new UI_NonVipBuffBtn(this, "Main_Free_Memvership", TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, 0.8f);
					new UI_GradeRewardBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, weeklyGradeBtn);
				}
				else
				{
					new UI_NonVipBuffBtn(this, "Main_Non_Memvership", TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, 0.8f);
					new UI_GradeRewardBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, weeklyGradeBtn);
				}

			}
		}
	}

	/// <summary>
	/// True only for the five listed etc types; every other type falls through to false.
	/// </summary>
	bool IsInfiItem(eETCITEM_TYPE etcType)
	{
		switch (etcType)
		{
		case eETCITEM_TYPE.INFINITE_BUFF:
		case eETCITEM_TYPE.MILE_POINT_BONUS:
		case eETCITEM_TYPE.LINK_MILE_POINT_BONUS:
		case eETCITEM_TYPE.GP_POINT_BONUS:
		case eETCITEM_TYPE.LINK_GP_POINT_BONUS:
			{
				return true;
			}
		}

		return false;
	}

	public override void onDestroy()
	{
		// Closes any open buff description through EtcBuffMgr before the base teardown runs.
		EtcBuffMgr.Instance.CloseEtcBuffDesc();
		base.onDestroy();
	}

	public override bool OnKeyEvent(KeyEvent e)
	{
		// Always returns false, so this row never consumes a key event.
		return false;
	}
}

public class UI_NonVipBuffBtn : Gui2ImgBtn
{
	/// <summary>
	/// The same image serves as both button states, and the requested scale overrides the 1f passed
	/// to the base.
	/// </summary>
	public UI_NonVipBuffBtn(GuiControl parent, string strItemImg, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float scale = 1f)
		: base(parent, strItemImg, strItemImg, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_EMPTY, 1f)
	{
		this.mImgScale = scale;
	}

	public override void ClickAction()
	{
		base.ClickAction();

		// Opens the membership purchase UI with a fixed ID, the same call UI_PeriodVipBuffBtn
		// makes on click.
		UIManager.Instance.CreateMemberShipBuy(33602, false);
	}
}

public class UI_PeriodVipBuffBtn : Gui2ImgBtn
{
	public UI_PeriodVipBuffBtn(GuiControl parent, string strItemImg, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float scale = 1f)
				: base(parent, strItemImg, strItemImg, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_EMPTY, 1f)
	{
		this.mImgScale = scale;
	}

	public override void Draw(Material mat)
	{
		float SCALE = TextureMgr.Instance.SCALE;

		base.Draw(mat);

		// The remaining time is read again on every Draw, so the label counts down without a
		// Refresh.
		TimeSpan remainTime = VIPManager.Instance.GetPeriodVIPRemainTime();

		string remainTimeText = string.Empty;

		// The label shows the largest non-zero unit. For 2 days 5 hours 30 minutes it passes 2, 5
		// and 30. For 3 hours 10 minutes it passes 3 and 10. Under an hour it shows minutes only.
		if (remainTime.Days > 0)
		{
			remainTimeText = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2729"), (int)remainTime.TotalDays, remainTime.Hours, remainTime.Minutes);
		}
		else if (remainTime.Hours > 0)
		{
			remainTimeText = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2730"), (int)remainTime.TotalHours, remainTime.Minutes);
		}
		else
		{
			remainTimeText = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_634"), remainTime.Minutes);
		}

		// The text is anchored at its bottom centre, 40 by 74 scaled units from the button's
		// top-left corner.
		TextureMgr.Instance.DrawFont("font20", (mRect.x + 40 * SCALE), (mRect.y + 74 * SCALE),
			   remainTimeText, Color.white, TextureMgr.AlignOPT.CENTER_BOT, 0, 0.5f, true, -1, true, false, eLANGUAGE_CODE.CODE_ENGLISH);
	}

	public override void ClickAction()
	{
		base.ClickAction();

		UIManager.Instance.CreateMemberShipBuy(33602, false);
	}
}

public class UI_EtcBuffBtn : Gui2ImgBtn
{
	private int _nItemCount;
	private InvenEtcItem _mInvenItemInfo;

	public UI_EtcBuffBtn(GuiControl parent, string strItemImg, int itemCount, InvenEtcItem invenItem, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float scale = 1f)
		: base(parent, strItemImg, strItemImg, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_EMPTY, 1f)
	{
		this.mImgScale = scale;
		// The count is stored as given, which from Refresh is already reduced by the holes played,
		// and it only changes on the next Refresh.
		_nItemCount = itemCount;
		_mInvenItemInfo = invenItem;
	}

	public override void Draw(Material mat)
	{
		float SCALE = TextureMgr.Instance.SCALE;

		base.Draw(mat);

		var effect = _mInvenItemInfo.m_ItemBase.GetItemEffect(eITEM_EFFECT_TYPE.EFFECT_TOURNAMENT_SWING);

		// Items with the tournament swing effect draw no count label; other items draw "x" and the
		// count at the bottom right.
		if (effect == null)
		{
			string temp = string.Format("x{0}", _nItemCount);
			TextureMgr.Instance.DrawFont("font20OutLine", (mRect.x + 70 * SCALE), (mRect.y + 70 * SCALE),
				temp, gsColor.SkyBlue, TextureMgr.AlignOPT.RIGHT_BOT, 2, 1f, true, -1, true, false, eLANGUAGE_CODE.CODE_ENGLISH);
		}
	}

	public override void ClickAction()
	{
		base.ClickAction();
		// Passes the button's top-left corner so EtcBuffMgr can place the description popup
		// relative to it.
		EtcBuffMgr.Instance.OpenEtcBuffDesc(_mInvenItemInfo, new Vector2(mRect.x, mRect.y));
	}
}

public class UI_EtcBuffDesc : Gui2ImgBtn
{
	/// <summary>
	/// Holds one other owned item of the same etc type: its icon texture and the count held.
	/// </summary>
	public class EtcBuffNonUseData
	{
		public int count;
		public TexInfo texure;
	}

	private InvenEtcItem _mEtcItem;
	private List<EtcBuffNonUseData> _texBuffNonUseList = new List<EtcBuffNonUseData>();

	public UI_EtcBuffDesc(GuiControl parent, InvenEtcItem etcItem, string img, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, img, img, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_EMPTY, 1f)
	{
		_mEtcItem = etcItem;
		// Records which item's description is open in EtcBuffMgr when the popup is built.
		EtcBuffMgr.Instance.OpenEtcItemId = etcItem.m_iItemID;

		ItemETC etcItemObj = _mEtcItem.m_ItemBase as ItemETC;
		var tor = InvenManager.Instance.EtcItems.GetEnumerator();
		while (tor.MoveNext())
		{
			ItemETC item = tor.Current.Value.m_ItemBase as ItemETC;
			// Collects other owned items with the same etc type as this one, leaving out this
			// item's own ID.
			if (item.m_eEtcType == etcItemObj.m_eEtcType && item.m_iID != etcItemObj.m_iID)
			{
				// Unlike Refresh, an item is listed only if it passes both level checks.
				if (!EtcBuffMgr.Instance.IsCheckedLevel(item) || !EtcBuffMgr.Instance.IsCheckedMinLevel(item))
					continue;

				EtcBuffNonUseData data = new EtcBuffNonUseData();
				data.texure = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(item.m_iID));
				data.count = tor.Current.Value.m_Inven.itemCount;
				_texBuffNonUseList.Add(data);
			}
		}

		// Runs last, after _mEtcItem is set, because the help button depends on the item's
		// effects.
		SetMembershipHelpBtn();
	}

	public override bool onTap_1(Vector2 position)
	{
		// Any tap on the popup closes it through EtcBuffMgr before the base tap handling runs.
		EtcBuffMgr.Instance.CloseEtcBuffDesc();
		return base.onTap_1(position);
	}

	public override void Draw(Material mat)
	{
		float SCALE = TextureMgr.Instance.SCALE;

		base.Draw(mat);

		TextureMgr.Instance.DrawFont("font30", (mRect.x + 36 * SCALE), (mRect.y + 15 * SCALE),
			LocalizedMgr.Instance.GetLocalText(_mEtcItem.m_ItemBase.m_strName), gsColor.Orange,
			TextureMgr.AlignOPT.LEFT_TOP, 0, 0.9f, true, -1, true, false, eLANGUAGE_CODE.CODE_ENGLISH);

		TextureMgr.Instance.DrawFont("font20", (mRect.x + 36 * SCALE), (mRect.y + 64 * SCALE),
			LocalizedMgr.Instance.GetLocalText(_mEtcItem.m_ItemBase.m_strDesc),
			Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.9f, true, -1, true, false, eLANGUAGE_CODE.CODE_ENGLISH);

		// Icons go left to right from 30 units in steps of 70, each multiplied by SCALE. The third
		// icon starts at 170 * SCALE, and its count is drawn 60 scaled units further right.
		float xPos = 30f;
		foreach (var tempBuffData in _texBuffNonUseList)
		{
			TextureMgr.Instance.DrawInfo(tempBuffData.texure, new Vector2(mRect.x + xPos * SCALE, mRect.y + mRect.height),
				new Vector2(0.7f, 0.7f), Color.white, TextureMgr.AlignOPT.LEFT_BOT);

			TextureMgr.Instance.DrawFont("font20OutLine", (mRect.x + xPos * SCALE + 60 * SCALE), (mRect.y + mRect.height - 5 * SCALE),
			"x" + tempBuffData.count, gsColor.SkyBlue, TextureMgr.AlignOPT.RIGHT_BOT, 2, 1f, true, -1, true, false, eLANGUAGE_CODE.CODE_ENGLISH);

			xPos += 70f;
		}
	}

	public override void onDestroy()
	{
		base.onDestroy();
	}

	public virtual void SetMembershipHelpBtn()
	{

		// The help link is added only for an ETC item that has the membership buff effect.
		if (_mEtcItem != null && _mEtcItem.m_ItemBase.m_eItemType == ITEM_TYPE.ETC)
		{
			if (_mEtcItem.m_ItemBase.m_dicEffect.ContainsKey(eITEM_EFFECT_TYPE.EFFECT_BUFF_MEMBERSHIP))
			{
				// The help link is placed at a fixed offset from the popup's centre.
				new UI_HelpLinkBtn(this, TextureMgr.AlignOPT.CENTER_MID, 167, -71, HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_MEMBERSHIP);
			}
		}
	}
}

public class UI_EtcBuffSellBtn : Gui2ImgBtn
{
	private InvenEtcItem _mEtcItem;
	/// <summary>
	/// Unlike the other buttons here, it uses separate normal and pressed textures.
	/// </summary>
	public UI_EtcBuffSellBtn(GuiControl parent, InvenEtcItem etcItem, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_btn_buff_sell_normal", "ios_btn_buff_sell_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_EMPTY, 1f)
	{
		_mEtcItem = etcItem;
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		TextureMgr.Instance.DrawFont("font20",
			(mRect.x + mRect.width / 2), (mRect.y + mRect.height / 2),
			LocalizedMgr.Instance.GetLocalText("SOURCECODE_62"), Color.white,
			TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, eLANGUAGE_CODE.CODE_ENGLISH);
	}

	public override void ClickAction()
	{
		base.ClickAction();
		// Opens the sell confirmation for this item, then closes the description popup that holds
		// this button.
		new UI_SellMsgBox(_mEtcItem, ITEM_TYPE.ETC);

		EtcBuffMgr.Instance.CloseEtcBuffDesc();
	}
}

public class UI_InfiItemBtn : Gui2ImgBtn
{
	List<InvenEtcItem> mlistInvenItem;

	public UI_InfiItemBtn(GuiControl parent, string strItemImg, List<InvenEtcItem> listInvenItem, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, strItemImg, strItemImg, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_EMPTY, 1f)
	{
		// The scale is fixed at 0.8, matching the scale Refresh uses for its buttons.
		this.mImgScale = 0.8f;
		this.mlistInvenItem = listInvenItem;
	}

	public override void ClickAction()
	{
		base.ClickAction();
		// The stored list is passed on as is to EtcBuffMgr, together with the button's top-left
		// corner.
		EtcBuffMgr.Instance.OpenInfiItemDesc(mlistInvenItem, new Vector2(mRect.x, mRect.y));
	}
}

public class UI_InfiItemDesc : Gui2ImgBtn
{
	List<TexInfo> mlistInfiItemTexInfo = new List<TexInfo>();
	public UI_InfiItemDesc(GuiControl parent, List<InvenEtcItem> listInvenItem, string img, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, img, img, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_EMPTY, 1f)
	{
		foreach (var invenEtcItem in listInvenItem)
		{
			TexInfo info = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(invenEtcItem.m_iItemID));
			// Items with no texture found are dropped, so there may be fewer icons than items.
			if (info != null)
			{
				mlistInfiItemTexInfo.Add(info);
			}
		}
	}

	public override bool onTap_1(Vector2 position)
	{
		EtcBuffMgr.Instance.CloseInfiItemDesc();
		return base.onTap_1(position);
	}

	public override void Draw(Material mat)
	{
		float SCALE = TextureMgr.Instance.SCALE;

		base.Draw(mat);

		TextureMgr.Instance.DrawFont("font30", (mRect.x + 36 * SCALE), (mRect.y + 15 * SCALE),
			LocalizedMgr.Instance.GetLocalText("SOURCECODE_1100"), gsColor.Orange,
			TextureMgr.AlignOPT.LEFT_TOP, 0, 0.9f, true, -1, true, false, eLANGUAGE_CODE.CODE_ENGLISH);

		TextureMgr.Instance.DrawFont("font20", (mRect.x + 36 * SCALE), (mRect.y + 64 * SCALE),
			LocalizedMgr.Instance.GetLocalText("SOURCECODE_1101"),
			Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.9f, true, -1, true, false, eLANGUAGE_CODE.CODE_ENGLISH);

		float xPos = 30f;

		foreach (var info in mlistInfiItemTexInfo)
		{
			// Icons share the 70-unit step of UI_EtcBuffDesc but sit 18 scaled units above the
			// bottom edge and show no counts.
			TextureMgr.Instance.DrawInfo(info, new Vector2(mRect.x + xPos * SCALE, mRect.y + mRect.height - 18 * SCALE),
			new Vector2(0.7f, 0.7f), Color.white, TextureMgr.AlignOPT.LEFT_BOT);
			xPos += 70f;
		}
		
	}

	public override void onDestroy()
	{
		base.onDestroy();
	}
}

public class EnchantItemResellInfo
{
	public eITEM_RANK mItemRank;
	public int mEnchantRank;
	public int mGP;
	public int mItemID;
	public int mItemCount;

	/// <summary>
	/// Reads four integer attributes and leaves mItemRank unset. A missing or non-numeric attribute
	/// makes Convert.ToInt32 throw rather than the method returning false.
	/// </summary>
	public bool Parse(System.Xml.XmlElement kElement)
	{
		this.mEnchantRank = System.Convert.ToInt32(kElement.GetAttribute("Enchant_Level"));
		this.mGP = System.Convert.ToInt32(kElement.GetAttribute("GP"));
		this.mItemID = System.Convert.ToInt32(kElement.GetAttribute("Item"));
		this.mItemCount = System.Convert.ToInt32(kElement.GetAttribute("Item_count"));
		return true;
	}
}

public class EnchantQuickShop
{
	public int _nBtnId;
	public eITEM_EFFECT_TYPE _mEffectType;
	public int _nShopId;

	public void Parse(System.Xml.XmlNode xn)
	{
		System.Xml.XmlElement ele = xn as System.Xml.XmlElement;
		// TryParse leaves a field at 0 when its attribute is missing or not a number.
		int.TryParse(ele.GetAttribute("BtnID"), out _nBtnId);
		_mEffectType = GetEffectType(ele.GetAttribute("ItemEffectCheck"));
		int.TryParse(ele.GetAttribute("ShopID"), out _nShopId);
	}

	eITEM_EFFECT_TYPE GetEffectType(string strType)
	{
		// Matching ignores letter case through ToUpper. An unknown name is logged and falls back
		// to EFFECT_ENCHANT_PERMISSION.
		if (strType.ToUpper().Equals("ENCHANT_SUCCESS_UP"))
			return eITEM_EFFECT_TYPE.EFFECT_ENCHANT_SUCCESS_UP;
		else if (strType.ToUpper().Equals("ENCHANT_PERMISSION"))
			return eITEM_EFFECT_TYPE.EFFECT_ENCHANT_PERMISSION;
		else if (strType.ToUpper().Equals("ENCHANT_FEE_SALE"))
			return eITEM_EFFECT_TYPE.EFFECT_ENCHANT_FEE_SALE;
		else
		{
			LogManager.Instance.LogError("Parse Failed in QuickShop where Enchant script : " + strType);
			return eITEM_EFFECT_TYPE.EFFECT_ENCHANT_PERMISSION;
		}
	}
}

public class EnchantUseItem
{
	private int m_EnchantID;
	private List<int> m_NeedItems = new List<int>();
	private List<int> m_LShowItems = new List<int>();
	private List<int> m_RShowItems = new List<int>();

	private string m_strNeedItem = string.Empty;
	private string m_strLShowItem = string.Empty;
	private string m_strRShowItem = string.Empty;

	public int EnchantID { get { return m_EnchantID; } }

	public bool Parse(System.Xml.XmlNode xn)
	{
		// Returns false only for a null node; otherwise it returns true. Repeated calls append to
		// the lists instead of replacing them.
		if (xn == null)
			return false;

		System.Xml.XmlElement ele = xn as System.Xml.XmlElement;

		int.TryParse(ele.GetAttribute("Enchant_ID"), out m_EnchantID);

		// Entries that are not numbers are dropped: "101,abc,102" gives 101 and 102. A missing
		// attribute gives an empty list.
		string[] items = ele.GetAttribute("NEED_ITEM").Split(',');
		for (int i = 0; i < items.Length; i++)
		{
			int parseNumber = 0;
			if (int.TryParse(items[i], out parseNumber))
				m_NeedItems.Add(parseNumber);
		}

		items = ele.GetAttribute("SHOW_ITEM_1").Split(',');
		for (int i = 0; i < items.Length; i++)
		{
			int parseNumber = 0;
			if (int.TryParse(items[i], out parseNumber))
				m_LShowItems.Add(parseNumber);
		}

		items = ele.GetAttribute("SHOW_ITEM_2").Split(',');
		for (int i = 0; i < items.Length; i++)
		{
			int parseNumber = 0;
			if (int.TryParse(items[i], out parseNumber))
				m_RShowItems.Add(parseNumber);
		}

		string temp = ele.GetAttribute("SHOW_ITEM_TEXT");
		// Each label key keeps its empty default when its attribute is missing or empty.
		if (!string.IsNullOrEmpty(temp))
		{
			m_strNeedItem = temp;
		}

		temp = ele.GetAttribute("SHOW_ITEM_1_TEXT");
		if (!string.IsNullOrEmpty(temp))
		{
			m_strLShowItem = temp;
		}

		temp = ele.GetAttribute("SHOW_ITEM_2_TEXT");
		if (!string.IsNullOrEmpty(temp))
		{
			m_strRShowItem = temp;
		}

		return true;
	}

	public Dictionary<int, EnchantShowItem> GetShowList()
	{
		// Entries are added in left, right, need order and keyed by item ID. If two lists resolve
		// to the same ID, Dictionary.Add throws ArgumentException.
		Dictionary<int, EnchantShowItem> tempDic = new Dictionary<int, EnchantShowItem>();

		int itemIDForDesc = ShowAddItem(m_LShowItems);
		if (itemIDForDesc != 0)
			tempDic.Add(itemIDForDesc, new EnchantShowItem(itemIDForDesc, m_strLShowItem, false));

		itemIDForDesc = ShowAddItem(m_RShowItems);
		if (itemIDForDesc != 0)
			tempDic.Add(itemIDForDesc, new EnchantShowItem(itemIDForDesc, m_strRShowItem, false));

		itemIDForDesc = ShowAddItem(m_NeedItems);
		if (itemIDForDesc != 0)
			tempDic.Add(itemIDForDesc, new EnchantShowItem(itemIDForDesc, m_strNeedItem, true));

		return tempDic;
	}

	int ShowAddItem(List<int> items)
	{
		// Returns the first item the player holds, or else the last item in the list. For 10,20,30
		// with only 20 held it returns 20; with none held it returns 30. It returns 0 for an empty
		// list or one containing -1.
		if (items.Count > 0 && !items.Contains(-1))
		{
			bool defaultItemExist = false;

			for (int i = 0; i < items.Count; i++)
			{
				if (InvenManager.Instance.IsHaveUseItem(items[i]))
				{
					return items[i];
				}
			}

			if (!defaultItemExist)
			{
				return items[items.Count - 1];
			}
		}

		return 0;
	}

	public bool IsHaveNeedItem()
	{
		// A -1 entry makes this return true without checking the inventory. Otherwise it is true
		// as soon as any listed item is held.
		if (m_NeedItems.Contains(-1))
			return true;

		for (int i = 0; i < m_NeedItems.Count; i++)
		{
			if (InvenManager.Instance.IsHaveUseItem(m_NeedItems[i]))
				return true;
		}

		return false;
	}

	public class EnchantShowItem
	{
		private int m_ItemID;
		private string m_strExplan;
		private int m_Percent;
		private eITEM_EFFECT_TYPE m_eItemEffectType;
		private bool m_NeedItem;
		public EnchantShowItem(int itemid, string strSOURCECODE, bool NeedItem)
		{
			m_ItemID = itemid;
			m_strExplan = LocalizedMgr.Instance.GetLocalText(strSOURCECODE);

			m_NeedItem = NeedItem;

			// Every effect is visited, so the stored type and percent are those of the last
			// effect: effects of 10 then 20 percent leave 20. With no effects both keep their
			// defaults.
			List<ItemEffect> tempList = ItemManager.Instance.GetItem(m_ItemID).GetItemAllEffect();
			for (int i = 0; i < tempList.Count; i++)
			{
				m_eItemEffectType = tempList[i].m_eEffectType;
				m_Percent = tempList[i].m_nPercent;
			}
		}

		public int ItemID { get { return m_ItemID; } }

		public string strExplan { get { return m_strExplan; } }

		public int Count
		{
			get
			{
				// Looked up on every read so the count stays current, and it returns 0 when the
				// item is not held.
				InvenUseItem item = InvenManager.Instance.GetUseItemByItemID(m_ItemID);
				return (item == null ? 0 : item.m_Inven.itemCount);
			}
		}

		public InvenUseItem UseItem
		{
			get
			{
				// Also a live lookup, which can return null when the player does not hold the
				// item.
				return InvenManager.Instance.GetUseItemByItemID(m_ItemID);
			}
		}

		public int Percent
		{
			get { return m_Percent; }
		}

		public eITEM_EFFECT_TYPE eItemEffectType
		{
			get { return m_eItemEffectType; }
		}

		public bool NeedItem { get { return m_NeedItem; } }
	}
}
