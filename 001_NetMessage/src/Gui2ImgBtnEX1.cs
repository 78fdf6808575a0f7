/*
 * Defines GUI buttons: buttons in a scrolling list that pass clicks and drags to their parent
 * list, and buttons drawn from a left, center and right slice that switch to a pressed set of
 * slices. ScrollBtnFunc holds the shared scroll behaviour; each scroll button creates one in its
 * constructor, hands it itself, and calls it before its own base handler on touch-up and cancel,
 * while drags go only through it. Gui2ImgBtnEX1 looks up six texture infos by name and sizes
 * itself inside the parent rect. The Type classes only fix the texture names.
 */
using UnityEngine;

public class FontTexInfo : TexInfo
{
	public float xAdvance;    
	public Vector2 offset;
}
//---------------------------------------------------------------------------
public class ExChrInfo
{
	public int subMesh;
	// uv1 左上 uv2 右下
	public Vector2 uv1,uv2;
	// 纹理偏移
	public Vector2 offset;
	// 字体大小
	public Vector2 glyphSize;
	// 下一个字的横坐标偏移
	public float xAdvance;
}

public class ScrollBtnFunc {
	protected Gui2ImgBtn mControl;
	public ScrollBtnFunc(Gui2ImgBtn control) {
		mControl = control;
	}

	/// <summary>
	/// Tries the parent as Gui2ImgBtnScrollY first, then as Gui2ImgBtnScrollY2, and reports the
	/// click to the first that matches. With any other parent nothing happens, and true is returned
	/// either way.
	/// </summary>
	public bool onTouchUp_1(Vector2 position) {
		Gui2ImgBtnScrollY gy = mControl.Parent as Gui2ImgBtnScrollY;
		if(gy != null)
			gy.BtnClick(mControl);
		else {
			Gui2ImgBtnScrollY2 gy2 = mControl.Parent as Gui2ImgBtnScrollY2;
			if(gy2 != null)
				gy2.BtnClick(mControl);
		}
		return true;
	}

	/// <summary>
	/// Hands the drag to the parent, so dragging on a button moves the list instead of the button.
	/// With no parent the drag is dropped and true is returned.
	/// </summary>
	public bool onDrag1(Gesture_1drag h) {
		if(mControl.Parent !=null)
			return mControl.Parent.onDrag_1(h);
		return true;
	}

	/// <summary>
	/// Clears the control's MouseDown flag when a touch is cancelled.
	/// </summary>
	public bool onTouchCanceled() {
		mControl.MouseDown = false;
		return true;
	}

}

// 滚动条的按钮 1个图片
public class Gui2ImgScrollBtn : Gui2ImgBtn
{
	protected int mIndex;
	protected ScrollBtnFunc BtnFunc;
	public Gui2ImgScrollBtn(GuiControl parent,
										string imgName,string downImage,
										TextureMgr.AlignOPT alignOpt,
										float marginx,float marginy,ConstEHeader.EHTYPE eType,int nIndex )
		:base(parent,imgName,downImage,alignOpt,marginx,marginy,eType)
	{
		mIndex = nIndex;
		BtnFunc = new ScrollBtnFunc(this);
	}

	/// <summary>
	/// Does not call base, so the base drag handling is replaced rather than extended.
	/// </summary>
	public override bool onDrag_1(Gesture_1drag h) {
		return BtnFunc.onDrag1(h);
	}

	/// <summary>
	/// The parent's BtnClick runs before the base touch-up handler, and its return value is
	/// ignored.
	/// </summary>
	public override bool onTouchUp_1(Vector2 position) {
		BtnFunc.onTouchUp_1(position);
		return base.onTouchUp_1(position);
	}

	public override bool onTouchCanceled() {
		BtnFunc.onTouchCanceled();
		return base.onTouchCanceled();
	}
}
//---------------------------------------------------------------------------
// 需要3种图片的按钮 1个中间 2个左右 
public class Gui2ImgBtnEX1 : Gui2ImgBtn
{
	protected TexInfo mLeftInfo;
	protected TexInfo mRightInfo;
	protected TexInfo mCenterInfo;

	protected TexInfo mDownLeftInfo;
	protected TexInfo mDownRightInfo;
	protected TexInfo mDownCenterInfo;

	/// <summary>
	/// Passes empty image names to base because this class draws its own slices.
	/// </summary>
	public Gui2ImgBtnEX1(GuiControl parent,
						string imgLeftName,string imgCenterName,string imgRightName,
						string imgDownLeftName,string imgDownCenterName,string imgDownRightName,
						TextureMgr.AlignOPT alignOpt,float marginx,float marginy,
						float width, float height,
						ConstEHeader.EHTYPE eType ):
						base(parent,string.Empty,string.Empty,alignOpt,marginx,marginy,eType)
	{
		mLeftInfo = TaiManager.Instance.GetInfo(imgLeftName);
		mRightInfo = TaiManager.Instance.GetInfo(imgRightName);
		mCenterInfo = TaiManager.Instance.GetInfo(imgCenterName);

		mDownLeftInfo = TaiManager.Instance.GetInfo(imgDownLeftName);
		mDownRightInfo = TaiManager.Instance.GetInfo(imgDownRightName);
		mDownCenterInfo = TaiManager.Instance.GetInfo(imgDownCenterName);

		// Recomputes the rect from the parent rect using the explicit width and height, then runs
		// Init again with it.
		OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt,alignOpt,marginx,marginy,width,height);
		Init(parent,info);
	}

	/// <summary>
	/// Left empty, so any BtnInit call does nothing for this class; placement comes only from the
	/// constructor's AdjRect and Init.
	/// </summary>
	public override void BtnInit (GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
	}

	public override void Draw (Material mat)
	{
		// The pressed slices are shown while the mouse is down and also whenever mClicked is set,
		// so a clicked button keeps its pressed look.
		bool bDown = mMouseDown;
		if (mClicked)
		    bDown = true;

	    TexInfo leftInfo;
	    TexInfo rightInfo;
	    TexInfo centerInfo;
	    if(bDown)
	    {
	    	leftInfo = mDownLeftInfo;
	    	rightInfo = mDownRightInfo;
	    	centerInfo = mDownCenterInfo;
	    }
	    else
	    {
	    	leftInfo = mLeftInfo;
    		rightInfo = mRightInfo;
    		centerInfo = mCenterInfo;
	    }

		// The three slices are drawn at the rect's position across its width before base.Draw, so
		// whatever base draws lands on top.
		TextureMgr.Instance.DrawInfo3Img(leftInfo,rightInfo,centerInfo,mRect.x,mRect.y,mRect.width,Color.white);	
		base.Draw(mat);
	}
}

public class Gui2ImgScrollBtnEX1 : Gui2ImgBtnEX1
{
	protected int mIndex;
	protected ScrollBtnFunc BtnFunc;
	public Gui2ImgScrollBtnEX1(GuiControl parent,
					string imgLeftName,string imgCenterName,string imgRightName,
					string imgDownLeftName,string imgDownCenterName,string imgDownRightName,
					TextureMgr.AlignOPT alignOpt,float marginx,float marginy,
						float width, float height,
					ConstEHeader.EHTYPE eType,int nIndex ) :
								base(parent,imgLeftName,imgCenterName,imgRightName,
										imgDownLeftName,imgDownCenterName,imgDownRightName,
										alignOpt,marginx,marginy,width,height,eType)
	{
		mIndex = nIndex;
		BtnFunc = new ScrollBtnFunc(this);
	}

	/// <summary>
	/// Same order as Gui2ImgScrollBtn: the parent is told of the click, then the base touch-up
	/// runs.
	/// </summary>
	public override bool onTouchUp_1(Vector2 position) {
		BtnFunc.onTouchUp_1(position);
		return base.onTouchUp_1(position);
	}

	/// <summary>
	/// Replaces the base drag handling, so dragging scrolls the parent.
	/// </summary>
	public override bool onDrag_1(Gesture_1drag h) {
		return BtnFunc.onDrag1(h);
	}

	public override bool onTouchCanceled() {
		BtnFunc.onTouchCanceled();
		return base.onTouchCanceled();
	}
}

//---------------------------------------------------------------------------
/// 右侧 加号
public class Gui2ImgBtnType1 : Gui2ImgBtnEX1
{
	/// <summary>
	/// Fixed plus-button slices, with "_click" names for the pressed set.
	/// </summary>
	public Gui2ImgBtnType1(GuiControl parent,
						TextureMgr.AlignOPT alignOpt,float marginx,float marginy,
						float width, float height,
						ConstEHeader.EHTYPE eType) :
										base(parent,
										"ios_btn_room_playerlist_plus_left",
										"ios_btn_room_playerlist_plus_center",
										"ios_btn_room_playerlist_plus_right",
										"ios_btn_room_playerlist_plus_left_click",
										"ios_btn_room_playerlist_plus_center_click",
										"ios_btn_room_playerlist_plus_right_click",
										alignOpt,marginx,marginy,width,height,eType)
	{

	}
}
//---------------------------------------------------------------------------
/// 左上 普通按钮 右侧 加号 通常宽度为70
public class Gui2ImgBtnType2 : Gui2ImgBtnEX2
{
	/// <summary>
	/// A text button on the ios_btn_01 slices. It takes a width but no height.
	/// </summary>
	public Gui2ImgBtnType2(GuiControl parent,TextureMgr.AlignOPT alignOpt,
						string text,string fontName,Color textColor,
		   				float marginx,float marginy,
						float width,
						ConstEHeader.EHTYPE eType) :
		base(parent,
		text,fontName,textColor,
		"ios_btn_01_left_normal",
		"ios_btn_01_center_normal",
		"ios_btn_01_right_normal",
		"ios_btn_01_left_click",
		"ios_btn_01_center_click",
		"ios_btn_01_right_click",
		alignOpt,marginx,marginy,width,eType)
	{

	}
}
//---------------------------------------------------------------------------
/// 右侧 绿色箭头
public class Gui2ImgBtnType3 : Gui2ImgBtnEX1
{
	/// <summary>
	/// Fixed player-list slices: the "normal" set for the idle look and the "click" set while
	/// pressed.
	/// </summary>
	public Gui2ImgBtnType3(GuiControl parent,
						TextureMgr.AlignOPT alignOpt,float marginx,float marginy,
						float width, float height,
						ConstEHeader.EHTYPE eType) :
										base(parent,
										"ios_btn_playerlist_normal_left",
										"ios_btn_playerlist_normal_center",
										"ios_btn_playerlist_normal_right",
										"ios_btn_playerlist_click_left",
										"ios_btn_playerlist_click_center",
										"ios_btn_playerlist_click_right",
										alignOpt,marginx,marginy,width,height,eType)
	{

	}
}
//---------------------------------------------------------------------------
