/*
 * Draws one 170 by 70 event reward cell: a caption, the reward amount in orange and an icon chosen
 * in the constructor from the reward type. Only cash, drink, GP and EXP rewards get an icon; for
 * other types _texMoney stays null.
 */
using UnityEngine;


public class UI_EventViewSell : GuiControl
{
	protected EventViewData.sRewardContainer _mData;

	private TexInfo _texMoney;

	public UI_EventViewSell(GuiControl parent, EventViewData.sRewardContainer data,
		TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		OriginalInfo tOriginalInfo = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, 170.0f, 70.0f);
		Init(parent, tOriginalInfo);

		_mData = data;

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
		
	}

	public override void Draw(Material mat)
	{
		float SCALE = TextureMgr.Instance.SCALE;

		base.Draw(mat);
		
		// The caption is a fixed literal, not taken from the reward data or from localized text.
		TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + 17  * SCALE, "Add 20 friends",
			Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, NetMessage.MessageInfo.ALL_LANGUAGE, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_MAX);
		
		// The four leading spaces sit under the icon, which is drawn at the top-left of the
		// rectangle DrawFont returns, raised by 5 scaled units.
		string strValue = string.Format("    x{0}", _mData.nRewardValue);
		
		Rect mRectValue = TextureMgr.Instance.DrawFont("font30_Main", mRect.x + mRect.width / 2 , mRect.y + 43 * SCALE, strValue,
			gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, NetMessage.MessageInfo.ALL_LANGUAGE, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_MAX);
		
		TextureMgr.Instance.DrawInfo(_texMoney, new Vector2(mRectValue.x, mRectValue.y - 5 * SCALE), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
	}

}
