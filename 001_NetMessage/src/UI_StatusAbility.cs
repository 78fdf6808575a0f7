/*
 * Runs one stat-allocation widget. UI_StatusAbility shows a committed value plus a pending
 * addition, and it owns a plus button and a minus button. Each button changes the pending amount
 * through SetAddAbility, then asks IsOverPower and undoes the change if the result is true.
 * SetAddAbility moves points between the pending amount and the MyUseAbility pool of the parent
 * UI_MyInfo_StatBoard, so the widget must be created under that board. Holding either button
 * repeats its action, with a step that grows the longer the button is held.
 */
using UnityEngine;
using gs;
using NetMessage;

public class UI_StatusAbilityAddBtn : Gui2ImgBtn
{
	public	UI_StatusAbilityAddBtn( GuiControl parent, 
						string imgName, string downImage,
						TextureMgr.AlignOPT alignOpt,
						float marginx, float marginy,
						ConstEHeader.EHTYPE eType ) :
		base( parent, imgName, downImage, alignOpt, marginx, marginy, eType )
	{
		// Hold-repeat timing in milliseconds: the first repeat comes once more than 300 ms have
		// built up, and later repeats come every 100 ms.
		_keepBtnUse		= true;
		_keepBtndealyTime	= 300;
		_keepBtnTermTime	= 100;
	}
	
	private	void	PressedAction( int keepTime )
	{
		// The step grows with each whole second held. For example, 2500 ms held gives 1 + 2 = 3
		// points per repeat.
		int	nAddAb = 1 + keepTime / 1000;
		UI_StatusAbility	ability = this.mParentControl as UI_StatusAbility;
		ability.SetAddAbility( nAddAb );
		// Adding is checked only for the character ability type. If the check fails, the same
		// amount is taken back out.
		if( ability.IsOverPower( true ) == true )
		{
			ability.SetAddAbility( -nAddAb );
		}
	}
	public override void	ClickAction()
	{
		UI_StatusAbility	ability = this.mParentControl as UI_StatusAbility;
		ability.SetAddAbility( 1 );
		if( ability.IsOverPower( true ) == true )
		{
			ability.SetAddAbility( -1 );
		}
	}
	public override void	Update( int timeElapsed )
	{
		if( _keepBtn == false )
		{
			return;
		}
		// Losing selection releases the hold, but the timers below still advance for this frame.
		if( GuiManager.Instance.SelectedControl != this )
		{
			ReleaseKeepBtn();
		}
		_keepBtnCurTime	+= timeElapsed;
		_keepBtnTime	+= timeElapsed;
		if( _keepBtnCurTime > _keepBtndealyTime )
		{
			PressedAction( _keepBtnTime );
			// Resets the timer to 300 - 100 = 200 ms, so the next repeat fires after about 100
			// more ms instead of waiting out the full delay again.
			_keepBtnCurTime	=
				_keepBtndealyTime - _keepBtnTermTime;
		}
	}

}

/// <summary>
/// Minus button. It draws its own textures, tint and label instead of using the base class images.
/// </summary>
public class	UI_StatusAbilityCancelBtn : Gui2ImgBtn
{
	private	TexInfo 	mNormalTex;
	private	TexInfo 	mClickTex;
	private	Color		mBtnColor;
	private	string		mBtnText;
	private	Color		mTextColor;
	public	UI_StatusAbilityCancelBtn( GuiControl parent, 
						string imgName, string downImage,
						Color color,
						TextureMgr.AlignOPT alignOpt,
						float marginx, float marginy,
						ConstEHeader.EHTYPE eType,
						string sText, Color textColor ) :
		base( parent, string.Empty, string.Empty, alignOpt, marginx, marginy, eType )
	{
		// The base class got empty image names, so the textures are loaded here. The rect is then
		// rebuilt from the normal texture's size.
		mNormalTex	= TaiManager.Instance.GetInfo( imgName );
		mClickTex	= TaiManager.Instance.GetInfo( downImage );
		OriginalInfo    ori = TextureMgr.AdjRect		
				( parent.ControlRt, alignOpt,
						marginx, marginy,
						mNormalTex.Width,
						mNormalTex.Height );
		Init( parent, ori );
		mBtnColor	= color;
		mBtnText	= sText;
		mTextColor	= textColor;
		_keepBtnUse		= true;
		_keepBtndealyTime	= 300;
		_keepBtnTermTime	= 100;
	}
	private	void	PressedAction( int keepTime )
	{
		int	nAddAb = 1 + keepTime / 1000;
		UI_StatusAbility	ability = this.mParentControl as UI_StatusAbility;
		// Mirrors the plus button: subtract first, then add back if the check fails. Subtraction
		// is checked only for non-character ability types.
		ability.SetAddAbility( -nAddAb );
		if( ability.IsOverPower( false ) == true )
		{
			ability.SetAddAbility( nAddAb );
		}
	}
	public override void	ClickAction()
	{
		UI_StatusAbility	ability = this.mParentControl as UI_StatusAbility;
		// Subtracts only while the button is shown. The over-power check still runs on every
		// click.
		if( mIsShow == true )
		{
			ability.SetAddAbility( -1 );
		}
		if( ability.IsOverPower( false ) == true )
		{
			ability.SetAddAbility( 1 );
		}
	}
	public override void	Draw( Material mat )
	{
		// While pressed or after a click, the button shows the click texture tinted white.
		// Otherwise it shows the normal texture in the button color.
		TexInfo	info	= mMouseDown ? mClickTex : mNormalTex;
		Color	textColor	= mMouseDown ? Color.white : mBtnColor;
		if( mClicked == true )
		{
			info = mClickTex;
			textColor	= Color.white;
		}
		TextureMgr.Instance.DrawInfo
			( info, new Vector2( mRect.x, mRect.y ), 
			  new Vector2( 1.0f, 1.0f ), 
			  textColor,
			  TextureMgr.AlignOPT.LEFT_TOP );
		TextureMgr.Instance.DrawFont
			( "font30", mRect.x + 24.0f * TextureMgr.Instance.SCALE,
			  mRect.y + 21 * TextureMgr.Instance.SCALE,
			  mBtnText, mTextColor,
			  TextureMgr.AlignOPT.CENTER_MID, 0, 0.87f );
	}
	public override void	Update( int timeElapsed )
	{
		if( _keepBtn == false || mIsShow == false )
		{
			return;
		}
		if( GuiManager.Instance.SelectedControl != this )
		{
			ReleaseKeepBtn();
		}
		_keepBtnCurTime	+= timeElapsed;
		_keepBtnTime	+= timeElapsed;
		if( _keepBtnCurTime > _keepBtndealyTime )
		{
			PressedAction( _keepBtnTime );
			_keepBtnCurTime	=
				_keepBtndealyTime - _keepBtnTermTime;
		}
		// Enablement follows the player's remaining ability points and is refreshed on every
		// update that gets past the early return.
		if(  Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.abtPoint == 0 )
		{
			mEnable	= false;
		}
		else
		{
			mEnable	= true;
		}
	}
}


/// <summary>
/// One ability column. It holds the committed value, the pending addition and the plus and minus
/// child buttons.
/// </summary>
public class	UI_StatusAbility : GuiControl
{
	/// <summary>
	/// Committed value, pending addition, and the number of decimal digits in the pending addition
	/// (used to size the badge).
	/// </summary>
	protected	int		mAbility;
	protected	int		mAddAbility;
	protected	int		mAddAbilityFigures;
	protected	TexInfo		mBGTex;
	
	// UI
	protected	UI_StatusAbilityAddBtn		mAddBtn;	// plus
	protected	UI_StatusAbilityCancelBtn	mCancelBtn;	// minus
	/// <summary>
	/// Left, center and right pieces of the badge drawn behind the pending amount.
	/// </summary>
	protected	TexInfo[]			mBgAddAbility	= new TexInfo[3];
	
	protected	NetMessage.eABILITY_TYPE	mAbilityType;
	private	string		mBtnText;
	private	Color		mTextColor;

	public	UI_StatusAbility( GuiControl parent, 
				  TextureMgr.AlignOPT alignOpt,
				  float marginx, float marginy,
				  int nAbility, string btnText, Color textColor,
				  NetMessage.eABILITY_TYPE eAbilityType, string sCancelText
				)
	{
		mBGTex		= TaiManager.Instance.GetInfo( "ios_img_myinfo_ability_bg" );
		mBgAddAbility[0] = TaiManager.Instance.GetInfo( "ios_img_ability_upnumberbg_left" );
		mBgAddAbility[1] = TaiManager.Instance.GetInfo( "ios_img_ability_upnumberbg_center" );
		mBgAddAbility[2] = TaiManager.Instance.GetInfo( "ios_img_ability_upnumberbg_right" );
		
		// The column has a fixed unscaled size of 132 by 204.
		OriginalInfo    ori = TextureMgr.AdjRect		
				( parent, alignOpt,
						marginx, marginy,
						132f,
						204f);
		Init( parent, ori );
		
		mAbility	= nAbility;
		mBtnText	= btnText;
		mTextColor	= textColor;
		
		
		mAbilityType	= eAbilityType;
		
		mAddBtn		= new UI_StatusAbilityAddBtn( this, 
									"ios_btn_myinfo_ability_plus_normal",
									"ios_btn_myinfo_ability_plus_click",
									TextureMgr.AlignOPT.LEFT_BOT,
									6, 11, ConstEHeader.EHTYPE.SHOW_STATUS_ABILITY );
		mCancelBtn	= new UI_StatusAbilityCancelBtn( this, 
									"ios_btn_myinfo_ability_minus_normal",
									"ios_btn_myinfo_ability_minus_click",
									Color.white,
									TextureMgr.AlignOPT.LEFT_TOP,
									7, 0, ConstEHeader.EHTYPE.SHOW_STATUS_ABILITY, 
									sCancelText, textColor );
		// The minus button stays hidden until there is a pending addition to take back.
		mCancelBtn.Hide();
	}
	
	/// <summary>
	/// Returns true when the change must be undone. Additions are checked only for ABT_CHARACTER,
	/// and subtractions only for other types. A result of 0 from CheckOverAblity, or no right
	/// border at all, means no violation. Results 1 and 2 each show their own message box, and any
	/// other nonzero result returns true without a message.
	/// </summary>
	public bool IsOverPower( bool bAddBtn )
	{
		if( bAddBtn == true && mAbilityType != NetMessage.eABILITY_TYPE.ABT_CHARACTER )
		{
			return false;
		}
		else
		if( bAddBtn == false && mAbilityType == NetMessage.eABILITY_TYPE.ABT_CHARACTER )
		{
			return false;
		}
			
		
		int	nCheckResult = 0;
		if( Singleton<MyInfoActionMgr>.Instance.StatusRightBoarder != null )
		{
			nCheckResult = Singleton<MyInfoActionMgr>.Instance.StatusRightBoarder.CheckOverAblity();
		}
		if( nCheckResult != 0 )
		{
			if( nCheckResult == 2 )
			{
				CUtil.Instance.CreateMessageBoxOK(
					Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_538", false ),	
					ConstEHeader.EHTYPE.SHOW_STATUS_ABILITY);
			}
			else
			if( nCheckResult == 1 )
			{
				CUtil.Instance.CreateMessageBoxOK(
					Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_539", false ),	
					ConstEHeader.EHTYPE.SHOW_STATUS_ABILITY);
			}
			return true;
		}
		return false;
	}
	
	public override void	Draw( Material mat )
	{
		float scale= TextureMgr.Instance.SCALE;
		
		// The label is drawn only while nothing is pending.
		if( mAddAbility == 0 )
		{
			TextureMgr.Instance.DrawFont
				( "font30", mRect.x + mRect.width / 2,
				  mRect.y + 19 * scale,
				  mBtnText, mTextColor,
				  TextureMgr.AlignOPT.CENTER_MID, 0, 0.87f );
		}
		// For example, a committed 10 and a pending 3 draw 13 in the text color. With nothing
		// pending, the value is drawn in half-transparent white.
		int	nDrawPoint	= mAbility + mAddAbility;
		Color	textColor	= new Color( 1.0f, 1.0f, 1.0f, 0.5f );
		if( mAddAbility != 0 )
		{
			textColor	= mTextColor;
		}
		TextureMgr.Instance.DrawFont
			( "font55_Main", mRect.x + mRect.width / 2,
			  mRect.y + 87 * scale,
			  nDrawPoint.ToString(), textColor,
			  TextureMgr.AlignOPT.CENTER_MID, 0 );
		if( mAddAbility != 0 )
		{
			// The badge widens by digit count. With 2 digits, the left piece is at 84.6, the
			// centers at 97.6 and 102.6, and the right piece at 112.6. The number itself stays at
			// x 104.
			float	fXPos	= 88.0f - mAddAbilityFigures * 1.7f;
			TextureMgr.Instance.DrawInfo( mBgAddAbility[0], 
				new Vector2( mRect.x + fXPos * scale, mRect.y + 93 * scale ),
				Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP );
			fXPos	+= 13.0f;
			for( int i = 0; i < mAddAbilityFigures; ++i )
			{
				TextureMgr.Instance.DrawInfo( mBgAddAbility[1], 
					new Vector2( mRect.x + fXPos * scale, mRect.y + 93 * scale ),
					Vector2.one, Color.white, 
					TextureMgr.AlignOPT.LEFT_TOP );
				fXPos	+= 5;
			}
			fXPos	+= 5;
			TextureMgr.Instance.DrawInfo( mBgAddAbility[2], 
				new Vector2( mRect.x + fXPos * scale, mRect.y + 93 * scale ),
				Vector2.one, Color.white, 
				TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawFont
				( "font20OutLine", mRect.x + 104 * scale,
				  mRect.y + 90 * scale,
				  mAddAbility.ToString(), mTextColor,
				  TextureMgr.AlignOPT.CENTER_TOP );
		}
		
		// draw child UI
		base.Draw( mat );
	}
	
	/// <summary>
	/// Commits a new value and clears the pending amount without giving points back to the board's
	/// pool.
	/// </summary>
	public	void	ApplyAbility( int nAbility )
	{
		mAbility	= nAbility;
		mAddAbility	= 0;
		mCancelBtn.Hide();
	}
	public	int	GetAbility()
	{
		return mAbility;
	}
	public	int	AddAbility
	{
		get
		{
			return mAddAbility;
		}
	}
	/// <summary>
	/// Rejects a request larger than the remaining pool, or one that would make the pending amount
	/// negative. Negative requests hand points back to the pool. SetPreAddAbility runs before any
	/// change. The digit count comes from repeated division by ten: 125 becomes 12, then 1, then 0,
	/// so the count is 3.
	/// </summary>
	public	void	SetAddAbility( int nAddAbility )
	{
		UI_MyInfo_StatBoard MyInfoBoard	= this.mParentControl as UI_MyInfo_StatBoard;
		if( MyInfoBoard.MyUseAbility < nAddAbility || 
			mAddAbility + nAddAbility < 0 )
		{
			return;
		}
		MyInfoBoard.SetPreAddAbility();
		mAddAbility += nAddAbility;
		MyInfoBoard.MyUseAbility -= nAddAbility;
		
		if( mAddAbility == 0 )
		{
			mCancelBtn.Hide();
		}
		else
		{
			int	nBigAdd	= mAddAbility;
			mAddAbilityFigures	= 0;
			while( nBigAdd > 0 )
			{
				nBigAdd	= (int) ( nBigAdd * 0.1f );
				mAddAbilityFigures++;
			}
			mCancelBtn.Show();
		}
	}
	/// <summary>
	/// Resets the pending amount to zero, then requests nAbility from the pool as the new pending
	/// amount. The committed value does not change. If the request is rejected, the pending amount
	/// stays zero.
	/// </summary>
	public	void	SetAbility( int nAbility )
	{
		mAddAbility	= 0;
		SetAddAbility( nAbility );
	}
}
