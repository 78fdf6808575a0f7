/*
 * Draws the left panel of the status screen: grade icon on its circle, profile photo, level, grade
 * name, flag with login ID, and an experience gauge. Textures and the player info reference are
 * captured once in the constructor. Draw paints the base border first, then overlays everything at
 * fixed offsets multiplied by the texture scale, and ends with DrawBottom. DrawBottom looks up the
 * level's required experience and hands it to DrawInfo, which draws the gauge and its labels.
 */
using UnityEngine;
using gs;

public class UI_StatusLeftBorder : UI_LeftBorder1
{
	private TexInfo		mProfileTexHub;
	private	TexInfo		mProfileTex;
	private	TexInfo		mProfileTex2;
	private TexInfo		mGradeTex;
	private	TexInfo		mGradeBGTex;
	private TexInfo		mNationTex;		// 国旗
	private TexInfo		mBottomBGTex;		// ゲージ
	private NetMessage.CHAR_INFO_ myInfo;
	public	UI_StatusLeftBorder( GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount )	: 
		base( parent, alignOpt, marginx, marginy, loopCount )
	{
		mProfileTex		= TaiManager.Instance.GetInfo( "ios_img_myinfo_photo" );
		mProfileTex2	= TaiManager.Instance.GetInfo( "ios_img_myinfo_photo2" );	// Hub URL を apply したか確認用
		mProfileTexHub		= HUB2.GetUserInfoFromWWW(Singleton<LoginData>.Instance.uid);	// Hub URL から取得した画像
		mGradeTex		= TaiManager.Instance.GetInfo( gs.gsString.MyGradeIconImg() );
		mGradeBGTex		= TaiManager.Instance.GetInfo(gs.gsString.MyGradeCircleImg() );
		mNationTex		= TaiManager.Instance.GetCountryFlag
			( Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode );
		mBottomBGTex	= TaiManager.Instance.GetInfo( "ios_img_myinfo_gauge_bg" );
		myInfo	= Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
	}
	public override void	Draw( Material mat )
	{
		base.Draw( mat );
		float	fScale	= TextureMgr.Instance.SCALE;
		string	sFont	= "font20";
		float	fX	= mRect.x + 112 * fScale;
		float	fY	= mRect.y + 95 * fScale;
		float	fHeight	= 26 * fScale;
		
		TextureMgr.Instance.DrawInfo( mGradeBGTex,
			new Vector2( mRect.x + 60 * fScale, mRect.y + 53 * fScale ),
			new Vector2( 0.4f, 0.4f ), Color.white, TextureMgr.AlignOPT.CENTER_MID );
		TextureMgr.Instance.DrawInfo( mGradeTex,
			new Vector2( mRect.x + 60 * fScale, mRect.y + 53 * fScale ),
			new Vector2( 0.4f, 0.4f ), Color.white, TextureMgr.AlignOPT.CENTER_MID );
		TextureMgr.Instance.DrawInfo( mProfileTex,
			new Vector2( mRect.x + 18 * fScale, mRect.y + 90 * fScale ),
			new Vector2( 1.0f, 1.0f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		// The second photo frame is drawn only when a hub image was obtained. The hub image itself
		// is drawn 4 units inset at 0.76 scale.
		if( mProfileTexHub != null )
		{
			TextureMgr.Instance.DrawInfo( mProfileTex2,
				new Vector2( mRect.x + 18 * fScale, mRect.y + 90 * fScale ),
				new Vector2( 1.0f, 1.0f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		}
		TextureMgr.Instance.DrawInfo( mProfileTexHub,
			new Vector2( mRect.x + 22 * fScale, mRect.y + 94 * fScale ),
			new Vector2( 0.76f,0.76f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		string sLevel = Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_Lv", true)
							+ "." + myInfo.level.ToString();
		TextureMgr.Instance.DrawFont
			( "font55", fX, mRect.y + 27 * fScale,
			  sLevel,Color.white, 
			  TextureMgr.AlignOPT.LEFT_TOP );
		
		string	sUserGrageStr= gs.gsString.UserGrade( (NetMessage.eCHAR_GRADE)myInfo.grade );
		TextureMgr.Instance.DrawFont
			( sFont, fX,  fY, sUserGrageStr, Color.white, 
			  TextureMgr.AlignOPT.LEFT_TOP, 0, 1.1f );
		// Moves down one row for the flag and login ID.
		fY += fHeight;
		
		TextureMgr.Instance.DrawInfo( mNationTex,
			new Vector2( fX, fY ),
			new Vector2( 0.4f, 0.4f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		TextureMgr.Instance.DrawFont
			( sFont, fX + 44 * fScale, fY + 3 * fScale,
			  Singleton<RoomManager>.Instance.MyPlayer.LoginID, 
			  gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.1f );
		
		DrawBottom();
	}

	private	void	DrawBottom()
	{
		float	fScale	= TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawInfo( mBottomBGTex,
			new Vector2( mRect.x + 9 * fScale, mRect.y + 190 *fScale ),
			new Vector2( 1.0f, 1.0f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		
		float	fX	= mRect.x + 25 * fScale;
		float	fY	= mRect.y + 208 * fScale;
		float	addHeight	= 48 * fScale;
		
		// The maximum comes from the level table and stays 0 when the current level has no entry.
		int	nExp	= myInfo.exp;
		int	nMaxExp	= 0;
		LevelInfoSt		info	= Singleton<CLevelData>.Instance.GetInfo( myInfo.level );
		if( info != null )
		{
			nMaxExp	= info.needExp;
		}
		DrawInfo
			( fX, fY, 
			  Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_285", false ),
			  nExp, nMaxExp );
		fY += addHeight;
	}
	
	private	void	DrawInfo( float fX, float fY, string sNameStr, float fCurValue, float fMaxValue )
	{
		float	fScale	= TextureMgr.Instance.SCALE;
		
		// The percentage is truncated. For example, 350 of 1000 gives 35, so the filled bar is 240
		// × 35 / 100 = 84 units wide before scaling. Below 50 percent it is light green, otherwise
		// orange.
		int		nRate	= (int) ( (float) fCurValue / (float) fMaxValue * 100 );
		float	fGageWidth	= 240.0f * fScale;
		Rect	rtBg	= new Rect( fX, fY + 24 * fScale, fGageWidth, 12 * fScale );
		TextureMgr.Instance.DrawSolidRect( rtBg, Color.black );
		rtBg		= new Rect( fX, fY + 24 * fScale, fGageWidth * nRate / 100, 12 * fScale );
		Color	color = gs.gsColor.Orange;
		if( nRate < 50 )
		{
			color	= new Color( 0.79f, 1.0f, 0.55f, 1 );
		}
		
		TextureMgr.Instance.DrawSolidRect( rtBg, color );
		
		string	sFont	= "font20";
		string	sStr	= sNameStr + "(" + nRate.ToString () + "%)";
		TextureMgr.Instance.DrawFont
			( sFont, fX, fY, sStr,
			  gs.gsColor.TextColor, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f );
		// "/max" is right-aligned at the gauge's right edge. The current value is right-aligned
		// just left of it, using the width returned by the first draw.
		string	sSlash	= "/" + fMaxValue.ToString();
		Rect	rt =	TextureMgr.Instance.DrawFont
						( sFont, fX + fGageWidth - 0, fY, sSlash,
						  Color.white, TextureMgr.AlignOPT.RIGHT_TOP );
		TextureMgr.Instance.DrawFont
			( sFont, fX + fGageWidth - rt.width, fY, fCurValue.ToString(), 
			  gs.gsColor.Orange, TextureMgr.AlignOPT.RIGHT_TOP );
	}
}
