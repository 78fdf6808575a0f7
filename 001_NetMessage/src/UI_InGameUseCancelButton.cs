/*
 * Cancel button for the in-game item selection. It starts hidden, and each Update shows it only
 * while a current player exists, the shot button UI is shown and the recorded selected item is not
 * ITEM_EFFECT_NONE. A click, when input is allowed, resets the selection and refreshes the
 * player's item state.
 */
using UnityEngine;
using NetMessage;

public class UI_InGameUseCancelButton : Gui2ImgBtn
{
	
	public UI_InGameUseCancelButton(GuiControl parent, 
		string imgName,
		string downImage,
		TextureMgr.AlignOPT alignOpt, 
		float marginx,
		float marginy)
		: base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_UNKNOWN, 1f)
	{
		Hide();
	}
	
	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		
		bool bIsUse = (CPlayerManager.CurPlayerInstance() && CPlayerManager.CurPlayerInstance().IsShowShotButtonUI()
		               && Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.SelectItem != (ushort)NetMessage.eITEM_EFFECT_TYPE.ITEM_EFFECT_NONE);
		
		
		if (mIsShow && !bIsUse)
		{
			Hide();
		}else if (!mIsShow && bIsUse)
		{
			Show();	
		}
	}
	
	public override void Draw(Material mat)
	{
		base.Draw(mat);
	}
	
	public override void ClickAction()
	{
		if (CPlayerManager.CurPlayerInstance().IsAllowInput())
		{
			// Setting NONE also makes the next Update hide this button.
			Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.SelectItem = (ushort)eITEM_EFFECT_TYPE.ITEM_EFFECT_NONE;
			
			if (CPlayerManager.CurPlayerInstance())
			{
				CPlayerManager.CurPlayerInstance().RefreshUseItem();
			}
		}
		
	}
}
