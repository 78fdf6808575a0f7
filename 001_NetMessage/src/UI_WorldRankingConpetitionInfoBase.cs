/*
 * Shows one competition as a popup box on the world ranking map, placed next to a given point and
 * moved toward the inside of the screen in its right half or near its bottom. The box is its
 * background texture split into a top half, a one-pixel middle strip stretched to m_fBaxHeight,
 * and a bottom half, so only the middle is stretched. A tap toggles between a short simple view
 * and a taller detail view; the detail view also sets the manager's current competition and opens
 * the schedule detail. Update then animates m_fBaxHeight 9 units per call between 80 and 200,
 * moving the box to keep it on screen, and a tap during the animation jumps to its end.
 */
using System;
using UnityEngine;

internal class UI_WorldRankingConpetitionInfoBase : GuiControl
{
    #region UI Setting Infomation.
    /// <summary>
    /// MAX is not a display state: Draw destroys the box when it is set.
    /// </summary>
    public enum State   
    {        
        POPUP_STATE_SIMPLE,        
        POPUP_STATE_DETAIL,        
        POPUP_STATE_MAX    
    }
    private Rect UpperRect;
    private Rect CenterRect;
    private Rect LowerRect;

    private const float TITLE_OFFSETX = 0f;
    private const float TEXT_OFFSETX = 0f;

    /// <summary>
    /// Box heights are in base units and are multiplied by SCALE wherever they position or size the
    /// rect.
    /// </summary>
    private const float MAX_BOXSIZE_DETAIL = 200f;
    
    private const float MAX_BOXSIZE_SIMPLE = 80f;

    /// <summary>
    /// The current middle height; it starts at the simple size and is changed step by step in
    /// Update.
    /// </summary>
    float m_fBaxHeight = MAX_BOXSIZE_SIMPLE;
    #endregion

    #region Member Variable
    /// <summary>
    /// The position right after the constructor's placement; going back to the simple state
    /// restores y to it.
    /// </summary>
    Vector2 m_Pos;
    TextureMgr.AlignOPT m_align;
    WorldRankConpetitionInfo m_Info;
    public State m_CurrentState;
    
    TexInfo m_BGBox = TaiManager.Instance.GetInfo("ios_img_questtalk_bg2");

    bool m_bAni = false;
    #endregion

    #region Method
    public UI_WorldRankingConpetitionInfoBase(GuiControl parent, float x, float y, WorldRankConpetitionInfo conpetitionInfo)
    {
        float scale = TextureMgr.Instance.SCALE;

        // Without info the box is never initialised; an empty message box is shown and the
        // constructor returns.
        if(conpetitionInfo == null)
        {
            CUtil.Instance.CreateMessageBoxOK(string.Empty);
            return;
        }

        m_Info = conpetitionInfo;

        // x and y are base units. If scaled x is past half the screen, the box moves left of the
        // point by its width plus 30; otherwise it moves 15 to the right. On a 1280-wide screen at
        // scale 1, x = 800 is past 640, so the box starts at 800 - (width + 30).
        if ((x * scale) > (Screen.width/2))
        {
            x -= (float)(m_BGBox.Width + 30);
        }
        else
        {
            x += 15;
        }

        // Within 50 scaled units of the bottom, the box goes above the point by the full
        // simple-box height plus 30; otherwise it goes 15 below.
        if((y*scale) > (Screen.height - (50 * scale)))
        {
            y -= (float) (m_BGBox.Height + MAX_BOXSIZE_SIMPLE + 30);
        }
        else
        {
            y += 15;
        }


        // The rect height is the texture height plus the simple middle height, matching the three
        // slices drawn at simple size.
        OriginalInfo adjRect = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, x, y, m_BGBox.Width, m_BGBox.Height + MAX_BOXSIZE_SIMPLE);
        Init(parent, adjRect);

        m_Pos = new Vector2(mRect.x, mRect.y);
        
        // Upper and lower are the texture's top and bottom halves, and the centre is the one-pixel
        // row at the middle. A 100-high texture at simple size draws 50 + 80 + 50 = 180 units.
        UpperRect = new Rect(0, 0, m_BGBox.Width, m_BGBox.Height / 2);
        CenterRect = new Rect(0, m_BGBox.Height / 2, m_BGBox.Width, 1);
        LowerRect = new Rect(0, m_BGBox.Height / 2, m_BGBox.Width, m_BGBox.Height / 2);
    }
    

    public override void Draw(Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;
        if (m_CurrentState == State.POPUP_STATE_MAX)
        {
            Destroy();
            return;
        }
        TextureMgr.Instance.DrawInfo(m_BGBox,
                                     new Vector2(mRect.x, mRect.y),
                                     UpperRect,
                                     Vector2.one,
                                     Color.white,
                                     TextureMgr.AlignOPT.LEFT_TOP);

        // The strip's y scale is m_fBaxHeight, so one source row becomes a band m_fBaxHeight units
        // tall; the lower slice is placed right after that band.
        TextureMgr.Instance.DrawInfo(m_BGBox,
                                     new Vector2(mRect.x, mRect.y + (UpperRect.height * scale)),
                                     CenterRect,
                                     new Vector2(1, m_fBaxHeight),
                                     Color.white,
                                     TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawInfo(m_BGBox,
                                     new Vector2(mRect.x, mRect.y + ((UpperRect.height + m_fBaxHeight) * scale)),
                                     LowerRect,
                                     Vector2.one,
                                     Color.white,
                                     TextureMgr.AlignOPT.LEFT_TOP);


        // The simple view centres the title and description; their offsets come from
        // ValueTester.GetValue with fixed indices.
        if (m_CurrentState == State.POPUP_STATE_SIMPLE)
        {
            // Title Name.
            TextureMgr.Instance.DrawFont("font20",
                                         mRect.x + (ValueTester.GetValue(3) * scale),
                                         mRect.y + (ValueTester.GetValue(4) * scale),
                                         Singleton<LocalizedMgr>.Instance.GetLocalText(m_Info.m_strTitleName, false),
                                         Color.white,
                                         TextureMgr.AlignOPT.CENTER_TOP,
                                         bScale: 1.8f
                                         );

            // Detail Descript.
            TextureMgr.Instance.DrawFont("font20",
                                         mRect.x + (ValueTester.GetValue(5) * scale),
                                         mRect.y + (ValueTester.GetValue(6) * scale),
                                         Singleton<LocalizedMgr>.Instance.GetLocalText(m_Info.m_strDesc, false),
                                         Color.white,
                                         TextureMgr.AlignOPT.CENTER_TOP
                                         );
        }
        else if (m_CurrentState == State.POPUP_STATE_DETAIL)
        {
            // The whole remaining time is shown in minutes, so 1 h 5 min displays as 65.
            TimeSpan ts = Singleton<TimeManager>.Instance.GetRemainTime(m_Info.m_EndTime);

            // Title Name.
            TextureMgr.Instance.DrawFont("font20",
                                         mRect.x + (ValueTester.GetValue(3) * scale),
                                         mRect.y + (ValueTester.GetValue(4) * scale),
                                         Singleton<LocalizedMgr>.Instance.GetLocalText(m_Info.m_strTitleName, false),
                                         Color.white,
                                         TextureMgr.AlignOPT.CENTER_TOP,
                                         bScale: 1.8f
                                         );

            TextureMgr.Instance.DrawFont("font20",
                                         mRect.x + (ValueTester.GetValue(5) * scale),
                                         mRect.y + (ValueTester.GetValue(6) * scale),
                                         "###4Description###4 : " + Singleton<LocalizedMgr>.Instance.GetLocalText(m_Info.m_strDesc, false),
                                         Color.white,
                                         TextureMgr.AlignOPT.LEFT_TOP
                                         );

            TextureMgr.Instance.DrawFont("font20",
                                         mRect.x + (ValueTester.GetValue(11) * scale),
                                         mRect.y + (ValueTester.GetValue(12) * scale),
                                         "###4Remain Time :###4 " + (int)ts.TotalMinutes + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_BigM"),
                                         Color.white,
                                         TextureMgr.AlignOPT.LEFT_TOP
                                         );
        }
        
        base.Draw(mat);
    }
    
    public override void Update(int timeElapsed)
    {
        float scale = TextureMgr.Instance.SCALE;
        if (m_bAni)
        {
            if (m_CurrentState == State.POPUP_STATE_SIMPLE)
            {
                // Simple Sizeing.
                m_fBaxHeight -= 9;
                // While the box sits above its original position, it moves back down 9 scaled
                // units per update. A step is undone when the bottom would pass 20 scaled units
                // above the screen bottom, and y is clamped to m_Pos.y.
                if (mRect.yMin < m_Pos.y)
                {
                    mRect.y += (9 * scale);
                    if((mRect.y + ((UpperRect.height + m_fBaxHeight + LowerRect.height) * scale)) > (Screen.height - (20 * scale)))
                    {
                        mRect.y -= (9 * scale);
                    }
                    
                    if (mRect.yMin > m_Pos.y)
                    {
                        mRect.y = m_Pos.y;
                    }
                }
                // From 200, fourteen steps reach 74, which is clamped to 80 and ends the
                // animation.
                if (m_fBaxHeight <= MAX_BOXSIZE_SIMPLE)
                {
                    m_fBaxHeight = MAX_BOXSIZE_SIMPLE;
                    m_bAni      = false;
                }
            }
            else if (m_CurrentState == State.POPUP_STATE_DETAIL)
            {
                // Detail Sizeing
                if (MAX_BOXSIZE_DETAIL > m_fBaxHeight)
                {
                    // From 80, the fourteenth step gives 206, clamped to 200. Each step that puts
                    // the bottom past 20 scaled units above the screen bottom moves the box up 9
                    // scaled units.
                    m_fBaxHeight += 9;                   
                    if ((mRect.y + ((UpperRect.height + m_fBaxHeight + LowerRect.height) * scale)) > (Screen.height - (20 * scale)))
                    {
                        mRect.y -= (9 * scale);
                    }
                    if(MAX_BOXSIZE_DETAIL <= m_fBaxHeight)
                    {
                        m_bAni = false;
                        m_fBaxHeight = MAX_BOXSIZE_DETAIL;
                    }
                }
            }
        }

        base.Update(timeElapsed);
    }
    public override bool onTap_1(Vector2 position)
    {
        float scale = TextureMgr.Instance.SCALE;
        // A tap during the animation finishes it at once instead of toggling the state.
        if (m_bAni)
        {
            if (m_CurrentState == State.POPUP_STATE_DETAIL)
            {
                m_bAni = false;
                m_fBaxHeight = MAX_BOXSIZE_DETAIL;
                if ((mRect.y + ((UpperRect.height + m_fBaxHeight + LowerRect.height) * scale)) > Screen.height)
                {
                    // Moves the box up so its bottom sits exactly 20 scaled units above the screen
                    // bottom.
                    mRect.y -= mRect.y + ((UpperRect.height + m_fBaxHeight + LowerRect.height) * scale) - (Screen.height - (20 * scale));
                }
            }

            else if (m_CurrentState == State.POPUP_STATE_SIMPLE)
            {
                m_bAni = false;
                m_fBaxHeight = MAX_BOXSIZE_SIMPLE;
                // Returns the box to the y set by the constructor, undoing any upward moves made
                // for the detail size.
                mRect.y = m_Pos.y;
            }

            return base.onTap_1(position);
        }

        // Simple 상태
        if (m_CurrentState == State.POPUP_STATE_SIMPLE)
        {
            m_bAni = true;
            m_CurrentState = State.POPUP_STATE_DETAIL;
            // the competition picked on the map: its schedule detail, with its entry button
            Singleton<WorldRankManager>.Instance.CurrentConpetition = m_Info;
            new UI_WorldRankScheduleDetailBG();
            // The hit rect grows from the box's size to the detail size, or shrinks to the simple
            // size, at once, before the animation runs, so taps land on the final area.
            mRect.height += (MAX_BOXSIZE_DETAIL - m_fBaxHeight) * scale;
        }
        // Detail 상태.
        else if(m_CurrentState == State.POPUP_STATE_DETAIL)
        {
            m_bAni = true;
            m_CurrentState = State.POPUP_STATE_SIMPLE;
            // The hit rect shrinks by the full 120-unit difference at once, matching the simple
            // height the animation ends at.
            mRect.height -= (MAX_BOXSIZE_DETAIL - MAX_BOXSIZE_SIMPLE) * scale;
        }
        return base.onTap_1(position);
    }
    #endregion
}
