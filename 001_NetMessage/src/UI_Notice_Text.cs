/*
 * Notice entry that draws the localized text for its key each frame, so a language change shows on
 * the next draw. Its height was already sized from that text by UI_Notice.
 */
using UnityEngine;

public class UI_Notice_Text : UI_Notice
{
    string m_strKey = string.Empty;
    
    public UI_Notice_Text( GuiControl parent, NoticeData pData ) : base(parent, pData)
    {
        m_strKey = pData.m_value;
    }
    
    public override void Draw( Material mat )
    {
        TextureMgr.Instance.DrawFont( m_pNoticeData.m_fontName, mRect.x, mRect.y, 
                                     Singleton<LocalizedMgr>.Instance.GetLocalText(m_strKey, false), 
                                     Color.white, m_pNoticeData.m_eAlignOpt, 0, m_pNoticeData.m_fScale );
    }
}
