/*
 * Small 50 by 20 overlay that shows the network ping rounded to a whole number, the game server
 * port and the player's country.
 */
using System;
using UnityEngine;
using gs;

public class UI_Ping : GuiControl
{
    private int m_PingTime;

    public UI_Ping(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        OriginalInfo originalInfo = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, 50f, 20f);
        this.Init(parent, originalInfo);
    }

    public override void Draw(Material mat)
    {
        string str = string.Format("PORT : {0}", Singleton<CNetwork>.Instance.GameServerPort);
        // The backing rect is measured from the same string that is drawn, padded by 10 in width
        // and 5 in height, and centred on the control. The two strings must stay identical for the
        // box to fit the text.
        Rect drawFontRect = TextureMgr.Instance.GetDrawFontRect("font20", "Network Ping : " + Math.Round(Singleton<CNetwork>.Instance.LiveKeepTime).ToString() + "ms#$#$" + str + "#$#$" + Singleton<GambleMatchManager>.Instance.MyCountry, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true);
        drawFontRect.width += 10f;
        drawFontRect.height += 5f;
        drawFontRect.center = this.mRect.center;
        // The translucent black box is drawn before the text so the text sits on top; base.Draw
        // runs last.
        TextureMgr.Instance.DrawSolidRect(drawFontRect, new Color(0f, 0f, 0f, 0.4f));
        TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.center.y, "Network Ping : " + Math.Round(Singleton<CNetwork>.Instance.LiveKeepTime).ToString() + "ms#$#$" + str + "#$#$" + Singleton<GambleMatchManager>.Instance.MyCountry, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH_UK);
        base.Draw(mat);
    }

    public int PingTime
    {
        get
        {
            return this.m_PingTime;
        }
        set
        {
            this.m_PingTime = value;
        }
    }
}
