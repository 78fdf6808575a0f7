/*
 * Top bar for the chance menu. The back button and the button set are always added; the money
 * board and its close button are added only when CheckMoneyLimit passes for the server country and
 * language index. Refresh swaps the back button to match ChanceMgr2's menu depth.
 */
using UnityEngine;

public class UI_ChanceMenuTop : UI_MenuTop
{
    private UI_MainMenuTopBtn backBtn;

    public UI_ChanceMenuTop(GuiControl parent, UI_MainMenuTopBtnSet.eMENU_TOP_TYPE eType)
        : base(parent)
    {
        this.backBtn = (UI_MainMenuTopBtn) new UI_MainMenuTopBackBtn((GuiControl) this, "SOURCECODE_234", ConstEHeader.EHTYPE.EH_MULTI_SELECT);
        new UI_MainMenuTopBtnSet((GuiControl) this, eType);
        if (!Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(Singleton<ConnectMgr>.Instance.m_strGameServerCountry, Singleton<LocalizedMgr>.Instance.LocalIndex))
            return;
        new UI_DivisionMoneyBoard((GuiControl) this, TextureMgr.AlignOPT.RIGHT_TOP, 0.0f, 0.0f);
        new UI_TopMoneyCloseBtn((GuiControl) this, TextureMgr.AlignOPT.RIGHT_TOP, 500f, 0.0f);
    }

    /// <summary>
    /// The old back button is destroyed first, so only one exists. At the root it returns to multi
    /// select; at deeper levels it goes back to the chance menu with a different label.
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();
        if (this.backBtn != null)
        {
            this.backBtn.Destroy(false);
            this.backBtn = (UI_MainMenuTopBtn) null;
        }
        if (Singleton<ChanceMgr2>.Instance.CurDepth == ConstEHeader.LongPuttingMenuDepth.Root)
            this.backBtn = (UI_MainMenuTopBtn) new UI_MainMenuTopBackBtn((GuiControl) this, "SOURCECODE_234", ConstEHeader.EHTYPE.EH_MULTI_SELECT);
        else
            this.backBtn = (UI_MainMenuTopBtn) new UI_MainMenuTopBackBtn2((GuiControl) this, "SOURCECODE_334", ConstEHeader.EHTYPE.EH_CHANCE_MENU, 10f);
    }
}
