/// <summary>
/// Defines two GUI controls: an enchant button and a confirmation popup for an item skill level-up.
/// The button draws a localized label over its image and, when clicked, looks up the quick-shop id
/// for the enchant button currently selected in EnchantActionMgr and buys those goods. The popup
/// dims the screen and offers ok and close buttons. On ok it picks the club, golf bag or cover
/// branch from ItemSkillLevelMgr flags and sends a skill-up request, or shows a message box if the
/// item is already capped. It then refreshes the level-up panel and closes.
/// </summary>
public class UI_EnchantBuyItemBtn : Gui2ImgBtn {
    public UI_EnchantBuyItemBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) : base(parent, "ios_btn_enchant2_normal", "ios_btn_enchant2_click", alignOpt, marginx, marginy, (ConstEHeader.EHTYPE)141, 1f) {
    }
    public override void Draw(UnityEngine.Material mat) {
        base.Draw(mat);
        // The label is drawn after the base image so it sits on top, centred on the middle of
        // mRect.
        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2f, mRect.y + mRect.height / 2f, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_860", false), UnityEngine.Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f, true, -1, true, false, (NetMessage.eLANGUAGE_CODE)9);
    }
    public override void ClickAction() {
        // The selected button id maps to a quick-shop id, and the purchase goes through before the
        // base click handling runs.
        int quickShopId = Singleton<EnchantInfoManager>.Instance.GetEnchantQuickShopId((int)Singleton<EnchantActionMgr>.Instance.mSelecBtnID);
        Singleton<EnchantActionMgr>.Instance.BuyQuickShopGoods(quickShopId);
        base.ClickAction();
    }
}

public class UI_ItemSKillLevelUpConfirmPopup : GuiControl {
    private TexInfo mBG;
    private InvenItemBase mInvenItemBase;
    public UI_ItemSKillLevelUpConfirmPopup(InvenItemBase invenItemBase) {
        mBG = TaiManager.Instance.GetInfo("ios_img_popup_01");
        mInvenItemBase = invenItemBase;
        // The popup takes the size of its background texture and is centred on the canvas. Init
        // runs before the buttons are created so they align against this rectangle.
        OriginalInfo info = TextureMgr.AdjRect((GuiControl)GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, (float)mBG.Width, (float)mBG.Height);
        Init(GuiManager.Instance.Canvas, info);
        // The "ok" and "Close" strings given here are the args that RunEvent matches.
        new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72", false), "ok", TextureMgr.AlignOPT.CENTER_BOT, 0f, 52f, false);
        new UI_TextBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", string.Empty, "Close", TextureMgr.AlignOPT.RIGHT_TOP, -15f, -25f, false);
    }
    public override void Draw(UnityEngine.Material mat) {
        // Covers the whole screen with black at alpha 64 of 255, dimming what lies behind the
        // popup.
        TextureMgr.Instance.DrawSolidRect(new UnityEngine.Rect(0f, 0f, (float)UnityEngine.Screen.width, (float)UnityEngine.Screen.height), new UnityEngine.Color32(0, 0, 0, 64));
        TextureMgr.Instance.DrawInfo(mBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
        // The text offset is multiplied by SCALE so it lines up with the scaled background.
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 150f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1755", true), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID, 1, 1f, true, -1, true, false, (NetMessage.eLANGUAGE_CODE)9);
        base.Draw(mat);
    }
    protected override void RunEvent(GuiControl sender, string args) {
        if (args == "Close") {
            Destroy(false);
        } else if (args == "ok") {
            // If neither the club nor the golf bag flag is set, the item is handled as a cover.
            // Each branch casts the stored item to the type that its flag names.
            if (Singleton<ItemSkillLevelMgr>.Instance.IsClubSkillLevel) {
                InvenClubItem clubItem = mInvenItemBase as InvenClubItem;
                // A request is sent only while skill3Point is below the maximum for that type and
                // rank. For example, with a maximum of 10 and a current value of 10, the message
                // box appears instead.
                if (clubItem.m_Inven.skill3Point < Singleton<ItemSkillLevelMgr>.Instance.GetMaxSkillValue((NetMessage.eITEM_TYPE)0, (NetMessage.eITEM_RANK)clubItem.m_Inven.itemRank, 3)) {
                    Singleton<CNetwork>.Instance.GAME_REQ_ITEM_SKILL_UP(0, clubItem.m_Inven.inventoryIndex, Singleton<ItemSkillLevelMgr>.Instance.mSelectedMaterialItemType, Singleton<ItemSkillLevelMgr>.Instance.mSelectedMaterialInvenIndex);
                } else {
                    new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1735", true), (ConstEHeader.EHTYPE)141, false, false, 100f);
                }
            } else if (Singleton<ItemSkillLevelMgr>.Instance.IsGolfBagSkillLevel) {
                InvenGolfBagItem golfBagItem = mInvenItemBase as InvenGolfBagItem;
                if (golfBagItem.m_Inven.skill3Point < Singleton<ItemSkillLevelMgr>.Instance.GetMaxSkillValue((NetMessage.eITEM_TYPE)3, (NetMessage.eITEM_RANK)golfBagItem.m_Inven.itemRank, 3)) {
                    Singleton<CNetwork>.Instance.GAME_REQ_ITEM_SKILL_UP(3, golfBagItem.m_Inven.inventoryIndex, Singleton<ItemSkillLevelMgr>.Instance.mSelectedMaterialItemType, Singleton<ItemSkillLevelMgr>.Instance.mSelectedMaterialInvenIndex);
                } else {
                    new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1735", true), (ConstEHeader.EHTYPE)141, false, false, 100f);
                }
            } else {
                InvenCoverItem coverItem = mInvenItemBase as InvenCoverItem;
                if (coverItem.m_Inven.skill3Point < Singleton<ItemSkillLevelMgr>.Instance.GetMaxSkillValue((NetMessage.eITEM_TYPE)5, (NetMessage.eITEM_RANK)coverItem.m_Inven.itemRank, 3)) {
                    Singleton<CNetwork>.Instance.GAME_REQ_ITEM_SKILL_UP(5, coverItem.m_Inven.inventoryIndex, Singleton<ItemSkillLevelMgr>.Instance.mSelectedMaterialItemType, Singleton<ItemSkillLevelMgr>.Instance.mSelectedMaterialInvenIndex);
                } else {
                    new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1735", true), (ConstEHeader.EHTYPE)141, false, false, 100f);
                }
            }
            // The panel refresh runs whether or not a request was sent, and without waiting for a
            // server reply.
            if (Singleton<ItemSkillLevelMgr>.Instance.mPanelControl != null) {
                Singleton<ItemSkillLevelMgr>.Instance.SetTotalValue();
                Singleton<ItemSkillLevelMgr>.Instance.mPanelControl.SetGaugeWithBonus();
            }
            // The popup closes in both outcomes.
            Destroy(false);
        } else {
            // Any other event string is passed on to the base handler.
            base.RunEvent(sender, args);
        }
    }
}
