/*
 * A panel that lists tournament reward rows, one per round, followed by a footer line. The
 * constructor loads the currency icons and sizes the control from the current tournament with
 * CalSize, then keeps that tournament for drawing. Draw walks rounds 1 to 8 in order and draws
 * round 0 last. Each row gets a striped background, the localized round name and the rewards laid
 * out left to right. Every DrawRewardText call returns the right edge that the next reward starts
 * from. The footer uses the same format string whose height CalSize measured.
 */
using UnityEngine;

public class UI_PVPTournamentRoundBoardRewardDesc : GuiControl
{
    protected float WIDTH_BOX = 400f;
    protected float HEIGHT_BOX = 32f;
    protected float HEIGHT_BOX_GAP = 2f;

    protected float WIDTH_FIRST_BLANK = 19f;
    protected float WIDTH_TITLE_BLANK = 110f;
    protected float WIDTH_EACH_BLANK = 20f;

    protected Color COLOR_LINE_BG = new Color(0, 0, 0, 0.3f);
    protected Color COLOR_LINE_BG2 = new Color(0, 0, 0, 0.1f);

    protected Color COLOR_BODY_TEXT = new Color(0.39215687f, 0.23529412f, 0.078431375f, 1f);

    /// <summary>
    /// DrawRewardText indexes this array by the reward enum's integer value, so each of the four
    /// currency types must equal the slot its icon is loaded into below.
    /// </summary>
    TexInfo[] REWARD_ICON = new TexInfo[9];
    private TexInfo m_Myposition = TaiManager.Instance.GetInfo("tour_main_myinfo");
    private float m_myposition = 0.0f;
    private PVPTournamentData m_PVPTournamentData;

    private Vector2 m_kMoneyScale = new Vector2(0.8f, 0.8f);
    private Vector2 m_kItemScale = new Vector2(0.3f, 0.3f);
    protected float WIDTH_MONEY_ICON = 30f;

    /// <summary>
    /// CalSize adds to this value without resetting it, so it assumes one call per instance.
    /// </summary>
    private float m_fBodyHeight = 0f;

    public UI_PVPTournamentRoundBoardRewardDesc(GuiControl parent)
    {
        REWARD_ICON[0] = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
        REWARD_ICON[1] = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
        REWARD_ICON[2] = TaiManager.Instance.GetInfo("ios_img_main_mileage");
        REWARD_ICON[3] = TaiManager.Instance.GetInfo("ios_img_main_drink");

        CalSize(parent, Singleton<PVPTournamentMgr>.Instance.CurrentTournament);

        // CalSize is handed CurrentTournament directly because this field is only set after it.
        m_PVPTournamentData = Singleton<PVPTournamentMgr>.Instance.CurrentTournament;
    }

    public void CalSize(GuiControl parent, PVPTournamentData kPVPTournament)
    {
        // Rounds 9 down to 0 are counted; for example, with rounds 0 to 3 present the body is 4 ×
        // (32 + 2) = 136 units.
        for (int i = 9; i >= 0; --i)
        {
            PVPTournamentRoundData kRound = kPVPTournament.GetRound(i);

            if (kRound == null)
                continue;

            m_fBodyHeight += HEIGHT_BOX + HEIGHT_BOX_GAP;
        }

        float fBaseStrHeight = TextureMgr.Instance.StrFontHeight("font20", string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Tournament_Match_Info06", true), Singleton<PVPTournamentMgr>.Instance.CurrentTournament.MaxWinnerEnterance), 0.76f);

        // The 10 units add padding below the footer text.
        float fHeight = m_fBodyHeight + fBaseStrHeight + 10f;

        OriginalInfo rtParent = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, WIDTH_BOX, fHeight);

        Init(parent, rtParent);
    }
    
    public override void Draw(Material mat)
    {
        Rect rtResult;
        // Rows advance by scaled box height plus gap, while CalSize sums unscaled units.
        float fY = mRect.top;

        int iStartIndex = 0;
        for (int i = 1; i < 9; ++i)
        {
            PVPTournamentRoundData kRound = m_PVPTournamentData.GetRound(i);

            if (kRound == null)
                continue;

            PVPTournamentRewardData kReward = Singleton<PVPTournamentMgr>.Instance.GetReward(kRound.RewardId);

            if (kReward == null)
                continue;

            // Odd round indices get the darker 0.3 alpha stripe and even ones get 0.1.
            TextureMgr.Instance.DrawSolidRect(new Rect(mRect.x + 5f * GuiControl.SCALE, fY, mRect.width, HEIGHT_BOX * GuiControl.SCALE), ((i % 2) == 1) ? COLOR_LINE_BG : COLOR_LINE_BG2);
            string strName = Singleton<LocalizedMgr>.Instance.GetLocalText(kRound.m_strName, true);
            rtResult = TextureMgr.Instance.DrawFont("font20", mRect.left + WIDTH_FIRST_BLANK * GuiControl.SCALE, fY + ((HEIGHT_BOX / 2f) * GuiControl.SCALE), strName, COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true);

            // Rewards start at a fixed column 110 scaled units from the left, whatever the width
            // of the name.
            float fNextX = mRect.left + WIDTH_TITLE_BLANK * GuiControl.SCALE;

            foreach (PVPTournamentRewardData.sRewardStruct kData in kReward.ListReward)
            {
                if (kData.m_etype == gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_MAX)
                    continue;

                // Each reward is preceded by a 20-unit gap, so the first one starts at left + 130
                // × SCALE.
                fNextX = DrawRewardText(fNextX + WIDTH_EACH_BLANK * GuiControl.SCALE, fY + ((HEIGHT_BOX / 2f) * GuiControl.SCALE), kData.m_etype, kData.m_iValue, kData.m_iAmount);
            }

            fY += (HEIGHT_BOX + HEIGHT_BOX_GAP) * GuiControl.SCALE;

            // This records the last drawn index so that the round 0 row continues the stripe
            // pattern; if round 8 was last, round 0 uses 9, which is odd and therefore darker.
            iStartIndex = i;
        }

        PVPTournamentRoundData kMaxEnterRound = m_PVPTournamentData.GetRound(0);

        if (kMaxEnterRound != null)
        {
            PVPTournamentRewardData kReward = Singleton<PVPTournamentMgr>.Instance.GetReward(kMaxEnterRound.RewardId);

            if (kReward != null)
            {
                // If no round 1 to 8 was drawn, this becomes 1 and gives the darker stripe.
                ++iStartIndex;

                TextureMgr.Instance.DrawSolidRect(new Rect(mRect.x + 5f * GuiControl.SCALE, fY, mRect.width, HEIGHT_BOX * GuiControl.SCALE), ((iStartIndex % 2) == 1) ? COLOR_LINE_BG : COLOR_LINE_BG2);
                string strName = Singleton<LocalizedMgr>.Instance.GetLocalText(kMaxEnterRound.m_strName, true);
                rtResult = TextureMgr.Instance.DrawFont("font20", mRect.left + WIDTH_FIRST_BLANK * GuiControl.SCALE, fY + ((HEIGHT_BOX / 2f) * GuiControl.SCALE), strName, COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true);

                float fNextX = mRect.left + WIDTH_TITLE_BLANK * GuiControl.SCALE;

                foreach (PVPTournamentRewardData.sRewardStruct kData in kReward.ListReward)
                {
                    if (kData.m_etype == gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_MAX)
                        continue;

                    fNextX = DrawRewardText(fNextX + WIDTH_EACH_BLANK * GuiControl.SCALE, fY + ((HEIGHT_BOX / 2f) * GuiControl.SCALE), kData.m_etype, kData.m_iValue, kData.m_iAmount);
                }

                fY += (HEIGHT_BOX + HEIGHT_BOX_GAP) * GuiControl.SCALE;
            }
        }

        // The footer sits half a box below the last row, in half-transparent black at 0.76 scale,
        // the scale CalSize measured it with.
        TextureMgr.Instance.DrawFont("font20", mRect.left, fY + ((HEIGHT_BOX / 2f) * GuiControl.SCALE), string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Tournament_Match_Info06", true), Singleton<PVPTournamentMgr>.Instance.CurrentTournament.MaxWinnerEnterance), new Color(0, 0, 0, 0.5f), TextureMgr.AlignOPT.LEFT_MID, 0, 0.76f, true, -1, true);
    }

    /// <summary>
    /// Returns the right edge of what it drew, or fX unchanged when it draws nothing, so the caller
    /// only adds its gap.
    /// </summary>
    private float DrawRewardText(float fX, float fY, gs.PVPTOURNAMENT_REWARD_TYPE eType, int iValue, int iCount)
    {
        if (eType == gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_CASH ||
            eType == gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_GP ||
            eType == gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_CHIP ||
            eType == gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_HEART)
        {
            // The currency icon is drawn first, and the amount follows 30 scaled units to its
            // right.
            TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)eType], fX, fY, m_kMoneyScale, Color.white, TextureMgr.AlignOPT.LEFT_MID);
            Rect rtWidth = TextureMgr.Instance.DrawFont("font20", fX + WIDTH_MONEY_ICON * GuiControl.SCALE, fY, iCount.ToString(), COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true);
            return rtWidth.right;
        }

        if (eType == gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_TROPHY)
        {
            // A trophy shows only a localized label, with no amount.
            Rect rtWidth = TextureMgr.Instance.DrawFont("font20", fX, fY, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1098"), COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true);
            return rtWidth.right;
        }

        if (eType == gs.PVPTOURNAMENT_REWARD_TYPE.REWARD_TYPE_MAX)
            return fX;

        // Any other type is treated as an item whose id is iValue; an unknown id draws nothing.
        ItemBase kItem = Singleton<ItemManager>.Instance.GetItem(iValue);

        if (kItem == null)
            return fX;

        TexInfo kInfo = TaiManager.Instance.GetItemTexInfo(iValue);

        TextureMgr.Instance.DrawInfo(kInfo, fX, fY, m_kItemScale, Color.white, TextureMgr.AlignOPT.LEFT_MID);
        Rect rtItemWidth = TextureMgr.Instance.DrawFont("font20", fX + WIDTH_MONEY_ICON * GuiControl.SCALE, fY, iCount.ToString(), COLOR_BODY_TEXT, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true);
        return rtItemWidth.right;
    }
}
