/*
 * Provides function-item buttons for the status screen. UI_StatusResetBtn only forwards its
 * arguments, casting the button ID to int. UI_StatusAddBtn builds on UI_FunctionItemBtn3 with a
 * disabled image and a one-shot animation. UI_StatusAddBtn2 does the same on a plain image button:
 * it looks up its own function info, hides the animation once purchases run out, and opens a
 * purchase message box on click.
 */
using UnityEngine;
using gs;
using NetMessage;

public class	UI_StatusResetBtn : UI_FunctionItemBtn
{
	public UI_StatusResetBtn( GuiControl parent, TextureMgr.AlignOPT alignOpt,
				string btnText, string fontName,
				Color color, Color downColor,
				float marginx, float marginy,
				ConstEHeader.EHTYPE eType,
				FunctionItemBtnInfo.eFunctionItemBtn eFuncButtonID,
				float fTextScale = 1.0f
			  )	:
	base( parent, alignOpt, btnText, fontName, color, downColor, marginx, marginy,
				eType, (int)eFuncButtonID, fTextScale )
	{
			
		
	}
	
}






public class UI_StatusAddBtn : UI_FunctionItemBtn3
{
	private	GuiOneShotAni	_ani;
	public UI_StatusAddBtn( GuiControl parent, TextureMgr.AlignOPT alignOpt,
				string btnText, string fontName,
				Color color, Color downColor,
				float marginx, float marginy,
				ConstEHeader.EHTYPE eType,
				FunctionItemBtnInfo.eFunctionItemBtn eFuncButtonID, string sImg, string sDownImg,
				float fTextScale = 1.0f
			  )	:
	base( parent, alignOpt, btnText, fontName, color, downColor, marginx, marginy,
				eType, (int)eFuncButtonID, sImg, sDownImg, fTextScale )
	{
		// Image used while the button is disabled. Its size also places the animation below.
		mDisableImageName		= TaiManager.Instance.GetInfo( "ios_btn_info_cash+_non" );	
		_ani			= new GuiOneShotAni(
			this, "TinyAni/cash+_B",
			new Vector2( mRect.x + mRect.width / 2  , mRect.y + mRect.height / 2 ),
			null, true, 0, true );
	}
	public override void Update( int timeElapsed )
	{
		// The button turns off only when the use count equals the maximum purchase count exactly.
		if( mFunctionInfo.m_pBuyInfo.USE_COUNT == mFunctionInfo.m_pBuyInfo.MAX_BUYCOUNT )
		{
			Enable	= false;
		}
		else
		{
			Enable	= true;
		}
		float	fScale	= TextureMgr.Instance.SCALE;
		// Centers the animation on the disabled image's size, one scaled unit lower.
		_ani.SetAniPos( new Vector2( mRect.x + mDisableImageName.Width / 2 + 0 * fScale, 
									 mRect.y + mDisableImageName.Height / 2 + 1 * fScale ) );
		base.Update( timeElapsed );
	}
	protected	override	string	GetDesc()
	{
		// The localized text receives the use count as its first format argument and the maximum
		// as its second.
		string	sDesc	= string.Format( 
			Singleton<LocalizedMgr>.Instance.GetLocalText( mFunctionInfo.m_sDesc, false ),
			mFunctionInfo.m_pBuyInfo.USE_COUNT,
			mFunctionInfo.m_pBuyInfo.MAX_BUYCOUNT );
		return sDesc;
	}

}

public class UI_StatusAddBtn2 : Gui2ImgBtn
{
	
	private	GuiOneShotAni	_ani;
	protected	FunctionItemBtnInfo				mFunctionInfo;
	public UI_StatusAddBtn2( GuiControl parent, TextureMgr.AlignOPT alignOpt,
				float marginx, float marginy,
				ConstEHeader.EHTYPE eType,
				FunctionItemBtnInfo.eFunctionItemBtn eFuncButtonID
			  )	:
	base( parent, "ios_btn_info_cash+_normal", "ios_btn_info_cash+_click", alignOpt, marginx, marginy,
				eType  )
	{
		mDisableImageName		= TaiManager.Instance.GetInfo( "ios_btn_info_cash+_non" );	
		_ani			= new GuiOneShotAni(
			this, "TinyAni/cash+_B",
			new Vector2( mRect.x + mRect.width / 2  , mRect.y + mRect.height / 2 ),
			null, true, 0, true );
		// This info may be null. Update and ClickAction guard against that, but GetDesc does not.
		mFunctionInfo	= Singleton<FunctionItemManager>.Instance.GetButtonInfo( (int)eFuncButtonID);
	}
	public override void Update( int timeElapsed )
	{
		// Without function info, enablement and animation visibility are left as they are, and
		// only the animation position is updated.
		if( mFunctionInfo != null && mFunctionInfo.m_pBuyInfo != null )
		{
			if( mFunctionInfo.m_pBuyInfo.USE_COUNT == mFunctionInfo.m_pBuyInfo.MAX_BUYCOUNT )
			{
				Enable	= false;
				_ani.Hide();
				
			}
			else
			{
				Enable	= true;
				_ani.Show();
			}
		}

		float	fScale	= TextureMgr.Instance.SCALE;
		_ani.SetAniPos( new Vector2( mRect.x + mRect.width / 2, 
									 mRect.y + mRect.height / 2  ) );
		base.Update( timeElapsed );
	}
	public	string	GetDesc()
	{
		string	sDesc	= string.Format( 
			Singleton<LocalizedMgr>.Instance.GetLocalText( mFunctionInfo.m_sDesc, false ),
			mFunctionInfo.m_pBuyInfo.USE_COUNT,
			mFunctionInfo.m_pBuyInfo.MAX_BUYCOUNT );
		return sDesc;
	}
	public override void	ClickAction()
	{
		if( mFunctionInfo == null || mFunctionInfo.m_pBuyInfo == null )
		{
			Debug.Log( "FunctionItem Buy Error" );
			return;
		}
		// Looks up the goods and buy count from the purchase info, then opens a message box with
		// the formatted description.
		GoodsBase	goods	= Singleton<GoodsManager>.Instance.GetGoods( mFunctionInfo.m_pBuyInfo.m_nGoodsID );
		int			nCount	= mFunctionInfo.m_pBuyInfo.GetBuyCount();
		new UI_BuyFuncUseMsgBox( goods, nCount, GetDesc() );
	} 

}
