/*
 * Draws a box describing the reward tiers of the current world rank title: a title strip, then one
 * body line per reward entry, each showing its rank or percent range and up to three rewards
 * joined by " + ". The constructor loads the icons and calls CalSize, which sums the body height
 * from the entry count and sizes the control. Draw and DrawBG then reuse that height every frame.
 * WorldRankManager.CurrentTitle is read both when sizing and when drawing, so the entry list has
 * to stay the same between them or the box height will not match the lines.
 */
using UnityEngine;
using gs;

public class SelectWorldRankTitleRewardDesc : UI_SelectTourRoundBoardDescBase
{
    private float   m_myposition;
    public float MyPosition { get { return m_myposition; } }

    // 바디 안쪽의 높이
    private float m_fBodyHeight = 0.0f;
    /// <summary>
    /// DrawRewardText indexes this array by the reward type cast to int, so the four icons loaded
    /// in the constructor must follow those enum values; slots 4 to 8 stay null.
    /// </summary>
    private TexInfo[]   REWARD_ICON = new TexInfo[9];  // 결과보상 사용 아이콘
    private Vector2     m_kMoneyScale = new Vector2( 0.8f, 0.8f );
    protected float WIDTH_MONEY_ICON                = 30.0f;        // 상금 아이콘 가로폭

    public SelectWorldRankTitleRewardDesc(GuiControl parent)
        : base(parent)
    {
        // Without a current title the constructor stops before loading icons and before CalSize,
        // so Init never runs for this control.
        if (Singleton<WorldRankManager>.Instance.CurrentTitle == null)
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking - SelectWorldRankTitleRewardDesc - CurrentTitle is null!!");
            return;
        }

        REWARD_ICON[0]      = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
        REWARD_ICON[1]      = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
        REWARD_ICON[2]      = TaiManager.Instance.GetInfo("ios_img_main_mileage");
        REWARD_ICON[3]      = TaiManager.Instance.GetInfo("ios_img_main_drink");

        // CalSize adds to m_fBodyHeight without resetting it, so here it runs once per instance.
        CalSize(parent);
    }

    public void CalSize(GuiControl parent)
    {
        foreach (WorldRankRewardTitle oneRankData in Singleton<WorldRankManager>.Instance.CurrentTitle.m_lstRewardTotal)
        {
            // One body line per reward entry: 4 entries give 4 × HEIGHT_BODY_LINE, plus the half
            // line added below as a bottom margin.
            m_fBodyHeight += HEIGHT_BODY_LINE;
        }

        // 아래 여백
        m_fBodyHeight += HEIGHT_BODY_LINE * 0.5f;

        // Total unscaled height is body + bottom boundary + title + title gap; AdjRect turns it
        // into the on-screen rect that Init stores as mRect.
        float fHeight = m_fBodyHeight + HEIGHT_BOTTOM_BOUNDARY + HEIGHT_TITLE + HEIGHT_TITLE_LINE_GAP;
        OriginalInfo info = TextureMgr.AdjRect( parent, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, WIDTH_BOX, fHeight );
        Init(parent, info);
        // Moves the text indent right by the same gap that DrawBG cuts from the left of the
        // background.
        WIDTH_FIRST_BLANK               += WIDTH_BOX_GAP;
    }

    public override void Draw( Material mat )
    {
        DrawBG();

        // 칭호 이름 표시
        TextureMgr.Instance.DrawFont("font20", mRect.x + WIDTH_FIRST_BLANK * SCALE, mRect.y + HEIGHT_TITLE * 0.5f * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1340"), COLOR_TITLE_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.1f);

        // 내용 표시
        Rect rcText;
        // fY starts half a line above the body top because the loop adds a full line before
        // drawing, so the first text centre (LEFT_MID) sits half a line below the body top, in the
        // middle of its line.
        float fY = mRect.yMin + (HEIGHT_TITLE + HEIGHT_TITLE_LINE_GAP - HEIGHT_BODY_LINE * 0.5f) * SCALE;
        foreach (WorldRankRewardTitle oneRankData in Singleton<WorldRankManager>.Instance.CurrentTitle.m_lstRewardTotal)
        {
            // 라인
            float fX = 0.0f;
            fY += HEIGHT_BODY_LINE * SCALE;

            // 등수
            string strRankingNumber = string.Empty;

            // Rank-type tiers show one rank or a min–max range; any other get type is shown as a
            // percentile tier.
            if (oneRankData.m_eGetType == gs.WORLDRANK_REWARD_GET_TYPE.REWARD_GET_TYPE_RANK)
            {
                if (oneRankData.m_MinRank == oneRankData.m_MaxRank)
                    strRankingNumber = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207"), oneRankData.m_MinRank) + ": "; // 등
                else
                    strRankingNumber =string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1099"), oneRankData.m_MinRank, oneRankData.m_MaxRank) + ": "; //등 ~ 등
            }
            else
            {
                if (oneRankData.m_MinPersent == oneRankData.m_MaxPercent)
                    strRankingNumber = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207"), Mathf.RoundToInt(oneRankData.m_MinPersent*100)) + ": "; // %
                else
                    strRankingNumber = string.Format("{0}%~{1}%", Mathf.RoundToInt(oneRankData.m_MinPersent * 100), Mathf.RoundToInt(oneRankData.m_MaxPercent * 100)) + ": "; // % ~ %
            }

            rcText = TextureMgr.Instance.DrawFont("font20", mRect.xMin + WIDTH_FIRST_BLANK * SCALE, fY, strRankingNumber, COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);
            // fX follows the right edge of the last drawn text, so each reward starts right after
            // the previous one.
            fX = rcText.xMax;

            for (int i = 0; i < 3; ++i)
            {
                // A slot typed REWARD_TYPE_MAX is empty and skipped; the fixed bound of 3 means
                // m_sReward needs at least three entries.
                if (oneRankData.m_sReward[i].m_etype == WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX)
                    continue;

                // The separator is drawn before each non-empty slot whose index is not 0.
                if (i != 0)
                    fX = TextureMgr.Instance.DrawFont("font20", fX, fY, " + ", Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f).right;       // 더하기 표시

                fX = DrawRewardText(fX, fY, oneRankData.m_sReward[i].m_etype, oneRankData.m_sReward[i].m_iValue, oneRankData.m_sReward[i].m_iAmount);
            }
        }

    }

    private void DrawBG()
    {
        // Works on a copy of mRect, so narrowing it by the box gap and reshaping it for each strip
        // leaves the control's rect unchanged.
        Rect rcBG = new Rect(mRect);
        
        // 상금 표시하는 박스
        rcBG.xMin += WIDTH_BOX_GAP;
        rcBG.yMax = rcBG.top + HEIGHT_TITLE * SCALE;
        TextureMgr.Instance.DrawSolidRect( rcBG, COLOR_TITLE_BG );

        // The body strip starts one scaled title gap below the title strip and spans the height
        // CalSize computed, which lines it up with the text rows in Draw.
        rcBG.yMin = rcBG.yMax + HEIGHT_TITLE_LINE_GAP * SCALE;
        rcBG.yMax = rcBG.yMin + m_fBodyHeight * SCALE;
        TextureMgr.Instance.DrawSolidRect( rcBG, COLOR_LINE_BG );
    }

    // 결과보상 텍스트 그리기
    private float DrawRewardText(float fX, float fY, WORLDRANK_REWARD_TYPE eType, int iValue, int iCount)
    {
        // 칩, GP, 드링크
        if (eType == WORLDRANK_REWARD_TYPE.REWARD_TYPE_POINT || eType == WORLDRANK_REWARD_TYPE.REWARD_TYPE_GP || eType == WORLDRANK_REWARD_TYPE.REWARD_TYPE_CHIP || eType == WORLDRANK_REWARD_TYPE.REWARD_TYPE_HEART)
        {
            // Currency-like types draw their icon and then the count WIDTH_MONEY_ICON to its
            // right; the returned right edge of the text becomes the next x in Draw.
            TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)eType], fX, fY, m_kMoneyScale, Color.white, TextureMgr.AlignOPT.LEFT_MID );
            return TextureMgr.Instance.DrawFont("font20", fX + WIDTH_MONEY_ICON * SCALE, fY, iCount.ToString(), COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f).right;
        }
        else if (eType == WORLDRANK_REWARD_TYPE.REWARD_TYPE_TROPHY)   // 트로피 이미지 or 가상 트로피
            return TextureMgr.Instance.DrawFont("font20", fX, fY, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1098"), COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f).right;
        else if (eType != WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX)
        {
            // Any other type except MAX looks up an item by iValue and shows its localized name
            // followed by the count; for currency and trophy rewards iValue is not used.
            ItemBase item = Singleton<ItemManager>.Instance.GetItem(iValue);

            // An unknown item draws nothing and returns x unchanged, so the line continues from
            // the same point.
            if (item == null)
                return fX;

            Rect rcText = TextureMgr.Instance.DrawFont("font20", fX, fY, Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName) + " ", COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);
            rcText = TextureMgr.Instance.DrawFont("font20", rcText.right, fY, iCount.ToString(), COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1.0f);

            return rcText.right;
        }

        // Only REWARD_TYPE_MAX reaches here, leaving x as it was.
        return fX;
    }
}
