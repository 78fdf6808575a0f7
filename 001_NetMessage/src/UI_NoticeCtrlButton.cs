/*
 * Base for notice control buttons. It passes GAME_NOTICE_BUTTON and scale 1.0 to the image button
 * and keeps the control data that subclasses read for the label key and value.
 */
using UnityEngine;

public class UI_NoticeCtrlButton : Gui2ImgBtn
{
    protected NoticeControlData m_pNoticeCtrlData;
    
    public UI_NoticeCtrlButton( GuiControl parent,
                            string imgName,
                            string downImage,
                            TextureMgr.AlignOPT alignOpt,
                            float marginx,
                            float marginy,
                            NoticeControlData pData
                               ) : 
            base(  parent, imgName, downImage, 
                                alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GAME_NOTICE_BUTTON, 1.0f )
    {
        m_pNoticeCtrlData = pData;
    }
}
