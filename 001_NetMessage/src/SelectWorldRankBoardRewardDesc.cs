/*
 * Draws a two-column chart of rank-based rewards for a world-rank competition. The constructor
 * sizes the control to its background texture plus a title strip, fills the reward-icon table and
 * loads the reward rows for the competition's reward index from the current title. Draw renders
 * the title, background and headers, then one row per rank: a formatted rank label and up to three
 * rewards. The rewards are placed left to right, with each DrawRewardText call returning the x
 * where the next piece begins.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Random = System.Random;

public class SelectWorldRankBoardRewardDesc : GuiControl
{
    float m_myposition;

    private List<WorldRankRewardRound> m_RewardTable;

    private float m_fBodyHeight;

    /// <summary>
    /// Slots are addressed by casting the reward-type enum to int. Only the money, GP, chip and
    /// heart slots are filled, and only those are read.
    /// </summary>
    private TexInfo[] REWARD_ICON = new TexInfo[10];

    protected float HEIGHT_TITLE = 29;
    protected float HEIGHT_BODY_LINE = 23;

    private TexInfo m_BGTable = TaiManager.Instance.GetInfo("ios_img_popup_chart_10");

    protected float WIDTH_MONEY_ICON = 30;

    private Vector2 m_kMoneyScale = new Vector2(0.7f, 0.7f);

    public SelectWorldRankBoardRewardDesc(GuiControl parent, WorldRankConpetitionInfo pConpetition)
    {
        // Init precedes the null check, so a missing competition still yields a sized, attached
        // control whose Draw shows only the title, background and headers.
        OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_TOP, 0, 0,
        m_BGTable.Width, m_BGTable.Height + HEIGHT_TITLE);

        Init(parent, info);

        if (pConpetition == null)
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking - SelectWorldRankBoardRewardDesc - pConpetition is null");
            return;
        }

        REWARD_ICON[(int)gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MONEY] = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
        REWARD_ICON[(int)gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_GP] = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
        REWARD_ICON[(int)gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_CHIP] = TaiManager.Instance.GetInfo("ios_img_main_mileage");
        REWARD_ICON[(int)gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_HEART] = TaiManager.Instance.GetInfo("ios_img_main_drink");

        // If the reward index is absent, m_RewardTable stays null and Draw stops after the
        // headers.
        if (Singleton<WorldRankManager>.Instance.CurrentTitle.m_DicRewardRound.ContainsKey(pConpetition.m_iRewardIdx) == false)
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking - SelectWorldRankBoardRewardDesc - pConpetition.m_iRewardIdx is Empty(" + pConpetition.m_iRewardIdx + ")");
            return;
        }

        m_RewardTable = Singleton<WorldRankManager>.Instance.CurrentTitle.m_DicRewardRound[pConpetition.m_iRewardIdx];
    }

    public float MyPosition
    {
        get { return m_myposition; }
    }

    public override void Draw(Material mat)
    {
        DrawBG();

        float fInterval_Y = mRect.top + 44 * SCALE;

        TextureMgr.Instance.DrawFont("font20", mRect.center.x + -205 * SCALE, fInterval_Y,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1243", false),                
            Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f
            );

        TextureMgr.Instance.DrawFont("font20", mRect.center.x + 54 * SCALE, fInterval_Y,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1338", false),
            Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f
            );

        fInterval_Y = mRect.top + 67 * SCALE;

        if (m_RewardTable == null)
            return;

        foreach (var desc in m_RewardTable)
        {
            var rankDesc = string.Empty;
            // The localized template receives the row's rank through string.Format, so the rank
            // appears only where the template has a {0} placeholder.
            rankDesc = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207", false), desc.m_iRank);

            TextureMgr.Instance.DrawFont("font20", mRect.left + 59 * SCALE, fInterval_Y,
                rankDesc, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);

            float fTempX = mRect.xMin + 162 * SCALE;

            // Three slots are read per row, so m_sReward needs at least three entries, and
            // REWARD_TYPE_MAX marks a slot to skip. Because the separator test uses the index
            // alone, any drawn slot after the first gets a leading " + ".
            for (int i = 0; i < 3; i++)
            {
                if(desc.m_sReward[i].m_etype == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX)
                    continue;

                if (i != 0)
                    fTempX = TextureMgr.Instance.DrawFont("font20", fTempX, fInterval_Y, " + ", Color.white, TextureMgr.AlignOPT.LEFT_MID).right;

                fTempX = DrawRewardText(fTempX, fInterval_Y, desc.m_sReward[i].m_etype,
                    desc.m_sReward[i].m_iValue, desc.m_sReward[i].m_iAmount);
            }

            // Rows start at 67 scaled units and sit 23 apart, so with SCALE 1 they land at 67, 90,
            // 113 and so on.
            fInterval_Y += HEIGHT_BODY_LINE * SCALE;
        }
    }

    
    /// <summary>
    /// The title sits 5 scaled units below the top, and the background table starts under the
    /// 29-unit title strip.
    /// </summary>
    private void DrawBG()
    {
        var SCALE = TextureMgr.Instance.SCALE;
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 5 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1311", false), gs.gsColor.Orange,
            TextureMgr.AlignOPT.CENTER_TOP);

        TextureMgr.Instance.DrawInfo(m_BGTable, mRect.center.x, mRect.y + HEIGHT_TITLE * SCALE, TextureMgr.AlignOPT.CENTER_TOP);
    }

    /// <summary>
    /// Returns the right edge of the drawn content, or fX when nothing is drawn.
    /// </summary>
    private float DrawRewardText(float fX, float fY, gs.WORLDRANK_REWARD_TYPE eType, int iValue, int iCount)
    {
        if (eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MONEY || eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_GP
            || eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_CHIP
            || eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_HEART)
        {
            // 머니타입
            TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)eType],
                fX, fY, m_kMoneyScale,
                Color.white, TextureMgr.AlignOPT.LEFT_MID);

            // The icon is drawn at 0.7 scale at fX and the amount 30 scaled units to its right, so
            // fX 162 at SCALE 1 puts the amount at 192.
            return TextureMgr.Instance.DrawFont("font20", fX + WIDTH_MONEY_ICON * SCALE, fY, iCount.ToString()
                , Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f).right;
        }

        // Trophy rewards show only a localized label; the value and amount are ignored.
        if (eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_TROPHY)
        {
            // 트로피
            return TextureMgr.Instance.DrawFont("font20", fX, fY,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1098", false), 
                Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f).right;
        }

        // Remaining types are items keyed by iValue. An ID that ItemManager does not return draws
        // nothing and returns fX.
        if (eType != gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX)
        {
            // 아이템
            var pItem = Singleton<ItemManager>.Instance.GetItem(iValue);
            if (pItem == null)
                return fX;

            Rect ui = TextureMgr.Instance.DrawFont("font20", fX, fY, Singleton<LocalizedMgr>.Instance.GetLocalText(pItem.m_strName, false) + " ", Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);

            // The count follows the name, whose trailing space provides the gap, and is drawn
            // without the 0.8 size argument.
            ui = TextureMgr.Instance.DrawFont("font20", ui.right, fY, iCount.ToString(), Color.white, TextureMgr.AlignOPT.LEFT_MID);

            return ui.right;
        }

        return fX;
    }
}
