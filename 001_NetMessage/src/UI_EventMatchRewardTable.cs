/*
 * Shows the reward table for the manager's current competition as a second overlay. The background
 * class dims the whole screen, tracks itself in a static Instance and creates the table only when
 * a competition exists. The table sizes itself to its background, adds a vertical scroll list and
 * a close button, and picks its footer text by comparing the current time with the competition end
 * plus one hour.
 */
using UnityEngine;
using System;

/// <summary>
/// 이벤트 보상보기 창의 BG
/// </summary>
public class UI_EventMatchRewardTableBG : GuiControl
{
    public static UI_EventMatchRewardTableBG Instance = null;

    #region Contractor & OnDestroy
    // 생성자
    public UI_EventMatchRewardTableBG(bool bShowBtn = true)
    {
        // Each new background replaces Instance; onDestroy sets it back to null.
        Instance = this;

        OriginalInfo bgInfo = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, bgInfo);

        if (Singleton<EventMatchManager>.Instance.CurrentCompetition != null)
            new UI_EventMatchRewardTable(this,bShowBtn);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(0f, 0f, Screen.width, Screen.height,
            new Color(0f, 0f, 0f, 0.5f));
        base.Draw(mat);
    }

    public override void onDestroy()
    {
        base.onDestroy();
        Instance = null;
    }
    #endregion
}

/// <summary>
/// 실제 보상보기 창
/// </summary>
public class UI_EventMatchRewardTable : GuiControl
{
	#region Constructor & OnDestroy
	public UI_EventMatchRewardTable(GuiControl parent, bool bShowBtn = true)
	{
        // The competition is read from the manager, not handed over by the background.
        m_Competition = Singleton<EventMatchManager>.Instance.CurrentCompetition;

        m_RankEndTime = m_Competition.m_EndTime;
        // AddHours returns a new value, hence the reassignment. The footer switches one hour after
        // the end: with an end of 20:00 the second text appears once the current time is past
        // 21:00.
        m_RankEndTime = m_RankEndTime.AddHours(1);

        float SCALE = TextureMgr.Instance.SCALE;

        OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0,
            m_BG.Width, m_BG.Height);
        Init(parent, info);

		// The scroll list is centred 90 below the top and is 86 narrower and 17 shorter than the
		// scroll background that Draw paints at (33, 82).
		new UI_EventMatchRewardTableScrollY(this, TextureMgr.AlignOPT.CENTER_TOP, 0, 90f,
			m_BGScroll.Width - 86, m_BGScroll.Height - 17);
	    new UI_EventMatchRewardTableCloseBtn(this, TextureMgr.AlignOPT.CENTER_MID, 0, 206f);
	}
    #endregion

    #region Draw & Update
    /// <summary>
    /// Backgrounds and texts are drawn first and base.Draw last, so the scroll list and close
    /// button lie on top.
    /// </summary>
    public override void Draw(Material mat)
    {
        float SCALE = TextureMgr.Instance.SCALE;

        // 배경
        TextureMgr.Instance.DrawInfo(m_BG, mRect.x, mRect.y, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(m_BGScroll, mRect.x + 33 * SCALE, mRect.y + 82 * SCALE, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(m_BGLine, mRect.center.x, mRect.y + 440 * SCALE, Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // 타이틀
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 53 * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText(m_Competition.m_strTitleKey), Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1.2f);

        // 하단 안내 문구
        if (m_RankEndTime < Singleton<TimeManager>.Instance.GetCurrentTime())
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 404 * SCALE,
                Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Reward_Detail_2"), Color.white,
                TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 404 * SCALE,
                Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Reward_Detail"), Color.white,
                TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        }

        base.Draw(mat);
    }
    #endregion

    #region Declaration

    EventMatchCompetitionInfo m_Competition;
    /// <summary>
    /// Competition end plus one hour, fixed when the table is built.
    /// </summary>
    private DateTime         m_RankEndTime;
	// Background
	private TexInfo m_BG = TaiManager.Instance.GetInfo("ios_img_popup_complete");
    private TexInfo m_BGScroll = TaiManager.Instance.GetInfo("ios_img_popup_chartbg");
	private TexInfo m_BGLine = TaiManager.Instance.GetInfo("ios_img_popup_bgline");
    #endregion
}
