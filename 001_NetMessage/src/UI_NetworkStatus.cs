/*
 * Draws the network-quality indicator and the warning popup shown before joining a game.
 * UI_NetworkStatusIcon loads one texture per NetworkStatusManager grade row, draws a background
 * plus the texture for the current grade, and toggles a boxed ping readout on tap.
 * UI_NetworkStatusPopup dims the screen, shows the warning and the current ping against the top
 * grade's limit, and hosts an icon plus join and cancel buttons; the join button receives the game
 * mode. Textures exist only for the rows that were loaded before an icon is constructed, while
 * ping and grade are read again every frame.
 */
using UnityEngine;
using System.IO;

public class UI_NetworkStatusIcon : GuiControl
{
    TexInfo m_texBG;
    TexInfo[] m_texStatusImg;
    bool m_bDescBoxOn = false;
    int m_nStatusLevel;

    /// <summary>
    /// Box fill and frame colors for DrawTextInBox: translucent black over a translucent orange
    /// frame.
    /// </summary>
    Color mBoxColor = new Color(0f, 0f, 0f, 0.75f);
    Color mBoxBackColor = new Color(1f, 0.7f, 0f, 0.8f);

    public UI_NetworkStatusIcon(GuiControl aParent, TextureMgr.AlignOPT alignOpt, float aMarginx, float aMarginy)
    {
        m_texBG = TaiManager.Instance.GetTexInfo("main_bottom_ping");

        // Textures follow table order. Each row's file name loses its folder and extension, e.g.
        // "ui/ping_1.png" becomes "ping_1".
        m_texStatusImg = new TexInfo[Singleton<NetworkStatusManager>.Instance.m_ListNetworkStatusData.Count];
        for (int i = 0; i < Singleton<NetworkStatusManager>.Instance.m_ListNetworkStatusData.Count; i++)
        {
            string strFile = Path.GetFileNameWithoutExtension(Singleton<NetworkStatusManager>.Instance.m_ListNetworkStatusData[i].m_strImageFileName);
            
            m_texStatusImg[i] = TaiManager.Instance.GetTexInfo(strFile);                                 
        }

        // Without the background texture, Init is not called.
        if (m_texBG != null)
        {
            OriginalInfo _info = TextureMgr.AdjRect(aParent.ControlRt, alignOpt, aMarginx, aMarginy, m_texBG.Width, m_texBG.Height);

            Init(aParent, _info);
        }
    }

    public override void Draw(Material mat)
    {
        //Network상태 표시.
        //토글 방식으로 Ping의 정보를 보여준다.
        if ( m_texBG != null )
        {
            TextureMgr.Instance.DrawInfo(m_texBG, new Vector2(mRect.center.x, mRect.center.y), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }

        if(m_texStatusImg != null)
        {
            // The grade value itself indexes the texture array, so grades are expected to run from
            // 0 to Count-1 in table order.
            int nCurGradeInfo = Singleton<NetworkStatusManager>.Instance.GetCurrentNetworkStatus().m_nGrade;
            if (m_texStatusImg[nCurGradeInfo] != null)
            {
                // The grade image sits 8 scaled units right of the background's center.
                TextureMgr.Instance.DrawInfo(m_texStatusImg[nCurGradeInfo], new Vector2(mRect.center.x + (8 * GuiControl.SCALE), mRect.center.y), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            }
        }

        if (m_bDescBoxOn)
        {      
            // Shown while toggled on. The ping is inserted into the localized Network_Status
            // format, with the box's right edge about 140 scaled units past the icon's right side
            // and 53 units above its center.
            DrawTextInBox(mRect.xMax + 140 * GuiControl.SCALE, mRect.center.y + -53f * GuiControl.SCALE, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Network_Status"), Singleton<NetworkStatusManager>.Instance.GetPing()), TextureMgr.AlignOPT.RIGHT_MID, Color.white, 7, 6);
        }
        base.Draw(mat);
    }


    /// <summary>
    /// Each tap flips the readout (XOR with true) and returns true.
    /// </summary>
    public override bool onTap_1(Vector2 position)
    {
        bool bClick = true;
        m_bDescBoxOn ^= bClick;

        return true;
    }

    /// <summary>
    /// Draws back to front: a back-color rect padded by aBorderSize, then aOutLinesize more
    /// back-color rects each 0.3 scaled units wider than the last, then the mBoxColor solid rect,
    /// then the text. The box runs from aX minus the text width to aX, so text measured at scale
    /// 0.8 ends at aX.
    /// </summary>
    public void DrawTextInBox(float aX, float aY, string aStr, TextureMgr.AlignOPT aAlign, Color aColor, float aBorderSize, int aOutLinesize)
    {

        float _scale = 0.8f;
         float _borderSize = aBorderSize;
        float _distline = 0.3f;

        Rect _rect = TextureMgr.Instance.GetDrawFontRect("font20", aStr, aAlign, 0, _scale, true);
        TextureMgr.Instance.DrawRect(aX - _rect.width - _borderSize * GuiControl.SCALE,
                                     aY - _rect.height / 2 - _borderSize * GuiControl.SCALE,
                                     aX + _borderSize * GuiControl.SCALE,
                                     aY + _rect.height / 2 + _borderSize * GuiControl.SCALE, mBoxBackColor);

        // Example: with border 7 and 6 steps, the padding grows from 7 to 8.5 units.
        for (int i = 0; i < aOutLinesize; ++i)
        {
            TextureMgr.Instance.DrawRect(aX - _rect.width - (_borderSize + _distline * i) * GuiControl.SCALE,
                                     aY - _rect.height / 2 - (_borderSize + _distline * i) * GuiControl.SCALE,
                                     aX + (_borderSize + _distline * i) * GuiControl.SCALE,
                                     aY + _rect.height / 2 + (_borderSize + _distline * i) * GuiControl.SCALE, mBoxBackColor);
        }


        TextureMgr.Instance.DrawSolidRect(aX - _rect.width - _borderSize * GuiControl.SCALE,
                                          aY - _rect.height / 2 - _borderSize * GuiControl.SCALE,
                                          aX + _borderSize * GuiControl.SCALE,
                                          aY + _rect.height / 2 + _borderSize * GuiControl.SCALE, mBoxColor);
           
      
        TextureMgr.Instance.DrawFont("font20", aX, aY, aStr, Color.white, aAlign, 0, _scale, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANG_KOR);

    }
}

public class UI_NetworkStatusPopup : GuiControl
{
    TexInfo m_texBG;
    /// <summary>
    /// Fetched once, when the popup is created.
    /// </summary>
    string m_strWarnDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("Network_Warning");
    GameModeInfo.eGAME_MODE_INFO m_eGameModeInfo;

    public UI_NetworkStatusPopup(GuiControl aParent, GameModeInfo.eGAME_MODE_INFO aGameModeInfo)
    {
        m_texBG = TaiManager.Instance.GetTexInfo("ios_img_popup_01");
        m_eGameModeInfo = aGameModeInfo;

        OriginalInfo _info = TextureMgr.AdjRect(aParent.ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0, 0, m_texBG.Width, m_texBG.Height);

        Init(aParent, _info);
        // Child controls; the join button is given the game mode this popup was opened for.
        new UI_NetworkStatusIcon(this, TextureMgr.AlignOPT.LEFT_MID, 50f, 20f);
        new UI_NetworkStatusPopupOkButton(this, "Join_Button", TextureMgr.AlignOPT.CENTER_MID, -120, 90, m_eGameModeInfo);
        new UI_NetworkStatusPopupCancelButton(this, "Cancel_Button", TextureMgr.AlignOPT.CENTER_MID, 120, 90);
    }

    public override void Draw(Material mat)
    {
        // Dims the full screen with 50% black behind the popup.
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0.0f, 0.0f, 0.0f, 0.5f));

        TextureMgr.Instance.DrawInfo(m_texBG, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + -85f * GuiControl.SCALE, m_strWarnDesc, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANG_KOR);    
        // Shows the current ping beside the m_nMax of the last grade row.
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 20f * GuiControl.SCALE, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Network_Status_Join"), Singleton<NetworkStatusManager>.Instance.GetPing(), Singleton<NetworkStatusManager>.Instance.GetTopGradeNetworkStatus().m_nMax), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANG_KOR);
            
        base.Draw(mat);
    }

    public override void onDestroy()
    {
        base.onDestroy();         
    }

    /// <summary>
    /// Every position counts as inside this control.
    /// </summary>
    public override bool IsContains(Vector2 pos)
    {
        return true;
    }

    /// <summary>
    /// Taps on the popup body return false, unlike the icon's handler.
    /// </summary>
    public override bool onTap_1(Vector2 position)
    {
        return false;
    }
}
