/*
 * Builds the result screen shown after a chance draw, sized to the device safe area. The
 * constructor resolves the dropped item and picks a presentation by rank: an opening animation
 * preview for higher ranks, or a plain item view with a close button. It then adds locker and
 * resell buttons when the item resolves. While fever is active, Draw renders a gauge bar, a ball
 * marker, point text and a rising "+N" label. Update counts the shared fever difference down
 * toward zero, but only after the static afterFunc callback has set m_bResultChance. The static
 * preview and close button fields are shared by every instance and hold the last ones assigned.
 */
using UnityEngine;

public class UI_Chacne2ResultBase2 : GuiControl
{
    private NetMessage.CHANCEITEM _dropItem;
    public static UI_Chance2ResultItemPreBase chanceResultBase;
    public static UI_Chance2ResultClose closeBtn;
    private UI_ResultGaugeNew mGauge;
    private TexInfo _feverBg;
    private TexInfo _feverBall;
    private float textAniHeight;
    public UI_Chacne2ResultBase2(GuiControl parent, NetMessage.CHANCEITEM dropItem)
    {
        // Fill the safe area first so that mRect, which the preview centre and the fever layout
        // are measured from, is set before any child is created.
        Rect rect = CUtil.Instance.GetSafeAreaRect();
        OriginalInfo imgOriginal = TextureMgr.AdjRect(rect);
        this.Init(parent, imgOriginal);
        ItemBase itemBase = Singleton<ChanceShopDataManager>.Instance.CHANCEITEMtoItemBase(dropItem);
        // Only DRIVER, GOLF_BALL and SCRATCH drops enable the resell button; every other type, and
        // an item that fails to resolve, leaves it disabled.
        bool bChecInven = false;
        if (itemBase != null)
        {
            if (itemBase.m_eItemType == gs.ITEM_TYPE.DRIVER || itemBase.m_eItemType == gs.ITEM_TYPE.GOLF_BALL || itemBase.m_eItemType == gs.ITEM_TYPE.SCRATCH)
            {
                bChecInven = true;
            }
        }
        // An unresolved item shows an error box but does not stop construction, so a rank 1 or
        // higher preview is still created from the raw drop data.
        if (itemBase == null)
        {
            // not found
            string strLog = Singleton<LogManager>.Instance.MakeLog("Invalid dropitem.itemID[" + dropItem.itemId + "]");
            CUtil.Instance.CreateMessageBoxOK(strLog, ConstEHeader.EHTYPE.CLOSE_STOCK, null);
        }
        // Rank 3 or above, or type 6, uses the first opening animation, ranks 1 and 2 use the
        // second, and rank 0 skips the animation entirely; each preview is centred on mRect and
        // calls afterFunc when it is done.
        if (dropItem.itemRank >= 3 || dropItem.type == 6)
        {
            chanceResultBase = new UI_Chance2ResultItemPreBase(this, "TinyAni/chance_result_open", new UnityEngine.Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2), afterFunc, dropItem);
        }
        else if (dropItem.itemRank >= 1)
        {
            chanceResultBase = new UI_Chance2ResultItemPreBase(this, "TinyAni/chance_result2_open", new UnityEngine.Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2), afterFunc, dropItem);
        }
        else
        {
            if (itemBase != null)
            {
                new UI_Chance2ResultItemBaseNormal(this, dropItem, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 0.0f);
            }
            // Only the rank 0 path creates the close button here, since that path has no preview
            // to wait for.
            closeBtn = new UI_Chance2ResultClose(this, TextureMgr.AlignOPT.CENTER_MID, 150.0f, -235.0f);
        }
        if (itemBase != null)
        {
            // The locker button is always enabled, while the resell button's state comes from the
            // item-type check above.
            new UI_Chance2ResultLocker2(this, TextureMgr.AlignOPT.CENTER_MID, 270.0f, 142.0f, true, itemBase.m_eItemType);
            new UI_Chance2ResultResell2(this, TextureMgr.AlignOPT.CENTER_MID, -270.0f, 142.0f, bChecInven, itemBase.m_eItemType);
            if (Singleton<ChanceShopDataManager>.Instance.m_bFeverActive == true)
            {
                _feverBg = TaiManager.Instance.GetInfo("ios_btn_chance_fever_bar_bg");
                _feverBall = TaiManager.Instance.GetInfo("ios_btn_chance_fever_ball");
                // The fever art and gauge are only loaded when fever is active, and Draw checks
                // the same flag before it uses them.
                mGauge = new UI_ResultGaugeNew(this, TextureMgr.AlignOPT.LEFT_TOP, 282.0f, 600.0f, 630, null, "ios_btn_chance_fever_bar_1", null);
            }
        }
    }
    /// <summary>
    /// Static callback handed to the preview; setting m_bResultChance is what lets Update start
    /// counting the fever difference down.
    /// </summary>
    public static void afterFunc()
    {
        if (chanceResultBase != null)
        {
            Singleton<ChanceShopDataManager>.Instance.m_bResultChance = true;
            chanceResultBase.AfterFunc();
        }
    }
    public override void onDestroy()
    {
        // Mark the result as opened on ChanceMgr2 before the base class tears the control down.
        Singleton<ChanceMgr2>.Instance.CheckOpenResult = true;
        base.onDestroy();
    }
    public override void Draw(Material mat)
    {
        if (Singleton<ChanceShopDataManager>.Instance.m_bFeverActive == true)
        {
            float scale = TextureMgr.Instance.SCALE;
            // Fill ratio of the points already settled, without the part still animating; for
            // example, 300 points with a difference of 50 and a maximum of 500 gives (300 - 50) /
            // 500 = 0.5.
            float feverPoint = (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.feverPoint - Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint) / Singleton<ChanceShopDataManager>.Instance.m_nFeverMaxPoint;
            // The ball offset grows with the ratio, so 0.5 gives 309, and it is capped at 602,
            // which is reached once the ratio passes about 0.974.
            float curWidth = 618.0f * feverPoint;
            if (curWidth > 602.0f)
                curWidth = 602.0f;
            TextureMgr.Instance.DrawInfo(_feverBg, new Vector2(mRect.x + 140.0f * scale, mRect.y + 567.0f * scale), TextureMgr.AlignOPT.LEFT_TOP); // bg
            if (mGauge != null)
                mGauge.SetStart(feverPoint);
            TextureMgr.Instance.DrawInfo(_feverBall, new Vector2(mRect.x + (290 + curWidth) * scale, mRect.y + 575.0f * scale), TextureMgr.AlignOPT.CENTER_TOP);
        }
        // Children, the gauge among them, are drawn after the bar background and ball and before
        // the text, so the text always sits on top.
        for (int i = 0; i < mChildren.Count; i++)
        {
            mChildren[i].DrawControl(mat);
        }
        // text
        if (Singleton<ChanceShopDataManager>.Instance.m_bFeverActive == true)
        {
            // MAX appears only when points have reached the maximum and no difference is still
            // animating; otherwise the text shows settled points over the maximum.
            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.feverPoint >= Singleton<ChanceShopDataManager>.Instance.m_nFeverMaxPoint && Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint == 0)
            {
                TextureMgr.Instance.DrawFont("font20", (mRect.x + 904.0f * SCALE), (mRect.y + 608.0f * SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_MAX", true), new Color32(255, 234, 0, 255), TextureMgr.AlignOPT.RIGHT_TOP);
            }
            else
            {
                TextureMgr.Instance.DrawFont("font20", (mRect.x + 904.0f * SCALE), (mRect.y + 608.0f * SCALE), (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.feverPoint - (int)Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint).ToString()
               + " / " + Singleton<ChanceShopDataManager>.Instance.m_nFeverMaxPoint.ToString(), new Color32(255, 234, 0, 255), TextureMgr.AlignOPT.RIGHT_TOP);
            }
            // The "+N" label shows while textAniHeight is above -15, and because its y is 570 plus
            // that value it drifts upward as Update lowers it.
            if (textAniHeight > -15.0f &&  Singleton<ChanceShopDataManager>.Instance.m_nFeverPlusPoint > 0)
            {
                TextureMgr.Instance.DrawFont("font30", (mRect.x + 950.0f * SCALE), (mRect.y + (570.0f + textAniHeight) * SCALE), "+ " + Singleton<ChanceShopDataManager>.Instance.m_nFeverPlusPoint.ToString(), new Color32(255, 234, 0, 255), TextureMgr.AlignOPT.RIGHT_TOP);
            }
        }
    }
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        // Nothing below runs while fever is inactive, so the label offset and the difference stay
        // frozen.
        if (Singleton<ChanceShopDataManager>.Instance.m_bFeverActive == false)
        {
            return;
        }
        // The offset falls by 0.15 per Update call, not per millisecond, so from its starting 0 it
        // takes about 100 calls to pass -15 and hide the label.
        if( textAniHeight > -16.0f)
        {
            textAniHeight -= 0.15f;
        }
        // With fewer than one fever point there is nothing to animate, so the difference is
        // cleared even before the result opens.
        if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.feverPoint < 1)
            Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint = 0.0f;
        if (Singleton<ChanceShopDataManager>.Instance.m_bResultChance == false)
        {
            return;
        }
        // A difference within one five-hundredth of the maximum snaps to zero; a larger positive
        // one shrinks by one thousandth of the maximum per call; a negative one is cleared at
        // once. With a maximum of 1000, a difference of 50 drops by 1 per call and snaps to zero
        // once it falls below 2.
        if (Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint < Singleton<ChanceShopDataManager>.Instance.m_nFeverMaxPoint / 500.0f && Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint > Singleton<ChanceShopDataManager>.Instance.m_nFeverMaxPoint / -500.0f)
        {
            Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint = 0.0f;
        }
        else if (Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint > 0) // plus point
        {
            Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint -= (Singleton<ChanceShopDataManager>.Instance.m_nFeverMaxPoint / 1000.0f);
        }
        else if (Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint < 0) // minus point 
        {
            Singleton<ChanceShopDataManager>.Instance.m_nFeverDiffPoint = 0.0f;
        }
        // The shop's fever display is refreshed on every Update once the result is open, so it
        // follows the animated difference.
        if(Singleton<ChanceShopDataManager>.Instance.m_CurrentChanceShopBase != null)
        {
            Singleton<ChanceShopDataManager>.Instance.m_CurrentChanceShopBase.InitFever();
        }
    }
}
