/*
 * Shows one tournament reward as a square icon with an "x" amount, and opens a detail view when
 * clicked. The constructor picks the icon from the reward type, looking up goods, items or trophy
 * data by m_iValue. Draw renders that icon and amount. ClickAction chooses a goods popup or an
 * item info panel depending on which lookup filled m_Goods or m_item.
 */
using UnityEngine;

public class UI_PVPTournamentRewardBtn : Gui2ImgBtn
{
	private ItemBase m_item = null;
	private GoodsBase m_Goods = null;
	private TexInfo m_imgReward = null;
    private PVPTournamentRewardData.sRewardStruct m_reward;

	public UI_PVPTournamentRewardBtn(GuiControl parent, PVPTournamentRewardData.sRewardStruct reward,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy) : base(parent, string.Empty, string.Empty, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_NONE, 1.0f)
	{
        // The reward is stored before the switch so that Draw and ClickAction still have its type
        // and amount when a lookup below returns early.
        m_reward = reward;

		switch(reward.m_etype)
		{
			case gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_SP:
				m_imgReward = TaiManager.Instance.GetInfo("ios_img_popup_result_cash");
				break;
            case gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_GP:
				m_imgReward = TaiManager.Instance.GetInfo("ios_img_popup_result_gp");
				break;
            case gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_HEART:
				m_imgReward = TaiManager.Instance.GetInfo("ios_img_popup_result_drink");
				break;
            case gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_CHIP:
				m_imgReward = TaiManager.Instance.GetInfo("ios_img_popup_result_coin");
				break;

            case gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_FASHION:
				m_Goods = GoodsManager.Instance.GetGoods(reward.m_iValue);
				// A failed lookup returns early and leaves m_imgReward null; the reward's type and
				// amount are still kept.
				if(m_Goods == null) return;
				
				m_imgReward = TaiManager.Instance.GetInfo(m_Goods.m_Item.m_strImageFile);
				break;
            // ETC and ITEM resolve the same way, through the item table, so both end up in the
            // item branch of ClickAction.
            case gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_ETC:
				m_item = ItemManager.Instance.GetItem(reward.m_iValue);
				if(m_item == null) return;
				
				m_imgReward = TaiManager.Instance.GetInfo(m_item.m_strImageFile);
				break;
            case gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_ITEM:
				m_item = ItemManager.Instance.GetItem(reward.m_iValue);
				if(m_item == null) return;
				
				m_imgReward = TaiManager.Instance.GetInfo(m_item.m_strImageFile);
				break;
            case gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_PACKAGE:
				m_Goods = GoodsManager.Instance.GetGoods(reward.m_iValue);
				if(m_Goods == null) return;
				
				m_imgReward = TaiManager.Instance.GetInfo(m_Goods.m_Item.m_strImageFile);
				break;
            case gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_TROPHY:
                TrophyXmlData trophyData = TrophyMgr.Instance.GetData(reward.m_iValue);
                if (trophyData == null) return;

                m_imgReward = TaiManager.Instance.GetInfo(trophyData.imgName);
                break;
        }
	}

	public override void BtnInit(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
        base.BtnInit(parent, alignOpt, marginx, marginy);

		// The button is a fixed 96 by 96 square scaled by mImgScale, whatever image it shows.
		OriginalInfo orgInfo = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, 96f * mImgScale, 96f * mImgScale);
		Init(parent, orgInfo);
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

        float scale = TextureMgr.Instance.SCALE;
        // Trophy images are drawn at 0.42 scale; every other reward type is drawn at full size.
        TextureMgr.Instance.DrawInfo(m_imgReward, mRect.center, m_reward.m_etype == gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_TROPHY ?  new Vector2(0.42f, 0.42f) : Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
		// The amount label is offset from the centre by 32 scaled units on both axes; an amount of
		// 5 reads "x5".
		TextureMgr.Instance.DrawFont("font20_Main", mRect.center.x + 32f * scale, mRect.center.y + 32f * scale, "x" + m_reward.m_iAmount.ToString(), Color.black, TextureMgr.AlignOPT.CENTER_MID);
    }

	public override void ClickAction()
	{
		base.ClickAction();

		// Package and fashion rewards open a popup listing the goods contents, and other types
		// show item info with the amount. SP, GP, heart, chip and trophy rewards never set m_item,
		// so clicking them does nothing beyond the base action.
		if(m_reward.m_etype == gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_PACKAGE || m_reward.m_etype == gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_FASHION)
		{
			if(m_Goods != null)
			{
				new UI_PVPTournamentRewardDetailPopupBG(GuiManager.Instance.Canvas, m_Goods);
			}
		}
		else
		{
			if(m_item != null)
			{
				new UI_TrialResultItemInfo(this, m_item, m_reward.m_iAmount);
			}
		}
	}
}
