/*
 * Draws a speech bubble with text at an offset scaled by TextureMgr.SCALE, in a control that
 * covers the whole canvas. Creating one registers it with GuiManager, whose next one-finger tap
 * destroys it. The stretch variant builds the bubble from left, centre and right pieces and
 * stretches the centre to a width that is given or measured from the text.
 */
using UnityEngine;

public class UI_GuiSpeechBubble : GuiControl
{
    public UI_GuiSpeechBubble(string bgName, string str, float posX, float posY, float scaleX = 1.0f, float scaleY = 1.0f)
    {
        // Registration lets GuiManager's one-finger tap handler dismiss this bubble.
        GuiManager.Instance.mSpeechBubble = this;
        mStr = str;
        mPosX = posX;
        mPosY = posY;
        mScaleX = scaleX;
        mScaleY = scaleY;

        mBg = TaiManager.Instance.GetInfo( bgName );
        // Falls back to the default bubble image when bgName is not found.
        if( null == mBg )
			mBg = TaiManager.Instance.GetInfo( "ios_img_speechbubble1" );


        GuiCanvas canvas = GuiManager.Instance.Canvas;
        // The rect covers the canvas; positions in Draw are unscaled offsets from its corner
        // multiplied by SCALE.
        OriginalInfo rt = TextureMgr.AdjRect(canvas.ControlRt);
        Init(canvas, rt);
    }

	protected TexInfo		mBg;
    protected string mStr;
    protected float mPosX;
    protected float mPosY;
    protected float mScaleX;
    protected float mScaleY;

    public override void Draw(Material mat)
    {
        float rate = TextureMgr.Instance.SCALE;

		TextureMgr.Instance.DrawInfo( mBg, mRect.x + mPosX * rate, mRect.y + mPosY * rate,
		                              new Vector2( mScaleX, mScaleY ), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        // The text starts 30 unscaled units right of and below the bubble's corner.
        TextureMgr.Instance.DrawFont("font20", mRect.x + (mPosX + 30) * rate, mRect.y + (mPosY + 30) * rate,
                                     mStr, Color.white, TextureMgr.AlignOPT.LEFT_MID);

        base.Draw(mat);
    }
}



public class UI_GuiSpeechBubbleStrech : UI_GuiSpeechBubble
{
	private TexInfo		mBgL;
	private TexInfo		mBgC;
	private TexInfo		mBgR;

	private float		mWidth;

	public UI_GuiSpeechBubbleStrech( string str, float posX, float posY, float width = 0.0f ) : base( "ios_img_speechbubble1", str, posX, posY )
	{
		mWidth = width;
		if( 0.0f == mWidth )
		{
			// The measured pixel width divided by SCALE gives unscaled units, e.g. 300 px at SCALE
			// 1.5 gives 200, then 180 after subtracting 20.
			float fTotal = TextureMgr.Instance.StrFontWidth("font20", mStr, 1.0f );
			fTotal /=  TextureMgr.Instance.SCALE;

			mWidth = fTotal - 20;
		}
		

		mBgL = TaiManager.Instance.GetInfo( "ios_img_speechbubbleL" );
		mBgC = TaiManager.Instance.GetInfo( "ios_img_speechbubbleC" );
		mBgR = TaiManager.Instance.GetInfo( "ios_img_speechbubbleR" );

		GuiCanvas canvas = GuiManager.Instance.Canvas;
		OriginalInfo rt = TextureMgr.AdjRect(canvas.ControlRt);
		Init(canvas, rt);
	}


	public override void Draw(Material mat)
	{
		float rate = TextureMgr.Instance.SCALE;
		
		// For example, mWidth 180 with a 20 px centre piece gives scale 9. The stretched centre
		// then spans mWidth, and the right piece starts at posX + left width + 180.
		float		fScaleC = mWidth / mBgC.Width;

		float		fAdjustC = fScaleC * mBgC.Width;

		float		fTotalWidth = mBgL.Width + fAdjustC + mBgR.Width;

		TextureMgr.Instance.DrawInfo( mBgL, mRect.x + mPosX * rate, mRect.y + mPosY * rate, 
		                              new Vector2( 1.0f, 1.0f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );

		TextureMgr.Instance.DrawInfo( mBgC, mRect.x + (mPosX + mBgL.Width) * rate, mRect.y + mPosY * rate, 
		                              new Vector2( fScaleC, 1.0f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

		TextureMgr.Instance.DrawInfo( mBgR, mRect.x + (mPosX + fAdjustC + mBgL.Width) * rate, mRect.y + mPosY * rate, 
		                              new Vector2( 1.0f, 1.0f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		
		TextureMgr.Instance.DrawFont("font20", mRect.x + (mPosX + 30) * rate, mRect.y + (mPosY + 30) * rate,
		                             mStr, Color.white, TextureMgr.AlignOPT.LEFT_MID );
	}

}
