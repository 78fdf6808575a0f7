/*
 * Centred image button with a localized label. A click closes the notice box and runs its
 * follow-up step, which sends the login request for a first-login notice.
 */
using UnityEngine;

public class UI_Notice_AfterButton : UI_NoticeCtrlButton
{
	protected Color m_color;

	public UI_Notice_AfterButton( GuiControl parent,
							  string imgName,
							  string downImage,
							  TextureMgr.AlignOPT alignOpt,
							  Color color,
							  float marginx,
							  float marginy,
							  NoticeControlData pData
								  ) :
	base(  parent, imgName, downImage,
		 alignOpt, marginx, marginy, pData )
	{
		mImgScale = 0.85f;
		m_color = color;
	}

	public override void Draw( Material mat )
	{
		TexInfo img = GetImgName();
		// Image and label are both centred on the button rectangle, with the image at the 0.85
		// scale set in the constructor.
		TextureMgr.Instance.DrawInfo( img, new Vector2( mRect.x + mRect.width * 0.5f,  mRect.y + mRect.height * 0.5f),  
									 new Vector2(mImgScale, mImgScale),
									 new Color( 1.0f, 1.0f, 1.0f, mAlpha ), TextureMgr.AlignOPT.CENTER_MID );

		// Draw Font
		TextureMgr.Instance.DrawFont( "font30", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f, 
									 Singleton<LocalizedMgr>.Instance.GetLocalText(m_pNoticeCtrlData.m_textKey, false), 
									 m_color, TextureMgr.AlignOPT.CENTER_MID, 0, 0.85f );
	}

	public override void ClickAction()
	{
		base.ClickAction();
		Singleton<NoticeManager>.Instance.DestroyNoticeMsgBox( true );
	}
}
