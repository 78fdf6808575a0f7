/*
 * Defines the chance shop buttons. UI_ChanceBase draws an image button that sends
 * EHT_UI_CHANCE_MOVE, and switches to a locked look when _enable is false. The Floor1 to Floor4
 * subclasses stack one to four centered text lines on it. Each subclass calls base.Draw first,
 * then draws its text in gray and without shadow while disabled. Multi-line subclasses place each
 * line using the height of the rectangle returned by the previous DrawFont call, plus an offset
 * set through SetGapY.
 */
using System;
using UnityEngine;

using NetMessage;
using static ConstEHeader;

public class UI_ChanceBase : Gui2ImgBtn
{
    protected TexInfo enableBtnTex;
    protected TexInfo lockImg;

    protected float baseBtnWidth;
    protected float baseBtnHeight;

    protected Color _dataColorWhite;
	protected Color _dataColorRed; 
	protected Color _dataColorBlack;
	protected Color _dataColorGray; 

	protected bool _lockIcon = true;
    protected float _RectYOffset;
    public bool _enable = true;
    /// <summary>
    /// _btnMoveAni is added to the vertical position of the button image and its text. _btnMoveMin
    /// and _btnMoveMax start at -2 and 2.
    /// </summary>
    public float _btnMoveAni;
    public float _btnMoveMin;
    public float _btnMoveMax;

    public ChanceShop.eChanceConditon condition;
    public int conditionValue;

    public UI_ChanceBase(GuiControl parent, float marginx, float marginy, bool enable = true)
        : base ( parent, "ios_btn_gotcha_normal", "ios_btn_gotcha_click", TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, 
				EHTYPE.EHT_UI_CHANCE_MOVE, 1.0f )
    {
        this._dataColorWhite = new Color(1f, 1f, 1f, 1f);
        this._dataColorRed = new Color(1f, 0.25f, 0.25f, 1f);
        this._dataColorBlack = new Color(0f, 0f, 0f, 1f);
        this._dataColorGray = new Color(0.5f, 0.5f, 0.5f, 1f);

        float scaler = TextureMgr.Instance.SCALE;
        // Button size in screen units: the normal texture's size times SCALE. Subclasses center
        // their text using half of these values.
        baseBtnWidth = mTexInfo.Width * scaler;
        baseBtnHeight = mTexInfo.Height * scaler;

        _enable = enable;
        enableBtnTex = TaiManager.Instance.GetInfo("ios_btn_gotcha_non");
        lockImg = TaiManager.Instance.GetInfo("ios_img_gotcha_lock");

        _btnMoveMin = -2f;
        _btnMoveMax = 2f;
        // Always zero here, so only _btnMoveAni moves the image vertically.
        _RectYOffset = 0 * TextureMgr.Instance.SCALE;
    }

    override protected TexInfo GetImgName()
    {
        // A disabled button returns mImageName directly instead of the base class's choice.
        if (_enable == false)
        {
            return mImageName;
        }

        return base.GetImgName();
    }

	public override void Draw(Material mat)
	{
		float scaler = TextureMgr.Instance.SCALE;
		Color btnColor = new Color(1f, 1f, 1f, mAlpha);
		// Child controls are drawn before the button image, so the image is painted over them.
		for ( int i = 0; i < mChildren.Count; i++ )
		{
			mChildren[i].DrawControl(mat);
		}

		// When disabled, this draws the "non" texture and, if _lockIcon is set, a lock icon offset
		// 388 right and 20 down in scaled units.
		if ( _enable == false )
		{
			TextureMgr.Instance.DrawInfo(
				enableBtnTex,
				new Vector2(mRect.x, mRect.y + _RectYOffset + _btnMoveAni),
				new Vector2(1f, 1f),
				btnColor,
				TextureMgr.AlignOPT.LEFT_TOP);
			
			if(_lockIcon == true)
			{
				TextureMgr.Instance.DrawInfo(
					lockImg,
					new Vector2(mRect.x + 388 * scaler, mRect.y + _RectYOffset + _btnMoveAni + 20 * scaler),
					new Vector2(1f, 1f),
					btnColor,
					TextureMgr.AlignOPT.LEFT_TOP);
			}
		}
		else
		{
			TexInfo drawImg = GetImgName();
			TextureMgr.Instance.DrawInfo(
				drawImg,
				new Vector2(mRect.x, mRect.y + _RectYOffset + _btnMoveAni),
				new Vector2(1f, 1f),
				new Color(1f, 1f, 1f, mAlpha),
				TextureMgr.AlignOPT.LEFT_TOP);
		}
	}

    public override void ClickAction()
    {
        base.ClickAction();
    }

    /// <summary>
    /// Empty by default so subclasses can override it.
    /// </summary>
    public virtual void ClickEnableAction() { }
}

public class UI_Chance_Floor1 : UI_ChanceBase
{
    protected string floor1Str = string.Empty;

    protected string fontSize = "font20";
    protected float fontScale = 1f;
    protected Color _fontColor = Color.white;

    public UI_Chance_Floor1(GuiControl parent, string strfloor1, float marginx, float marginy, bool enable)
        : base(parent, marginx, marginy, enable)
    {
        floor1Str = strfloor1;
    }
    /// <summary>
    /// Draws one line centered at half the button's width and height, plus _btnMoveAni. fontScale
    /// scales the chosen font.
    /// </summary>
    public override void Draw(Material mat)
    {
        Color _FinalFontColor = _fontColor;
        bool bFontshadow = true;

        base.Draw(mat);

        if(_enable == false)
        {
            _FinalFontColor = UnityEngine.Color.gray;
            bFontshadow = false;
        }

        TextureMgr.Instance.DrawFont(
            fontSize,
			mRect.x + baseBtnWidth/2f, mRect.y + baseBtnHeight/2f + _btnMoveAni,
            floor1Str, _FinalFontColor,
            TextureMgr.AlignOPT.CENTER_MID, 0, fontScale, bFontshadow, -1, true, false, NetMessage.eLANGUAGE_CODE.LOCALE_ENGLISH_US);
    }

    public void SetFloorFontSize(string eFontsize)
    {
        this.fontSize = eFontsize;
    }
}

public class UI_Chance_Floor2 : UI_ChanceBase
{
    /// <summary>
    /// Extra space above the second line, already multiplied by SCALE in SetGapY.
    /// </summary>
    protected float gapY;

    protected string floor1Str = string.Empty;
    protected string floor2Str = string.Empty;
    
    protected string fontSize1 = "font20";
    protected string fontSize2 = "font20";

    protected float fontScale1 = 1f;
    protected float fontScale2 = 1f;

    protected Color fontColor1 = Color.white;
    protected Color fontColor2 = Color.white;


    public UI_Chance_Floor2(GuiControl parent, string strfloor1, string strfloor2, float marginx, float marginy, bool enable)
		: base(parent, marginx, marginy, enable)
    {
        floor1Str = strfloor1;
        floor2Str = strfloor2;
    }

    /// <summary>
    /// Floors other than 1 and 2 are only logged and change nothing.
    /// </summary>
    public void SetFontSize(int floor, string eFontSize)
    {
        switch(floor)
        {
            case 1:
                fontSize1 = eFontSize;
                break;

            case 2:
                fontSize2 = eFontSize;
                break;
            default:
                Singleton<LogManager>.Instance.LogUnity("Error Set Font Size : over floor");
                break;
        }        
    }

    public void SetGapY(float gapy)
    {
        this.gapY = gapy * TextureMgr.Instance.SCALE;
    }

    public override void Draw( Material mat )
    {
        base.Draw(mat);

        bool bFontShadow = true;
        float scaler = TextureMgr.Instance.SCALE;

        float _FloorPosValue = mRect.y + (this.mOriginalInfo.margin_y * scaler);

        // Disabled buttons draw both lines gray and without shadow.
        if (_enable == false)
        {
            fontColor1 = Color.gray;
            fontColor2 = Color.gray;
            bFontShadow = false;
        }

        Rect resultRect = TextureMgr.Instance.DrawFont(
				fontSize1, mRect.x + baseBtnWidth / 2.0f, _FloorPosValue,
				floor1Str, fontColor1,
				TextureMgr.AlignOPT.CENTER_MID, 0, fontScale1, bFontShadow, -1, true, false, NetMessage.eLANGUAGE_CODE.LOCALE_ENGLISH_US);

        _FloorPosValue += resultRect.height;

        TextureMgr.Instance.DrawFont(
				fontSize2, mRect.x + baseBtnWidth / 2.0f, _FloorPosValue + gapY,
				floor2Str, fontColor2,
				TextureMgr.AlignOPT.CENTER_MID, 0, fontScale2, bFontShadow, -1, true, false, NetMessage.eLANGUAGE_CODE.LOCALE_ENGLISH_US);

    }
}

public class UI_Chance_Floor3 : UI_ChanceBase
{
    protected string floor1Str = string.Empty;
    protected string floor2Str = string.Empty;
    protected string floor3Str = string.Empty;

    protected string fontSize1 = "font20";
    protected string fontSize2 = "font20";
    protected string fontSize3 = "font20";
    /// <summary>
    /// gapY[0] is the gap above the second line and gapY[1] the gap above the third. SetGapY floors
    /// 1 and 2 map to them.
    /// </summary>
    protected float[] gapY = new float[2];

    public UI_Chance_Floor3(GuiControl parent, string strfloor1, string strfloor2, string strfloor3, float marginx, float marginy, bool enable)
        : base(parent, marginx, marginy, enable)
    {
        floor1Str = strfloor1;
        floor2Str = strfloor2;
        floor3Str = strfloor3;
    }

    public void SetFontSize(int floor, string eFontSize)
    {
        switch (floor)
        {
            case 1:
                fontSize1 = eFontSize;
                break;

            case 2:
                fontSize2 = eFontSize;
                break;

            case 3:
                fontSize3 = eFontSize;
                break;

            default:
                Singleton<LogManager>.Instance.LogUnity("Error Set Font Size : over floor");
                break;
        }
    }

    public void SetGapY(int floor, float gapy)
    {
        // Only floors 1 and 2 name a gap. Other values are logged and ignored, which keeps floor -
        // 1 inside the two-element array.
        if (floor <= 0 || floor > 2)
        {
            Singleton<LogManager>.Instance.LogUnityError("Gap Y Index Error");
            return;
        }

        gapY[floor - 1] = gapy * TextureMgr.Instance.SCALE;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        
        float scaler = TextureMgr.Instance.SCALE;
        // The start y adds mOriginalInfo.margin_y to the button top as stored, without multiplying
        // by SCALE.
        float _FloorPosValue = mRect.y + this.mOriginalInfo.margin_y;

        Color _fFontColor = Color.white;
        bool bFontShadow = true;
        if (_enable == false)
        {
            _fFontColor = Color.gray;
            bFontShadow = false;
        }

        Rect resultRect = TextureMgr.Instance.DrawFont(fontSize1,
            mRect.x + baseBtnWidth/2.0f, _FloorPosValue, floor1Str, _fFontColor,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1f, bFontShadow, -1, true, false, NetMessage.eLANGUAGE_CODE.LOCALE_ENGLISH_US);

        // Only line heights accumulate, not gaps. The third line sits at start + h1 + h2 +
        // gapY[1], without gapY[0].
        _FloorPosValue += resultRect.height;

        resultRect = TextureMgr.Instance.DrawFont(fontSize2,
            mRect.x + baseBtnWidth/2.0f, _FloorPosValue + gapY[0], floor2Str, _fFontColor,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1f, bFontShadow, -1, true, false, NetMessage.eLANGUAGE_CODE.LOCALE_ENGLISH_US);

        _FloorPosValue += resultRect.height;

        TextureMgr.Instance.DrawFont(fontSize3,
            mRect.x + baseBtnWidth/2.0f, _FloorPosValue + gapY[1], floor3Str, _fFontColor,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1f, bFontShadow, -1, true, false, NetMessage.eLANGUAGE_CODE.LOCALE_ENGLISH_US);
    }
}

public class UI_Chance_Floor4 : UI_ChanceBase
{
    protected string floor1Str = string.Empty;
    protected string floor2Str = string.Empty;
    protected string floor3Str = string.Empty;
    protected string floor4Str = string.Empty;

    protected string fontSize1 = "font20";
    protected string fontSize2 = "font20";
    protected string fontSize3 = "font20";
    protected string fontSize4 = "font20";

    /// <summary>
    /// Three gaps, one above each of lines two to four, indexed by SetGapY floors 1 to 3.
    /// </summary>
    protected float[] gapY = new float[3];

    public UI_Chance_Floor4(GuiControl parent, string strfloor1, string strfloor2, string strfloor3, string strfloor4, float marginx, float marginy, bool enable)
        : base(parent, marginx, marginy, enable)
    {
        floor1Str = strfloor1;
        floor2Str = strfloor2;
        floor3Str = strfloor3;
        floor4Str = strfloor4;
    }

    public void SetFontSize(int floor, string eFontSize)
    {
        switch (floor)
        {
            case 1:
                fontSize1 = eFontSize;
                break;

            case 2:
                fontSize2 = eFontSize;
                break;

            case 3:
                fontSize3 = eFontSize;
                break;

            case 4:
                fontSize4 = eFontSize;
                break;

            default:
                Singleton<LogManager>.Instance.LogUnity("Error Set Font Size : over floor");
                break;
        }
    }

    public void SetGapY(int floor, float gapy)
    {
        // Floors outside 1 to 3 are logged and ignored, which keeps floor - 1 inside the
        // three-element array.
        if (floor <= 0 || floor > 3)
        {
            Singleton<LogManager>.Instance.LogUnityError("Gap Y Index Error");
            return;
        }

        gapY[floor - 1] = gapy * TextureMgr.Instance.SCALE;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        float scaler = TextureMgr.Instance.SCALE;
        float _FloorPosValue = mRect.y + this.mOriginalInfo.margin_y;

        Color _fFontColor = Color.white;
        bool bFontShadow = true;
        if (_enable == false)
        {
            _fFontColor = Color.gray;
            bFontShadow = false;
        }

        Rect resultRect = TextureMgr.Instance.DrawFont(fontSize1,
            mRect.x + baseBtnWidth / 2.0f, _FloorPosValue, floor1Str, _fFontColor,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1f, bFontShadow, -1, true, false, NetMessage.eLANGUAGE_CODE.LOCALE_ENGLISH_US);

        _FloorPosValue += resultRect.height;

        resultRect = TextureMgr.Instance.DrawFont(fontSize2,
            mRect.x + baseBtnWidth / 2.0f, _FloorPosValue + gapY[0], floor2Str, _fFontColor,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1f, bFontShadow, -1, true, false, NetMessage.eLANGUAGE_CODE.LOCALE_ENGLISH_US);

        _FloorPosValue += resultRect.height;

        resultRect = TextureMgr.Instance.DrawFont(fontSize3,
            mRect.x + baseBtnWidth / 2.0f, _FloorPosValue + gapY[1], floor3Str, _fFontColor,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1f, bFontShadow, -1, true, false, NetMessage.eLANGUAGE_CODE.LOCALE_ENGLISH_US);

        _FloorPosValue += resultRect.height;

        // The fourth line sits at the start plus the three earlier line heights plus only gapY[2],
        // since earlier gaps are not carried forward.
        TextureMgr.Instance.DrawFont(fontSize4,
            mRect.x + baseBtnWidth / 2.0f, _FloorPosValue + gapY[2], floor4Str, _fFontColor,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1f, bFontShadow, -1, true, false, NetMessage.eLANGUAGE_CODE.LOCALE_ENGLISH_US);
    }
}
