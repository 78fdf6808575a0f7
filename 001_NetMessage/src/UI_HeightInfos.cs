/*
 * Positions in-game distance and height-difference labels that follow world points such as the
 * hole, the pin, a target plane or the flying ball. Each container control decides in Update, from
 * the current player and camera state, whether it should show. It then projects a world point to
 * the screen, clamps that point or moves it to an edge, and calls SetPosition. Next it pushes a
 * value into a child UI_MeterInfo, UI_MeterMaxInfo or UI_CompareInfo through its Number setter,
 * and then calls the child's AlignPos. AlignPos reads the parent's ControlRt, so it must run after
 * the parent has moved.
 */
using UnityEngine;
using gs;
using NetMessage;

/// <summary>
/// Draws one texture, bottom-centred on its parent; the control's size is taken from the texture
/// info looked up by name.
/// </summary>
public class UI_InfoImage : GuiControl
{
	string mImageName;
	TexInfo mTexInfo;

	public UI_InfoImage( GuiControl parent, string imgName )
	{
		mImageName = imgName;
		mTexInfo = TaiManager.Instance.GetInfo( mImageName );
		// The rect is exactly the texture's width and height, anchored at the parent's bottom
		// centre with no offset.
		OriginalInfo info = TextureMgr.AdjRect( parent.ControlRt, 
			TextureMgr.AlignOPT.CENTER_BOT, 0f, 0f, mTexInfo.Width, mTexInfo.Height );

		Init( parent, info );
	}
	public void AlignPos()
	{
		// Re-centres horizontally and bottom-aligns to the parent; for example, a parent at x 100
		// with width 200 and a texture width of 40 gives x = 100 + 100 - 20 = 180.
		mRect = new Rect( mParentControl.ControlRt.x + mParentControl.ControlRt.width / 2f - mTexInfo.Width/2,
			mParentControl.ControlRt.y + mParentControl.ControlRt.height - mTexInfo.Height,
			mTexInfo.Width,mTexInfo.Height );
	}
	
	public override void Draw( Material mat )
	{
		// The image is anchored at its bottom centre, 8 scaled units below this rect's bottom
		// edge, drawn at unit scale with an opaque white tint.
		if (mImageName != null) {
			TextureMgr.Instance.DrawImage (mImageName,
				new Vector2 (mRect.x + mRect.width * 0.5f, mRect.yMax + 8f * TextureMgr.Instance.SCALE),
				new Vector2 (1f, 1f), new Color (1f, 1f, 1f, 1f), TextureMgr.AlignOPT.CENTER_BOT);
		}
		base.Draw( mat );
	}
}

/// <summary>
/// Shows the magnitude of a signed height value with an arrow; the sign picks the arrow and the
/// colour, and Draw rebuilds the text every frame.
/// </summary>
public class UI_CompareInfo : GuiControl
{
	float mNumber;
	bool mIsRed;

	public UI_CompareInfo( GuiControl parent )
	{
		OriginalInfo info = TextureMgr.AdjRect( parent.ControlRt, 
			TextureMgr.AlignOPT.CENTER_TOP, 0f, 0f, parent.ControlRt.width, 30f );

		Init( parent, info );
	}
	public void AlignPos()
	{
		// A band 30 high and as wide as the parent, placed 43% of the way down the parent and then
		// raised by 12.
		mRect = new Rect( mParentControl.ControlRt.x,
		                 mParentControl.ControlRt.y + mParentControl.ControlRt.height*0.43f - 12,
			mParentControl.ControlRt.width, 30);
	}

	public override void Draw( Material mat )
	{
		// Non-negative values keep the orange colour and "▲"; mIsRed, set by the Number setter for
		// negative input, switches to the second colour and "▼".
		Color color = new Color( 0.98f, 0.66f, 0.11f );
		string downImg = "▲";
		if(mIsRed)
		{
			color = new Color( 0.0f/255.0f, 243.0f/255.0f, 255.0f/255.0f , 1.0f);
			downImg = "▼";
		}
		// For example, Number = -2.5 stores 2.5 with mIsRed true, so the text is the height string
		// for 2.5 at one decimal, followed by "▼".
		string str = Singleton< CUnitManager >.Instance.GetHeightString( mNumber, "n1" ) + downImg;

		TextureMgr.Instance.DrawFontOld( "font34InGame", mRect.x + mRect.width * 0.5f, mRect.y  + mRect.height * 0.35f, 
		                                str, color, TextureMgr.AlignOPT.CENTER_MID, -7, 0.84f, true, -1, true, false );
		base.Draw( mat );
	}

	public float Number
	{
		set
		{ 
			// Splits the sign from the magnitude so that Draw only formats non-negative numbers;
			// zero counts as non-negative and gets the "▲" form.
			if (value < 0) {
				mNumber = -value;
				mIsRed = true;
			} else {
				mNumber = value;
				mIsRed = false;
			}
		}
	}
}

/// <summary>
/// A guide label that puts a distance into the localized "Max_Power_Guide" format string; the text
/// box widens to fit the measured text and stays centred on the control.
/// </summary>
public class UI_MeterMaxInfo : GuiControl
{
	string mMeterName;
	float mNumber;

	string mFontName;
	string mStringFormat;
	
	Rect mDrawResultRect; 

	float mMsgOffset;
	float mMsgSize;
	float mMsgBoxWidth;
	float mMsgBoxX;
	float mMsgBoxY;
	
	TexInfo mLeftBox;
	TexInfo mCenterBox;
	TexInfo mRightBox;
	
	TexInfo mBox;
	
	/// <summary>
	/// When true, both text passes in Draw are drawn at half alpha.
	/// </summary>
	bool m_blnBlind;


	
	public UI_MeterMaxInfo( GuiControl parent ){
		mLeftBox = TaiManager.Instance.GetInfo( "ios_img_icon_popupbg_left" );
		mCenterBox = TaiManager.Instance.GetInfo( "ios_img_icon_popupbg_center" );
		mRightBox = TaiManager.Instance.GetInfo( "ios_img_icon_popupbg_right" );
		mBox = TaiManager.Instance.GetInfo ("ios_img_guide_txtbg");
		
		// The constructor measures the formatted message in font20 at scale 0.7 and sizes the
		// control to that width plus a 35-scaled margin on each side, with the height of the left
		// box texture.
		string msg = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("Max_Power_Guide", true), 
		                           Singleton< CUnitManager >.Instance.GetDistanceString( mNumber, mStringFormat ) );
		
		Rect rect = TextureMgr.Instance.GetDrawFontRect("font20", msg, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.7f, true);
		mMsgSize = rect.width;
		mMsgOffset = 35 * TextureMgr.Instance.SCALE;
		mMsgBoxWidth = mMsgOffset*2+mMsgSize;
		                          
		OriginalInfo info = TextureMgr.AdjRect( parent.ControlRt, 
			TextureMgr.AlignOPT.CENTER_MID, 0f, -30, mMsgBoxWidth, mLeftBox.Height );
		Init( parent, info );

		mFontName = "font20";
		mStringFormat = "n1";
		m_blnBlind =false;
	}
	
	/// <summary>
	/// Centres the control horizontally on the parent's top edge and keeps the size set in the
	/// constructor.
	/// </summary>
	public void AlignPos(Vector2 righttop)
	{
		mRect = new Rect( mParentControl.ControlRt.x + (float)mParentControl.ControlRt.width / 2f - mRect.width / 2f, 
			                mParentControl.ControlRt.y ,
			                mRect.width, mRect.height );
	}
	public void SetBlind(bool pblind){
		m_blnBlind = pblind;
	}
	public void SetFont(string fontname){
		mFontName = fontname;
	}
	public void SetStringFormat(string stringformat){
		mStringFormat = stringformat;
	}
	
	
	public Rect GetDrawResultRect()
	{
		return mDrawResultRect;
	}
	
	public override void Draw( Material mat )
	{
		// Both colours share the alpha set through SetBlind: 0.5 when blind, 1 otherwise.
		Color blackColor = new Color(1f,1f,1f, m_blnBlind?0.5f:1f);
		Color orangeColor = new Color(1f,0.6f,0.0f, m_blnBlind?0.5f:1f);



		float iScale = TextureMgr.Instance.SCALE;


		float msgPosX = mRect.x;
		float msgPosY = mRect.y;
		
		
		//텍스트 출력
		string msg = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("Max_Power_Guide", true), 
		                           Singleton< CUnitManager >.Instance.GetDistanceString( mNumber, mStringFormat ) );

		

		// The message is rebuilt and measured again every frame, so the box follows changes to
		// Number and to the format string.
		Rect rect = TextureMgr.Instance.GetDrawFontRect("font20", msg, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.7f, true);
		mMsgSize = rect.width;
		mMsgOffset = ValueTester.GetValue(21,10) * iScale;
		mMsgBoxWidth = mMsgOffset * 2 + mMsgSize;
				                       // The box is wider than mRect, so x moves left by half the
				                       // extra width; for example, with mRect width 200, text
				                       // width 300 and an offset of 20, the box is 340 wide and x
				                       // moves left by 70.
				                       msgPosX = msgPosX -((mMsgBoxWidth - mRect.width)/2f);

		// Stored so that callers can read the last drawn box through GetDrawResultRect.
		mDrawResultRect = new Rect(msgPosX,msgPosY,mMsgBoxWidth,rect.height);


		// The orange pass at scale 0.76 is drawn first, and the white-RGB pass at 0.7 is drawn
		// over it at the same centre.
		TextureMgr.Instance.DrawFont("font20", mDrawResultRect.center.x,
		                             mDrawResultRect.center.y,  msg, orangeColor, 
		                             TextureMgr.AlignOPT.CENTER_MID, 0, 0.76f, true, -1, true, false,
		                             NetMessage.eLANGUAGE_CODE.LANG_ENGLISH);
		TextureMgr.Instance.DrawFont("font20", mDrawResultRect.center.x, 
		                             mDrawResultRect.center.y,msg , blackColor, 
		                             TextureMgr.AlignOPT.CENTER_MID, 2, 0.7f, true, 3, true, false,
		                             NetMessage.eLANGUAGE_CODE.LANG_ENGLISH);

		base.Draw( mat );
	}
	
	public float Number
	{
		set
		{ 
			mNumber = value;
		}
	}
}

/// <summary>
/// A single distance label whose font, colour and number format can be changed; it records the rect
/// of its last drawn text.
/// </summary>
public class UI_MeterInfo : GuiControl
{
	string mMeterName;
	float mNumber;
	
	string mFontName;
	string mStringFormat;
	Color mFontColor;
	
	Rect mDrawResultRect;

	public UI_MeterInfo( GuiControl parent )
	{
		OriginalInfo info = TextureMgr.AdjRect( parent.ControlRt, 
			TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, 100f, 30f );
		Init( parent, info );
		
		mFontName = "font34InGame";
		mFontColor = Color.white;
		mStringFormat = "n1";
	}
	
	public void AlignPos()
	{
		// Centres horizontally on the parent's top edge and keeps the 100 by 30 size from the
		// constructor.
		mRect = new Rect( mParentControl.ControlRt.x + (float)mParentControl.ControlRt.width / 2f - mRect.width / 2f,
		                 mParentControl.ControlRt.y,
		                 mRect.width, mRect.height );
	}

	public void SetFont(string fontname, Color color){
		mFontName = fontname;
		mFontColor = color;
	}
	public void SetStringFormat(string stringformat){
		mStringFormat = stringformat;
	}


	public Rect GetDrawResultRect()
	{
		return mDrawResultRect;
	}

	public override void Draw( Material mat )
	{
		
		//텍스트 출력
		string msg = Singleton< CUnitManager >.Instance.GetDistanceString( mNumber, mStringFormat );
		// The rect returned by DrawFontOld is kept as mDrawResultRect, so its width tracks the
		// text drawn in the most recent frame; UI_RemainHeightInfo reads it to place its flag.
		mDrawResultRect = TextureMgr.Instance.DrawFontOld(mFontName, mRect.x + mRect.width*0.5f, mRect.y + mRect.height * 0.23f, 
		                              msg, mFontColor, 
		                                      TextureMgr.AlignOPT.CENTER_MID, -7, 1.2f, false, -1, true, false);
		
		base.Draw( mat );
	}
	
	public float Number
	{
		set
		{ 
			mNumber = value;
		}
	}
}

/// <summary>
/// Shows the ball-to-hole ground distance next to the ball on screen while the next shot is
/// pending.
/// </summary>
public class UI_ApproachingHeightInfo : GuiControl
{
	UI_MeterInfo	mApproachRemainMeterInfo;

	public UI_ApproachingHeightInfo( GuiControl parent )
	{
		OriginalInfo info = TextureMgr.AdjRect( parent.ControlRt );
		Init( parent, info );

		mApproachRemainMeterInfo = new UI_MeterInfo( this );
	}
	
	public override void Update( int timeElapsed )
	{
		bool isSPUT = true;

		base.Update( timeElapsed );
		CPlayer ply = CPlayerManager.CurPlayerInstance();
		// Shown in the next-shot state either when the ball's own terrain is not the hole but the
		// physics terrain is the hole and the player is not putting, or whenever the player is
		// putting.
		bool isShow = ( ply != null && ply.GetState() == PLAYERSTATE.PS_NEXTSHOT && ply.GetBallTerrainType() != TERRAINTYPE.TT_HOLE && CPhysics.Instance.GetCurTerrainType()==TERRAINTYPE.TT_HOLE && !ply.IsPutting() )
					|| ( ply != null && ply.GetState() == PLAYERSTATE.PS_NEXTSHOT && ply.IsPutting() == isSPUT);

		// Show and Hide run only when the desired state differs from mIsShow, so each transition
		// fires once and is not repeated every frame.
		if( mIsShow && isShow == false )
		{
			Hide();
		}
		else
		if( mIsShow == false && isShow )
		{
			Show();
		}

		if( mIsShow )
		{
			Vector3 cPos = CTerrain.Instance().GetHolePos();
			Vector3 ballPos = ply.GetBallPos();

			// WorldToScreenPoint measures y from the bottom of the screen, and the Vector2 cast
			// drops the depth.
			Vector2 vector2 = (Vector2)Camera.main.WorldToScreenPoint( ballPos );

			mApproachRemainMeterInfo.Number = CUtilPlugin.Instance.GetDistXZ(cPos, ballPos);

			// Screen.height minus the projected y turns the bottom-origin screen y into the
			// top-origin y that the GUI rects use; the label is then offset 20 scaled units right
			// of centre and 20 down.
			SetPosition( vector2.x - mRect.width * 0.5f + (20f * TextureMgr.Instance.SCALE),
				-vector2.y + Screen.height + 20f * TextureMgr.Instance.SCALE );
			// Runs after SetPosition because UI_MeterInfo.AlignPos reads this control's updated
			// rect.
			mApproachRemainMeterInfo.AlignPos();
		}
	}
}

/// <summary>
/// After a hole-in, shows the final distance under a flag icon at a fixed spot near the top centre
/// of the screen.
/// </summary>
public class UI_RemainHeightInfo : GuiControl
{
	UI_MeterInfo mRemainMeterInfo;
	TexInfo mFlagImage;
	
	public UI_RemainHeightInfo( GuiControl parent )
	{
		OriginalInfo info = TextureMgr.AdjRect( parent.ControlRt, 
			TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, TextureMgr.Instance.SCALE * 200f, TextureMgr.Instance.SCALE * 35f );
		Init( parent, info );

		mRemainMeterInfo = new UI_MeterInfo( this );
		mFlagImage = TaiManager.Instance.GetInfo("ios_img_ingame_bargauge_target_2");

		// The position is fixed once here from the screen size; Update never moves this control.
		SetPosition(Screen.width * 0.5f - mRect.width / 2f + TextureMgr.Instance.SCALE * 4f,
		            Screen.height * 0.23f + TextureMgr.Instance.SCALE * 17f);
	}
	public override void Draw( Material mat )
	{


		base.Draw( mat );
		// The width of the meter text drawn just before moves the flag left by half that width,
		// plus 8 scaled units, so the flag sits beside the centred text.
		float step = mRemainMeterInfo.GetDrawResultRect().width;
		TextureMgr.Instance.DrawInfo( mFlagImage, new Vector2(mRect.x + mRect.width * 0.5f - step / 2 - TextureMgr.Instance.SCALE * 8f, mRect.y - TextureMgr.Instance.SCALE * 3f), 
		                             TextureMgr.AlignOPT.CENTER_TOP );
	}
	public override void Update( int timeElapsed )
	{
		base.Update( timeElapsed );
		CPlayer ply = CPlayerManager.CurPlayerInstance();
		
		// Shown only in the hole-in state.
		bool isShow = ply && ply.GetState() == PLAYERSTATE.PS_HOLEIN;
		if( mIsShow && isShow == false )
		{
			Hide();
		}
		else 
		if( mIsShow == false && isShow )
		{
			Show();

			// The distance is sampled only on the hide-to-show transition, so the shown value
			// stays fixed for as long as the label is visible.
			Vector3 cPos = CTerrain.Instance().GetHolePos();
			Vector3 ballPos = ply.GetBallPos();
			mRemainMeterInfo.Number = CUtilPlugin.Instance.GetDistXZ(cPos, ballPos);
			mRemainMeterInfo.AlignPos();
		}
	}
}

/// <summary>
/// While the ball is in flight after a shot, shows the ground distance from the shot's starting
/// position to the ball, recomputed every frame.
/// </summary>
public class UI_FlyingHeightInfo : GuiControl
{
	UI_MeterInfo mFlyingMeterInfo;

	public UI_FlyingHeightInfo( GuiControl parent )
	{
		OriginalInfo info = TextureMgr.AdjRect( parent.ControlRt, 
			TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, TextureMgr.Instance.SCALE * 200f, TextureMgr.Instance.SCALE * 35f );
		Init( parent, info );

		mFlyingMeterInfo = new UI_MeterInfo( this );
		mFlyingMeterInfo.SetFont("font40InGame", Color.white);

		// Fixed near the top centre of the screen, 18 scaled units above the 23% line.
		SetPosition(Screen.width * 0.5f - mRect.width / 2f,
		            Screen.height * 0.23f - TextureMgr.Instance.SCALE * 18f);
	}
	public override void Update( int timeElapsed )
	{
		base.Update( timeElapsed );
		CPlayer ply = CPlayerManager.CurPlayerInstance();
		

		// Uses the implicit bool conversion on ply, so a missing player hides the label.
		bool isShow = ply && ply.IsAfterShot();
		if( mIsShow && isShow == false )
		{
			Hide();
		}
		else 
		if( mIsShow == false && isShow )
		{
			Show();
		}

		if ( mIsShow )
		{
			Vector3 startPos = ply.GetBallSourcePosition();
			Vector3 ballPos = ply.GetBallPos();
			mFlyingMeterInfo.Number = CUtilPlugin.Instance.GetDistXZ(startPos, ballPos);
			mFlyingMeterInfo.AlignPos();
		}
	}
}

/// <summary>
/// Labels the max-target plane with the UI_MeterMaxInfo guide text and moves the label to a screen
/// edge when the plane is off-screen or behind the view.
/// </summary>
public class UI_TargetMaxHeightInfo : GuiControl
{
	UI_MeterMaxInfo mMeterInfo;

	public UI_TargetMaxHeightInfo( GuiControl parent )
	{
		OriginalInfo info = TextureMgr.AdjRect( parent.ControlRt );
		Init( parent, info );
		
		mMeterInfo = new UI_MeterMaxInfo( this );
		mMeterInfo.SetStringFormat("n1");
	}

	public void SetBlind(bool pblind){
		mMeterInfo.SetBlind(pblind);
	}

	public Rect GetMeterInfoRect()
	{
		return mMeterInfo.ControlRt;
	}


	public override void Update( int timeElapsed )
	{		
		base.Update( timeElapsed );
		CPlayer ply = CPlayerManager.CurPlayerInstance();
		
		// Requires a player who has not shot yet and is not putting, the quarter-view camera, and
		// a Target that reports its max target as shown.
		bool isShow = ply 
					  && ply.IsBeforeShot() 
					  && !ply.IsPutting()
					  && CameraManager.Instance.IsQuarterViewCam()	
					  && Target.Instance.IsShowMaxTarget();
		
		if( mIsShow && isShow == false )
		{
			Hide();
		}
		else 
		if( mIsShow == false && isShow )
		{
			Show();
		}
		
		if ( mIsShow )
		{
			Vector3 startPos = Target.Instance.TargetRenderMaxPlane.transform.position;
			Vector3 middlePos = Target.Instance.TargetRenderMaxPlane.transform.position;
			// endPos is the plane position moved by the plane's x scale along x and by the negated
			// z scale along z; it is projected only to form startPosOnScreen.
			Vector3 endPos = Target.Instance.TargetRenderMaxPlane.transform.position + new Vector3(Target.Instance.TargetRenderMaxPlane.transform.localScale.x,0,Target.Instance.TargetRenderMaxPlane.transform.localScale.z * -1);
			Vector2 startPosOnScreen = (Vector2)Camera.main.WorldToScreenPoint( endPos );
			Vector2 middelPosOnScreen = (Vector2)Camera.main.WorldToScreenPoint( middlePos );
			
			Vector3 playerScreenPos = CPlayerManager.CurPlayerInstance().GetBallSourcePosition();

			// t starts as the plane's projected screen x, and the checks below may replace it with
			// an edge position.
			float t = middelPosOnScreen.x;

			// The side test is taken against the camera's view direction on the ground; the plane
			// lies on the aim line, so a direction to the pin would match v3SourceToEnd.
			Vector3 v3SourceToTarget = new Vector3(Camera.main.transform.forward.x, 0.0f, Camera.main.transform.forward.z).normalized;
			Vector3 v3SourceToTargetRight = new Vector3(- v3SourceToTarget.z, 0, + v3SourceToTarget.x);
			Vector3 v3SourceToEnd = new Vector3(startPos.x - playerScreenPos.x, 0.0f, startPos.z - playerScreenPos.z).normalized;
			float fCrossValue = Vector3.Angle(v3SourceToTarget, v3SourceToEnd);
			float fCrossValue2 = Vector3.Angle(v3SourceToTargetRight, v3SourceToEnd);
			// Falls back to a screen edge when the label x is off-screen or would overflow the
			// right edge (t > Screen.width - width), or when the plane lies more than 90 degrees
			// from the camera's view direction.
			if(fCrossValue > 90f || t < 0 || t > Screen.width-mRect.width)
			{
				// fCrossValue2 is the angle from the left-hand perpendicular of the view
				// direction; under 90 degrees (plane on the left) pins the label to x = 0,
				// otherwise to the right edge.
				t = fCrossValue2 < 90f? 0 : (Screen.width - (int)mRect.width);
			}
			
			// The distance is measured on the ground plane from the max plane to the ball's
			// current position; the label is then placed 57 scaled units left of t and 30 scaled
			// units above the plane's projected point.
			Vector3 playerPos = CPlayerManager.CurPlayerInstance().GetBallPos();
			mMeterInfo.Number = CUtilPlugin.Instance.GetDistXZ(startPos, playerPos)+0.01f;
			
			//TextPosition
			SetPosition(t - TextureMgr.Instance.SCALE * 57f,
			            Screen.height - (middelPosOnScreen.y + TextureMgr.Instance.SCALE * 30f));
			//Meter Label Position
			mMeterInfo.AlignPos( middelPosOnScreen - startPosOnScreen );
		}
	}
	public override void Draw( Material mat )
	{
		base.Draw( mat );
	}
}

/// <summary>
/// Labels the target plane with the ball-to-pin distance, a pin-minus-ball height comparison and a
/// target image, moving the label to a screen edge when needed.
/// </summary>
public class UI_TargetHeightInfo : GuiControl
{
	UI_MeterInfo mMeterInfo;
	UI_CompareInfo mCompareInfo;
	TexInfo mImg;
	
	public UI_TargetHeightInfo( GuiControl parent )
	{
		OriginalInfo info = TextureMgr.AdjRect( parent.ControlRt );
		Init( parent, info );
		
		mMeterInfo = new UI_MeterInfo( this );
		mMeterInfo.SetStringFormat("n1");
		mCompareInfo = new UI_CompareInfo( this );
		
		//목표지점 텍스트 이미지
		mImg = TaiManager.Instance.GetInfo( "ios_img_ingame_target_1" );
	}
	public override void Draw( Material mat )
	{
		base.Draw( mat );
		
		// The target image is anchored at its top centre, 45% of the way down the control's rect.
		TextureMgr.Instance.DrawInfo(mImg, new Vector2(mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.45f), TextureMgr.AlignOPT.CENTER_TOP);
	}	
	
	
	public override void Update( int timeElapsed )
	{
		base.Update( timeElapsed );
		CPlayer ply = CPlayerManager.CurPlayerInstance();
		
		// Hidden while the shot camera or observer mode is active, after the shot, and while
		// putting.
		bool isShow = ply 
					  && ply.IsBeforeShot() 
					  && !ply.IsPutting()
					  && !CameraManager.Instance.IsShotCam()
					  && !CameraManager.Instance.IsObserverMode();
		if( mIsShow && isShow == false )
		{
			Hide();
		}
		else 
		if( mIsShow == false && isShow )
		{
			Show();
		}
		
		if ( mIsShow )
		{
			// The label follows the target plane's screen position, but both numbers are measured
			// to the pin.
			Vector3 pinPos = Target.Instance.GetPinPosition();
			Vector3 passPos = Target.Instance.TargetRenderPlane.transform.position;
			
			Vector2 vector2 = (Vector2)Camera.main.WorldToScreenPoint( passPos );

			Vector3 playerScreenPos = CPlayerManager.CurPlayerInstance().GetBallSourcePosition();

			float t = vector2.x;

			// Measured against the camera's view direction, as for the max-target label.
			Vector3 v3SourceToTarget = new Vector3(Camera.main.transform.forward.x, 0.0f, Camera.main.transform.forward.z).normalized;
			Vector3 v3SourceRotateRight = new Vector3(- v3SourceToTarget.z, 0, + v3SourceToTarget.x);
			Vector3 v3SourceToCenter = new Vector3(passPos.x - playerScreenPos.x, 0.0f, passPos.z - playerScreenPos.z).normalized;

			// Vector3.Angle returns 0 to 180 degrees; more than 90 means the plane lies behind the
			// camera's ground-projected view direction, where the projected x cannot place the
			// label.
			float fCrossValue = Vector3.Angle(v3SourceToTarget, v3SourceToCenter);

			float fCrossValue2 = Vector3.Angle(v3SourceRotateRight, v3SourceToCenter);
			if(fCrossValue > 90f || t < 0 || t > Screen.width-mRect.width)
			{
				t = fCrossValue2 < 90f? 0 : (Screen.width - (int)mRect.width);
			}
			
			Vector3 playerPos = CPlayerManager.CurPlayerInstance().GetBallPos();
			mMeterInfo.Number = CUtilPlugin.Instance.GetDistXZ(pinPos, playerPos)+0.01f;
			// A positive difference means the pin is higher; for example, a pin at y 3.2 and a
			// ball at y 1.0 show 2.2 with "▲".
			mCompareInfo.Number = pinPos.y - playerPos.y;
			
			SetPosition(t - TextureMgr.Instance.SCALE * 57f,
			            Screen.height - (vector2.y + TextureMgr.Instance.SCALE * 65f));
			mMeterInfo.AlignPos();
			mCompareInfo.AlignPos();
		}
	}
}

/// <summary>
/// Labels the guide item's target plane, clamps the label inside screen margins, and draws an edge
/// arrow toward the plane when it has to clamp.
/// </summary>
public class UI_TargetHeightShotGuideInfo : GuiControl
{
	UI_MeterInfo mMeterInfo;
	UI_CompareInfo mCompareInfo;
	TexInfo mImg;

	private TexInfo mTexInfoLeft;
	private TexInfo mTexInfoRight;
	private TexInfo mTexInfoUp;
	private TexInfo mTexInfoDown;

	private bool onLeft;
	private bool onRight;
	private bool onUp;
	private bool onDown;
	
	public UI_TargetHeightShotGuideInfo( GuiControl parent )
	{
		OriginalInfo info = TextureMgr.AdjRect( parent.ControlRt );
		Init( parent, info );
		
		mMeterInfo = new UI_MeterInfo( this );
		mMeterInfo.SetStringFormat("n1");
		mMeterInfo.SetFont("font34InGame", gsColor.Orange);
		mCompareInfo = new UI_CompareInfo( this );
		
		//목표지점 텍스트 이미지
		mImg = TaiManager.Instance.GetInfo( "ios_img_ingame_target_1" );

		mTexInfoLeft = TaiManager.Instance.GetInfo( "ios_img_info_close_normal" );
		mTexInfoRight = TaiManager.Instance.GetInfo( "ios_img_info_open_normal" );
		mTexInfoUp = TaiManager.Instance.GetInfo( "ios_btn_ingame_arrow_up" );
		mTexInfoDown = TaiManager.Instance.GetInfo( "ios_btn_ingame_arrow_down" );
	}
	public override void Draw( Material mat )
	{
		base.Draw( mat );

		// The target image is drawn only when no clamp flag is set; otherwise only the arrow for
		// each clamped side is drawn, with offsets taken from ValueTester.GetValue.
		if( !onLeft && !onRight && !(onUp||onDown) ) TextureMgr.Instance.DrawInfo(mImg, new Vector2(mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.45f), TextureMgr.AlignOPT.CENTER_TOP);
		if(onLeft) TextureMgr.Instance.DrawInfo(mTexInfoLeft, new Vector2(mRect.x + mRect.width * 0.5f-ValueTester.GetValue(10, 52) * GuiControl.SCALE, mRect.y + mRect.height * 0.45f+ ValueTester.GetValue(12,-44) * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_TOP);
		if(onRight) TextureMgr.Instance.DrawInfo(mTexInfoRight, new Vector2(mRect.x + mRect.width * 0.5f+ ValueTester.GetValue(11,60) * GuiControl.SCALE, mRect.y + mRect.height * 0.45f+ ValueTester.GetValue(12,-44) * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_TOP);
		if(onUp) TextureMgr.Instance.DrawInfo(mTexInfoUp, new Vector2(mRect.x + mRect.width * 0.5f+ ValueTester.GetValue(13) * GuiControl.SCALE, mRect.y + mRect.height * 0.45f+ ValueTester.GetValue(14,-88) * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_TOP);
		if(onDown) TextureMgr.Instance.DrawInfo(mTexInfoDown, new Vector2(mRect.x + mRect.width * 0.5f+ ValueTester.GetValue(13) * GuiControl.SCALE, mRect.y + mRect.height * 0.45f+ ValueTester.GetValue(15,23) * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_TOP);

	}	
	
	
	public override void Update( int timeElapsed )
	{
		base.Update( timeElapsed );
		CPlayer ply = CPlayerManager.CurPlayerInstance();

		// When a player exists whose SHOT_DIR_RANGE item effect is zero or less, the control hides
		// itself every frame and skips the rest of Update.
		if( ply && ply.GetUseItemEffectValue(eITEM_EFFECT_TYPE.SHOT_DIR_RANGE) <= 0){
			Hide();
			return;
		}





		bool isShow = ply 
			&& ply.IsBeforeShot() 
				&& !ply.IsPutting()
					&& !CameraManager.Instance.IsShotCam()
					&& !CameraManager.Instance.IsObserverMode();
		if( mIsShow && isShow == false )
		{
			Hide();
		}
		else 
			if( mIsShow == false && isShow )
		{
			Show();
		}
		
		// Positions and numbers are updated only while the guide item is enabled; otherwise the
		// clamp flags keep their last values.
		if ( mIsShow && CSimBallGuideItem.Instance.IsEnable())
		{
			Vector3 pinPos = CSimBallGuideItem.Instance.TargetPlane.transform.position;
			Vector3 passPos = CSimBallGuideItem.Instance.TargetPlane.transform.position;
			
			Vector2 vector2 = (Vector2)Camera.main.WorldToScreenPoint( passPos );
			
			Vector3 playerScreenPos = CPlayerManager.CurPlayerInstance().GetBallSourcePosition();
			
			float t = vector2.x;
			float y = vector2.y;

			Vector3 v3SourceToTarget = new Vector3(pinPos.x - playerScreenPos.x, 0.0f, pinPos.z - playerScreenPos.z).normalized;
			Vector3 v3SourceRotateRight = new Vector3(- v3SourceToTarget.z, 0, + v3SourceToTarget.x);
			Vector3 v3SourceToCenter = new Vector3(pinPos.x - playerScreenPos.x, 0.0f, pinPos.z - playerScreenPos.z).normalized;
			
			float fCrossValue = Vector3.Angle(v3SourceToTarget, v3SourceToCenter);
			
			float fCrossValue2 = Vector3.Angle(v3SourceRotateRight, v3SourceToCenter);


			// x is clamped to the range from 64 scaled units to the screen width minus the
			// control's width, and the flag records which side was hit.
			float fgxMin = TextureMgr.Instance.SCALE * 64f;
			float fgxMax = Screen.width - (int)mRect.width;
			onLeft = false;
			onRight = false;
			if(t < fgxMin)
			{
				t = fgxMin;
				onLeft = true;
			}
			else if(t > (int)fgxMax)
			{
				t = fgxMax;
				onRight = true;
			}

			// y is still in bottom-origin screen space here, so a point clamped at the low end is
			// near the bottom of the screen (onDown), and one clamped at the high end is near the
			// top (onUp).
			float fgyMin = TextureMgr.Instance.SCALE * 57f;
			float fgyMax = Screen.height - (int)mRect.height - TextureMgr.Instance.SCALE * 57f;
			onUp = false;
			onDown = false;
			if(y < fgyMin)
			{
				y = fgyMin;
				onUp = false;
				onDown = true;
			}
			else if(y > (int)fgyMax)
			{
				y = fgyMax;
				onUp = true;
				onDown = false;
			}


			Vector3 playerPos = CPlayerManager.CurPlayerInstance().GetBallPos();
			mMeterInfo.Number = CUtilPlugin.Instance.GetDistXZ(pinPos, playerPos)+0.01f;
			mCompareInfo.Number = pinPos.y - playerPos.y;
			
			// Centres the control on the clamped point, flips y into GUI space, and shifts it by a
			// further ValueTester.GetValue offset.
			SetPosition(t - mRect.width/2f,
			            Screen.height - (y + mRect.height/2f + TextureMgr.Instance.SCALE * ValueTester.GetValue(16,27)) );
			mMeterInfo.AlignPos();
			mCompareInfo.AlignPos();
		}
	}
}


/// <summary>
/// Labels the hole with its distance and height difference, moves the label along a band near the
/// top of the screen, and pulses side arrows when the hole is beyond that band.
/// </summary>
public class UI_HoleHeightInfo : GuiControl
{
	UI_MeterInfo mMeterInfo;
	UI_CompareInfo mCompareInfo;
	
	protected TexInfo mTexInfoLeft;
	protected TexInfo mTexInfoRight;

	bool mLeftDirOn;
	bool mRightDirOn;
	
	/// <summary>
	/// Animation phase that moves between 0 and 1 and back; mAniDir holds the current direction, +1
	/// or -1.
	/// </summary>
	float mAniChecker = 0f;
	int mAniDir = 1;

	TexInfo mImg;
	public UI_HoleHeightInfo( GuiControl parent )
	{
		OriginalInfo info = TextureMgr.AdjRect( parent.ControlRt );
		Init( parent, info );
		
		mMeterInfo = new UI_MeterInfo( this );
		mCompareInfo = new UI_CompareInfo( this );

		mTexInfoLeft = TaiManager.Instance.GetInfo( "ios_img_info_close_normal" );
		mTexInfoRight = TaiManager.Instance.GetInfo( "ios_img_info_open_normal" );

		//목표지점 텍스트 이미지
		mImg = TaiManager.Instance.GetInfo( "ios_img_ingame_target_2" );
	}

	public override void Draw( Material mat )
	{

		// The eased phase drives both the arrows' alpha and a slide of up to 6 units away from the
		// label.
		float ratio = IKFrame.easeOutCubic(0f, 1f, mAniChecker);

		// The arrows are drawn before base.Draw and so sit beneath the child labels; the target
		// image is drawn after them and sits on top.
		if( mLeftDirOn )
			TextureMgr.Instance.DrawInfo( mTexInfoLeft, new Vector2(mRect.x - (24f * TextureMgr.Instance.SCALE) - (6f * ratio), mRect.y), new Vector2(1f,1f),
			                             new Color(1f,1f,1f,ratio), TextureMgr.AlignOPT.LEFT_TOP);
		if( mRightDirOn )
			TextureMgr.Instance.DrawInfo( mTexInfoRight, new Vector2(mRect.xMax + (10f * TextureMgr.Instance.SCALE) + (6f * ratio), mRect.y), new Vector2(1f,1f),
			                             new Color(1f,1f,1f,ratio), TextureMgr.AlignOPT.RIGHT_TOP);

		base.Draw( mat );

		TextureMgr.Instance.DrawInfo(mImg, new Vector2(mRect.x + 4f * TextureMgr.Instance.SCALE, mRect.y - 6 * TextureMgr.Instance.SCALE), TextureMgr.AlignOPT.CENTER_TOP);

	}
	
	public override void Update( int timeElapsed )
	{
		base.Update( timeElapsed );
		CPlayer ply = CPlayerManager.CurPlayerInstance();
		
		// Visible from the start of the turn until the shot; unlike the target labels, it stays
		// visible while putting and in every camera mode.
		bool isShow = ply 	
					  && ply.IsBeforeShot();
		if( mIsShow && isShow == false )
		{
			Hide();
		}
		else
		if( mIsShow == false && isShow )
		{
			Show();
		}
		
		if ( mIsShow )
		{
			// The phase moves by 0.0015 per unit of timeElapsed, so a step of 16 adds 0.024, and a
			// full sweep takes about 667 units before the direction flips at the clamp.
			mAniChecker += timeElapsed * 0.0015f * mAniDir;
			if(mAniChecker > 1f)
			{
				mAniChecker = 1f;
				mAniDir = -1;
			}
			else if(mAniChecker < 0f)
			{
				mAniChecker = 0f;
				mAniDir = 1;
			}

			Vector3 pos = CTerrain.Instance().GetHolePos();
			
			Vector2 vector2 = (Vector2)Camera.main.WorldToScreenPoint( pos );
			
			Vector3 ballSrcPos = ply.GetBallSourcePosition();
			
			Vector3 passPos = Target.Instance.GetPinPosition();
			
			float t = vector2.x;
			
			// This side test uses the direction from the ball's starting position to the pin, not
			// the camera's view direction.
			Vector3 v3SourceToTarget = new Vector3(passPos.x - ballSrcPos.x, 0.0f, passPos.z - ballSrcPos.z).normalized;
			Vector3 v3SourceRotateRight = new Vector3(- v3SourceToTarget.z, 0, + v3SourceToTarget.x);
			Vector3 v3SourceToCenter = new Vector3(pos.x - ballSrcPos.x, 0.0f, pos.z - ballSrcPos.z).normalized;

			float fCrossValue = Vector3.Angle(v3SourceToTarget, v3SourceToCenter);
			
			float fCrossValue2 = Vector3.Angle(v3SourceRotateRight, v3SourceToCenter);
			// First, a hole that is behind or off-screen is moved to the left or right edge, inset
			// by half the width, according to its side of the aim line.
			if(fCrossValue > 90f || t < mRect.width/2 || t > Screen.width-mRect.width/2)
			{
				t = fCrossValue2 < 90f? (int)mRect.width/2 : (Screen.width - (int)mRect.width/2);
			}			

			// Second, t is kept inside a band; for example, on a 1000-wide screen outside free
			// rounding the band is 190 to 580, so a hole at 700 is drawn at 580 with the right
			// arrow on.
			float minMaxWidth = Screen.width * (Singleton<RoomManager>.Instance.IsFreeRounding()? 0.25f : 0.19f);
			float maxMaxWidth = Screen.width * 0.58f;
			mLeftDirOn = false;
			mRightDirOn = false;
			if(t < minMaxWidth)
			{
				t = minMaxWidth;
				mLeftDirOn = true;
			}
			else if(t > (int)maxMaxWidth)
			{
				t = maxMaxWidth;
				mRightDirOn = true;
			}
			
			//ball position
			Vector3 ballPos = ply.GetBallPos();			
			mMeterInfo.Number = CUtilPlugin.Instance.GetDistXZ(pos, ballPos);
			mCompareInfo.Number = pos.y - ballPos.y;
			
			// Only x follows the hole; the label always stays 10 units from the top of the screen,
			// centred on t.
			SetPosition(t - mRect.width/2f, 10f );
			mMeterInfo.AlignPos();
			mCompareInfo.AlignPos();
		}
	}
}
