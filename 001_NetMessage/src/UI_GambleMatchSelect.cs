/*
 * Shows a popup for entering one gamble match round: a centered panel lists the player's equipped
 * club, golf bag, cover, pin and exchange ball, plus the starting distance, impact and control
 * stats, with a close button and a start button. The constructor gathers the equipped items and
 * creates both buttons. Draw paints the five item slots and stores each filled slot's screen
 * rectangle in m_lstRect, so onTouchUp_1 can only find a slot after Draw has run at least once.
 * The start button checks the player's balance for the round's fee type when created and again on
 * click, and both buttons close the enclosing UI_GambleMatchSelect_BG when that is the popup's
 * parent.
 */
using UnityEngine;

public class UI_GambleMatchSelect : GuiControl
{
    GambleMatchRoundData m_RoundData = null;

    /// <summary>
    /// Allocated with two slots in the constructor; each button's ClickAction walks this array to
    /// clear the others' Clicked state.
    /// </summary>
    public UI_GambleMatchSelectDiffBtn[] m_lstUI_GambleMatchSelectDiffBtns;

    InvenClubItem m_EquippedClub;
    InvenGolfBagItem m_EquippedGolfBag;
    InvenCoverItem m_EquippedCover;
    InvenUseItem m_EquippedUsePin;
    InvenUseItem m_EquippedUseball;

    /// <summary>
    /// Background and item slot images are looked up once per popup instance; their Width and
    /// Height drive both the panel layout and the slot hit rectangles.
    /// </summary>
    TexInfo m_ImgBG = TaiManager.Instance.GetInfo("ios_gamble_enter_popup");
    TexInfo m_ImgItemBG = TaiManager.Instance.GetInfo("ios_gamble_enter_item_bg");
    /// <summary>
    /// Label color for the stat captions drawn in Draw.
    /// </summary>
    Color32 m_Color_YellowOcher = new Color32(217, 197, 158, 255);

    /// <summary>
    /// One hit rectangle per item slot, indexed 0 club, 1 golf bag, 2 cover, 3 pin, 4 exchange
    /// ball; these indexes must match the switch in onTouchUp_1.
    /// </summary>
    Rect[] m_lstRect = new Rect[5];

    public UI_GambleMatchSelect(GuiControl parent, GambleMatchRoundData data)
    {
        // Without round data the control is destroyed before Init runs and before any item or
        // child button is created.
        if (data == null)
        {
            Destroy(false);
            return;
        }

        Singleton<PlayShopMgr>.Instance.SetOpenAbility();

        m_RoundData = data;

        m_lstUI_GambleMatchSelectDiffBtns = new UI_GambleMatchSelectDiffBtn[2];

        float fRatio = TextureMgr.Instance.SCALE;
        // Centers the background on screen, then shifts it 20 pixels right; width and height are
        // the image size times the texture scale.
        OriginalInfo pInfo = TextureMgr.AdjRect(new Rect(Screen.width / 2 - m_ImgBG.Width / 2 * fRatio + 20.0f, Screen.height / 2 - m_ImgBG.Height / 2 * fRatio, m_ImgBG.Width * fRatio, m_ImgBG.Height * fRatio));

        Init(parent, pInfo);

        m_EquippedClub = Singleton<InvenManager>.Instance.GetEquipClub();
        m_EquippedGolfBag = Singleton<InvenManager>.Instance.GetEquipGolfBag();
        m_EquippedCover = Singleton<InvenManager>.Instance.GetEquipCover();
        m_EquippedUsePin = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_PIN);
        m_EquippedUseball = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_EXCHANGE_BALL);

        // The fee type picks the start button's image set, e.g. FEE_TYPE_GP gives
        // "ios_gamble_enter_gp_btn", "_btn_on" and "_btn_non".
        string strDiffType = GetFeeTypeString(m_RoundData.FeeType);
        string strDiffBtnImg = string.Format("ios_gamble_enter_{0}_btn", strDiffType);
        string strDiffBtnOnImg = string.Format("ios_gamble_enter_{0}_btn_on", strDiffType);
        string strDiffBtnNonImg = string.Format("ios_gamble_enter_{0}_btn_non", strDiffType);

        // Only the sizes are set here; Draw fills in each slot's position whenever that slot's
        // item is drawn.
        for (int i = 0; i < m_lstRect.Length; ++i)
            m_lstRect[i] = new Rect(0, 0, m_ImgItemBG.Width * GuiControl.SCALE, m_ImgItemBG.Height * GuiControl.SCALE);

        Singleton<GambleMatchManager>.Instance.SetSelectRound(m_RoundData.Index);

        new UI_GambleMatchSelectClose(this, TextureMgr.AlignOPT.RIGHT_TOP, -20, 0);

        // The start button sits 235 units below the panel center and receives the round data for
        // its fee checks.
        new UI_GambleMatchSelectStartBtn(this, strDiffBtnImg, strDiffBtnOnImg, strDiffBtnNonImg,
            TextureMgr.AlignOPT.CENTER_MID, 0.0f, 235.0f, m_RoundData);
    }

    /// <summary>
    /// Maps a fee type to the word used in image names; types other than the four listed give an
    /// empty string.
    /// </summary>
    public string GetFeeTypeString(gs.GAMBLE_FEE_TYPE type)
    {
        switch (type)
        {
            case gs.GAMBLE_FEE_TYPE.FEE_TYPE_STAR: return "star";
            case gs.GAMBLE_FEE_TYPE.FEE_TYPE_GP: return "gp";
            case gs.GAMBLE_FEE_TYPE.FEE_TYPE_HEART: return "heart";
            case gs.GAMBLE_FEE_TYPE.FEE_TYPE_CHIP: return "chip";
            default: return string.Empty;
        }
    }

    public override void Draw(Material mat)
    {
        // The background is drawn before base.Draw so child buttons appear on top of it.
        TextureMgr.Instance.DrawInfo(m_ImgBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);

        base.Draw(mat);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + -253 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2197"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.2f, true, -1, true, false);

        // Slot centers sit in a row at panel-space y 387, starting at x 161 and spaced 105 apart,
        // giving x 161, 266, 371, 476 and 581.
        float fX = 161.0f;
        float fY = 387.0f;
        float fGap = 105.0f;

        int num = 0;
        if (m_EquippedClub != null)
        {
            DrawEquipedItem(fX + fGap * num, fY, NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB, NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_NONE);
            // Turns the slot center into the top-left corner of a rectangle the size of the slot
            // image: for slot 0, x is mRect.x + (161 - width/2) * SCALE.
            m_lstRect[num].x = mRect.x + (fX + fGap * num - m_ImgItemBG.Width / 2) * SCALE;
            m_lstRect[num].y = mRect.y + (fY - m_ImgItemBG.Height / 2) * SCALE;
        }

        // num advances even when a slot is empty, so each item keeps a fixed position and
        // rectangle index and a missing item leaves a gap.
        num++;

        if (m_EquippedGolfBag != null)
        {
            DrawEquipedItem(fX + fGap * num, fY, NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG, NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_NONE);
            m_lstRect[num].x = mRect.x + (fX + fGap * num - m_ImgItemBG.Width / 2) * SCALE;
            m_lstRect[num].y = mRect.y + (fY - m_ImgItemBG.Height / 2) * SCALE;
        }

        num++;

        if (m_EquippedCover != null)
        {
            DrawEquipedItem(fX + fGap * num, fY, NetMessage.eITEM_TYPE.ITEM_TYPE_COVER, NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_NONE);
            m_lstRect[num].x = mRect.x + (fX + fGap * num - m_ImgItemBG.Width / 2) * SCALE;
            m_lstRect[num].y = mRect.y + (fY - m_ImgItemBG.Height / 2) * SCALE;
        }

        num++;

        if (m_EquippedUsePin != null)
        {
            DrawEquipedItem(fX + fGap * num, fY, NetMessage.eITEM_TYPE.ITEM_TYPE_USE, NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_PIN);
            m_lstRect[num].x = mRect.x + (fX + fGap * num - m_ImgItemBG.Width / 2) * SCALE;
            m_lstRect[num].y = mRect.y + (fY - m_ImgItemBG.Height / 2) * SCALE;
        }

        num++;

        if (m_EquippedUseball != null)
        {
            DrawEquipedItem(fX + fGap * num, fY, NetMessage.eITEM_TYPE.ITEM_TYPE_USE, NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_EXCHANGE_BALL);
            m_lstRect[num].x = mRect.x + (fX + fGap * num - m_ImgItemBG.Width / 2) * SCALE;
            m_lstRect[num].y = mRect.y + (fY - m_ImgItemBG.Height / 2) * SCALE;
        }

        // Stat captions go at panel-space y 447 and their values 20 units below, in three columns
        // at x 203, 372 and 541.
        fY = 447;

        // Distance is formatted by the unit manager, while impact and control are shown as plain
        // percentages.
        string distance = Singleton<CUnitManager>.Instance.GetDistanceString(Singleton<PlayShopMgr>.Instance.StartStat._nDist);
        string impact = string.Format("{0}%",Singleton<PlayShopMgr>.Instance.StartStat._nImpact);
        string control = string.Format("{0}%",Singleton<PlayShopMgr>.Instance.StartStat._nControl);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 203 * SCALE, mRect.y + fY * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_20"),
            m_Color_YellowOcher, TextureMgr.AlignOPT.CENTER_MID, 0, 0.72f, true, -1, true, false);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 203 * SCALE, mRect.y + (fY + 20) * SCALE,
            distance, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.08f, true, -1, true, false);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 372 * SCALE, mRect.y + fY * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_21"),
            m_Color_YellowOcher, TextureMgr.AlignOPT.CENTER_MID, 0, 0.72f, true, -1, true, false);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 372 * SCALE, mRect.y + (fY + 20) * SCALE,
            impact, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.08f, true, -1, true, false);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 541 * SCALE, mRect.y + fY * SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_24"),
            m_Color_YellowOcher, TextureMgr.AlignOPT.CENTER_MID, 0, 0.72f, true, -1, true, false);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 541 * SCALE, mRect.y + (fY + 20) * SCALE,
            control, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.08f, true, -1, true, false);
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        // Finds the first rectangle that holds the touch; if none does, the loop ends with index
        // 5, no case matches and only the base handler runs.
        int index = 0;
        foreach (Rect rt in m_lstRect)
        {
            if (rt.Contains(position))
                break;

            index++;
        }

        int count = 0;
        ItemBase data = null;
        NetMessage.ENCHANTINFO enchantInfo = null;
        switch (index)
        {
            case 0:
                if (m_EquippedClub == null)
                    break;
                data = m_EquippedClub.m_ItemBase;
                // The enchant info is read here but not passed on; the info popup receives only
                // the item base and count.
                enchantInfo = ((NetMessage.EQUIPITEM)m_EquippedClub.m_Inven).enchantInfo;
                // Equipment always counts as one, while the pin and exchange ball cases pass their
                // inventory item count.
                count = 1;
                new UI_TrialResultItemInfo(this, data, count);
                break;
            case 1:
                if (m_EquippedGolfBag == null)
                    break;
                data = m_EquippedGolfBag.m_ItemBase;
                enchantInfo = ((NetMessage.EQUIPITEM)m_EquippedGolfBag.m_Inven).enchantInfo;
                count = 1;
                new UI_TrialResultItemInfo(this, data, count);
                break;
            case 2:
                if (m_EquippedCover == null)
                    break;
                data = m_EquippedCover.m_ItemBase;
                enchantInfo = ((NetMessage.EQUIPITEM)m_EquippedCover.m_Inven).enchantInfo;
                count = 1;
                new UI_TrialResultItemInfo(this, data, count);
                break;
            case 3:
                if (m_EquippedUsePin == null)
                    break;
                data = m_EquippedUsePin.m_ItemBase;
                count = m_EquippedUsePin.m_Inven.itemCount;
                new UI_TrialResultItemInfo(this, data, count);
                break;
            case 4:
                if (m_EquippedUseball == null)
                    break;
                data = m_EquippedUseball.m_ItemBase;
                count = m_EquippedUseball.m_Inven.itemCount;
                new UI_TrialResultItemInfo(this, data, count);
                break;
        }

        // The base handler runs whether or not an item popup was opened.
        return base.onTouchUp_1(position);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
    }

    /// <summary>
    /// Draws one equipped item centered at panel-space (x, y); the matching equipped field must be
    /// non-null, which Draw checks before calling. useType is read only when type is ITEM_TYPE_USE.
    /// Returns false without drawing when no branch matched, for example ITEM_TYPE_USE with a use
    /// type other than pin or exchange ball.
    /// </summary>
    public bool DrawEquipedItem(float x, float y, NetMessage.eITEM_TYPE type, NetMessage.eUSEITEM_TYPE useType)
    {
        // willFail holds the enchant level for equipment and stays 0 for consumables, so
        // consumables never get a "+N" label.
        int willFail = 0;
        int count = 0;
        ItemBase data = null;

        if (type == NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB)
        {
            data = m_EquippedClub.m_ItemBase;
            willFail = ((NetMessage.EQUIPITEM)m_EquippedClub.m_Inven).enchantInfo.enchantLevel;
            count = 1;
        }
        else if (type == NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG)
        {
            data = m_EquippedGolfBag.m_ItemBase;
            willFail = ((NetMessage.EQUIPITEM)m_EquippedGolfBag.m_Inven).enchantInfo.enchantLevel;
            count = 1;
        }
        else if (type == NetMessage.eITEM_TYPE.ITEM_TYPE_COVER)
        {
            data = m_EquippedCover.m_ItemBase;
            willFail = ((NetMessage.EQUIPITEM)m_EquippedCover.m_Inven).enchantInfo.enchantLevel;
            count = 1;
        }
        else if (type == NetMessage.eITEM_TYPE.ITEM_TYPE_USE)
        {
            if (useType == NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_PIN)
            {
                data = m_EquippedUsePin.m_ItemBase;
                willFail = 0;
                count = m_EquippedUsePin.m_Inven.itemCount;
            }
            else if (useType == NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_EXCHANGE_BALL)
            {
                data = m_EquippedUseball.m_ItemBase;
                willFail = 0;
                count = m_EquippedUseball.m_Inven.itemCount;
            }
        }

        if (data == null)
            return false;

        // The item's own image is looked up by file name from its item base.
        TexInfo itemBGImg = TaiManager.Instance.GetInfo(data.m_strImageFile);

        TextureMgr.Instance.DrawInfo(m_ImgItemBG, mRect.x + x * SCALE, mRect.y + y * SCALE, TextureMgr.AlignOPT.CENTER_MID);
        // The item icon is drawn at 80% size over the slot background, both centered on the same
        // point.
        TextureMgr.Instance.DrawInfo(itemBGImg, new Vector2(mRect.x + x * SCALE, mRect.y + y * SCALE),
            Vector2.one * 0.8f, Color.white, TextureMgr.AlignOPT.CENTER_MID);

        //--+10
        if (willFail > 0)
        {
            string enchantLevel = string.Format("+{0}", willFail);

            TextureMgr.Instance.DrawFont("font28ItemGrade", mRect.x + (x + 39) * SCALE, mRect.y + (y + -11) * SCALE,
                enchantLevel, gs.gsColor.SkyBlue, TextureMgr.AlignOPT.RIGHT_BOT, -2, 1.0f, true, -1, true, false);
        }

        // A count of 1 draws nothing, so equipment never shows a count and a stack of 5 pins shows
        // "x5" just below and right of center.
        if (count > 1)
        {
            string num = string.Format("x{0}", count);

            TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + (x + 43) * SCALE, mRect.y + (y + 11) * SCALE,
                num, Color.white, TextureMgr.AlignOPT.RIGHT_TOP, 2, 1.0f, true, -1, true, false);
        }

        return true;
    }
}

public class UI_GambleMatchSelectDiffBtn : Gui2ImgBtn
{
    bool m_bIsEasy;

    /// <summary>
    /// Check mark drawn over the button's center while it is the selected one.
    /// </summary>
    TexInfo m_ImgSelect = TaiManager.Instance.GetInfo("ios_gamble_enter_mode_check");

    Color32 m_Color_YellowGreen = new Color32(217, 255, 83, 255);

    public UI_GambleMatchSelectDiffBtn(GuiControl parent, string normal, string click, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, bool isEasy) : base(parent, normal, click, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_UI_FIRST_LAYER, 1.0f)
    {
        m_bIsEasy = isEasy;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        if (Clicked)
            TextureMgr.Instance.DrawInfo(m_ImgSelect, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
    }

    public override void ClickAction()
    {
        // Clears every button listed in the parent's array, then marks this one, so at most one
        // listed button shows the check mark at a time.
        if (Parent is UI_GambleMatchSelect)
        {
            UI_GambleMatchSelect pParent = Parent as UI_GambleMatchSelect;

            foreach (UI_GambleMatchSelectDiffBtn pBtn in pParent.m_lstUI_GambleMatchSelectDiffBtns)
                pBtn.Clicked = false;
        }
        Clicked = true;

        base.ClickAction();
    }
}

public class UI_GambleMatchSelectStartBtn : Gui2ImgBtn
{
    GambleMatchRoundData m_Data;

    public UI_GambleMatchSelectStartBtn(GuiControl parent, string normal, string click, string disable
        , TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GambleMatchRoundData _data) : base(parent, normal, click, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_UI_FIRST_LAYER, 1.0f)
    {
        m_Data = _data;

        // The disable image comes from the "_non" name built by the popup from the fee type.
        mDisableImageName = TaiManager.Instance.GetInfo(disable);

        // Enable is set once here from the balance at creation; ClickAction checks again so a
        // balance that dropped since then still blocks entry.
        Enable = CheckEnter();
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 25 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2200"), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.2f, true, -1, true, false);

        // The fee amount turns red when the button is disabled, that is when the balance was too
        // low at creation.
        TextureMgr.Instance.DrawFont("font20", mRect.x + 176 * SCALE, mRect.y + 57 * SCALE, m_Data.Fee.ToString(), Enable ? Color.white : gs.gsColor.SmoothRed2, TextureMgr.AlignOPT.CENTER_MID, 0, 0.92f, true, -1, true, false);
    }

    /// <summary>
    /// Returns false only when the balance for the round's fee type is below the fee; fee types
    /// other than the four checked always pass.
    /// </summary>
    public bool CheckEnter()
    {
        //금액체크
        if (m_Data.FeeType == gs.GAMBLE_FEE_TYPE.FEE_TYPE_STAR && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar < m_Data.Fee)
            return false;

        if (m_Data.FeeType == gs.GAMBLE_FEE_TYPE.FEE_TYPE_GP && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney < m_Data.Fee)
            return false;

        // Heart fees are checked against drink and chip fees against coin, each with no paid
        // amount added.
        if (m_Data.FeeType == gs.GAMBLE_FEE_TYPE.FEE_TYPE_HEART && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink < m_Data.Fee)
            return false;

        if (m_Data.FeeType == gs.GAMBLE_FEE_TYPE.FEE_TYPE_CHIP && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin < m_Data.Fee)
            return false;

        return true;
    }

    public override void ClickAction()
    {
        if (!CheckEnter())
            return;

        // The selected game index is set from the skins course tournament before the base click
        // runs.
        LobbyActionMgr.Instance.SelectGameIndex = Singleton<GambleMatchManager>.Instance.SkinsCourse.m_tournament.ID;

        base.ClickAction();

        // mParentControl is the select popup, so this tests the popup's own parent and destroys
        // that background container.
        if(mParentControl.Parent is UI_GambleMatchSelect_BG)
        {
            UI_GambleMatchSelect_BG pParent = mParentControl.Parent as UI_GambleMatchSelect_BG;
            pParent.Destroy(false);
        }
    }
}

public class UI_GambleMatchSelectClose : Gui2ImgBtn
{
    public UI_GambleMatchSelectClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_UI_FIRST_LAYER, 1.0f)
    { }

    /// <summary>
    /// Unlike the start button, this does not call the base ClickAction; it only destroys the
    /// background container, and does nothing when the popup has a different parent.
    /// </summary>
    public override void ClickAction()
    {
        if (mParentControl.Parent is UI_GambleMatchSelect_BG)
        {
            UI_GambleMatchSelect_BG pParent = mParentControl.Parent as UI_GambleMatchSelect_BG;
            pParent.Destroy(false);
        }
    }
}
