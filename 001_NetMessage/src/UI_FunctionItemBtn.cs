using UnityEngine;

/// <summary>
/// Text button of a function item (stat reset, stat add ...): its button info from
/// FunctionItemManager names the goods to buy; a click opens the buy box for the current count
/// with GetDesc as its text (as the stand-alone UI_StatusAddBtn2 does; no scene event).
/// </summary>
public class UI_FunctionItemBtn : Gui2ImgTextBtn
{
    protected FunctionItemBtnInfo mFunctionInfo;

    public UI_FunctionItemBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, string btnText, string fontName, Color color, Color downColor,
        float marginx, float marginy, ConstEHeader.EHTYPE eType, int nFuncButtonID, float fTextScale = 1.0f)
        : this(parent, alignOpt, btnText, fontName, color, downColor, marginx, marginy, eType, nFuncButtonID,
               "ios_btn_popup_02_normal", "ios_btn_popup_02_click", fTextScale)
    {
    }

    public UI_FunctionItemBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, string btnText, string fontName, Color color, Color downColor,
        float marginx, float marginy, ConstEHeader.EHTYPE eType, int nFuncButtonID, string sImg, string sDownImg, float fTextScale = 1.0f)
        : base(parent, sImg, sDownImg, btnText, fontName, color, downColor, alignOpt, marginx, marginy, eType, fTextScale)
    {
        mFunctionInfo = Singleton<FunctionItemManager>.Instance.GetButtonInfo(nFuncButtonID);
    }

    /// Text of the buy box: the item's description with the used and the maximum count.
    protected virtual string GetDesc()
    {
        if (mFunctionInfo == null)
            return string.Empty;
        if (mFunctionInfo.m_pBuyInfo == null)
            return Singleton<LocalizedMgr>.Instance.GetLocalText(mFunctionInfo.m_sDesc, false);
        return string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(mFunctionInfo.m_sDesc, false),
            mFunctionInfo.m_pBuyInfo.USE_COUNT, mFunctionInfo.m_pBuyInfo.MAX_BUYCOUNT);
    }

    public override void ClickAction()
    {
        if (mFunctionInfo == null || mFunctionInfo.m_pBuyInfo == null)
        {
            Debug.Log("FunctionItem Buy Error");
            return;
        }
        GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(mFunctionInfo.m_pBuyInfo.m_nGoodsID);
        int nCount = mFunctionInfo.m_pBuyInfo.GetBuyCount();
        new UI_BuyFuncUseMsgBox(goods, nCount, GetDesc());
    }
}
