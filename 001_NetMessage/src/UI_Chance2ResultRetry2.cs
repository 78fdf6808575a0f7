/*
 * Retry button on the chance result screen that repeats the previous draw using the request saved
 * in m_PreDropInfo. The constructor works out the cost, greys the button out when the player
 * cannot pay, and chooses a label and cost icon. Draw shows either a VIP badge or the cost count
 * with its icon. ClickAction either closes the screen for the gold fever drop type or closes it
 * and calls DoChance again with the saved cost and drop types.
 */
using UnityEngine;
using ChanceShop;

public class UI_Chance2ResultRetry2 : Gui2ImgBtn
{
    private string[] _strBtn = new string[2];
    private TexInfo _texCoin;
    private int _curTime = 0;
    private int _strBtnIndex = 0;
    private bool m_bEnable = true;
    private bool m_bVipBox = false;
    private TexInfo m_sVipImage;

    private bool m_bFeverOn = false;
    private bool m_bFeverInit = false;
    public UI_Chance2ResultRetry2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_chance2_re_normal", "ios_btn_chance2_re_click", alignOpt, marginx, marginy)
    {
        ChanceItemReqInfo curDropItem = Singleton<ChanceShopDataManager>.Instance.m_PreDropInfo;
        // A VIP-cost request is checked and labelled with the drop type's own cost type, count and
        // value, so the affordability checks and the icon below see a real currency.
        if (curDropItem.m_eCostType == eChanceCost.VIP)
        {
            curDropItem.m_eCostType = (eChanceCost)curDropItem.m_ChanceDropType.m_eCostType;
            curDropItem.m_nItemCostCount = curDropItem.m_ChanceDropType.m_nItemCostCount;
            curDropItem.m_nItemCostValue = curDropItem.m_ChanceDropType.m_nItemCostValue;
        }
        // retry btn check.
        if (curDropItem.m_eCostType == eChanceCost.ITEM)
        {
            // If an item cost fails CheckTry, the button is fully disabled through SetDisable
            // rather than only greyed out.
            if (Singleton<ChanceShopDataManager>.Instance.CheckTry(curDropItem.m_eCostType, curDropItem.m_nItemCostCount,
                curDropItem.m_nItemCostValue) == false)
            {
                SetDisable();
            }
        }

        _strBtn[0] = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_177");
        int nCount = curDropItem.m_nItemCostCount;
        // The leading spaces leave room for the cost icon, which Draw places at the left edge of
        // this text's rect.
        _strBtn[1] = string.Format("    {0}", nCount);

        if (curDropItem.m_eCostType == eChanceCost.COIN)
        {
            // For coin, GP and SP, a shortfall only greys the image; the button stays enabled, so
            // clicks still reach ClickAction, which stops on m_bEnable. GP and SP count free and
            // paid balances together.
            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin < curDropItem.m_nItemCostCount)
            {
                DisableRetryImage();
            }
        }
        else if (curDropItem.m_eCostType == eChanceCost.GP)
        {
            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney+ Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney < curDropItem.m_nItemCostCount)
            {
                DisableRetryImage();
            }
        }
        else if (curDropItem.m_eCostType == eChanceCost.SP)
        {
            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar < curDropItem.m_nItemCostCount)
            {
                DisableRetryImage();
            }
        }
        ChanceDropType.eDROP_TYPE dropType = curDropItem.m_DropType;
        switch (dropType)
        {
            // The gold fever drop type resets m_bInitFeverPoint, uses a different label, clears
            // the count text and gets no cost icon.
            case ChanceDropType.eDROP_TYPE.CHANCE: // for GoldFever
                Singleton<ChanceShopDataManager>.Instance.m_bInitFeverPoint = false;
                _strBtn[0] = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1602");
                _strBtn[1] = string.Empty;
                break;
        }
        if (dropType != ChanceDropType.eDROP_TYPE.CHANCE)
        {
            if (curDropItem.m_eCostType == eChanceCost.COIN)
            {
                _texCoin = TaiManager.Instance.GetInfo("ios_img_popup_result_coin");
            }
            else if (curDropItem.m_eCostType == eChanceCost.GP)
            {
                _texCoin = TaiManager.Instance.GetInfo("ios_img_popup_result_gp");
            }
            else if (curDropItem.m_eCostType == eChanceCost.SP)
            {
                _texCoin = TaiManager.Instance.GetInfo("ios_img_popup_result_cash");
            }
            else if (curDropItem.m_eCostType == eChanceCost.HEART)
            {
                _texCoin = TaiManager.Instance.GetInfo("ios_img_popup_result_drink");
            }
            else if (curDropItem.m_eCostType == eChanceCost.ITEM)
            {
                // An item cost uses the texture of the item whose id is held in the cost value.
                _texCoin = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName((int)curDropItem.m_nItemCostValue));
            }
        }

        m_sVipImage = TaiManager.Instance.GetInfo("membership_chance_vip_icon");

    }

    /// <summary>
    /// Full disable: sets the disabled image, turns off Enable, and then greys the normal and
    /// pressed images.
    /// </summary>
    public void SetDisable()
    {
        m_bEnable = false;
        this.mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_chance2_re_non");
        this.Enable = false;
        DisableRetryImage();
    }

    /// <summary>
    /// Soft disable: greys the normal and pressed images and clears m_bEnable, but leaves Enable
    /// untouched.
    /// </summary>
    public void DisableRetryImage()
    {
        mImageName = TaiManager.Instance.GetInfo("ios_btn_chance2_re_non");
        mDownImageName = TaiManager.Instance.GetInfo("ios_btn_chance2_re_non");
        m_bEnable = false;
    }

    public override void Update(int timeElapsed)
    {
        // Once more than 1000 ms have built up, _strBtnIndex flips between 0 and 1 and the count
        // restarts from zero, dropping any time over the mark.
        _curTime += timeElapsed;
        if (_curTime > 1000)
        {
            if (_strBtnIndex == 0)
                _strBtnIndex = 1;
            else
                _strBtnIndex = 0;

            _curTime = 0;
        }

        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        bool bFreeBox = false;
        if (Singleton<ChanceShopDataManager>.Instance.IsAbleUseFreeVipBox() == true)
        {
            bFreeBox = true;
        }

        // VIP drops draw the VIP icon and two lines of text offset left of centre; every other
        // drop draws the count text and places the icon at the x that DrawFont returns for that
        // text.
        if (Singleton<ChanceShopDataManager>.Instance.m_PreDropInfo.m_DropType == ChanceDropType.eDROP_TYPE.VIP)
        {
            TextureMgr.Instance.DrawInfo(m_sVipImage, mRect.x + (mRect.width / 2) - (54.0f * GuiControl.SCALE), mRect.y + (mRect.height / 2) - (25.0f * GuiControl.SCALE), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", mRect.x + (mRect.width / 2) - (13.0f * GuiControl.SCALE), mRect.y + (mRect.height / 2) - (35.0f * GuiControl.SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1647"), Color.black, TextureMgr.AlignOPT.LEFT_MID);
            TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width / 2) - (14.0f * GuiControl.SCALE), mRect.y + (mRect.height / 2) - (10.0f * GuiControl.SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1648"), Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f);
        }
        else
        {

            Rect icon = TextureMgr.Instance.DrawFont("font55_Main", mRect.x + (mRect.width / 2), mRect.y + (mRect.height / 2) - (20.0f * GuiControl.SCALE), _strBtn[1], Color.black, TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawInfo(_texCoin, new Vector2(icon.x, mRect.y + (mRect.height / 2) - (22.0f * GuiControl.SCALE)), new Vector2(0.7f, 0.7f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
        }

        // The main label sits 70 scaled units below the top for the gold fever type and 30 below
        // centre otherwise.
        TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width / 2), Singleton<ChanceShopDataManager>.Instance.m_PreDropInfo.m_DropType == ChanceDropType.eDROP_TYPE.CHANCE ? mRect.y + (70.0f * GuiControl.SCALE) : mRect.y + (mRect.height / 2) + (30.0f * GuiControl.SCALE), _strBtn[0], Color.black, TextureMgr.AlignOPT.CENTER_MID);
    }


    public override void ClickAction()
    {
        ChanceDropType.eDROP_TYPE dropType = Singleton<ChanceShopDataManager>.Instance.m_PreDropInfo.m_DropType;
        switch (dropType)
        {
            // Gold fever only closes the result, re-enabling UGUI when a shop base is present, and
            // returns before the drop-processing and enable checks.
            case ChanceDropType.eDROP_TYPE.CHANCE: // for GoldFever
                Singleton<ChanceShopDataManager>.Instance.ResultClose();
                if (Singleton<ChanceShopDataManager>.Instance.m_CurrentChanceShopBase != null)
                {
                    UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);
                }
                return;
        }
        if (Singleton<ChanceMgr2>.Instance.IsDropProcessing() == true)
        {
            return;
        }
        // For VIP open boxes, m_bIsVipAble is synced with current free-box availability by writing
        // back a modified copy; this runs even when the button is disabled.
        if (Singleton<ChanceShopDataManager>.Instance.m_PreDropInfo.m_bVipOpenBox == true)
        {
            bool bFreeBox = Singleton<ChanceShopDataManager>.Instance.IsAbleUseFreeVipBox();
            if (Singleton<ChanceShopDataManager>.Instance.m_PreDropInfo.m_bIsVipAble != bFreeBox)
            {
                ChanceItemReqInfo req = Singleton<ChanceShopDataManager>.Instance.m_PreDropInfo;
                req.m_bIsVipAble = bFreeBox;
                Singleton<ChanceShopDataManager>.Instance.m_PreDropInfo = req;
            }
        }
        if (m_bEnable == false)
        {
            return;
        }
        Singleton<ChanceShopDataManager>.Instance.ResultClose();

        // Repeats the last draw with the saved cost type and drop type, after the result has been
        // closed.
        Singleton<ChanceShopDataManager>.Instance.DoChance(Singleton<ChanceShopDataManager>.Instance.m_PreDropInfo.m_eCostType, Singleton<ChanceShopDataManager>.Instance.m_PreDropInfo.m_ChanceDropType);

        base.ClickAction();
    }
}
