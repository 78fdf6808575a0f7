/*
 * Shows the local player's stat-allocation board and lets points be staged, previewed, recommended
 * and sent. The constructor loads textures, totals equipment enchant points, lays out three touch
 * regions and creates four ability buttons along with apply, reset or next, recommend and add
 * buttons. Staged points live in each ability button's AddAbility. Update reads them every frame
 * to enable buttons, and Draw reads them to preview the distance bar, accuracy bar and recovery
 * circle against the current totals. SendPacket adds the staged values to the stored abilities and
 * sends them through CNetwork, and ApplyAbility reloads the player's totals into the buttons.
 * Level-up mode shifts the layout, swaps the reset button for a next button and can start a
 * tutorial.
 */
using UnityEngine;
using System;
using gs;
using NetMessage;
using static ConstEHeader;

/// <summary>
/// Takes mRect, mChildren, mInfo1, mAniEnd and the open, close and destroy lifecycle from
/// UI_RightBorder4; this class adds the stat widgets and their drawing.
/// </summary>
public class UI_MyInfo_StatBoard : UI_RightBorder4
{
    /// <summary>
    /// The flags are stored before anything else because CreateChildControl and Draw branch on
    /// them; aWithOutReward only changes which event the next button raises.
    /// </summary>
    public UI_MyInfo_StatBoard(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount, bool aAfterLevelup = false, bool aWithOutReward = false)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
        m_bAfterLevelup = aAfterLevelup;
        m_bWithOutReward = aWithOutReward;

        // The tip-box image is loaded only in level-up mode; Draw checks both this image and the
        // flag before drawing the side panel.
        if (m_bAfterLevelup)
        {
            m_LeftDescImage = TaiManager.Instance.GetInfo("ios_img_TipBox");
        }

        // Stores this instance in MyInfoActionMgr's StatusRightBoarder property, so code holding
        // that manager can reach this board.
        Singleton<MyInfoActionMgr>.Instance.StatusRightBoarder = this;        
        // mMyUseAbility starts as the player's full unspent abtPoint; ResetMyUseAbility later
        // lowers it by the staged amounts, and DrawStatCount shows it.
        mMyUseAbility = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.abtPoint;
        Singleton<LogManager>.Instance.LogUnityWarning("### MyUseAbility : " + mMyUseAbility);

        mBGTex = TaiManager.Instance.GetInfo("ios_img_myinfo_ability_boxbg");

        // The index of each popup background equals mTouchIndex - 1 in DrawTouchDesc: left, center
        // and right columns.
        mTouchDescBG[0] = TaiManager.Instance.GetInfo("ios_img_myinfo_ability_popup");
        mTouchDescBG[1] = TaiManager.Instance.GetInfo("ios_img_myinfo_ability_popup_center");
        mTouchDescBG[2] = TaiManager.Instance.GetInfo("ios_img_myinfo_ability_popup_right");
        mTexQuestion = TaiManager.Instance.GetInfo("ios_img_record_list_info");

		mArrowImg = TaiManager.Instance.GetInfo("ios_img_myinfo_ability_arrow");
        mPowerBarImg = TaiManager.Instance.GetInfo("ios_img_myinfo_ability_power_greenbar");
        mPowerBarNewImg = TaiManager.Instance.GetInfo("ios_img_myinfo_ability_power_whitebar");
        mAccuracyBGImg = TaiManager.Instance.GetInfo("ios_img_myinfo_ability_accuracy_bg");
        // The perfect-zone marker texture depends on the club option ratio: type is 1 plus the
        // truncated ratio. A ratio of exactly 0 keeps the unsuffixed name. A ratio of 0.5 gives
        // type 1 and suffix "1", and a ratio of 1.0 gives suffix "2".
        float perfectzoneratio = Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionShotgaugeRatio(eABILITY_TYPE.MAX_ABILITY_COUNT);
        int type = 1 + (int)perfectzoneratio;
        Singleton<LogManager>.Instance.Log("perfectzoneratio : " + perfectzoneratio + ", " + type);
        if (perfectzoneratio == 0)
        {
            mPerfectImg = TaiManager.Instance.GetInfo("ios_img_myinfo_ability_centerbar");
        }
        else
        {
            mPerfectImg = TaiManager.Instance.GetInfo("ios_img_myinfo_ability_centerbar" + type);
        }
        mNiceshotImg = TaiManager.Instance.GetInfo("ios_img_myinfo_ability_redbar");
        mGoodshotImg = TaiManager.Instance.GetInfo("ios_img_myinfo_ability_orangebar");
        mNiceshotNewImg = TaiManager.Instance.GetInfo("ios_img_myinfo_ability_whitebar");
        mCenterBarImg = TaiManager.Instance.GetInfo("ios_img_myinfo_ability_whitebar_bg");
        mCircleImg = TaiManager.Instance.GetInfo("ios_img_myinfo_ability_whitecircle");
        mCirclelineImg = TaiManager.Instance.GetInfo("ios_img_myinfo_ability_round_green");

        // CreateChildControl builds the four ability buttons, which Update, Draw, CheckOverAblity,
        // SendPacket and the reset helpers all dereference without null checks.
        CalStatCount();
        SetTouchRect();
        CreateChildControl();
    }

    /// <summary>
    /// OnSubInvoke runs before the base teardown, so UIManager is notified while this control still
    /// exists.
    /// </summary>
    public override void onDestroy()
    {
        UIManager.Instance.OnSubInvoke();

		base.onDestroy();
    }

    /// <summary>
    /// The push animation is placed at a fixed offset of (603, 214) from the board's corner, scaled
    /// by the texture scale.
    /// </summary>
    public override void ActionOpenAni()
    {
        base.ActionOpenAni();
		float scale = TextureMgr.Instance.SCALE;
		UnityEngine.Vector2 aniPos = new UnityEngine.Vector2 (mRect.x + 603*scale, mRect.y + 214*scale);
		mAbilityPushAni = new GuiOneShotAni(this, "TinyAni/ability_push", aniPos,null, true, 0, true);
        // The touch rects hold absolute screen positions derived from mRect, so they are rebuilt
        // here after the base open animation has run.
        SetTouchRect();
    }

    protected override void ActionCloseAni()
    {
        base.ActionCloseAni();
        // Destroy(false) follows the base close animation, so closing always removes the board.
        Destroy(false);
    }

    /// <summary>
    /// Builds three equal 223 by 129 hit areas in one row, starting at (62, 47) with an 8-unit gap.
    /// At scale 1 with mRect.x = 0, the left edges are 62, 293 and 524. The 231 stride equals
    /// fOffsetX in DrawInfo, so each rect covers one stat column.
    /// </summary>
    private void SetTouchRect()
    {
        float scale = TextureMgr.Instance.SCALE;
        float startX = mRect.x + 62 * scale;
        float startY = mRect.y + 47 * scale;
        float width = 223 * scale;
        float height = 129 * scale;
        float gapWidth = width + 8*scale;

        mTouchRect[0] = new UnityEngine.Rect(startX, startY, width, height);
        startX += gapWidth;
        mTouchRect[1] = new UnityEngine.Rect(startX, startY, width, height);
        startX += gapWidth;
        mTouchRect[2] = new UnityEngine.Rect(startX, startY, width, height);
    }

    /// <summary>
    /// Adds every abt entry of the equipped club's enchant info, then every entry of the golf
    /// bag's, into mClubStatCount. A missing club or bag contributes nothing. The field starts at 0
    /// and is only added to, and the shown code calls this once from the constructor.
    /// </summary>
    private void CalStatCount()
    {
        InvenClubItem sClub = Singleton<InvenManager>.Instance.GetEquipClub();
        if (sClub != null)
        {
            for (int i = 0; i < (int)eABILITY_TYPE.MAX_ABILITY_COUNT; ++i)
            {
                mClubStatCount += sClub.m_Inven.enchantInfo.abt[i];
            }
        }

        InvenGolfBagItem sGolfBag = Singleton<InvenManager>.Instance.GetEquipGolfBag();
        if (sGolfBag != null)
        {
            for (int i = 0; i < (int)eABILITY_TYPE.MAX_ABILITY_COUNT; ++i)
            {
                mClubStatCount += sGolfBag.m_Inven.enchantInfo.abt[i];
            }
        }
    }

    /// <summary>
    /// Walks FashionSetManager's internal cursor from GetFirstSet through GetNextSet until null. It
    /// sums the abt points of each set the inventory holds whose character type matches the
    /// player's. It is called on every Draw through DrawStatCount, and the result is 0 when no set
    /// matches.
    /// </summary>
    private int GetCharFashionAbt()
    {
        FashionSet sSet = Singleton<FashionSetManager>.Instance.GetFirstSet();
        int abt = 0;
        while (sSet != null)
        {
            if (Singleton<InvenManager>.Instance.ContainsFashionSet(sSet.m_iID)
                && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType == (byte)sSet.m_eCharType)
            {
                abt += sSet.m_iAbtPoint;
            }

            sSet = Singleton<FashionSetManager>.Instance.GetNextSet();

        }

        return abt;
    }

    /// <summary>
    /// Places the four ability buttons 136 units apart at y 253: x is 192, 328, 464 and 600.
    /// </summary>
    protected void CreateChildControl()
    {
        float startX = 192f;
        float RewardAddOffSetX = 0, RewardAddOffSetY = 0, PlayerAddOffSetX = 0;

        // In level-up mode the offsets move the apply button's first coordinate from 271 to 71 and
        // the next button's from 225 to 45. They also push the recommend button from 50 to 250.
        if (m_bAfterLevelup)
        {
            RewardAddOffSetX = -180f;
            RewardAddOffSetY = -200f;
            PlayerAddOffSetX = 200f;
        }

        // The totals array is indexed by eABILITY_TYPE; each button gets its current total as the
        // starting value.
        short[] sTotalAbility = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();

        int nPower = sTotalAbility[(int)eABILITY_TYPE.ABILITY_TYPE_POWER];
        mPowerBtn = new UI_StatusAbility(this, TextureMgr.AlignOPT.LEFT_TOP, startX, 253f, nPower, Singleton<LocalizedMgr>.Instance.GetLocalText("Status_Power"), Color.red, eABILITY_TYPE.ABILITY_TYPE_POWER, Singleton<LocalizedMgr>.Instance.GetLocalText("Status_Power_Initial"));
        startX += 136;

        int nImpact = sTotalAbility[(int)eABILITY_TYPE.ABILITY_TYPE_IMPACT];
        mImpactBtn = new UI_StatusAbility(this, TextureMgr.AlignOPT.LEFT_TOP, startX, 253f, nImpact, Singleton<LocalizedMgr>.Instance.GetLocalText("Status_Impact"), gsColor.Orange, eABILITY_TYPE.ABILITY_TYPE_IMPACT, Singleton<LocalizedMgr>.Instance.GetLocalText("Status_Impact_Initial"));
        startX += 136;

        int nControl = sTotalAbility[(int)eABILITY_TYPE.ABILITY_TYPE_CONTROLL];
        mControlBtn = new UI_StatusAbility(this, TextureMgr.AlignOPT.LEFT_TOP, startX, 253f, nControl, Singleton<LocalizedMgr>.Instance.GetLocalText("Status_Control"), gsColor.SkyBlue, eABILITY_TYPE.ABILITY_TYPE_CONTROLL, Singleton<LocalizedMgr>.Instance.GetLocalText("Status_Control_Initial"));
        startX += 136;

        int nStamina = sTotalAbility[(int)eABILITY_TYPE.ABILITY_TYPE_STAMINA];
        mStaminaBtn = new UI_StatusAbility(this, TextureMgr.AlignOPT.LEFT_TOP, startX, 253f, nStamina, Singleton<LocalizedMgr>.Instance.GetLocalText("Status_Stamina"), gsColor.Green, eABILITY_TYPE.ABILITY_TYPE_STAMINA, Singleton<LocalizedMgr>.Instance.GetLocalText("Status_Stamina_Initial"));

        // The apply button exists in both modes; Update toggles its Enable every frame.
        mApplyBtn = new UI_StatusApplyBtn(this, TextureMgr.AlignOPT.LEFT_TOP, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_144"), "font30", Color.black, Color.white, (271f+RewardAddOffSetY), 483f, EHTYPE.eHTYPE_COMMON_GET_HERO_ITEM);
		if(m_bAfterLevelup)
		{
            // The next button raises "ExitLevelupWindow" when there is no reward, which RunEvent
            // below handles by destroying the board; "LevelUpNext" goes on to the base class.
            if (m_bWithOutReward)
            {
                mNextBtn = new UI_NextBtn(this, "ios_btn_01_normal", "ios_btn_01_click", TextureMgr.AlignOPT.RIGHT_BOT, (225f + RewardAddOffSetX), 7f, EHTYPE.eHTYPE_COMMON_GET_HERO_ITEM, "ExitLevelupWindow");
            }
            else
            {
                mNextBtn = new UI_NextBtn(this, "ios_btn_01_normal", "ios_btn_01_click", TextureMgr.AlignOPT.RIGHT_BOT, (225f + RewardAddOffSetX), 7f, EHTYPE.eHTYPE_COMMON_GET_HERO_ITEM, "LevelUpNext");
            }
		}
		else
		{
            // The reset button is created only outside level-up mode, which is why Update checks
            // mStatusResetBtn for null.
            mStatusResetBtn = new UI_StatusResetBtn(this, TextureMgr.AlignOPT.LEFT_TOP, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_160"), "font30", Color.black, Color.white, 68f, 483f, EHTYPE.eHTYPE_COMMON_GET_HERO_ITEM, FunctionItemBtnInfo.eFunctionItemBtn.eFunctionItemBtn_StatReset);
		}
			
		// The recommend offset is added only when RewardAddOffSetX is nonzero, which is true only
		// in level-up mode.
		mRecommendBtn = new UI_StatusRecommendBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_309"), "font30", Color.black, Color.white, (50f + ((RewardAddOffSetX == 0) ? 0f : PlayerAddOffSetX)), 483f, EHTYPE.eHTYPE_COMMON_GET_HERO_ITEM);
		// The add button is not kept in a field; it lives only as a child of this control.
		if(m_bAfterLevelup == false)
		    new UI_StatusAddBtn2(this, TextureMgr.AlignOPT.LEFT_TOP, 676f, 181f, EHTYPE.eHTYPE_COMMON_GET_HERO_ITEM, FunctionItemBtnInfo.eFunctionItemBtn.eFunctionItemBtn_StatAdd);
    }

    /// <summary>
    /// Only the "ExitLevelupWindow" string is handled here; every other event argument is passed to
    /// the base RunEvent.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "ExitLevelupWindow")
        {
            base.Destroy(false);
        }
        else
            base.RunEvent(sender, args);
    }

    /// <summary>
    /// Compares staged totals, meaning current total plus AddAbility. It returns 2 when power
    /// exceeds impact; otherwise 1 when power exceeds control; otherwise 0. Example: power 50 and
    /// impact 40 gives 2. Power 50, impact 60 and control 45 gives 1.
    /// </summary>
    public int CheckOverAblity()
	{
        short[] sTotalAbility = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();

		int nPower = mPowerBtn.AddAbility + sTotalAbility[(int)eABILITY_TYPE.ABILITY_TYPE_POWER];
		int nImpact = mImpactBtn.AddAbility + sTotalAbility[(int)eABILITY_TYPE.ABILITY_TYPE_IMPACT];
		int nControl = mControlBtn.AddAbility + sTotalAbility[(int)eABILITY_TYPE.ABILITY_TYPE_CONTROLL];
		int nStamina = mStaminaBtn.AddAbility + sTotalAbility[(int)eABILITY_TYPE.ABILITY_TYPE_STAMINA];

		if(nPower > nImpact)
			return 2;
		if(nPower > nControl)
			return 1;

		return 0;
	}

	/// <summary>
	/// Reloads the unspent points and pushes each current total into its button, so it reflects
	/// whatever player data holds at the moment of the call.
	/// </summary>
	public void ApplyAbility()
    {
        mMyUseAbility = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.abtPoint;

        short[] sTotalAbility = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();

        mPowerBtn.ApplyAbility(sTotalAbility[(int)eABILITY_TYPE.ABILITY_TYPE_POWER]);
        mControlBtn.ApplyAbility(sTotalAbility[(int)eABILITY_TYPE.ABILITY_TYPE_CONTROLL]);
        mImpactBtn.ApplyAbility(sTotalAbility[(int)eABILITY_TYPE.ABILITY_TYPE_IMPACT]);
        mStaminaBtn.ApplyAbility(sTotalAbility[(int)eABILITY_TYPE.ABILITY_TYPE_STAMINA]);
    }

	/// <summary>
	/// Starts from m_MyInfo.ability, the allocated points without the extra sources GetTotalAbility
	/// includes, and adds each staged amount. The array copy leaves m_MyInfo.ability itself
	/// unchanged by this method. The staged values are narrowed to short before being added.
	/// </summary>
	public void SendPacket()
    {
        short[] request = new short[(int)eABILITY_TYPE.MAX_ABILITY_COUNT];
        Array.Copy(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.ability, request, (int)eABILITY_TYPE.MAX_ABILITY_COUNT);
        request[(int)eABILITY_TYPE.ABILITY_TYPE_POWER] += (short)mPowerBtn.AddAbility;
        request[(int)eABILITY_TYPE.ABILITY_TYPE_IMPACT] += (short)mImpactBtn.AddAbility;
        request[(int)eABILITY_TYPE.ABILITY_TYPE_CONTROLL] += (short)mControlBtn.AddAbility;
        request[(int)eABILITY_TYPE.ABILITY_TYPE_STAMINA] += (short)mStaminaBtn.AddAbility;
        Singleton<CNetwork>.Instance.GAME_REQ_SET_CHAR_ABILITY(request);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        // The apply button is enabled only while at least one button holds a nonzero staged
        // amount.
        if (mPowerBtn.AddAbility == 0 && mImpactBtn.AddAbility == 0 && mControlBtn.AddAbility == 0 && mStaminaBtn.AddAbility == 0)
        {
            mApplyBtn.Enable = false;
        }
        else
        {
            mApplyBtn.Enable = true;
        }

        // Reset is judged on allocated points alone, so bonuses that only appear in
        // GetTotalAbility do not enable it.
        short[] sAbility = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.ability;
		if (mStatusResetBtn != null)
		{
			if (sAbility[(int)eABILITY_TYPE.ABILITY_TYPE_POWER] == 0 && sAbility[(int)eABILITY_TYPE.ABILITY_TYPE_IMPACT] == 0 && sAbility[(int)eABILITY_TYPE.ABILITY_TYPE_CONTROLL] == 0 && sAbility[(int)eABILITY_TYPE.ABILITY_TYPE_STAMINA] == 0)
			{
				mStatusResetBtn.Enable = false;
			}
			else
			{
				mStatusResetBtn.Enable = true;
			}
		}

        // Recommend depends on the player's stored abtPoint, not on mMyUseAbility, so it stays
        // enabled even after every point is staged.
        if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.abtPoint == 0)
        {
            mRecommendBtn.Enable = false;
        }
        else
        {
            mRecommendBtn.Enable = true;
        }		
		
		if(mAbilityPushAni != null)
		{
			// The push animation is shown while mMyUseAbility is above zero and hidden at zero or
			// below.
			if (mMyUseAbility <= 0)
		    {
				mAbilityPushAni.Hide();
		    }
		    else
		    {
				mAbilityPushAni.Show();
		    }
		}

		// In level-up mode this starts the stat-reward tutorial once no tutorial is playing, the
		// popup queue is empty, the old GUI is current and the base open animation has ended. The
		// check repeats on every Update.
		if(Singleton<TutorialManager>.Instance.IsTutorialPlaying() == false
            && Singleton<PopUpQueMgr>.Instance.EmptyQueue() == true
            && UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI
            && mAniEnd == true && m_bAfterLevelup)
		{
			Singleton<TutorialManager>.Instance.MakeTutorial_Start (TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_STAT_REWARD);
		}
    }

    /// <summary>
    /// Drawing order sets the layering: background, children, stat widgets, counts and then the
    /// touch popup, which is drawn last so it sits on top.
    /// </summary>
    public override void Draw(Material mat)
    {
        //본창
        float fScale = 0f;

		// Here fScale is a horizontal shift, not a scale: level-up mode moves the main frame 400
		// units left to make room for the side panel.
		if(m_bAfterLevelup)
        {
            fScale = 400f;
        }
        else
        {
            fScale = 0f;
        }
            
		TextureMgr.Instance.DrawInfo(mInfo1, new Vector2(mRect.x - fScale, mRect.y), new Vector2(Constants.NewBGScale, Constants.NewBGScale), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        // The ability box background is anchored to the board's right edge, 26 units in and 28
        // down.
        TextureMgr.Instance.DrawInfo(mBGTex, mRect.x + mRect.width - 26 * TextureMgr.Instance.SCALE, mRect.y + 28 * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.RIGHT_TOP);

        //부가창
        if ((m_LeftDescImage != null) && (m_bAfterLevelup == true))
        {
            // The side panel is drawn at negative x offsets, to the left of mRect.
            TextureMgr.Instance.DrawInfo(m_LeftDescImage, new Vector2(mRect.x - 135*TextureMgr.Instance.SCALE, mRect.y + 180*TextureMgr.Instance.SCALE), TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font20", mRect.x - 105*TextureMgr.Instance.SCALE, mRect.y + 250*TextureMgr.Instance.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1746"), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true, -1, true, false);
            TextureMgr.Instance.DrawFont("font20", mRect.x - 105*TextureMgr.Instance.SCALE, mRect.y + 24*TextureMgr.Instance.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1740"), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true, -1, true, false);
        }
        ChildDraw(mat);
        DrawInfo();
        DrawStatCount();
        DrawTouchDesc();
    }

    /// <summary>
    /// mTouchIndex 0 means no popup. Values 1 to 3 pick the background mTouchDescBG[mTouchIndex -
    /// 1] and a fixed text, except column 1, whose text depends on power. fx stays 0 throughout.
    /// </summary>
    private void DrawTouchDesc()
    {
        float fx = 0f;

        if (mTouchIndex == 0)
		    return;
		
        float fScale = TextureMgr.Instance.SCALE;
        if (mTouchIndex == 1)
        {
            TextureMgr.Instance.DrawInfo(mTouchDescBG[mTouchIndex - 1], mRect.x + 62 * fScale, mRect.y + 69 * fScale, TextureMgr.AlignOPT.LEFT_TOP);

            string sDesc = string.Empty;
            // Staged power selects one of six texts by bands: below 30, 80, 150, 240 or 350, then
            // the rest. A base of 70 plus 15 staged gives 85, which falls in the third band.
            int nStat = mPowerBtn.GetAbility() + mPowerBtn.AddAbility;
            if (nStat < 30)
            {
                sDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_311");
            }
            else if (nStat < 80)
            {
                sDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_312");
            }
            else if (nStat < 150)
            {
                sDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_313");
            }
            else if (nStat < 240)
            {
                sDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_314");
            }
            else if (nStat < 350)
            {
                sDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_315");
            }
            else
            {
                sDesc = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_316");
            }

            TextureMgr.Instance.DrawFont("font20", mRect.x + (99f+fx) * fScale, mRect.y + 131 * fScale, sDesc, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true, false);
        }
        else if (mTouchIndex == 2)
        {
            TextureMgr.Instance.DrawInfo(mTouchDescBG[mTouchIndex - 1], mRect.x + (62 + fx) * fScale, mRect.y + 69 * fScale, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font20", mRect.x + (99f + fx) * fScale, mRect.y + 131 * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_317"), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true, false);
        }
        else if (mTouchIndex == 3)
        {
            TextureMgr.Instance.DrawInfo(mTouchDescBG[mTouchIndex - 1], mRect.x + (62 + fx) * fScale, mRect.y + 69 * fScale, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font20", mRect.x + (99f + fx) * fScale, mRect.y + 131 * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_318"), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true, false);
        }
    }

    /// <summary>
    /// Shows the collection points, the fashion-set total, their labels, the character name, the
    /// summed ability total and the unspent points.
    /// </summary>
    private void DrawStatCount()
    {
        float fScale = TextureMgr.Instance.SCALE;

		TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 127 * fScale, mRect.y + 365*fScale, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.abtCollection.ToString(), UnityEngine.Color.yellow, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false);
        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 127 * fScale, mRect.y + 435 * fScale, GetCharFashionAbt().ToString(), UnityEngine.Color.yellow, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 129 * fScale, mRect.y + 333 * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1019"), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 129 * fScale, mRect.y + 403 * fScale, gsString.CharName((eCHAR_NUMBER)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 127 * fScale, mRect.y + 183 * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_307"), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false);

        // The sum covers all MAX_ABILITY_COUNT totals but no staged points. For example, 50 + 40 +
        // 30 + 20 gives 140.
        int nTotalAbility = 0;
        short[] sAbliltyInfo = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();
        for (int i = 0; i < (int)eABILITY_TYPE.MAX_ABILITY_COUNT; ++i)
        {
            nTotalAbility += sAbliltyInfo[i];
        }

		TextureMgr.Instance.DrawFont("font55_Main", mRect.x + 127 * fScale, mRect.y + 210 * fScale, nTotalAbility.ToString(), gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.65f, true, -1, true, false);
        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width - 265 * fScale, mRect.y + 215 * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_308"), gsColor.Orange, TextureMgr.AlignOPT.RIGHT_MID, 0, 1.4f, true, -1, true, false);
        TextureMgr.Instance.DrawFont("font55_Main", mRect.x + mRect.width - 184 * fScale, mRect.y + 215 * fScale, mMyUseAbility.ToString(), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.72f, true, -1, true, false);
    }

    private void ChildDraw(Material mat)
    {
        for (int i = 0; i < mChildren.Count; ++i)
        {
            mChildren[i].DrawControl(mat);
        }
    }

    /// <summary>
    /// Draws three columns: driver distance, accuracy and recovery. Each compares current totals
    /// (orig) with totals plus staged points (add); a third set (select) uses the snapshot taken by
    /// SetPreAddAbility.
    /// </summary>
    protected virtual void DrawInfo()
    {
        float fScale = TextureMgr.Instance.SCALE;
        float xStart = mRect.x + 72 * fScale;
        float xEnd = mRect.x + mRect.width - 74 * fScale;

        float fx = xStart + 20 * fScale;
        float fy = mRect.y + 55 * fScale;
        float fOffsetX = 231 * fScale;
        float fOffsetY = 46 * fScale;
        string font = "font20";
        Color fontColor = new Color(1f, 1f, 1f, 0.5f);

        string text = string.Empty;
        TextureMgr.AlignOPT alignOpt = TextureMgr.AlignOPT.LEFT_TOP;
        TextureMgr.AlignOPT alignOpt1 = TextureMgr.AlignOPT.RIGHT_TOP;

        // The array size must equal the initializer count, so this compiles only while
        // MAX_ABILITY_COUNT - 1 is 3.
        string[] sAbilityType = new string[(int)eABILITY_TYPE.MAX_ABILITY_COUNT - 1]
        {
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_20"),
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_21"),
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_24")
        };
        
		// 능력치 
		NetMyPlayer sNetwork = Singleton<RoomManager>.Instance.MyPlayer;
        // With no player info nothing is drawn, not even the titles.
        if (sNetwork == null || sNetwork.m_MyInfo == null)
        {
            return;
        }

		short[] orignAbility = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();
        NetMessage.CHAR_INFO_ CharInfo = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
		// Driver distance depends on level as well as the ability array, so a level change moves
		// the bar with no stat change.
		float origDistancePower = CStatData.Instance.GetAbilityDriverDistanceMeter(orignAbility, CharInfo.level);
		float origImpactFactor = Singleton<OutGameEntityManager>.Instance.CalImpactFactor(orignAbility);
		float origControlFactor = Singleton<OutGameEntityManager>.Instance.CalControlFactor(orignAbility);

		// Built in the order power, control, impact and stamina, which matches the order in which
		// SetPreAddAbility fills mPreAddAbility.
		short[] addAbility = new short[]
        {
            (short)(orignAbility[(int)eABILITY_TYPE.ABILITY_TYPE_POWER] + mPowerBtn.AddAbility),
            (short)(orignAbility[(int)eABILITY_TYPE.ABILITY_TYPE_CONTROLL] + mControlBtn.AddAbility),
            (short)(orignAbility[(int)eABILITY_TYPE.ABILITY_TYPE_IMPACT] + mImpactBtn.AddAbility),
            (short)(orignAbility[(int)eABILITY_TYPE.ABILITY_TYPE_STAMINA] + mStaminaBtn.AddAbility)
        };
        float addDistancePower = CStatData.Instance.GetAbilityDriverDistanceMeter(addAbility, CharInfo.level);
		float addImpactFactor = Singleton<OutGameEntityManager>.Instance.CalImpactFactor(addAbility);
		float addControlFactor = Singleton<OutGameEntityManager>.Instance.CalControlFactor(addAbility);

		short[] selectAbility = new short[]
        {
			(short)(orignAbility[(int)eABILITY_TYPE.ABILITY_TYPE_POWER] + mPreAddAbility[0]),
			(short)(orignAbility[(int)eABILITY_TYPE.ABILITY_TYPE_CONTROLL] + mPreAddAbility[1]),
			(short)(orignAbility[(int)eABILITY_TYPE.ABILITY_TYPE_IMPACT] + mPreAddAbility[2]),
			(short)(orignAbility[(int)eABILITY_TYPE.ABILITY_TYPE_STAMINA] + mPreAddAbility[3])
        };
		float selectDistancePower = CStatData.Instance.GetAbilityDriverDistanceMeter(selectAbility, CharInfo.level);
		float selectImpactFactor = CStatData.Instance.GetImpactStatFactor(selectAbility);
		float selectControlFactor = CStatData.Instance.GetControlStatFactor(selectAbility);

        // Each equipped driver item, in either slot, adds the same bonus to all three distance
        // values. The bar grows, but the gap between current and staged distance stays the same.
        InvenUseItem sUseItem = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.USEITEM_TYPE_DRIVER);
        if (sUseItem != null)
        {
            int nEnchant = Singleton<PlayShopMgr>.Instance.GetEffectValue(PlayShopDataEffect.ePlayShopEffect.eePlayShopEftAddDriverDistance, sUseItem.m_iItemID);
            origDistancePower += nEnchant;
            addDistancePower += nEnchant;
            selectDistancePower += nEnchant;
        }

        InvenUseItem sUseItem1 = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.USEITEM_TYPE_DRIVER1);
        if (sUseItem1 != null)
        {
            int nEnchant = Singleton<PlayShopMgr>.Instance.GetEffectValue(PlayShopDataEffect.ePlayShopEffect.eePlayShopEftAddDriverDistance, sUseItem1.m_iItemID);
            origDistancePower += nEnchant;
            addDistancePower += nEnchant;
            selectDistancePower += nEnchant;
        }

        // Only indices 0 to 2 are read by the loop below; the last two entries stay 0.
        float[] OriginData = new float[5] {
            origDistancePower,
			origImpactFactor,
            origControlFactor,
            0,0
        };

        float[] addData = new float[5] {
            addDistancePower,
			addImpactFactor,
            addControlFactor,
            0,0
        };

        float[] selectData = new float[5]{
			selectDistancePower,
			selectImpactFactor,
			selectControlFactor,
            0,0
        };

        Color fontColor_1 = new Color(1f, 1f, 1f, 0.5f);
        Color fontColor_2 = new Color(1f, 0.6f, 0f, 1f);

        #region
        Rect sRect;
        float[] AbilityPersent = new float[5];

        // Without ability data for the player's level, the method returns before drawing any bar
        // or title.
        AbilityData sData = CStatData.Instance.GetAbilityData(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level);
        if(sData == null)
        {
            return;
        }

        fy = mRect.y + 143f * fScale;

        // Column 0 is the distance bar, column 1 the accuracy bar and column 2 the recovery
        // circle. A null script entry continues past the fx advance, so the next column takes the
        // skipped column's slot.
        for (int i = 0; i < 3; ++i)
        {
            AbilityScriptData sAbilityData = sData.GetAbilityData(i);
            if (sAbilityData == null)
            {
                continue;
            }

            if (i == 0)
            {
                AbilityPersent[i] = DrawAbilityRectDistanse(fx - 14 * TextureMgr.Instance.SCALE, fy - 7f * TextureMgr.Instance.SCALE, addData[i], OriginData[i], sAbilityData.Start, sAbilityData.Average, sAbilityData.Max, sAbilityData.End, 1f);
            }
            else
            {
                float origfStamina = Singleton<OutGameEntityManager>.Instance.GetStaminaFactor(orignAbility);
                float addfStamina = Singleton<OutGameEntityManager>.Instance.GetStaminaFactor(addAbility);
                float selectfStamina = addData[i] * addfStamina;
                float addfStamina1 = OriginData[i] * origfStamina;

                // 정확도 | 회복력
                if (i == 1)
                {
                    // The club option widens the accuracy factor through 1 + ratio and narrows the
                    // recovery factor through 1 - ratio. A ratio of 0.1 gives 1.1 and 0.9.
                    float clubOptionFactor1 = 1f + Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionShotgaugeRatio(eABILITY_TYPE.ABILITY_TYPE_IMPACT);
                    float oriImpactFactor = Singleton<OutGameEntityManager>.Instance.GetAbliltyPercent(OriginData[i], sAbilityData.Start, sAbilityData.Average, sAbilityData.Max, sAbilityData.End, origfStamina, clubOptionFactor1);
                    float addImpactFactor1 = Singleton<OutGameEntityManager>.Instance.GetAbliltyPercent(addData[i], sAbilityData.Start, sAbilityData.Average, sAbilityData.Max, sAbilityData.End, addfStamina, clubOptionFactor1);
                    AbilityPersent[i] = DrawAbilityRectAccuracy(fx + 71 * GuiControl.SCALE, fy - 2 * GuiControl.SCALE, addData[i], OriginData[i], oriImpactFactor, addImpactFactor1, sAbilityData.Start, sAbilityData.Average, sAbilityData.Max, sAbilityData.End, origfStamina, addfStamina, clubOptionFactor1);
                }
                else
                {
                    float clubOptionFactor2 = 1f - Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionShotgaugeRatio(eABILITY_TYPE.ABILITY_TYPE_CONTROLL);
                    float oConFactor = Singleton<OutGameEntityManager>.Instance.GetAbliltyPercent(OriginData[i], sAbilityData.Start, sAbilityData.Average, sAbilityData.Max, sAbilityData.End, origfStamina, clubOptionFactor2);
                    float sConFactor = Singleton<OutGameEntityManager>.Instance.GetAbliltyPercent(addData[i], sAbilityData.Start, sAbilityData.Average, sAbilityData.Max, sAbilityData.End, addfStamina, clubOptionFactor2);
                    AbilityPersent[i] = DrawAbilityRectRecovery(fx + 81 * GuiControl.SCALE, fy - 25 * GuiControl.SCALE, addData[i], OriginData[i], oConFactor, sConFactor, sAbilityData.Start, sAbilityData.Average, sAbilityData.Max, sAbilityData.End, origfStamina, addfStamina, clubOptionFactor2);
                }
            }

            fx += fOffsetX;
        }
#endregion

        // A second pass draws the titles on a row above the bars, starting again from xStart with
        // the same 231 stride.
        fy = mRect.y + 47f * fScale;
        fx = xStart;

        for (int i = 0; i < 3; ++i)
        {
            text = sAbilityType[i];
            Color titleColor = Color.white;
            // The title of the column whose popup is open (mTouchIndex - 1) turns orange.
            if (mTouchIndex - 1 == i)
            {
                titleColor = gsColor.Orange;
            }

            TextureMgr.Instance.DrawFont(font, fx, fy, text, titleColor, alignOpt, 0, 1.1f, true, -1, true, false);
            // The question icon is placed 7 units after the measured title width, so it follows
            // titles of any length.
            float fFontWidth = TextureMgr.Instance.GetDrawFontRect(font, text, alignOpt, 0, 1.1f, true).width;
            TextureMgr.Instance.DrawInfo(mTexQuestion, new Vector2(fx + fFontWidth + 7 * fScale, fy - 10 * fScale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

            fx += fOffsetX;
        }
    }

    /// <summary>
    /// Bar width is 140 * value / 500, so 500 fills the bar. A value of 250 gives a width of 70, a
    /// return of 50 and orange text. With no staged change one green bar is drawn. An increase
    /// draws the new white bar under a 0.7-alpha green current bar. A decrease draws two white
    /// bars.
    /// </summary>
    protected float DrawAbilityRectDistanse(float x, float y, float fValue, float fOriValue, float fStart, float fAverage, float fMax, float fEnd, float staminaFactor = 1f)
    {
        float sFloatScale = TextureMgr.Instance.SCALE;

        float fawidth = (140f * fValue) / 500f;
        float fOriwidth = (140f * fOriValue) / 500f;

        if (fValue == fOriValue)       
            TextureMgr.Instance.DrawInfo(mPowerBarImg, x, y, new Vector2(fawidth * 0.20f, 1f), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.LEFT_MID);
        else if (fValue > fOriValue)
        {
            TextureMgr.Instance.DrawInfo(mPowerBarNewImg, x, y, new Vector2(fawidth * 0.20f, 1f), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.LEFT_MID);
            TextureMgr.Instance.DrawInfo(mPowerBarImg, x, y, new Vector2(fOriwidth * 0.20f, 1f), new Color(1f, 1f, 1f, 0.7f), TextureMgr.AlignOPT.LEFT_MID);
        }
        else
        {
            TextureMgr.Instance.DrawInfo(mPowerBarNewImg, x, y, new Vector2(fOriwidth * 0.20f, 1f), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.LEFT_MID);
            TextureMgr.Instance.DrawInfo(mPowerBarNewImg, x, y, new Vector2(fawidth * 0.20f, 1f), new Color(1f, 1f, 1f, 0.7f), TextureMgr.AlignOPT.LEFT_MID);
        }

        // The arrow and its distance text sit above the bar at the staged width, so they move as
        // points are staged.
        float arrowY = y - (mPowerBarImg.Height - 5) * sFloatScale;
        TextureMgr.Instance.DrawInfo(mArrowImg, x + fawidth * sFloatScale, arrowY, new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        float textY = arrowY - (mArrowImg.Height + 13) * sFloatScale;

        Color fontColor_1 = Color.white;
        string text = Singleton<CUnitManager>.Instance.GetDistanceString(fValue, "n1");
        if (fawidth / 140f * 100f >= 50f)
        {
            fontColor_1 = gsColor.Orange;
        }
        TextureMgr.Instance.DrawFont("font20_Main", x + fawidth * sFloatScale, textY, text, fontColor_1, TextureMgr.AlignOPT.CENTER_TOP, 0, 1.1f, true, -1, true, false);

        return ((fawidth / 140f) * 100f);
    }

    /// <summary>
    /// Origin picks current totals (true) or staged totals (false). nFactor comes from impact minus
    /// power with bounds -50 and 30. A value of -20 gives a ratio of 0.8, a value of 6 gives 1.4
    /// and a value of 24 gives 2 + 9/30 = 2.3.
    /// </summary>
    public float CalculateNiceZoneTime(bool Origin, float cluboptionimpactfactor)
    {
        short[] orignAbility = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();
        short[] addAbility = new short[] { (short)(orignAbility[(int)eABILITY_TYPE.ABILITY_TYPE_POWER] + mPowerBtn.AddAbility),
            (short)(orignAbility[(int)eABILITY_TYPE.ABILITY_TYPE_CONTROLL] + mControlBtn.AddAbility),
            (short)(orignAbility[(int)eABILITY_TYPE.ABILITY_TYPE_IMPACT] + mImpactBtn.AddAbility),
            (short)(orignAbility[(int)eABILITY_TYPE.ABILITY_TYPE_STAMINA] + mStaminaBtn.AddAbility)
        };

        short power = Origin ? orignAbility[(int)eABILITY_TYPE.ABILITY_TYPE_POWER] : addAbility[(int)eABILITY_TYPE.ABILITY_TYPE_POWER];
        short skill = Origin ? orignAbility[(int)eABILITY_TYPE.ABILITY_TYPE_IMPACT] : addAbility[(int)eABILITY_TYPE.ABILITY_TYPE_IMPACT];
        short stamina = Origin ? orignAbility[(int)eABILITY_TYPE.ABILITY_TYPE_STAMINA] : addAbility[(int)eABILITY_TYPE.ABILITY_TYPE_STAMINA];

        int nFactor = CUtilPlugin.Instance.GetMinMaxRestriction(skill - power, -50, 30);
        float ft_skilleffect_ratio = 1f;
        if (nFactor < 0)
        {
            ft_skilleffect_ratio = 1f + nFactor * 0.01f;
        }
        else if (nFactor < 15)
        {
            ft_skilleffect_ratio = 1f + nFactor / 15f;
        }
        else
        {
            ft_skilleffect_ratio = 2 + (nFactor - 15) / 30f;
        }

        // Power 0 gives a factor of 1. Otherwise stamina is compared with fStamina_Needs * power
        // and capped at 1. If stamina covers half of that need, the ratio becomes 1 -
        // fStamina_Factor / 2.
        float staminafatigfactor = (int)power == 0 ? 1f : Mathf.Min(1f, stamina / (CStatData.Instance.fStamina_Needs * (int)power));
        float fatigue_staminaeffect_ratio = 1f - CStatData.Instance.fStamina_Factor + CStatData.Instance.fStamina_Factor * staminafatigfactor;
        float GOODZONE_START_MS = CGaugeData.Instance.fNiceZoneTime[0];
        float clubZoneFactor = CGaugeData.Instance.fNiceZoneTimeClubFactor[0, 0];

        // Multiplies the base nice-zone time by the club factor, skill ratio, stamina ratio and
        // club-option factor; callers multiply the result by 0.001 before using it.
        float niceTime = GOODZONE_START_MS * clubZoneFactor * ft_skilleffect_ratio * fatigue_staminaeffect_ratio* cluboptionimpactfactor;

        return niceTime;
    }

    /// <summary>
    /// Goodwidth converts gauge time into width, with 672 units spanning BARGAUGE_TOPTIME_NORMAL.
    /// The good zone uses the maximum half-time. The nice zone uses the staged nice-zone time
    /// capped at that maximum. Both widths are at least 1.
    /// </summary>
    protected float DrawAbilityRectAccuracy(float x, float y, float fValue, float fOriValue, float myAbliltyPercent, float addAbliltyPercent, float fStart, float fAverage, float fMax, float fEnd, float myStaminaFactor, float addStaminaFactor, float cluboptionimpactfactor)
    {
        float fScale = TextureMgr.Instance.SCALE;
        float addAbliltyPercent1;
        float barY = y - 25 * fScale;
        float barX = x + 10 * fScale;
        addAbliltyPercent1 = addAbliltyPercent;

        float Goodwidth = 672f / gs.CConst.BARGAUGE_TOPTIME_NORMAL;
        float Goodwidth1 = Mathf.Max(1f, gs.CConst.GAUGE_IMPACT_GOODZONE_MAXHALFTIME * 0.001f * Goodwidth);
        float NiceshotWidth = Mathf.Max(1, Mathf.Min(gs.CConst.GAUGE_IMPACT_GOODZONE_MAXHALFTIME * 0.001f, CalculateNiceZoneTime(false, cluboptionimpactfactor) * 0.001f) * Goodwidth);
        float NiceshotWidth1 = Mathf.Max(1, Mathf.Min(gs.CConst.GAUGE_IMPACT_GOODZONE_MAXHALFTIME * 0.001f, CalculateNiceZoneTime(true, cluboptionimpactfactor) * 0.001f) * Goodwidth);

        TextureMgr.Instance.DrawInfo(mAccuracyBGImg, x, y - 7.7f * TextureMgr.Instance.SCALE, new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mGoodshotImg, barX, barY, new Vector2(Goodwidth1 * 0.4f, 1f), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.CENTER_TOP);
        float da1 = barY - 13 * fScale;
        // The staged percentage is drawn white when positive and red at zero or below.
        string sn1 = string.Format("{0:0.0}%", addAbliltyPercent1);
        Color color = addAbliltyPercent1 > 0 ? Color.white : gsColor.SmoothRed;
        TextureMgr.Instance.DrawFont("font20_Main", barX, da1, sn1, color, TextureMgr.AlignOPT.CENTER_BOT, 0, 1.1f, true, -1, true, false);

        // At or below fStart only the background, good bar and percentage are drawn, and 0 is
        // returned.
        if (fValue <= fStart)
        {
            return 0f;
        }

        if (addAbliltyPercent == myAbliltyPercent)
        {
            TextureMgr.Instance.DrawInfo(mNiceshotImg, barX, barY, new Vector2(NiceshotWidth * 0.4f, 1f), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.CENTER_TOP);
        }
        else if (addAbliltyPercent > myAbliltyPercent)
        {
            TextureMgr.Instance.DrawInfo(mNiceshotImg, barX, barY, new Vector2(NiceshotWidth * 0.4f, 1f), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.CENTER_TOP);
        }
        else
        {
            TextureMgr.Instance.DrawInfo(mNiceshotImg, barX, barY, new Vector2(NiceshotWidth * 0.4f, 1f), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.CENTER_TOP);
        }

        // The perfect marker is drawn 15 units above the bar using the texture chosen in the
        // constructor from the club option ratio.
        TextureMgr.Instance.DrawInfo(mPerfectImg, barX, barY - 15 * fScale, Vector2.one, new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.CENTER_TOP);

        return addAbliltyPercent1;
    }

    /// <summary>
    /// The ring shrinks as recovery improves. With a computed width of 0, RectWidth1 is 411 / 2 +
    /// 95.9 = 301.4 and the scale is 301.4 / 274 * 0.85 = 0.935. At the full width of 274 it
    /// becomes 164.4, giving 0.51.
    /// </summary>
    protected float DrawAbilityRectRecovery(float x, float y, float fValue, float fOriValue, float myAbliltyPercent, float addAbliltyPercent, float fStart, float fAverage, float fMax, float fEnd, float myStaminaFactor, float addStaminaFactor, float cluboptioncontrolfactor)
    {
        float fScale = TextureMgr.Instance.SCALE;
        float RectWidth;
        float RectWidth1;
        float addAbliltyPercent1;
        float RectX = 95.9f;
        float ImageScale = 1.5f;
        float ImageScaleDivied = 0f;
        UnityEngine.Color nickbColorect = UnityEngine.Color.white;

        RectWidth = AbilityCalculate(x, y, 274.0f, fValue, fStart, fAverage, fMax, fEnd, (addStaminaFactor), cluboptioncontrolfactor);
        RectWidth1 = (274.0f * ImageScale - RectWidth) / 2 + RectX;
        ImageScaleDivied = RectWidth1 / 274.0f * 0.85f;

        TextureMgr.Instance.DrawInfo(mCircleImg, x, y, new Vector2(0.85f, 0.85f), new Color(1f, 1f, 1f, 0.4f), TextureMgr.AlignOPT.CENTER_MID);

        // At or below fStart only the faint circle and a red percentage are drawn, and 0 is
        // returned.
        if (fValue <= fStart)
        {
            addAbliltyPercent1 = addAbliltyPercent;

            Color nickcolor1 = gsColor.SmoothRed;
            string ft_text1 = string.Format("{0:0.0}%", addAbliltyPercent1);
            TextureMgr.Instance.DrawFont("font20_Main", x, y + ValueTester.GetValue(10) * GuiControl.SCALE, ft_text1, nickcolor1, TextureMgr.AlignOPT.CENTER_TOP, 0, 1.1f, true, -1, true, false);

            return 0f;
        }

        nickbColorect = new UnityEngine.Color(1f, 1f, 1f, 0.7f);

        if (myAbliltyPercent == addAbliltyPercent)
        {
            TextureMgr.Instance.DrawInfo(mCirclelineImg, x, y, new Vector2(ImageScaleDivied, ImageScaleDivied), nickbColorect, TextureMgr.AlignOPT.CENTER_MID);
        }
        else if (myAbliltyPercent > addAbliltyPercent)
        {
            TextureMgr.Instance.DrawInfo(mCirclelineImg, x, y, new Vector2(ImageScaleDivied, ImageScaleDivied), nickbColorect, TextureMgr.AlignOPT.CENTER_MID);
        }
        else
        {
            TextureMgr.Instance.DrawInfo(mCirclelineImg, x, y, new Vector2(ImageScaleDivied, ImageScaleDivied), nickbColorect, TextureMgr.AlignOPT.CENTER_MID);
        }

        TextureMgr.Instance.DrawInfo(mCenterBarImg, x - 7 * TextureMgr.Instance.SCALE, y, new Vector2(0.85f, 0.85f), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.LEFT_MID);

        // The green line runs from 7 units right of center to the scaled ring's edge, so its
        // length follows ImageScaleDivied.
        Rect rt = new Rect(x + 7 * TextureMgr.Instance.SCALE, y - 2f * TextureMgr.Instance.SCALE, ((mCircleImg.Width / 2) * ImageScaleDivied - 7) * TextureMgr.Instance.SCALE, 2.55f * TextureMgr.Instance.SCALE);
        TextureMgr.Instance.DrawSolidRect(rt, new UnityEngine.Color(0f, 1f, 0f, 1f));

        addAbliltyPercent1 = addAbliltyPercent;

        float arrowY = y - (mCenterBarImg.Height / 2 + 8) * fScale;
        // The arrow and the percentage follow the ring's right edge.
        float arrowX = x + mCircleImg.Width / 2 * ImageScaleDivied * fScale;
        TextureMgr.Instance.DrawInfo(mArrowImg, arrowX, arrowY, new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        float textY = arrowY - (mArrowImg.mHeight + 11) * fScale;

        Color fontColor = Color.white;
        string sn1 = string.Format("{0:0.0}%", addAbliltyPercent1);
        TextureMgr.Instance.DrawFont("font20_Main", arrowX, textY, sn1, fontColor, TextureMgr.AlignOPT.CENTER_TOP, 0, 1.1f, true, -1, true, false);

        return addAbliltyPercent1;
    }

    /// <summary>
    /// Maps a value onto fRectWidth in three segments: start to average fills 0 to 50%, average to
    /// max adds 40%, and max to end adds 10%. Anything past the end is full width. With a width of
    /// 274, start 10 and average 50, a value of 30 gives 68.5. The result is then scaled by the
    /// stamina and club factors.
    /// </summary>
    protected float AbilityCalculate(float x, float y, float fRectWidth, float fValue, float fStart, float fAverage, float fMax, float fEnd, float staminaFactor, float cluboptionfactor)
    {
        float fScale = TextureMgr.Instance.SCALE;

        if (fValue <= fStart)
        {
            return 0f;
        }

        float width;

        if (fValue <= fAverage)
        {
            float divde = fAverage - fStart;
            float calculate = (fValue - fStart) / divde;
            width = ((fRectWidth / 2)) * calculate;
        }
        else if (fValue <= fMax)
        {
            float divde = fMax - fAverage;
            float calculate = (fValue - fAverage) / divde;
            width = (fRectWidth / 2) + fRectWidth * 0.40f * calculate;
        }
        else if (fValue <= fEnd)
        {
            float divde = fEnd - fMax;
            float calculate = (fValue - fMax) / divde;
            width = (fRectWidth / 2) + fRectWidth * 0.40f + fRectWidth * 0.1f * calculate;
        }
        else
        {
            width = fRectWidth;
        }

        width = width * staminaFactor;
        width = width * cluboptionfactor;

        return width;
    }

    /// <summary>
    /// Uses the same segments over 411 units: 205.5 is 50%, plus 164.4 for 40% and 41.1 for 10%.
    /// Each segment has its own color, and any non-black selectColor overrides it. The width is
    /// then scaled by staminaFactor. The return is a percentage of 411; a value equal to fAverage
    /// returns 50.
    /// </summary>
    protected float DrawAbilityRect1(float x, float y, float fValue, float fStart, float fAverage, float fMax, float fEnd, Color selectColor, float staminaFactor = 1f)
    {
        float fScale = TextureMgr.Instance.SCALE;

        if (fValue <= fStart)
        {
            return 0f;
        }

        float width;
        Color _color;
        if (fValue <= fAverage)
        {
            float divde = fAverage - fStart;
            float calculate = (fValue - fStart) / divde;
            width = 205.5f * calculate;
            _color = new UnityEngine.Color(0.79f, 1f, 0.55f, 1f);
        }
        else if (fValue <= fMax)
        {
            float divde = fMax - fAverage;
            float calculate = (fValue - fAverage) / divde;
            width = 205.5f + 164.4f * calculate;
            _color = new UnityEngine.Color(1f, 0.66f, 0f, 1f);
        }
        else if (fValue <= fEnd)
        {
            float divde = fEnd - fMax;
            float calculate = (fValue - fMax) / divde;
            width = 369.9f + 41.1f * calculate;
            _color = new UnityEngine.Color(1f, 0.3f, 0f, 1f);
        }
        else
        {
            width = 411f;
            _color = new UnityEngine.Color(1f, 0.3f, 0f, 1f);
        }

        if (!selectColor.Equals(Color.black))
        {
            _color = selectColor;
        }

        width = width * staminaFactor;

        Rect rt = new Rect(x, y, width * fScale, 14 * fScale);
        TextureMgr.Instance.DrawSolidRect(rt, _color);

        return (width / 411.0f) * 100f;
    }

    /// <summary>
    /// Works in the lower-is-better direction: values at or above fStart return 0, and the segments
    /// use 215, 172 and 43 of 430. With start 100 and average 60, a value of 80 gives (80 - 100) /
    /// (60 - 100) = 0.5, a width of 107.5 and a return of 25. No stamina factor applies here.
    /// </summary>
    protected float DrawAbilityRect2(float x, float y, float fValue, float fStart, float fAverage, float fMax, float fEnd, Color selectColor)
    {
        float fScale = TextureMgr.Instance.SCALE;

        if (fValue >= fStart)
        {
            return 0f;
        }

        float width;
        Color _color;
        if (fValue >= fAverage)
        {
            float divde = fAverage - fStart;
            float calculate = (fValue - fStart) / divde;
            width = 215 * calculate;
            _color = new UnityEngine.Color(0.79f, 1f, 0.55f, 1f);
        }
        else if (fValue >= fMax)
        {
            float divde = fMax - fAverage;
            float calculate = (fValue - fAverage) / divde;
            width = 215 + 172 * calculate;
            _color = new UnityEngine.Color(1f, 0.66f, 0f, 1f);
        }
        else if (fValue >= fEnd)
        {
            float divde = fEnd - fMax;
            float calculate = (fValue - fMax) / divde;
            width = 387 + 43 * calculate;
            _color = new UnityEngine.Color(1f, 0.3f, 0f, 1f);
        }
        else
        {
            width = 430;
            _color = new UnityEngine.Color(1f, 0.3f, 0f, 1f);
        }

        if (!selectColor.Equals(Color.black))
        {
            _color = selectColor;
        }


        Rect rt = new Rect(x, y, width * fScale, 14 * fScale);
        TextureMgr.Instance.DrawSolidRect(rt, _color);

        return (width / 430.0f) * 100f;
    }

    /// <summary>
    /// Draws a label and the unspent point count near the bottom edge; subclasses can override it.
    /// </summary>
    protected virtual void DrawBottomText()
    {
        float fScale = TextureMgr.Instance.SCALE;

        TextureMgr.Instance.DrawFont("font20", mRect.x + 43 * fScale, (mRect.y + 528*fScale), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_43"), Color.white, TextureMgr.AlignOPT.LEFT_BOT, 0, 1f, true, -1, true, false);
        TextureMgr.Instance.DrawFont("font30", mRect.x + 103 * fScale, (mRect.y + 532 * fScale), mMyUseAbility.ToString(), gsColor.Orange, TextureMgr.AlignOPT.LEFT_BOT, 0, 1f, true, -1, true, false);
    }

	/// <summary>
	/// A plain accessor, so outside code can set the displayed unspent count directly.
	/// </summary>
	public int MyUseAbility
	{
		set
		{
			mMyUseAbility = value;
		}
		get
		{
			return mMyUseAbility;
		}
	}

	/// <summary>
	/// Unspent points are abtPoint minus all staged amounts. For example, 10 points with 3 and 2
	/// staged leaves 5.
	/// </summary>
	public void ResetMyUseAbility()
	{
        mMyUseAbility = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.abtPoint;
        mMyUseAbility -= mPowerBtn.AddAbility;
        mMyUseAbility -= mImpactBtn.AddAbility;
        mMyUseAbility -= mControlBtn.AddAbility;
        mMyUseAbility -= mStaminaBtn.AddAbility;
    }

	/// <summary>
	/// Snapshots the staged amounts in the order power, control, impact and stamina; DrawInfo
	/// builds its select values from this snapshot.
	/// </summary>
	public void SetPreAddAbility()
	{
     	mPreAddAbility[0] = mPowerBtn.AddAbility;
		mPreAddAbility[1] = mControlBtn.AddAbility;
		mPreAddAbility[2] = mImpactBtn.AddAbility;
        mPreAddAbility[3] = mStaminaBtn.AddAbility;
    }

	/// <summary>
	/// Reset reloads from player data through ApplyAbility; the staged amounts are whatever the
	/// buttons' ApplyAbility leaves.
	/// </summary>
	public void StatusReset()
	{
        ApplyAbility();
    }
	
	// 추천 스탯
	public void SetRecommendAbility()
	{
		// Works on copies of the current totals. Each button then receives the recommended total
		// minus the current one, so AddAbility holds only the recommended increase.
		int nUseAbt = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.abtPoint;

		short[] sp = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();
		var orgP = sp[(int)eABILITY_TYPE.ABILITY_TYPE_POWER];
		int nP = orgP;
		int nI = sp[(int)eABILITY_TYPE.ABILITY_TYPE_IMPACT];
        int orgI = (int)nI;
        int nC = sp[(int)eABILITY_TYPE.ABILITY_TYPE_CONTROLL];
        int orgC = nC;
        int nS = sp[(int)eABILITY_TYPE.ABILITY_TYPE_STAMINA];
        int orgS = nS;

        //가중치 계산
        RecommendAbility(ref nUseAbt, ref nP, ref nI, ref nC, ref nS);
		
        // mMyUseAbility is set to the full abtPoint here, not to the amount left after the
        // recommended spending.
        mMyUseAbility = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.abtPoint;
        mPowerBtn.SetAbility(nP - orgP);
        mImpactBtn.SetAbility(nI - orgI);
        mControlBtn.SetAbility(nC - orgC);
        mStaminaBtn.SetAbility(nS - orgS);
    }
	
	//점수 가중치 계산
    private void RecommendAbility(ref int nUseAbt, ref int nP, ref int nI, ref int nC, ref int nS)
    {
        // Each pass gives one point to impact if it is below power + 24, one to control if it is
        // below power + 40, and one to stamina if it is below ceil(power / 2). A pass that grants
        // none of these gives one point to power instead. Every pass spends at least one point, so
        // the recursion depth is at most the point count.
        if (nUseAbt <= 0)
            return;

        // add stays true only if no other stat took a point in this pass, which is what lets power
        // take one.
        bool add = true;
        int factor = nP + 24;
        if (nUseAbt > 0 && factor > nI)
        {
            int minus = Math.Min(nUseAbt, 1);
            nI += minus;
            nUseAbt -= minus;
            add = false;
        }
        factor = nP + 40;
        if (nUseAbt > 0 && factor > nC)
        {
            int minus = Math.Min(nUseAbt, 1);
            nC += minus;
            nUseAbt -= minus;
            add = false;
        }
        // For power 11, ceil(5.5) is 6, so stamina 5 takes a point but stamina 6 does not.
        factor = (int)Mathf.Ceil(nP / 2f);
        if (nUseAbt > 0 && factor > nS)
        {
            int minus = Math.Min(nUseAbt, 1);
            nS += minus;
            nUseAbt -= minus;
            add = false;
        }

        // Example with power 10, impact 40, control 60, stamina 5 and 3 points. Pass 1: no stat
        // qualifies, so power becomes 11. Pass 2: stamina becomes 6. Pass 3: no stat qualifies, so
        // power becomes 12.
        if (nUseAbt > 0)
        {
            if (add)
            {
                nP += 1;
                nUseAbt -= 1;
            }
            RecommendAbility(ref nUseAbt, ref nP, ref nI, ref nC, ref nS);
        }
    }

    /// <summary>
    /// A touch while a popup is open only closes it. Otherwise the first rect that contains the
    /// point opens its popup as 1 to 3. The base handler runs in both cases.
    /// </summary>
    public override bool onTouchUp_1(Vector2 position)
    {
        if (mTouchIndex != 0)
        {
            mTouchIndex = 0;
        }
        else
        {
            for (int i = 0; i < 3; ++i)
            {
                if (mTouchRect[i].Contains(position))
                {
                    mTouchIndex = i + 1;
                    break;
                }
            }
        }

        return base.onTouchUp_1(position);
    }

    /// <summary>
    /// The indices follow the order power, control, impact and stamina set by SetPreAddAbility, not
    /// eABILITY_TYPE.
    /// </summary>
    protected int[] mPreAddAbility = new int[4];
	protected UI_StatusAbility mPowerBtn;
	protected UI_StatusAbility mControlBtn;
	protected UI_StatusAbility mImpactBtn;
	protected UI_StatusAbility mStaminaBtn;
	/// <summary>
	/// The displayed unspent point count; it is refreshed from abtPoint by ApplyAbility and
	/// SetRecommendAbility and lowered by ResetMyUseAbility.
	/// </summary>
	protected int mMyUseAbility;

	private UI_StatusApplyBtn mApplyBtn;
	/// <summary>
	/// This is null in level-up mode; the next button below is null outside it.
	/// </summary>
	private UI_StatusResetBtn mStatusResetBtn;
    private UI_StatusRecommendBtn mRecommendBtn;

    private UI_NextBtn mNextBtn;

    private int mClubStatCount = 0;
    private int mFashionStatCount = 0;
    protected TexInfo mBGTex;
    /// <summary>
    /// 0 means no popup; 1 to 3 select a column's popup and highlight its title.
    /// </summary>
    private int mTouchIndex = 0;

    private GuiOneShotAni mAbilityPushAni;

    private TexInfo mTexQuestion;

    /// <summary>
    /// These are screen-space rects filled by SetTouchRect from mRect at construction and again
    /// after the open animation.
    /// </summary>
    private UnityEngine.Rect[] mTouchRect = new UnityEngine.Rect[3];
    private TexInfo[] mTouchDescBG = new TexInfo[3];

    private TexInfo mArrowImg;
    private TexInfo mPowerBarImg;
    private TexInfo mPowerBarNewImg;
    private TexInfo mAccuracyBGImg;
    private TexInfo mPerfectImg;
    private TexInfo mNiceshotImg;
    private TexInfo mGoodshotImg;
    private TexInfo mNiceshotNewImg;
    private TexInfo mCenterBarImg;
    private TexInfo mCircleImg;   
    private TexInfo mCirclelineImg;

    private TexInfo m_LeftDescImage = null;
    private bool m_bAfterLevelup = false;
    private bool m_bWithOutReward = false;
    private const float CONST_OFFSET_X = 400f;
}
