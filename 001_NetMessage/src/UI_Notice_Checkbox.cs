/*
 * Checkbox for "hide this notice for a while". A click saves a deadline of now plus the control's
 * value in hours, through SaveNoticeDeadlineInfo, then closes the notice box with its follow-up
 * step.
 */
using UnityEngine;
using System;
using System.Globalization;

public class UI_Notice_Checkbox : UI_NoticeCtrlButton
{
    public UI_Notice_Checkbox( GuiControl parent,
                            TextureMgr.AlignOPT alignOpt,
                            float marginx,
                            float marginy,
                            NoticeControlData pData
                               ) : base(  parent,
                                         "ios_btn_game_roomlist_check_normal",
                                         "ios_btn_game_roomlist_check_click",
                                         alignOpt, marginx, marginy, pData )
    {
        mImgScale = 0.7f;
    }
    
    public override void Draw( Material mat )
    {
        float scale = TextureMgr.Instance.SCALE;

        TexInfo img = GetImgName();
        // The image is left-aligned at the rectangle's left edge. The label starts 17 scaled
        // pixels before the right edge, both vertically centred.
        TextureMgr.Instance.DrawInfo( img, 
                                     new Vector2( mRect.x, 
                                                 mRect.y + mRect.height * 0.5f ),  
                                     new Vector2(mImgScale, mImgScale),
                                     new Color( 1.0f, 1.0f, 1.0f, mAlpha ), TextureMgr.AlignOPT.LEFT_MID );
        // Draw Font
        TextureMgr.Instance.DrawFont( "font20", 
                                     mRect.x + mRect.width - 17f * scale, 
                                     mRect.y + mRect.height * 0.5f, 
                                     Singleton<LocalizedMgr>.Instance.GetLocalText(m_pNoticeCtrlData.m_textKey, false), 
                                     Color.white, TextureMgr.AlignOPT.LEFT_MID );
    }
    
    public override void ClickAction()
    {
        base.ClickAction();
        
        // Without a value, no deadline is saved and the click only closes the box.
        if( m_pNoticeCtrlData != null && m_pNoticeCtrlData.m_value != string.Empty )
        {
            double timeOffset;
            // Parsed with the invariant culture, so "1.5" means 90 minutes on any device. A failed
            // parse leaves 0, which gives a deadline of now and lets the notice open again right
            // away.
            double.TryParse( m_pNoticeCtrlData.m_value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out timeOffset );
            DateTime deadLine = Singleton<TimeManager>.Instance.GetCurrentTime() + TimeSpan.FromHours( timeOffset );
            Singleton<NoticeManager>.Instance.SaveNoticeDeadlineInfo( deadLine );
        }
        
        Singleton<NoticeManager>.Instance.DestroyNoticeMsgBox( true );
    }
}
