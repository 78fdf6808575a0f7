/*
 * Entry-fee button for a tour round. At construction it picks the fee icon: the VIP membership
 * item, an owned entry item, or the fee currency. Draw shows the fee amount, in red when the
 * player cannot cover it, and a click runs JoinGame. JoinGame checks the fee again and sends the
 * player to the in-app store or a message box on a shortfall. Otherwise it requests game records
 * and starts the tournament through the play shop, a single-game start request or an item
 * experience check.
 */
using UnityEngine;
using System;
using gs;
using static ConstEHeader;

public class UI_TourInfoBnt : Gui2ImgTextBtn
{
    /// <summary>
    /// Replaced by the constructor argument unless it is null; in that case the constructor returns
    /// early, with no icon and viptourfee left null.
    /// </summary>
    private TourFee m_data = new TourFee();
    private TexInfo m_imgCurr = null;
    private Color m_clNeedmore;

    /// <summary>
    /// Non-null only when the player was a VIP member at construction; Draw uses the VIP layout
    /// only then.
    /// </summary>
    VIPTourFeeData viptourfee = null;

    public UI_TourInfoBnt( GuiControl parent, float marginx, float marginy, TourFee data )
        : base( parent, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", String.Empty, TextureMgr.FONT_20, Color.black, Color.white, TextureMgr.AlignOPT.CENTER_BOT, marginx, marginy, EHTYPE.ORIGINAL_INFO_BUTTON, 0.9f, false, 0f, 2f)
    {
        if (data == null)
            return;

        m_data = data;

        if (Singleton<VIPManager>.Instance.IsVipMember() == true)
        {
            TourRound curRound = Singleton<TourManager>.Instance.GetRound(m_data.m_iRoundIndex);

            viptourfee = Singleton<VIPManager>.Instance.GetVipTourFeeData();

            // The VIP icon is the membership goods' item texture; if no goods are found, m_imgCurr
            // stays null.
            GoodsBase item = Singleton<VIPManager>.Instance.GetMembershipGoods(MEMBERSHIPTYPE.VIP_MEMBERSHIP);
            if (item != null)
            {
                m_imgCurr = TaiManager.Instance.GetItemTexInfo(item.m_iItemID);
            }
        }
        else
        {
            // Owning at least one entry item shows that item's icon instead of the currency, even
            // when fewer than m_iAmount are owned.
            if (Singleton<InvenManager>.Instance.GetUseItemCount(m_data.m_sUseItem.m_iItemID) >= 1)
            {
                m_imgCurr = TaiManager.Instance.GetItemTexInfo(m_data.m_sUseItem.m_iItemID);
            }
            else
            {
                // Fee types outside these four leave m_imgCurr null.
                switch (m_data.m_sUseCurr.m_eFeeType)
                {
                    case TOUR_FEE_TYPE.FEE_TYPE_GP:
                        m_imgCurr = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
                        break;

                    case TOUR_FEE_TYPE.FEE_TYPE_HEART:
                        m_imgCurr = TaiManager.Instance.GetInfo("ios_img_main_drink");
                        break;

                    case TOUR_FEE_TYPE.FEE_TYPE_STAR:
                        m_imgCurr = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
                        break;

                    case TOUR_FEE_TYPE.FEE_TYPE_CHIP:
                        m_imgCurr = TaiManager.Instance.GetInfo("ios_img_main_chancemark");
                        break;
                }
            }
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        float fscale = TextureMgr.Instance.SCALE;
        string amount = string.Empty;
        // The text colour resets to black each frame and turns red only on a shortfall.
        m_clNeedmore = Color.black;

        if (viptourfee != null && Singleton<VIPManager>.Instance.IsVipMember() == true)
        {
            // The free test and the number shown both read the currency VIP amount, and IsFree
            // forces the number to 0.
            if (m_data.m_sUseCurr.m_iVipAmount == 0)
                amount = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_663");// "무료";
            else
                amount = (m_data.m_sUseCurr.m_iVipAmount * (viptourfee.IsFree == true ? 0 : 1)).ToString();

            // The amount text is centred 128 scaled units right of the button's left edge. The
            // icon is right-aligned to the text's left edge, so it sits just before the number.
            Rect fontrect = TextureMgr.Instance.DrawFont("font30", (mRect.x + (128.0f * fscale)), mRect.center.y, amount, m_clNeedmore, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawInfo(m_imgCurr, fontrect.x, mRect.center.y, new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.RIGHT_MID);
        }
        else
        {
            // 아이템으로 참가
            if (Singleton<InvenManager>.Instance.GetUseItemCount(m_data.m_sUseItem.m_iItemID) >= 1)
            {
                if (m_data.m_sUseItem.m_iAmount == 0)
                    amount = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_663");// "무료";
                else
                    amount = m_data.m_sUseItem.m_iAmount.ToString();

                // Red when the owned entry items are fewer than the required amount, for example
                // owning 1 of a required 2.
                if (Singleton<InvenManager>.Instance.GetUseItemCount(m_data.m_sUseItem.m_iItemID) < m_data.m_sUseItem.m_iAmount)
                    m_clNeedmore = Color.red;

                Rect fontrect = TextureMgr.Instance.DrawFont("font30", (mRect.x + (128.0f * fscale)), mRect.center.y, amount, m_clNeedmore, TextureMgr.AlignOPT.CENTER_MID);
                // Item icons are drawn at half size.
                TextureMgr.Instance.DrawInfo(m_imgCurr, fontrect.x, mRect.center.y, new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.RIGHT_MID);
            }
            else
            {
                // 일반 화폐로 참가
                if (m_data.m_sUseCurr.m_iAmount == 0)
                    amount = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_663");// "무료";
                else
                    amount = m_data.m_sUseCurr.m_iAmount.ToString();

                // GP and star count free and paid balances together, while heart and chip each
                // check a single balance. Fee types outside the switch stay black.
                switch (m_data.m_sUseCurr.m_eFeeType)
                {
                    case TOUR_FEE_TYPE.FEE_TYPE_GP:
                        if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney < m_data.m_sUseCurr.m_iAmount)
                            m_clNeedmore = Color.red; // 필요한 gp 가 충분하지 않다. 
                        break;

                    case TOUR_FEE_TYPE.FEE_TYPE_HEART:
                        if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink < m_data.m_sUseCurr.m_iAmount)
                            m_clNeedmore = Color.red; // 필요한 heart 가 충분하지 않다.
                        break;

                    case TOUR_FEE_TYPE.FEE_TYPE_STAR:
                        if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar < m_data.m_sUseCurr.m_iAmount)
                            m_clNeedmore = Color.red; // 필요한 cash 가 충분하지 않다.
                        break;
                    case TOUR_FEE_TYPE.FEE_TYPE_CHIP:
                        if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin < m_data.m_sUseCurr.m_iAmount)
                            m_clNeedmore = Color.red;
                        break;
                }

                Rect fontrect = TextureMgr.Instance.DrawFont("font30", (mRect.x + (128.0f * fscale)), mRect.center.y, amount, m_clNeedmore, TextureMgr.AlignOPT.CENTER_MID);
                TextureMgr.Instance.DrawInfo(m_imgCurr, fontrect.x, mRect.center.y, new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.RIGHT_MID);
            }
        }


        return ;
    }

    /// <summary>
    /// Runs only JoinGame; base.ClickAction is not called.
    /// </summary>
    public override void ClickAction()
    {
        JoinGame();
    }

    public void JoinGame()
    {
        // The round comes from TourManager.SelectRound, not from the fee's m_iRoundIndex.
        TourRound curRound = Singleton<TourManager>.Instance.SelectRound;
        int iAmount = 0;

        // VIP status is read again here, so the amount follows the player's current membership.
        if (Singleton<VIPManager>.Instance.IsVipMember() == true)
        {
            iAmount = m_data.m_sUseCurr.m_iVipAmount;
        }
        else
        {
            iAmount = m_data.m_sUseCurr.m_iAmount;
        }

        // Owning an entry item skips every currency check and goes straight to joining.
        if (Singleton<InvenManager>.Instance.GetUseItemCount(m_data.m_sUseItem.m_iItemID) >= 1)
        {
        }
        else
        {
            switch (m_data.m_sUseCurr.m_eFeeType)
            {
                case TOUR_FEE_TYPE.FEE_TYPE_GP:
                    // On a shortfall the store opens for the missing amount and the join stops.
                    // For example, a 500 GP fee with 300 free and 50 paid GP opens the GP category
                    // asking for 150.
                    if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney < iAmount)
                    {
                        Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP, iAmount - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney), true);
                        return;
                    }
                    break;

                case TOUR_FEE_TYPE.FEE_TYPE_HEART:
                    if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink < iAmount)
                    {
                        Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_DRINK, iAmount - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink, true);
                        return;
                    }
                    break;

                case TOUR_FEE_TYPE.FEE_TYPE_STAR:
                    if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar < iAmount)
                    {
                        Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP, iAmount - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar), true);
                        return;
                    }
                    break;
                case TOUR_FEE_TYPE.FEE_TYPE_CHIP:
                    // Chips open no store here; an OK/Cancel message box shows the missing amount
                    // instead, and the join stops.
                    if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin < iAmount)
                    {
                        string strLocalText = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_115"), (iAmount - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin));//"칩이 {0} 만큼 더 필요합니다.\n\n충전하시겠습니까?";
                        new UI_MessageBoxOKCancel(strLocalText, EHTYPE.ORIGINAL_INFO_BUTTON, EHTYPE.ORIGINAL_INFO_BUTTON, false, eMsgBoxAlign.CENTER);
                        return;
                    }
                    break;
            }
        }
        if (curRound.m_kTournament == null)
            // 서버 데이터 에러!
            CUtil.Instance.CreateDebugMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("JoinGame CurRound Tournament null"), EHTYPE.ORIGINAL_INFO_BUTTON);
        else
        {
            // 내 경기이력 다시 요청해 두기.
            Singleton<CNetwork>.Instance.GAME_REQ_GAME_RECORD();
            Singleton<CNetwork>.Instance.GAME_REQ_GAME_RECORD_COURSE();// 코스별 경기이력 요청.

            LobbyActionMgr.Instance.mLastPlayGameMode = (int)GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_TOUR;

            Tournament kTournament = curRound.m_kTournament;

            // The record requests and the game mode are set before the join condition is checked,
            // so they happen even when the check fails.
            bool checkJoinCondition = kTournament.CheckJoinCondition();

            if (checkJoinCondition == true)
            {
                // The SINGLE type only logs an error; only BOTH and TOURMODE go on to join.
                if (kTournament.m_eGameType == gs.Tournament.GAME_TYPE.SINGLE)
                {
                    Singleton<LogManager>.Instance.LogError("kTournament.ID - {" + kTournament.ID + "} : 'Tour' is only for Single GameMode.");
                }
                else if (kTournament.m_eGameType == gs.Tournament.GAME_TYPE.BOTH || kTournament.m_eGameType == gs.Tournament.GAME_TYPE.TOURMODE)
                {
                    LobbyActionMgr.Instance.SelectTournament = kTournament;
                    LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.SINGLE;
                    LobbyActionMgr.Instance.mLastPlayGameMode = (int)GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_TOUR;
                    LobbyActionMgr.Instance.SaveSelectData();
                    //로비이동 유저정보 저장

                    if (Singleton<ItemExperienceManager>.Instance.GetItemExperienceById(kTournament.ID) == null)
                    {
                        // With no item experience for this tournament, play starts at round 0. The
                        // play shop opens when SetSinglePlayShopItem returns true; otherwise a
                        // single game start is requested with that round index.
                        LobbyActionMgr.Instance.SelectRoundIndex = 0;
                        if ( Singleton<PlayShopMgr>.Instance.SetSinglePlayShopItem(kTournament.ID, false))
                        {
                            new UI_PlayShop2();
                        }
                        else
                        {
                            // 싱글경기 입장.
                            Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_START( (short)kTournament.ID , LobbyActionMgr.Instance.SelectRoundIndex);
                        }
                    }
                    else
                    {
                        // An item experience exists, so the server check is requested instead of
                        // starting directly.
                        Singleton<CNetwork>.Instance.GAME_REQ_ITEM_EXPERIENCE_CHECK(kTournament.ID, ItemExperienceProgress.EXPERIENCE_SELECT_BTN);
                    }
                }
            }
            else
            {
                // A failed join condition shows only a fixed English message.
                CUtil.Instance.CreateMessageBoxOK("Check Join Condition",EHTYPE.ORIGINAL_INFO_BUTTON,null);
            }
        }
    }

}
