/*
 * Draws a two-column chart of bonus rewards for a world-rank competition, one row per golf scoring
 * record (hole-in-one, albatross, eagle). The constructor sizes the control to a background
 * texture plus a title strip, fills a reward-icon table and loads the bonus rows for the
 * competition from the current title. Draw renders the title, background and column headers, then
 * each row: a record label followed by up to three rewards. The rewards are laid out left to right
 * by DrawRewardText, whose return value is the x where the next piece starts.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Random = System.Random;

public class SelectWorldRankBoardBonusRewardDesc : GuiControl
{
    private List<WorldRankBonusRewardRound> m_RewardTable;

    private float m_fBodyHeight;

    /// <summary>
    /// Indexed by the reward-type enum cast to int. The constructor fills only the money, GP, chip
    /// and heart slots, and those are the only slots DrawRewardText reads.
    /// </summary>
    private TexInfo[] REWARD_ICON = new TexInfo[10];

    protected float HEIGHT_TITLE = 29;
    protected float HEIGHT_BODY_LINE = 23;

    private TexInfo m_BGTable = TaiManager.Instance.GetInfo("ios_img_popup_chart_3");

    protected float WIDTH_MONEY_ICON = 30;

    private Vector2 m_kMoneyScale = new Vector2(0.7f, 0.7f);

    public SelectWorldRankBoardBonusRewardDesc(GuiControl parent, WorldRankConpetitionInfo pConpetition)
    {
        // Init runs before the null check, so the control is attached and sized even without a
        // competition; Draw then stops after the headers. A background of height H gives a control
        // H + 29 tall, and DrawBG draws the title in the extra 29.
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

        // An index missing from the dictionary leaves m_RewardTable null, which Draw treats as a
        // chart with no rows.
        if (Singleton<WorldRankManager>.Instance.CurrentTitle.m_DicBonusRewardRound.ContainsKey(pConpetition.m_iBunusRewardIdx) == false)
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking - SelectWorldRankBoardRewardDesc - pConpetition.m_iBunusRewardIdx is Empty(" + pConpetition.m_iBunusRewardIdx + ")");
            return;
        }

        m_RewardTable = Singleton<WorldRankManager>.Instance.CurrentTitle.m_DicBonusRewardRound[pConpetition.m_iBunusRewardIdx];
    }

    public override void Draw(Material mat)
    {
        DrawBG();



        float fInterval_Y = mRect.top + 44 * SCALE;

        TextureMgr.Instance.DrawFont("font20", mRect.center.x + -205 * SCALE, fInterval_Y,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_585", false),
            Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f
            );

        TextureMgr.Instance.DrawFont("font20", mRect.center.x + 54 * SCALE, fInterval_Y,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1338", false),
            Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f
            );

        fInterval_Y = mRect.top + 67 * SCALE;

        if (m_RewardTable == null)
            return;

        // Rows start 67 scaled units below the top and advance by HEIGHT_BODY_LINE * SCALE, so
        // with SCALE 1 they land at 67, 90, 113 and so on.
        foreach (var desc in m_RewardTable)
        {
            var rankDesc = string.Empty;

            // Any type other than the three listed keeps rankDesc empty, so that row draws its
            // rewards with a blank label.
            switch (desc.eType)
            {
                case gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_HOLEINONE:
                    {
                        rankDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("RecordName_HoleInOneCount", false);
                    }
                    break;

                case gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_ALBATROSS:
                    // 앨버트로스
                    {
                        rankDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("RecordName_AlbatrossCount", false);
                    }
                    break;

                case gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_EAGLE:
                    //이글
                    {
                        rankDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("RecordName_EagleCount", false);
                    }
                    break;
            }

            TextureMgr.Instance.DrawFont("font20", mRect.left + 59 * SCALE, fInterval_Y,
                rankDesc, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);

            float fTempX = mRect.xMin + 162 * SCALE;

            // Three slots are read per row, so m_sReward must hold at least three entries, and
            // REWARD_TYPE_MAX marks a slot to skip. The " + " test looks only at the index, so a
            // drawn slot after the first always gets a separator, even when slot 0 was skipped.
            for (int i = 0; i < 3; i++)
            {
                if (desc.m_sReward[i].m_etype == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX)
                    continue;

                if (i != 0)
                    fTempX = TextureMgr.Instance.DrawFont("font20", fTempX, fInterval_Y, " + ", Color.white, TextureMgr.AlignOPT.LEFT_MID).right;

                // Each call returns the right edge of what it drew, which becomes the start x for
                // the next separator or reward.
                fTempX = DrawRewardText(fTempX, fInterval_Y, desc.m_sReward[i].m_etype,
                    desc.m_sReward[i].m_iValue, desc.m_sReward[i].m_iAmount);
            }

            fInterval_Y += HEIGHT_BODY_LINE * SCALE;
        }
    }

    
    /// <summary>
    /// The title is centered 5 scaled units below the top, and the table is drawn below the 29-unit
    /// title strip.
    /// </summary>
    private void DrawBG()
    {
        var SCALE = TextureMgr.Instance.SCALE;

        string strContent = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1310", false);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 5 * SCALE, strContent, gs.gsColor.Orange,
            TextureMgr.AlignOPT.CENTER_TOP);

        TextureMgr.Instance.DrawInfo(m_BGTable, mRect.center.x, mRect.y + HEIGHT_TITLE * SCALE, TextureMgr.AlignOPT.CENTER_TOP);
    }

    /// <summary>
    /// Returns the x just past the drawn content, or fX unchanged when nothing is drawn.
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

            // The icon sits at fX and the amount starts 30 scaled units to its right, so with
            // SCALE 1 and fX 162 the amount begins at x 192.
            return TextureMgr.Instance.DrawFont("font20", fX + WIDTH_MONEY_ICON * SCALE, fY, iCount.ToString()
                , Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f).right;
        }

        // Trophy rewards show a single localized label and ignore iValue and iCount.
        if (eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_TROPHY)
        {
            // 트로피
            return TextureMgr.Instance.DrawFont("font20", fX, fY,
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1098", false),
                Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f).right;
        }

        // Any other type is treated as an item whose ID is iValue. An ID that ItemManager does not
        // return draws nothing and yields fX.
        if (eType != gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX)
        {
            // 아이템
            var pItem = Singleton<ItemManager>.Instance.GetItem(iValue);
            if (pItem == null)
                return fX;

            Rect ui = TextureMgr.Instance.DrawFont("font20", fX, fY, Singleton<LocalizedMgr>.Instance.GetLocalText(pItem.m_strName, false) + " ", Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);

            // The trailing space after the name is the gap before the count. The count is drawn
            // without the 0.8 size argument that the other calls pass.
            ui = TextureMgr.Instance.DrawFont("font20", ui.right, fY, iCount.ToString(), Color.white, TextureMgr.AlignOPT.LEFT_MID);

            return ui.right;
        }

        return fX;
    }
}
