/*
 * Builds the right-hand panel of the enchant window, which switches among three modes (enchant,
 * mix and skill level) by destroying one mode's child controls and creating another's through
 * RunEvent. The constructor registers the panel with EnchantActionMgr, clears the selected button,
 * and then CreateChildControl picks the starting mode from EnchantItemManager's window state. Draw
 * paints the divider lines under the bottom buttons and the player's star, GP, drink and coin
 * counts read from RoomManager. The static Instance and bOpen fields expose the live panel and
 * whether its open animation has run.
 */
using UnityEngine;
using NetMessage;

public class UI_EnchantItemRightBoarder : UI_UpBorder1
{
    /// <summary>
    /// Set at the end of the constructor and cleared in onDestroy, so it is null whenever no panel
    /// exists.
    /// </summary>
    static public UI_EnchantItemRightBoarder Instance = null;
    //-----------------------------------------------------------------------------------
	TexInfo mBtnLineTex;

	UI_EnchantItemBtnBase mCash1Btn;
    UI_EnchantItemBtnBase mCash2Btn;

	UI_EnchantItemBlackPanel	mEnchantItemPanel;
	UI_EnchantItemCloseBtn		mCloseBtn;
    //-----------------------------------------------------------------------------------
    UI_EnchantItemSkillPanel mEnchantITemSkill;

    //mix component
    UI_MixItemGPBtn mMixGPBtn;
    UI_MixItemGPBtn mMixCashBtn;

    UI_MixItemBlackPanel mMixItemPanel;
    
    TexInfo mTexPointInfoBG;   
    /// <summary>
    /// Static, so it is shared by every panel. ActionOpenAni sets it true and CloseBoarder sets it
    /// false.
    /// </summary>
    public static bool bOpen = false;

    /// <summary>
    /// The current mode. Each Create*Control method sets it, and Draw reads it to decide whether to
    /// draw the button lines.
    /// </summary>
    private UI_EnchantItemRightBoarder.STATE mState = UI_EnchantItemRightBoarder.STATE.ENCHANT;

    public UI_EnchantItemRightBoarder( GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float fWidth, float fHeight )
		: base( parent, alignOpt, marginx, marginy, fWidth, fHeight )
    {
        mInfo1 = TaiManager.Instance.GetInfo("ios_img_popup_enchant_bg");

        mTexPointInfoBG = TaiManager.Instance.GetInfo("ios_img_inapp_stargpbg");

        // Registers this panel with EnchantActionMgr, which holds a reference back to it.
        Singleton<EnchantActionMgr>.Instance.mEnchantItemRightBoarder = this;
		
		mBtnLineTex = TaiManager.Instance.GetInfo("ios_img_enchant_btnline");

        // Resets the selected button ID and button so no selection from an earlier window carries
        // over.
        Singleton<EnchantActionMgr>.Instance.mSelecBtnID = EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_NOTID;
        Singleton<EnchantActionMgr>.Instance.mSelectBtn = null;

        GuiManager.Instance.SetLayer( this, 0);

        // Runs before Instance is assigned, so code reached during child creation still sees the
        // previous Instance value.
        CreateChildControl();

        Instance = this;
    }

    protected void CreateChildControl()
    {
        // ENCHANT builds its controls directly, while MIX and SKILLLEVEL go through RunEvent.
        // RunEvent first calls the other modes' Destroy methods, which do nothing here because
        // those fields are still null. A NONE state matches no case, so only the close button and
        // the toggle button get created.
        switch (Singleton<EnchantItemManager>.Instance.m_EnchantWindowState)
        {
            case STATE.ENCHANT:
                CreateEnchantControl();

                break;
            case STATE.MIX:
                mState = STATE.MIX;

                RunEvent(this, "Mix");

                // Clears the button selection again after the mix controls are built.
                Singleton<EnchantActionMgr>.Instance.mSelecBtnID = EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_NOTID;
                Singleton<EnchantActionMgr>.Instance.mSelectBtn = null;

                  //튜토리얼 - 합성창 등록 완료드를 보게 될 경우 튜토리얼 다시 보여지지 않도록
                  Singleton<TutorialManager>.Instance.MakeTutorial_Start(TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_COMPOSE_MAIN);

                break;
            case STATE.SKILLLEVEL:
                mState = STATE.SKILLLEVEL;

                RunEvent(this, "SkillLevel");


                break;
        }

        // Every mode's Create method already makes a close button, so this check keeps a second
        // one from being added.
        if (mCloseBtn == null)
            mCloseBtn = new UI_EnchantItemCloseBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, 5, -9);

        // Created in every mode and not stored in a field, so none of the Destroy methods remove
        // it.
        new UI_EnchangOrMixBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 15, 10);
	}

    private void CreateEnchantControl()
    {
        mState = STATE.ENCHANT;

        // The mix panel is placed at the same position and size, so the two modes swap in place.
        mEnchantItemPanel = new UI_EnchantItemBlackPanel(this, TextureMgr.AlignOPT.CENTER_TOP, 84, 17, 690, 342);

        // Two cash buttons at x 217 and 546 from the bottom-left, with the CLUB_CASH1 and
        // CLUB_CASH2 IDs that GetEnchantEffectItemInvenIndex matches against.
        mCash1Btn = new UI_EnchantItemBtnBase(this, TextureMgr.AlignOPT.LEFT_BOT, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_6"), 217, 10, EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_CASH1, "2");
        mCash2Btn = new UI_EnchantItemBtnBase(this, TextureMgr.AlignOPT.LEFT_BOT, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_7"), 546, 10, EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_CASH2, "3");

        // Chooses the CheckTry overload by item type: club, golf bag and cover items pass their
        // enchantInfo, and any other item uses the parameterless one. With no item, the buttons
        // keep their default state. Passing false for bEnchant_ing also runs each button's
        // CheckItemEnable and re-enables the shop close button.
        if (Singleton<EnchantActionMgr>.Instance.Item != null)
        {
            InvenClubItem clubItem = Singleton<EnchantActionMgr>.Instance.Item as InvenClubItem;
            if (clubItem != null)
            {
                SetChildBtnEnable(Singleton<EnchantItemManager>.Instance.CheckTry(clubItem.m_Inven.enchantInfo), true, false);
            }
            else
            {
                InvenGolfBagItem golfbagItem = Singleton<EnchantActionMgr>.Instance.Item as InvenGolfBagItem;
                if (golfbagItem != null)
                {
                    SetChildBtnEnable(Singleton<EnchantItemManager>.Instance.CheckTry(golfbagItem.m_Inven.enchantInfo), true, false);
                }
                else
                {
                    InvenCoverItem coverItem = Singleton<EnchantActionMgr>.Instance.Item as InvenCoverItem;
                    if (coverItem != null)
                    {
                        SetChildBtnEnable(Singleton<EnchantItemManager>.Instance.CheckTry(coverItem.m_Inven.enchantInfo), true, false);
                    }
                    else
                    {
                        SetChildBtnEnable(Singleton<EnchantItemManager>.Instance.CheckTry(), true, false);
                    }
                }
            }
        }

        // Made again on every entry to enchant mode. DestroyEnchantControl destroys the previous
        // one.
        mCloseBtn = new UI_EnchantItemCloseBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, 5, -9);
    }

    private void DestroyEnchantControl()
    {
        if(mEnchantItemPanel != null) mEnchantItemPanel.Destroy(false);
        if (mCash1Btn != null) mCash1Btn.Destroy(false);
        if (mCash2Btn != null) mCash2Btn.Destroy(false);
        if (null != mCloseBtn) mCloseBtn.Destroy(false);

        
    }

    private void CreateSkillLevelControl()
    {
        mState = STATE.SKILLLEVEL;
        mEnchantITemSkill = new UI_EnchantItemSkillPanel(this, TextureMgr.AlignOPT.LEFT_TOP, 202, -45);

        mCloseBtn = new UI_EnchantItemCloseBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, 5, -9);
    }

    private void DestroySkillLevelControl()
    {
        // Only the skill panel is removed here; the close button stays until another mode's
        // Destroy method runs.
        if(mEnchantITemSkill != null) mEnchantITemSkill.Destroy(false);
    }

    private void CreateMixControl()
    {
        mState = STATE.MIX;

        mMixItemPanel = new UI_MixItemBlackPanel(this, TextureMgr.AlignOPT.CENTER_TOP, 84, 17, 690, 342);

        int[] pirce = Singleton<EnchantItemManager>.Instance.m_EnchantPrice;
        int[] prePrice = Singleton<EnchantItemManager>.Instance.m_PreEnchantPrice;

        // -1 means no mix button is clicked yet.
        Singleton<MixItemMgr>.Instance.mClickedBtnID = -1;

        // The GP and cash mix buttons sit at the same x positions as the enchant cash buttons.
        // They raise "GPMix" and "CashMix", which RunEvent handles.
        mMixGPBtn = new UI_MixItemGPBtn(this, TextureMgr.AlignOPT.LEFT_BOT, 217, 10, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1175"), 1000, 2000, 1, 1, "GPMix");
        mMixCashBtn = new UI_MixItemGPBtn(this, TextureMgr.AlignOPT.LEFT_BOT, 546, 10, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1176"), 20, 20, 2, 2, "CashMix");
        
        mCloseBtn = new UI_EnchantItemCloseBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, 5, -9);
    }

    private void DestroyMixControl()
    {
        if (mMixItemPanel != null) mMixItemPanel.Destroy(false);
        if (mMixGPBtn != null) mMixGPBtn.Destroy(false);
        if (mMixCashBtn != null) mMixCashBtn.Destroy(false);

        if (null != mCloseBtn) mCloseBtn.Destroy(false);
        
        

    }

	public override void Draw( Material mat )
	{
		base.Draw(mat);

        // Skipped in skill-level mode, which creates no bottom buttons.
        if (mState != STATE.SKILLLEVEL)
        {
            DrawBtnLine();
        }

        // "{0,7:0}" rounds to a whole number and right-aligns it in 7 characters, so 1234 becomes
        // "   1234". This fits the RIGHT_TOP anchor at x 175.
        string strStar = string.Format("{0,7:0}", Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star);
        string strGP = string.Format("{0,7:0}", Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney);
        string strCoin = string.Format("{0,7:0}", Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin);
        string strCandy = string.Format("{0,7:0}", Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink);
			
		
        // Rows step 33 units from 384 and are scaled by GuiControl.SCALE: stars at 384, GP at 417,
        // drink at 450 and coins at 483. Each text line sits 6 units lower than its row. The
        // background texture is drawn once, at the star row.
        float YPos = 384f;
        int  ypitch = 33;

        //별 개수
        TextureMgr.Instance.DrawInfo(mTexPointInfoBG, new Vector2(mRect.x + 38 * GuiControl.SCALE, mRect.y + YPos * GuiControl.SCALE), TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 175 * GuiControl.SCALE, mRect.y + (YPos + 6.0f) * GuiControl.SCALE, strStar,
            gs.gsColor.Orange, TextureMgr.AlignOPT.RIGHT_TOP, 0, .85f, true,
            -1, true, false, eLANGUAGE_CODE.CODE_ENGLISH);
			
		YPos += ypitch;
        //GP 개수
        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 175 * GuiControl.SCALE, mRect.y + (YPos + 6.0f) * GuiControl.SCALE, strGP,
            Color.white, TextureMgr.AlignOPT.RIGHT_TOP, 0, .85f, true,
            -1, true, false, eLANGUAGE_CODE.CODE_ENGLISH);
			
		YPos += ypitch;

        //캔디 개수
        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 175 * GuiControl.SCALE, mRect.y + (YPos + 6.0f) * GuiControl.SCALE, strCandy,
            Color.white, TextureMgr.AlignOPT.RIGHT_TOP, 0, .85f, true,
            -1, true, false, eLANGUAGE_CODE.CODE_ENGLISH);
			
		YPos += ypitch;
        //코인 개수
        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 175 * GuiControl.SCALE, mRect.y + (YPos + 6.0f) * GuiControl.SCALE, strCoin,
            Color.white, TextureMgr.AlignOPT.RIGHT_TOP, 0, .85f, true,
            -1, true, false, eLANGUAGE_CODE.CODE_ENGLISH);
			


	}
	/// <summary>
	/// Draws three copies of the divider texture 155 scaled units above the panel bottom, at x 211,
	/// 541 and 871 (211 plus 330 per step). It scales with TextureMgr.Instance.SCALE instead of
	/// GuiControl.SCALE.
	/// </summary>
	protected void DrawBtnLine()
	{
		// ios_img_enchant_btnline
		float scale = TextureMgr.Instance.SCALE;
		float Xpos = mRect.x + 211f * scale;
		float YPos = mRect.y + mRect.height - 155 * scale;
		float XGap = 330 * scale;
		
		TextureMgr.Instance.DrawInfo(mBtnLineTex, new Vector2(Xpos, YPos), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.LEFT_TOP);			
		Xpos += XGap;
		TextureMgr.Instance.DrawInfo(mBtnLineTex, new Vector2(Xpos, YPos), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.LEFT_TOP);			
		Xpos += XGap;
		TextureMgr.Instance.DrawInfo(mBtnLineTex, new Vector2(Xpos, YPos), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.LEFT_TOP);			
		Xpos += XGap;
	}
	
	
	
	/// <summary>
	/// Works like a radio group: clears Clicked on every UI_EnchantItemBtnBase child, then marks
	/// only childControl.
	/// </summary>
	public void ChildClick( UI_EnchantItemBtnBase childControl )
	{
		foreach( GuiControl child in mChildren )
		{
			UI_EnchantItemBtnBase btn = child as UI_EnchantItemBtnBase;
			
			if( btn != null )
			{
				btn.Clicked = false;
			}
		}
		childControl.Clicked = true;
	}

    /// <summary>
    /// When bEnchant_ing is true, CheckItemEnable is skipped so the SetEnable value stands, the
    /// shop close button is disabled and the add button is flagged. When false, CheckItemEnable may
    /// override each button's state, and the close button is re-enabled.
    /// </summary>
    public void SetChildBtnEnable( bool bEnable, bool bDisableTex = true, bool bEnchant_ing = false )
    {
        foreach (GuiControl child in mChildren)
        {
            UI_EnchantItemBtnBase btn = child as UI_EnchantItemBtnBase;

            if (btn != null)
            {
                btn.SetEnable(bEnable);
                btn.DisableTex = bDisableTex;

                if( !bEnchant_ing )
                    btn.CheckItemEnable();
            }
        }

        if (bEnchant_ing)
        {
            if (GolfShopActionMgr.Instance.mEnchantItemCloseBtn != null)
                GolfShopActionMgr.Instance.mEnchantItemCloseBtn.Enable = false;

            if (GolfShopActionMgr.Instance.mEnchantItemAddBtn != null)
                GolfShopActionMgr.Instance.mEnchantItemAddBtn.mEnchant_ing = bEnchant_ing;
        }
        else
        {
            if (GolfShopActionMgr.Instance.mEnchantItemCloseBtn != null)
                GolfShopActionMgr.Instance.mEnchantItemCloseBtn.Enable = true;

            if (GolfShopActionMgr.Instance.mEnchantItemAddBtn != null)
                GolfShopActionMgr.Instance.mEnchantItemAddBtn.mEnchant_ing = bEnchant_ing;
        }
    }

    public override void CloseBoarder()
    {
        // Clears the flag before the base close runs.
        bOpen = false;
        base.CloseBoarder();
    }
	/// <summary>
	/// Refreshes the cash buttons' prices. It logs an error for any button that was never created,
	/// as happens when the panel opened straight into mix or skill mode.
	/// </summary>
	public void ButtonTextRefresh()
	{
        if( mCash1Btn != null )
        {
            mCash1Btn.RefreshPrice();
        }
        else
	        Singleton<LogManager>.Instance.LogError( "mCash1Btn is null" );

        if( mCash2Btn != null )
        {
            mCash2Btn.RefreshPrice();
        }
        else
	        Singleton<LogManager>.Instance.LogError( "mCash2Btn is null" );
	}

    protected override void ActionCloseAni()
    {
        // Ends the close animation by destroying the parent control, not just this panel.
        base.mParentControl.DestroyCtrl(false);
    }
    /// <summary>
    /// Returns the index from the first child button whose ID matches. It returns -1 when none
    /// matches, for example when no enchant cash buttons exist.
    /// </summary>
    public int GetEnchantEffectItemInvenIndex(EnchantStruct.ENCHANT_BTN_ID eBtnID, UI_EnchantItemBtnBase.eENCHANT_EFFECT eEffect)
    {
        
        foreach (GuiControl child in mChildren)
        {
            UI_EnchantItemBtnBase btn = child as UI_EnchantItemBtnBase;
            if (btn != null && btn.mBtnID == eBtnID)
            {
                return btn.GetItemInvenIndex(eEffect);
            }
        }
        return -1;
    }

    public override void ActionOpenAni()
    {
        base.ActionOpenAni();

        UI_EnchantItemRightBoarder.bOpen = true;
    }

    public bool IsProgressState()
    {
        // Returns false if enchant mode was never built.
        if (mEnchantItemPanel != null)
        {
            return mEnchantItemPanel.IsProgressState();
        }

        return false;
    }

    /// <summary>
    /// Each mode switch destroys the other two modes' controls before building the new one. Any
    /// args not handled here go to the base class.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "Enchant")
        {
            DestroyMixControl();
            DestroySkillLevelControl();

            CreateEnchantControl();
        }
        else if (args == "Mix")
        {
            DestroyEnchantControl();
            DestroySkillLevelControl();

            CreateMixControl();
        }
        else if (args == "SkillLevel")
        {
            DestroyEnchantControl();
            DestroyMixControl();

            CreateSkillLevelControl();
        }
        else if (args == "GPMix")
        {
            // SelectedMaterialInvenIndex of -1 means no material is chosen. Otherwise
            // PossibleLower decides between the confirm popup, paid in gold, and the warning
            // popup, whose false flag marks the GP path.
            if (Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex == -1) //선택된 재료가 없습니다.
            {
                new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1173"), ConstEHeader.EHTYPE.CS_TO_C_COMPOSITION_ITEM_START, false, false, 100);
            }
            else if (Singleton<MixItemMgr>.Instance.PossibleLower())//등급이 가능
            {
                new UI_MixConfirmPopup(GuiManager.Instance.Canvas, NetMessage.eMONEY_TYPE.GOLD);
            }
            else//재료가 합성을 할수 없어요.
            {
                new UI_MixWarningPopup(GuiManager.Instance.Canvas, false);
            }
        }
        else if (args == "CashMix")
        {
            // Same checks as GPMix, except the confirm popup is paid in cash and the warning popup
            // gets true.
            if (Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex == -1) //선택된 재료가 없습니다.
            {
                new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1173"), ConstEHeader.EHTYPE.CS_TO_C_COMPOSITION_ITEM_START, false, false, 100);
            }
            else if (Singleton<MixItemMgr>.Instance.PossibleLower())//등급이 가능
            {
                new UI_MixConfirmPopup(GuiManager.Instance.Canvas, NetMessage.eMONEY_TYPE.CASH);
            }
            else//재료가 합성을 할수 없어요.
            {
                new UI_MixWarningPopup(GuiManager.Instance.Canvas, true);
            }
        }
        else
        {
            base.RunEvent(sender, args);
        }
    }
    public override void onDestroy()
    {
        base.onDestroy();

        // Clears the static reference after the base teardown so Instance never points at a
        // destroyed panel.
        UI_EnchantItemRightBoarder.Instance = null;

    }


    /// <summary>
    /// Values read from EnchantItemManager.m_EnchantWindowState to pick the starting mode.
    /// CreateChildControl has no case for NONE.
    /// </summary>
    public enum STATE
    {
        ENCHANT,
        MIX,
        SKILLLEVEL,
        NONE
    }
}
