/*
 * Builds the text panels of a tour round board: a titled description box split into lines, and a
 * reward table listing rank brackets with up to three rewards each, plus optional all-play
 * rewards. Each panel computes its height in CalSize from its line or reward count, then calls
 * Init with a rectangle sized from that height. Draw later lays out rows from mRect, scaling by
 * GuiControl.SCALE. The scroll view creates the reward table as its child for the current tour
 * trial. It then reads the table's MyPosition to scroll the player's own bracket toward the middle
 * of the view.
 */
using UnityEngine;
using System;
using gs;
using static ConstEHeader;

/// <summary>
/// Holds shared layout sizes in unscaled units, plus colors, for the description panels; Draw
/// multiplies the sizes by GuiControl.SCALE. The constructor ignores parent, so each subclass must
/// size itself and call Init.
/// </summary>
public class UI_SelectTourRoundBoardDescBase : GuiControl
{
    protected float WIDTH_BOX = 656f;
    protected float WIDTH_FIRST_BLANK = 38f;

    // TITLE
    protected float HEIGHT_TITLE = 32f;
    protected float HEIGHT_TITLE_LINE_GAP = 2f;

    // BODY
    protected float HEIGHT_BODY_LINE = 27f;

    // BOTTOM MARGIN
    protected float HEIGHT_BOTTOM_BOUNDARY = 10f;

    protected float WIDTH_BOX_GAP = 8f;

    /// <summary>
    /// Translucent black fills: 30% alpha behind the title strip and 10% behind the body.
    /// </summary>
    protected Color COLOR_TITLE_BG = new Color(0, 0, 0, 0.3f);
    protected Color COLOR_LINE_BG = new Color(0, 0, 0, 0.1f);

    protected Color COLOR_TITLE_TEXT = new Color(255 / 255.0f, 255 / 255.0f ,255 / 255.0f );
    protected Color COLOR_BODY_TEXT = new Color(100 / 255.0f ,60 / 255.0f ,20 / 255.0f );

    public UI_SelectTourRoundBoardDescBase(GuiControl parent)
    {
    }
}

/// <summary>
/// Titled panel whose body is one localized string broken into lines at gsString.LineFeedMacro.
/// </summary>
public class SelectTourRoundBoardTPDesc : UI_SelectTourRoundBoardDescBase
{
    /// <summary>
    /// Passed as the Split count, so at most 10 lines come out, and any further separators stay
    /// inside the tenth piece.
    /// </summary>
    private const int MAX_LINE_COUNT = 10;

    private string[] m_strTPDesc = null;
    private string m_strDesc = null;
    private string m_strTitle = null;

    /// <summary>
    /// Body height in unscaled units, set by CalSize and reused by DrawBG for the lower fill.
    /// </summary>
    private float m_fBodyHeight = 0f;

    private Rect m_kBGRect = new Rect();

    public SelectTourRoundBoardTPDesc(GuiControl parent, string strTitle, string strDesc )
        : base(parent)
    {
        this.mUseClipRect = false;
        CalSize (parent, strTitle ,strDesc );
    }

    /// <summary>
    /// Both strTitle and strDesc are localization keys; only the title is resolved here, and
    /// SetData resolves the description. Example: three lines give a body of 27*3+13.5=94.5, so the
    /// box is 94.5+10+32+2=138.5 units tall before AdjRect places it at the parent's left top.
    /// </summary>
    public void CalSize( GuiControl parent,string strTitle, string strDesc  )
    {
        m_strDesc = strDesc;
        m_strTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(strTitle);
        m_fBodyHeight = SetData();

        float fHeight = m_fBodyHeight + HEIGHT_BOTTOM_BOUNDARY + HEIGHT_TITLE + HEIGHT_TITLE_LINE_GAP;

        OriginalInfo t_original = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, 0.0f, 0.0f, WIDTH_BOX, fHeight);

        Init(parent, t_original);
    }

    /// <summary>
    /// Fills m_strTPDesc and returns the body height: one 27-unit row per line plus half a row of
    /// padding. A text with no separator still yields one line.
    /// </summary>
    public float SetData( )
    {
        m_strTPDesc = Singleton<LocalizedMgr>.Instance.GetLocalText(m_strDesc).Split(new string[] { gsString.LineFeedMacro }, MAX_LINE_COUNT, StringSplitOptions.None);
        return HEIGHT_BODY_LINE * m_strTPDesc.Length + (HEIGHT_BODY_LINE * 0.5f);
    }

    /// <summary>
    /// Draws the fills first so the text lands on top. The title is centred vertically in the
    /// 32-unit strip. Body rows start half a row below the title gap, so each line's middle sits at
    /// the centre of its 27-unit row.
    /// </summary>
    public override void Draw(Material mat)
    {
        DrawBG();

        TextureMgr.Instance.DrawFont(TextureMgr.FONT_20, mRect.x + ((WIDTH_FIRST_BLANK + WIDTH_BOX_GAP) * GuiControl.SCALE), (mRect.y + (HEIGHT_TITLE * 0.5f * GuiControl.SCALE)), m_strTitle, COLOR_TITLE_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.1f);

        float fY = mRect.top + (((HEIGHT_TITLE + HEIGHT_TITLE_LINE_GAP) + (HEIGHT_BODY_LINE * 0.5f)) * GuiControl.SCALE);

        foreach (string strDesc in m_strTPDesc)
        {
            TextureMgr.Instance.DrawFont(TextureMgr.FONT_20, mRect.left + ((WIDTH_FIRST_BLANK + WIDTH_BOX_GAP) * GuiControl.SCALE), fY, strDesc, COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);

            fY += (HEIGHT_BODY_LINE * GuiControl.SCALE);
        }
    }

    /// <summary>
    /// Reuses one Rect field for both fills. First it covers the title strip, from the box gap to
    /// the right edge. Then it covers the body strip, starting after the 2-unit gap and sized by
    /// m_fBodyHeight.
    /// </summary>
    private void DrawBG()
    {
        m_kBGRect.xMin = mRect.xMin + WIDTH_BOX_GAP;
        m_kBGRect.xMax = mRect.xMax;
        m_kBGRect.yMin = mRect.y;
        m_kBGRect.yMax = m_kBGRect.yMin + (HEIGHT_TITLE * GuiControl.SCALE);

        TextureMgr.Instance.DrawSolidRect(m_kBGRect, COLOR_TITLE_BG);

        m_kBGRect.yMin = m_kBGRect.yMax + (HEIGHT_TITLE_LINE_GAP * GuiControl.SCALE);
        m_kBGRect.yMax = m_kBGRect.yMin + m_fBodyHeight * GuiControl.SCALE;

        TextureMgr.Instance.DrawSolidRect(m_kBGRect, COLOR_LINE_BG);
    }
}

// 입상 보드 내 해당 정보 아이콘과 텍스트 갭
public class SelectTourRoundBoardRewardDesc : UI_SelectTourRoundBoardDescBase
{
    /// <summary>
    /// Horizontal offset from a currency or trophy icon's left edge to the start of its count text.
    /// </summary>
    protected float WIDTH_MONEY_ICON = 30.0f;

    /// <summary>
    /// Scaled y offset from the panel top to the player's bracket row; computed once in CalSize.
    /// </summary>
    private float m_myposition = 0.0f;

    private TourTrial m_kTrial = null;
    private float m_fBodyHeight = 0f;

    /// <summary>
    /// Only ranks 1 to 3 have icons; a single-rank row outside 1..3 is drawn as a rank range text.
    /// </summary>
    private TexInfo[] m_RankIcon = new TexInfo[3];
    /// <summary>
    /// Indexed by the reward type cast to int; only the five types set in the constructor get an
    /// icon, and DrawReward reads only those.
    /// </summary>
    private TexInfo[] REWARD_ICON = new TexInfo[9];
    private TexInfo m_Myposition = TaiManager.Instance.GetInfo("ios_img_tour_reward_select");

    /// <summary>
    /// Icon scales: 0.8 for currencies, rank icons and the all-play item, and 0.42 for item icons
    /// in bracket rows.
    /// </summary>
    private Vector2 m_kMoneyScale = new Vector2(0.8f, 0.8f);
    private Vector2 m_kItemScale = new Vector2(0.42f, 0.42f);

    public SelectTourRoundBoardRewardDesc(GuiControl parent, TourTrial kTrial)
        : base(parent)
    {
        REWARD_ICON[(int)TOUR_REWARD_TYPE.REWARD_TYPE_STAR] = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
        REWARD_ICON[(int)TOUR_REWARD_TYPE.REWARD_TYPE_GP] = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
        REWARD_ICON[(int)TOUR_REWARD_TYPE.REWARD_TYPE_CHIP] = TaiManager.Instance.GetInfo("ios_img_main_mileage");
        REWARD_ICON[(int)TOUR_REWARD_TYPE.REWARD_TYPE_HEART] = TaiManager.Instance.GetInfo("ios_img_main_drink");
        REWARD_ICON[(int)TOUR_REWARD_TYPE.REWARD_TYPE_TROPHY] = TaiManager.Instance.GetInfo("ios_img_tour_reward_trophy");

        //순위
        for (int i = 0 ; i < m_RankIcon.Length ; i++)
            m_RankIcon[i] = TaiManager.Instance.GetInfo("ios_img_main_ranking_rank" + (i + 1));

        // CalSize runs before m_kTrial is set, so it works only from its kTrial argument; Draw
        // reads m_kTrial.
        CalSize(parent, kTrial);
        m_kTrial = kTrial;
    }

    public float MyPosition
    {
        get { return this.m_myposition; }

    }

    /// <summary>
    /// Body height is one 27-unit row per reward bracket, plus half a row of padding, plus one more
    /// row when an all-play reward exists. For example, 4 brackets and an all-play reward give
    /// 4*27+13.5+27=148.5. The rectangle passed to Init is 100 units taller than the box.
    /// </summary>
    public void CalSize(GuiControl parent, TourTrial kTrial)
    {
        

        foreach (TourReward kReward in kTrial.m_lstReward)
        {
            m_fBodyHeight += HEIGHT_BODY_LINE;
        }

        m_fBodyHeight += HEIGHT_BODY_LINE * 0.5f;

        if (kTrial.m_eRewardAllPlayType != TOUR_REWARD_TYPE.REWARD_TYPE_MAX)
            m_fBodyHeight += HEIGHT_BODY_LINE;

        float fHeight = m_fBodyHeight + HEIGHT_BOTTOM_BOUNDARY + HEIGHT_TITLE + HEIGHT_TITLE_LINE_GAP;
        OriginalInfo t_original = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, 0.0f, 0.0f, WIDTH_BOX, fHeight + 100f);

        Init(parent, t_original);

        // Widens the left inset by the box gap; Draw later sets it back to 40.
        WIDTH_FIRST_BLANK += WIDTH_BOX_GAP;

        //나의 순위 좌표 위치 계산.
        m_myposition = (HEIGHT_TITLE + HEIGHT_TITLE_LINE_GAP) * GuiControl.SCALE;
        // MyPosition uses the 27-unit rows and the 34-unit title height as they stand before Draw
        // changes them. FindIndex returns -1 when no bracket holds the rank, and that falls back
        // to row 0. Example: a rank in the third bracket gives 34*SCALE + 2*27*SCALE = 88*SCALE.
        if (kTrial.m_kMyRank != null)
        {
            int nIndex = kTrial.m_lstReward.FindIndex(x => kTrial.m_kMyRank.m_iRank >= x.m_iMinRank && kTrial.m_kMyRank.m_iRank <= x.m_iMaxRank);
            if (0 > nIndex || kTrial.m_lstReward.Count < nIndex)
                nIndex = 0;

            m_myposition += (HEIGHT_BODY_LINE * nIndex) * GuiControl.SCALE;
        }
    }

    public override void Draw(Material mat)
    {
        // Each Draw rewrites these shared layout fields: no title strip, 35-unit rows and a
        // 40-unit inset. After the first Draw they differ from the values CalSize used.
        HEIGHT_TITLE = 0;
        HEIGHT_TITLE_LINE_GAP = 0;
        HEIGHT_BODY_LINE = 35f;
        WIDTH_FIRST_BLANK = 40f;
        Rect kFontRect;

        // Starts half a row above the top because each row first adds a full row. The first row's
        // middle thus sits at top + 17.5*SCALE and the second at top + 52.5*SCALE.
        float fStartY = mRect.top + ((HEIGHT_TITLE + HEIGHT_TITLE_LINE_GAP - HEIGHT_BODY_LINE * 0.5f) * GuiControl.SCALE);

        foreach (TourReward kReward in m_kTrial.m_lstReward)
        {
            float fValueX = 0.0f;

            fStartY += (HEIGHT_BODY_LINE * GuiControl.SCALE);

            string strRank = string.Empty;
            // A row gets a rank icon only when it covers a single rank from 1 to 3; the icon is
            // m_RankIcon[rank-1]. The spaces in its text leave room for that icon, which is drawn
            // 13 units left of the text start.
            bool bIconRank = kReward.m_iMinRank == kReward.m_iMaxRank && kReward.m_iMinRank >= 1 && kReward.m_iMinRank <= m_RankIcon.Length;
            if (bIconRank)
            {
                strRank = "      : ";
            }
            else
            {
                strRank = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("TourMode_Rank2"), kReward.m_iMinRank, kReward.m_iMaxRank) + " : ";
            }

            // Marks the row holding the player's rank with the selection image at the panel's left
            // edge, its top 17 scaled units above the row middle.
            if (m_kTrial.m_kMyRank != null && (m_kTrial.m_kMyRank.m_iRank >= kReward.m_iMinRank && m_kTrial.m_kMyRank.m_iRank <= kReward.m_iMaxRank))
            {
                TextureMgr.Instance.DrawInfo(m_Myposition, mRect.x, fStartY + -17f  * GuiControl.SCALE, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
            }

            if (bIconRank)
            {
                kFontRect = TextureMgr.Instance.DrawFont(TextureMgr.FONT_20, mRect.left + (WIDTH_FIRST_BLANK * GuiControl.SCALE), fStartY, strRank, COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);
                TextureMgr.Instance.DrawInfo(m_RankIcon[kReward.m_iMinRank - 1], mRect.left + ((WIDTH_FIRST_BLANK -13f) * GuiControl.SCALE), fStartY, m_kMoneyScale, Color.white, TextureMgr.AlignOPT.LEFT_MID);
            }
            else
            {
                kFontRect = TextureMgr.Instance.DrawFont(TextureMgr.FONT_20, mRect.left + (WIDTH_FIRST_BLANK * GuiControl.SCALE), fStartY, strRank, COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);
            }

            // Up to three rewards are chained along the row. Each DrawReward returns the right
            // edge of what it drew, a " + " follows, and a later slot of type REWARD_TYPE_MAX ends
            // the row.
            fValueX = DrawReward(kFontRect.right, fStartY, kReward.m_eRewardType1, kReward.m_iRewardValue1, kReward.m_iRewardCount1);

            if (kReward.m_eRewardType2 == TOUR_REWARD_TYPE.REWARD_TYPE_MAX)
                continue;

            Rect blankRect = TextureMgr.Instance.DrawFont(TextureMgr.FONT_20, fValueX, fStartY, " + ", COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);

            fValueX = DrawReward(blankRect.xMax, fStartY, kReward.m_eRewardType2, kReward.m_iRewardValue2, kReward.m_iRewardCount2);

            if (kReward.m_eRewardType3 == TOUR_REWARD_TYPE.REWARD_TYPE_MAX)
                continue;

            blankRect = TextureMgr.Instance.DrawFont(TextureMgr.FONT_20, fValueX, fStartY, " + ", COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);

            DrawReward(blankRect.xMax, fStartY, kReward.m_eRewardType3, kReward.m_iRewardValue3, kReward.m_iRewardCount3);
        }

        // The all-play reward gets its own row after the brackets. Its icon starts 175 units left
        // of the label's right edge and 40 units lower, and aLast enlarges an item icon.
        if (m_kTrial.m_eRewardAllPlayType != TOUR_REWARD_TYPE.REWARD_TYPE_MAX)
        {
            fStartY += (HEIGHT_BODY_LINE * GuiControl.SCALE);
            kFontRect = TextureMgr.Instance.DrawFont(TextureMgr.FONT_20, mRect.left + (WIDTH_FIRST_BLANK * GuiControl.SCALE), fStartY,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1128") + ": ", COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);

            kFontRect.xMax = DrawReward(kFontRect.right + (-175 * GuiControl.SCALE), fStartY + (40 * GuiControl.SCALE), m_kTrial.m_eRewardAllPlayType, m_kTrial.m_iRewardAllPlayValue,
                m_kTrial.m_iRewardAllPlayCount, true);

        }
        // The second all-play reward keeps the same fStartY without advancing it. Its x comes from
        // an empty-text DrawFont at the left inset plus 120 units.
        if (m_kTrial.m_eRewardAllPlayType2 != TOUR_REWARD_TYPE.REWARD_TYPE_MAX)
        {
       

            kFontRect = TextureMgr.Instance.DrawFont(TextureMgr.FONT_20, mRect.left + (WIDTH_FIRST_BLANK * GuiControl.SCALE), fStartY,
                string.Empty, COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);



            float kGap = 120;
            kFontRect.xMax = DrawReward((kFontRect.right + (kGap * GuiControl.SCALE)), (fStartY + (40 * GuiControl.SCALE)), m_kTrial.m_eRewardAllPlayType2,
                m_kTrial.m_iRewardAllPlayValue2, m_kTrial.m_iRewardAllPlayCount2, true);

        }
    }

    private void DrawBG()
    {
        Rect t_bgRect = new Rect(mRect);

        t_bgRect.xMin += WIDTH_BOX_GAP;
        t_bgRect.yMax = t_bgRect.top + (HEIGHT_TITLE * GuiControl.SCALE);

        TextureMgr.Instance.DrawSolidRect(t_bgRect, COLOR_TITLE_BG);

        t_bgRect.yMin = t_bgRect.yMax + (HEIGHT_TITLE_LINE_GAP * GuiControl.SCALE);
        t_bgRect.yMax = t_bgRect.yMin + m_fBodyHeight * GuiControl.SCALE;

        TextureMgr.Instance.DrawSolidRect(t_bgRect, COLOR_LINE_BG);

    }

    /// <summary>
    /// Draws one reward with its left edge at fX, centred on fY, and returns the x where the next
    /// element may start. Currency and trophy types use REWARD_ICON; other types look up the item
    /// by iValue. REWARD_TYPE_MAX, or an item not found, draws nothing and returns fX unchanged.
    /// </summary>
    private float DrawReward(float fX, float fY, TOUR_REWARD_TYPE eType, int iValue, int iCount, bool aLast = false)
    {
        Rect kFontRect;

        if (eType == TOUR_REWARD_TYPE.REWARD_TYPE_STAR
            || eType == TOUR_REWARD_TYPE.REWARD_TYPE_GP
            || eType == TOUR_REWARD_TYPE.REWARD_TYPE_CHIP
            || eType == TOUR_REWARD_TYPE.REWARD_TYPE_HEART)
        {
            TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)eType], fX, fY, m_kMoneyScale, Color.white, TextureMgr.AlignOPT.LEFT_MID);

            kFontRect = TextureMgr.Instance.DrawFont(TextureMgr.FONT_20, fX + WIDTH_MONEY_ICON * GuiControl.SCALE, fY,
                "x" + iCount.ToString(), COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);
        }
        else if (eType == TOUR_REWARD_TYPE.REWARD_TYPE_TROPHY)
        {
            TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)eType], fX, fY, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_MID);

            // The trophy shows no count; the empty text only supplies a rect whose right edge is
            // returned.
            kFontRect = TextureMgr.Instance.DrawFont(TextureMgr.FONT_20, fX + WIDTH_MONEY_ICON * GuiControl.SCALE, fY,
                string.Empty, COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);

        }
        else if (eType != TOUR_REWARD_TYPE.REWARD_TYPE_MAX)
        {
            ItemBase t_item = Singleton<ItemManager>.Instance.GetItem(iValue);

            if (t_item == null)
                return fX;

            Vector2 kTextureScale = m_kItemScale;
            float fOffsetX = 45.0f;

            // aLast is passed only for all-play rewards: it uses a larger icon and puts the count
            // 80 units right of the icon instead of 45.
            if (aLast)
            {
                fOffsetX = 80.0f;
                kTextureScale = m_kMoneyScale;
            }

            TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetItemTexInfo(iValue), fX, fY, kTextureScale , Color.white, TextureMgr.AlignOPT.LEFT_MID);

            kFontRect = TextureMgr.Instance.DrawFont(TextureMgr.FONT_20, fX + fOffsetX * GuiControl.SCALE, fY,
                "x" + iCount.ToString(), COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);
        }
        else
        {
            return fX;
        }

        return kFontRect.right;
    }
}

/// <summary>
/// Scroll view holding the reward table for TourManager's current tour trial, opened scrolled to
/// the player's bracket.
/// </summary>
public class UI_SelectTourRoundBoardDescScrollY : GuiScrollY_EX2
{
    private SelectTourRoundBoardRewardDesc m_SelectTourRoundBoardRewardDesc = null;

    public UI_SelectTourRoundBoardDescScrollY(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
       : base(parent, alignOpt, marginx, marginy, sizex, sizey, 100.0f)
    {
        mStartY = 0.0f;
        mDragDist = 0.0f;

        AlignChild();

        m_SelectTourRoundBoardRewardDesc = new SelectTourRoundBoardRewardDesc(this, Singleton<TourManager>.Instance.CurTourTrial);

        float fMyPos = m_SelectTourRoundBoardRewardDesc.MyPosition;

        // Centres the bracket by subtracting half the view height plus 10 scaled units, then
        // clamping to 0..(content height - view height). Example: MyPosition 200, view height 300
        // and scale 1 give 200-160=40, so SetPos receives -40.
        fMyPos -= (mRect.height / 2.0f + 10.0f * TextureMgr.Instance.SCALE);

        if (fMyPos < 0.0f)
            fMyPos = 0.0f;
        else if (mControlHeight - mRect.height < fMyPos)
            fMyPos = mControlHeight - mRect.height;

        SetPos(fMyPos * -1.0f);
    }
}
