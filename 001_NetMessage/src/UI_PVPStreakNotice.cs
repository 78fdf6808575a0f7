/*
 * Shows a timed notice box with a text line and an icon, fading it in, holding it, fading it out
 * and then destroying itself. Update advances one millisecond counter, and that counter drives
 * both the alpha in _kAlpha and which icon Draw uses: the animated icon until 5000 ms, then the
 * static gift icon drawn with the shared alpha.
 */
using NetMessage;

using UnityEngine;

public class UI_PVPStreakNotice : GuiControl
{
    IKAniState m_kIcon;

    TexInfo _texBg = null;
    TexInfo _GiftIcon = null;
    /// <summary>
    /// Starts fully transparent. Update changes only its alpha, and Draw passes it to the box, the
    /// text and the static icon.
    /// </summary>
    protected Color _kAlpha = new Color(1.0f, 1.0f, 1.0f, 0);
   
    int _nCurTime = 0;

    string m_strText;

    public UI_PVPStreakNotice(GuiControl parent, string strText, TextureMgr.AlignOPT alignOPT, float marginx, float marginy)
    {
        _texBg = TaiManager.Instance.GetInfo("ios_img_present_pushbg"); // 하단 박스
        _GiftIcon = TaiManager.Instance.GetInfo("ios_icon_present_push");

        OriginalInfo li = TextureMgr.AdjRect(parent, alignOPT, marginx, marginy, (float)_texBg.Width, (float)_texBg.Height);

        Init(parent, li);

        m_kIcon = new IKAniState("TinyAni/ios_img_present_push", true);
        m_kIcon.SetAlign(TextureMgr.AlignOPT.LEFT_TOP);

        m_strText = strText;
    }

    public override void Update(int timeElapsed)
    {
        //페이드 인
        //카운팅
        //페이드 아웃

        _nCurTime += timeElapsed;

        const float fFadeSpeeed = 0.002f;

        base.Update(timeElapsed);
        m_kIcon.ToNext(timeElapsed);

        // At 0.002 per ms, alpha rises from 0 to 1 in 500 ms. From 1000 to 5000 ms it is pinned to
        // 1, and from 5000 ms it falls at the same rate, reaching 0 at 5500 ms.
        if ( _nCurTime < 1000 )
        {
            _kAlpha.a += timeElapsed * fFadeSpeeed;
        }
        else if (_nCurTime < 5000)
        {
            _kAlpha.a = 1.0f;
        }
        else if (_nCurTime < 10000)
        {
            _kAlpha.a -= timeElapsed * fFadeSpeeed;
        }
        else
        {
            // Past 10000 ms the notice removes itself instead of changing alpha.
            Destroy(false);
        }
    }

    public override void Draw(Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;

        base.Draw(mat);

        TextureMgr.Instance.DrawInfo(_texBg, new Vector2(mRect.x, mRect.y), new Vector2(1.0f, 1.0f), _kAlpha, TextureMgr.AlignOPT.LEFT_TOP);
     
        TextureMgr.Instance.DrawFont("font20", mRect.x + 80 * scale, mRect.y + 29 * scale, m_strText, _kAlpha,
                    TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f, true, -1);
        
        // The animated icon ignores _kAlpha, so it gives way to the static icon once the fade-out
        // begins at 5000 ms.
        if ( _nCurTime < 5000 )
            m_kIcon.Draw(mRect.x + 7 * scale, mRect.y + 0 * scale);
        else
            TextureMgr.Instance.DrawInfo(_GiftIcon, mRect.x + 7 * scale, mRect.y + 0 * scale, new Vector2(1.0f, 1.0f), _kAlpha, TextureMgr.AlignOPT.LEFT_TOP);
        
    }
}
