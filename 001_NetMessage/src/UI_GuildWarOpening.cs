/*
 * Shows a full-screen opening banner for the guild war's decision or finals round. The banner has
 * a dimmed backdrop, a round-specific image, a mark and localized titles. Update slides the banner
 * in from the right screen edge, holds it near the centre, and after 1500 time units starts a
 * countdown in mDinamicColor's alpha. The countdown fades the backdrop, slides the banner off to
 * the left, and finally destroys the control. Draw renders nothing unless the war state is one of
 * those two rounds.
 */
using UnityEngine;

public class UI_GuildWarOpening : GuiControl
{
    bool mMovingEnd = false;
    bool mOpeningEnd = false;
    int mForCheckTime = 0;

    TexInfo mGuildWarOpeningBase = TaiManager.Instance.GetInfo("ios_guild_open_01");
    TexInfo mGuildWarMark = TaiManager.Instance.GetInfo("ios_guild_search_img");
    /// <summary>
    /// The alpha starts at 2.0 and is only used as a countdown; it is never passed to a draw call.
    /// The 1.0 to 0 span paces the exit.
    /// </summary>
    Color mDinamicColor = new Color(1, 1, 1, 2.0f);
    Color mBGColor = new Color(0, 0, 0, 0.4f);
	/// <summary>
	/// The banner's horizontal centre, shared by the image, the mark and both text lines.
	/// </summary>
	float mPosX = 0.0f;

	public UI_GuildWarOpening(GuiControl parent)
    {
        // The field initializer already loads open_01, so any state other than the finals round
        // keeps that image.
        if (Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.DECISION_ROUND)
        {
            mGuildWarOpeningBase = TaiManager.Instance.GetInfo("ios_guild_open_01");
        }
        if (Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.FINALS_ROUND)
        {
            mGuildWarOpeningBase = TaiManager.Instance.GetInfo("ios_guild_open_02");
        }
        OriginalInfo oinfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, mGuildWarOpeningBase.Width, mGuildWarOpeningBase.Height);
		Init(parent, oinfo);
		// The slide starts at the right screen edge, in raw screen pixels.
		mPosX = Screen.width;
    }

    public override void Update(int timeElapsed)
    {
        mForCheckTime += timeElapsed;

        // Slide-in and hold apply only while the countdown alpha is at least 1. That covers
        // roughly the first 100 fade steps after 1500.
        if (mDinamicColor.a >= 1f)
        {
            if ((mRect.center.x + -5f * GuiControl.SCALE) < mPosX && !mMovingEnd)
            {
                // The banner moves 70 pixels per Update, with no frame-time or SCALE factor.
                mPosX -= 70f;
            }
            else
            {
                // Snapping to the stop point, 5 scaled pixels left of centre, prevents overshoot.
                // mMovingEnd keeps the banner pinned there from then on.
                mPosX = mRect.center.x + -5f * GuiControl.SCALE;
                mMovingEnd = true;
            }
        }

        if (mForCheckTime >= 1500)
        {
            // The alpha drops 0.01 per Update from 2.0. It reaches 0.9 after about 110 steps, 0.8
            // after about 120, and 0 after about 200.
            mDinamicColor.a -= 0.01f;
            if (mDinamicColor.a <= 0.8f)
            {
                // The backdrop's alpha of 0.4 starts falling at the same rate once the countdown
                // reaches 0.8, so it hits zero about 40 steps later.
                mBGColor.a -= 0.01f;
            }
        }

        // Below 0.9, the banner slides left at 70 pixels per Update until it leaves the screen.
        // Between 1.0 and 0.9 it stays where the hold left it.
        if (mDinamicColor.a <= 0.9f)
        {
            mPosX -= 70f;
        }

        if (mDinamicColor.a <= 0f)
        {
            // The control destroys itself once the countdown runs out, about 200 Updates after
            // fading starts.
            Destroy(false);
        }
        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        if (mOpeningEnd || (Singleton<GuildWarMgr>.Instance.m_eGuildWarState != NetMessage.eGUILDWAR_STATE.DECISION_ROUND 
            && Singleton<GuildWarMgr>.Instance.m_eGuildWarState != NetMessage.eGUILDWAR_STATE.FINALS_ROUND))
        {
            return;
        }

        // The backdrop covers the whole screen, not just the control's rectangle.
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, mBGColor);
        TextureMgr.Instance.DrawInfo(mGuildWarOpeningBase, new Vector2(mPosX, mRect.center.y), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mGuildWarMark, new Vector2(mPosX, mRect.center.y + -40f * GuiControl.SCALE), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font30", mPosX, mRect.center.y + 45f * GuiControl.SCALE, 
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1954", false),
            gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.2f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.KOREAN);

        // The subtitle text depends on the round. The title above it is the same for both rounds.
        if (Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.DECISION_ROUND)
        {
            TextureMgr.Instance.DrawFont("font20", mPosX, mRect.center.y + 87f * GuiControl.SCALE,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1955", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.KOREAN);
        }
        else if (Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.FINALS_ROUND)
        {
            TextureMgr.Instance.DrawFont("font20", mPosX, mRect.center.y + 87f * GuiControl.SCALE,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1956", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.KOREAN);
        }
    }
    
    /// <summary>
    /// Every position counts as inside, so hit tests see the banner as covering the whole screen.
    /// </summary>
    public override bool IsContains(Vector2 pos)
    {
        return true;
    }

    /// <summary>
    /// Taps return false here for any position.
    /// </summary>
    public override bool onTap_1(Vector2 position)
    {
        return false;
    }
}
