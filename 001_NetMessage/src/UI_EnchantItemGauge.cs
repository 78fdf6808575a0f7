/*
 * Runs a loading gauge that, while the base gauge is running, draws a highlight bar at the current
 * fill position with a pulsing alpha and slides a 3D particle effect along with it. Update drives
 * the pulse and the particle from the shared fill offset m_fDrawPos, and Draw reads the same
 * offset. Start shows the particle. End resets the pulse, hides the particle and fires a one-shot
 * completion callback.
 */
using UnityEngine;

public class UI_EnchantItemGauge : UI_RectImgGaugeX
{
    TexInfo m_BarTex;
    /// <summary>
    /// Half-period of the pulse in milliseconds: the alpha ramps 0 to 1 over 300 ms, then 1 to 0
    /// over the next 300 ms.
    /// </summary>
    int     m_nBarLimitTime = 300;

    int     m_nBarTime;
    bool    m_bBar = false;
    float   m_fBarAlpha;

    UI_EnchantItem_Particle mParticle;

    public System.Action mCallback;

    public UI_EnchantItemGauge(
        GuiControl          parent,
        TextureMgr.AlignOPT alignOpt, 
        float               marginx, 
        float               marginy,
        float               sizex,
        float               sizey)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, "ios_img_enchant_loading2")
    {
        m_BarTex = TaiManager.Instance.GetInfo("ios_img_enchant_loading");

        mParticle = new UI_EnchantItem_Particle(this, 
                                                TextureMgr.AlignOPT.LEFT_TOP, 
                                                marginx - ValueTester.GetValue(5), 
                                                marginy - ValueTester.GetValue(6), 
                                                ValueTester.GetValue(7),
                                                sizey + 50);
        mParticle.Hide();

        // Set after the base constructor so it replaces the base gauge's own time limit.
        m_nTimeLimit = 3000;
    }

    public override GuiControl FindControl(Vector2 pos)
    {
        // Reports no control at any position, so hit-testing never selects this gauge.
        return null;
    }

    public override void        Draw(Material mat)
    {
        base.Draw(mat);

        if(m_bProc)
        {
            // Bar
            TextureMgr.Instance.DrawInfo(m_BarTex, new Vector2(mRect.x + m_fDrawPos - 10 * TextureMgr.Instance.SCALE, mRect.y - 15 * TextureMgr.Instance.SCALE), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
            // The bar is drawn opaque first and then again with the pulsing alpha on top, so the
            // pulse brightens a constant base image instead of fading it out.
            TextureMgr.Instance.DrawInfo(m_BarTex, new Vector2(mRect.x + m_fDrawPos - 10 * TextureMgr.Instance.SCALE, mRect.y - 15 * TextureMgr.Instance.SCALE), new Vector2(1, 1), new Color(1, 1, 1, m_fBarAlpha), TextureMgr.AlignOPT.LEFT_TOP);
        }        
    }

    public override void        Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (m_bProc)
        {
            m_nBarTime += timeElapsed;

            if(m_nBarTime >= m_nBarLimitTime)
            {
                m_bBar = !m_bBar;
                m_nBarTime = 0;
            }

            if(!m_bBar)
            {
                // Rising half: at 150 ms the alpha is 150/300 = 0.5. In the falling half the same
                // 150 ms gives 1 - 0.5 = 0.5.
                m_fBarAlpha = (float)m_nBarTime / (float)m_nBarLimitTime;
            }
            else
            {
                m_fBarAlpha = 1.0f - (float)m_nBarTime / (float)m_nBarLimitTime;
            }
            
            float fScale = mParticle.GetScale();
            float fDisPos = m_fDrawPos - 10 * TextureMgr.Instance.SCALE;
            // Converts the bar's pixel offset into particle world units: with SCALE 1 and
            // m_fDrawPos 170, fDisPos is 160, giving 160/16 = 10 units times the aspect scale.
            mParticle.MoveParticle(new Vector2(((float)fDisPos / (16 * TextureMgr.Instance.SCALE)) * fScale, 0));
        }
    }

    public override void Start()
    {
        base.Start();

        mParticle.Show();
    }

    protected override void     End()
    {
        base.End();

        m_nBarTime = 0;
        m_bBar = false;
        mParticle.Hide();

        // Cleared after the call so one assignment fires at most once.
        if (mCallback != null)
        {
            mCallback();
            mCallback = null;
        }
    }
}
