/*
 * Base control for one notice entry, placed from the entry's rectangle relative to the parent's
 * top-left corner. For text entries, the height is replaced by the measured height of the
 * localized text plus 50 scaled pixels, so the scroll stacks them by actual size.
 */
using UnityEngine;

public class UI_Notice : GuiControl
{
    public NoticeData m_pNoticeData;
    
    public UI_Notice( GuiControl parent, NoticeData pData ) : base()
    {
        m_pNoticeData = pData;
        
        Rect rt = m_pNoticeData.m_rectPos;
        if( pData.m_eType == NoticeStruct.NOTICE_TYPE.eNOTICE_TEXT )
        {
            string text = Singleton<LocalizedMgr>.Instance.GetLocalText(pData.m_value, false);
            
            float scale = TextureMgr.Instance.SCALE;
            rt.height = TextureMgr.Instance.StrFontHeight( pData.m_fontName, text, scale ) + 50f * scale;
        }
        
        OriginalInfo RectInfo = TextureMgr.AdjRect( parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, rt.x, rt.y, rt.width, rt.height );
        
        Init( parent, RectInfo );
    }
}
