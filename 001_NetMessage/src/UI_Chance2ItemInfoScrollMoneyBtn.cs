/*
 * Shows one currency reward as a button row in a chance drop info scroll list. The constructor
 * picks the currency icon from the drop type and looks up the localized name once. Draw then
 * paints the button background, the icon and the name on every call.
 */
using System;
using UnityEngine;
using static ConstEHeader;


public class UI_Chance2ItemInfoScrollMoneyBtn : Gui2ImgBtn
{
	private ChanceDropList _dropData = null;
	private TexInfo _texMoney = null;
	private string _strMoneyName;
	
    public UI_Chance2ItemInfoScrollMoneyBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, Single marginx, Single marginy, ChanceDropList dropData) : 
            base(parent, "ios_btn_chance_infolist_normal", "ios_btn_chance_infolist_normal", alignOpt, marginx, marginy, EHTYPE.CHANCE2_ITEMINFO_SCROLL_MONEY_BTN, 1f)
    {
		_dropData = dropData;
		
		// Only GP, SP, CHIP and HEART set an icon; any other drop type leaves _texMoney null.
		if( _dropData.m_eDropType == ChanceDropList.eDropListType.GP )
		{
			_texMoney = TaiManager.Instance.GetInfo ("ios_img_popup_result_gp");
		}
		else if( _dropData.m_eDropType == ChanceDropList.eDropListType.SP )
		{
			_texMoney = TaiManager.Instance.GetInfo ("ios_img_popup_result_cash");
		}
		else if( _dropData.m_eDropType == ChanceDropList.eDropListType.CHIP )
		{
			_texMoney = TaiManager.Instance.GetInfo ("ios_img_popup_result_coin");
		}
		else if( _dropData.m_eDropType == ChanceDropList.eDropListType.HEART )
		{
			_texMoney = TaiManager.Instance.GetInfo ("ios_img_popup_result_drink");
		}
		
		// The name is resolved once here and cached, so Draw does no lookup.
		_strMoneyName = Singleton<LocalizedMgr>.Instance.GetLocalText( _dropData.m_strItemName, false );
    }
	
	public override void Draw (UnityEngine.Material mat)
	{
		// Offsets are unscaled units times SCALE; with scale 2 the name starts 296 units right of
		// mRect.x.
		float scale = TextureMgr.Instance.SCALE;
		
		// The base button is drawn first so the icon and text are painted over it.
		base.Draw (mat);
		
		//초이스 결과창에서 받는 돈은 동일하게 사용함
		TextureMgr.Instance.DrawInfo( _texMoney, new Vector2(mRect.x + 14f * scale , mRect.y + 0f * scale), TextureMgr.AlignOPT.LEFT_TOP );
		TextureMgr.Instance.DrawFont("font20", mRect.x + 148f * scale, mRect.center.y, _strMoneyName, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1f);
	}
}
