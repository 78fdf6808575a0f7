/*
 * Popup that shows the grade from the latest match result together with that grade's daily reward
 * icon and amount. OnEnter fills it through Init from PVPStreakInfoManager.EachResult, and OnOk
 * pops it off the UI stack.
 */
using NetMessage;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI_PVPMatch_Result_UGUI : UIBase
{
	public Image imgGrade;

	public UIText txtGrade;

	public Image imgRewardType;

	public UIText txtRewardAmount;

	public override bool IsPopup
	{
		get
		{
			return true;
		}
	}

	public override void OnEnter()
	{
		base.OnEnter();
		this.Init();
	}

	public override void OnReflesh()
	{
		base.OnReflesh();
	}

	public override void OnUpdate()
	{
		base.OnUpdate();
	}

	public override void OnExit()
	{
		base.OnExit();
	}

	public void Init()
	{
		// With no stored result, Init returns early and the widgets keep whatever they showed
		// before.
		if (Singleton<PVPStreakInfoManager>.Instance.EachResult == null)
		{
			return;
		}
		VersusGrade winGrade = Singleton<PVPStreakInfoManager>.Instance.EachResult.WinGrade;
		this.imgGrade.sprite = UIManager.Instance.GetPVPGradeSprite(winGrade);
		this.txtGrade.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2362", false), winGrade.GradeName_Origin);
		// Uses the same type-to-sprite mapping as the lobby screen's reward panel.
		this.imgRewardType.sprite = this.GetImgReward(winGrade.DailyReward.Type, winGrade.DailyReward.ItemID);
		this.txtRewardAmount.text = string.Format("x{0}", winGrade.DailyReward.RewardCount);
	}

	public Sprite GetImgReward(eATTACH_ITEM_TYPE type, int value)
	{
		string path = string.Empty;
		switch (type)
		{
		case eATTACH_ITEM_TYPE.ATTACH_ITEM_TYPE_CASH:
			path = "Main/ios_img_popup_result_cash";
			return UIManager.GetSprite(path);
		case eATTACH_ITEM_TYPE.ATTACH_ITEM_TYPE_GP:
			path = "Main/ios_img_popup_result_gp";
			return UIManager.GetSprite(path);
		case eATTACH_ITEM_TYPE.ATTACH_ITEM_TYPE_DRINK:
			path = "Main/ios_img_popup_result_drink";
			return UIManager.GetSprite(path);
		case eATTACH_ITEM_TYPE.ATTACH_ITEM_TYPE_GOLD:
			path = "Main/ios_img_popup_result_coin";
			return UIManager.GetSprite(path);
		// Any type that is not one of the four currencies is looked up as an item id, and an
		// unknown id yields a null sprite.
		default:
			ItemBase item = Singleton<ItemManager>.Instance.GetItem(value);
			if (item != null)
			{
				return UIManager.GetItemSprite(item);
			}
			return null;
		}
	}

	public void OnOk()
	{
		UIManager.Instance.Pop(false);
	}
}
