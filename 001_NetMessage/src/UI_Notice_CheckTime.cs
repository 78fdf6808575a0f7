/*
 * Countdown notice that shows the time left until ConnectMgr.LastTime, shifted back nine hours and
 * compared with UTC now. When the time runs out, it closes the notice box and runs the follow-up
 * step.
 */
using UnityEngine;
using System;

public class UI_Notice_CheckTime : UI_Notice
{
    DateTime m_endTime;
    string m_strText = string.Empty;

    public UI_Notice_CheckTime( GuiControl parent, NoticeData pData ) : base(parent, pData)
    {
		// security time added
        DateTime.TryParse(Singleton<ConnectMgr>.Instance.LastTime, out m_endTime);
        // If LastTime does not parse, the end time stays at zero ticks, so the first Draw already
        // finds no time left and closes the box.
        if (m_endTime.Ticks > 0) m_endTime = m_endTime.Subtract(new TimeSpan(9, 0, 0)); // encroach time --> korean time --> utc time
    }
    
    public override void Draw( Material mat )
    {
        DateTime now = DateTime.UtcNow;
        TimeSpan sub = m_endTime - now;
        if (sub.Ticks > 0)
        {
            // Only the hour, minute and second components are shown, so 26 h 5 min left reads "02
            // : 05 : 00".
            string text = string.Format("{0:00} : {1:00} : {2:00}", sub.Hours, sub.Minutes, sub.Seconds);
            TextureMgr.Instance.DrawFont( m_pNoticeData.m_fontName, mRect.x, mRect.y,
                                         text,
                                         gs.gsColor.Orange,
                                         m_pNoticeData.m_eAlignOpt, 0, m_pNoticeData.m_fScale );
        }
        else
        {
            Singleton<NoticeManager>.Instance.DestroyNoticeMsgBox( true );
        }
    }
}
