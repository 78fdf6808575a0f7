/*
 * Runs the post-match reward screen as a timed state machine. GP and experience earned are counted
 * up on screen, then hearts (drink) are spent to fill bonus slots and unlock a reel, and the
 * reel's multiplier scales a bonus round of GP and experience; an optional second "double chance"
 * spin repeats that with a second drink view. Update advances mState once per call, while
 * ScheduleMgr callbacks registered with delays move it between phases, and RunEvent reacts to the
 * experience gauge, the reel control and the two drink views. Experience is fed to the gauge in
 * level-sized pieces by StartExpAni, and each gauge "end" event adds the last piece to CLevelData,
 * so mExtraSum, mTempViewExpBigNumber and the gauge must stay in step. GP reaches the player's
 * gpMoney only when a counting phase finishes, and Draw reads the same fields to render totals,
 * blinking prompts and icons.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using gs;
using DG.Tweening;

/// <summary>
/// Reward screen shown after a match; all phase changes go through mState, scheduled callbacks and
/// RunEvent.
/// </summary>
public class UI_ResultRewardNew : UI_RightBorder4
{
    #region VARIABLE
    /// <summary>
    /// Assigned in the constructor and reset to null in onDestroy, so it refers to the screen most
    /// recently constructed.
    /// </summary>
    public static UI_ResultRewardNew Instance = null;
    private TexInfo _texBg = null;
    private TexInfo _subBg = null;
    private TexInfo _EffectBG = null;
    private TexInfo _TimeGauge = null;

    /// <summary>
    /// Experience gauge; its "end" and progress events drive the experience phases through
    /// RunEvent.
    /// </summary>
    private UI_ResultGaugeNew mExpGauge = null;

    /// <summary>
    /// Current phase; stays WAIT until the GPGetStart call scheduled in CreateChildControl moves it
    /// to GPGET.
    /// </summary>
    private STATE mState = STATE.WAIT;
    /// <summary>
    /// Captured once in the constructor from IsDoubleChance(true); IsDoubleChance ORs it with a
    /// fresh check, so a double chance gained later still counts.
    /// </summary>
    private bool mEnableDoubleChance = false;
    /// <summary>
    /// Set by ReadyForDoubleChance; Draw then moves the bonus-heart icon 77 right and 25 down (both
    /// scaled) while the second drink view is shown.
    /// </summary>
    private bool mForDoubleChance = false;
    private enum CHANCESTATE
    {
        DISABLE,
        DOUBLE,
        WAIT,
        NORMAL
    }

    /// <summary>
    /// Declaration order matters: Draw shows the drink prompts only for values up to USER_SELECT
    /// and the double-chance text only from DOUBLECHANCE_DRINKANI onward, both by comparing enum
    /// values, so a new member must go into the matching range.
    /// </summary>
    enum STATE
    {
        WAIT,

        GPGET,
        EXPGET,

        DRINKANI,
        DRINKANI_1,
        DRINKANI_2,
        DRINKANI_3,
        DRINKANI_4,

        USER_SELECT,
        REEL_SPIN,
        SPIN_END,

        GPBONUS,
        EXPBONUS,

        DOUBLECHANCE_DRINKANI,
        DOUBLECHANCE_DRINKANI_1,
        DOUBLECHANCE_DRINKANI_2,
        DOUBLECHANCE_DRINKANI_3,
        DOUBLECHANCE_DRINKANI_4,

        DOUBLECHANCE,
        DOUBLECHANCE_WAIT,

    }

    private bool mExpBonusCheckOnce = true;
    private bool mInTime = true;
    private float mChanceLen = 1;
    /// <summary>
    /// Running GP total on screen; grows chunk by chunk in GPGET and GPBONUS and is what
    /// AddToArchive reports.
    /// </summary>
    private int mGpBigNumber = 0; //출력용 점수
    /// <summary>
    /// Shown experience total; rebuilt from the recorded pieces on each gauge "end" and raised
    /// between ends by the gauge's progress events.
    /// </summary>
    private float mExpBigNumber = 0; //출력용 점수
    /// <summary>
    /// Experience not yet handed to the gauge; StartExpAni takes at most the rest of the current
    /// level from it per call.
    /// </summary>
    private int mExtraSum = 0;

    /// <summary>
    /// GP left to count up in the current GPGET or GPBONUS phase.
    /// </summary>
    private int mGPRemain;
    /// <summary>
    /// Total GP of the current counting phase; GPGET and GPBONUS derive the per-call chunk size
    /// from it.
    /// </summary>
    private int mGPBonus;
    /// <summary>
    /// Reel multiplier; stays 1 until StartReel or StartDoubleChanceReel loads it from the result
    /// data, then scales the bonus GP and experience and picks the bonus background animation
    /// (above 8 uses "result_bonusbg2").
    /// </summary>
    public byte mBonusX = 1;

    /// <summary>
    /// Reel control; raises "spinend" when a spin stops and other events when touched, both handled
    /// in RunEvent.
    /// </summary>
    private UI_ReelControl mReelControl;
    /// <summary>
    /// Looping background effect behind the reel, drawn only while no double-chance animation
    /// exists.
    /// </summary>
    private IKAniState mBGAni;
    /// <summary>
    /// Created on each "spinend"; null until the first spin has stopped.
    /// </summary>
    IKAniState mBonusEffect = null;
    private TexInfo mReelBGInfo;
    private TexInfo mReelBGUpInfo;

    private TexInfo mDrinkIcon = null;
    /// <summary>
    /// GP already counted on screen but not yet added to gpMoney; flushed and zeroed when a
    /// counting phase ends.
    /// </summary>
    private int mTempGP = 0;
    /// <summary>
    /// Experience pieces handed to the gauge, one per StartExpAni call; on each gauge "end" the
    /// last piece goes to CLevelData and the whole list is summed for the shown total.
    /// </summary>
    List<int> mTempViewExpBigNumber = new List<int>();

    /// <summary>
    /// Set when the drink shop is opened from a reel touch in a no-heart state and cleared by
    /// ShopClosed.
    /// </summary>
    private bool mInShop = false;

    private int mStartExp = 0;

    private UI_NextBtn mNextbtn = null;

    /// <summary>
    /// Set by CompleteAni; lets the EXPBONUS phase try the result tutorial.
    /// </summary>
    private bool mCompleteAni = false;

    private TexInfo _texEtcBuffEXP = null;
    private TexInfo _texEtcBuffGP = null;

    /// <summary>
    /// Localized names of the held buff items, empty when none; shown by onTap_1 when the matching
    /// icon is touched.
    /// </summary>
    private string _nameEtcBuffExp = null;
    private string _nameEtcBuffGp = null;

    private TexInfo _texEtcBonusHeart = null;
    private TexInfo mText_Bonus = null;
    private TexInfo mText_Buy = null;
    private TexInfo mText_Touch = null;

    /// <summary>
    /// Heart slots of the first bonus round; destroyed when a reel spin starts.
    /// </summary>
    private UI_DrinkView mDrinkView = null;
    /// <summary>
    /// Second drink view, created only by ReadyForDoubleChance and destroyed when the double-chance
    /// spin is chosen.
    /// </summary>
    private UI_DrinkView mDrinkView2 = null;

    private GuiImgBoundingEffect mBoundEffect = null;
    /// <summary>
    /// Accumulates elapsed time in Update; Draw takes it modulo 4000 or 2000 to alternate prompt
    /// textures.
    /// </summary>
    private int mBlinkCheck = 0;

    /// <summary>
    /// Total experience at MAX_LEVEL; BonusEXPStart keeps a max-level player's experience below it.
    /// </summary>
    private int mFullLvExp = 0;

    private TexInfo mGradeIcon = null;
    private TexInfo mVIPIcon = null;

    /// <summary>
    /// Textures for DrawNum; when all ten digits load, a digit's value equals its index, and the
    /// "%" texture is always the last entry.
    /// </summary>
    private List<TexInfo> mNumberList = new List<TexInfo>();

    /// <summary>
    /// Finished reel spins: 1 after the normal spin, 2 after the double-chance spin; RunEvent uses
    /// it to choose what follows the bonus experience.
    /// </summary>
    private int mCheckEndCount = 0;

    private IKAniState mDoubleChanceAni = null;
    private TexInfo mDoubleChanceBG = null;
    private TexInfo mVipTicketIcon = TaiManager.Instance.GetInfo("img_item_36312");
	private TexInfo mVipTry = TaiManager.Instance.GetInfo("ios_result_viptry_bg");

    TexInfo mCoverIcon = null;
    TexInfo mGuildMatchBonusIcon = null;
    /// <summary>
    /// Ends up holding the last option's index of the equipped cover; a non-zero value loads the
    /// cover icon.
    /// </summary>
    private int mCoverOptID = 0;
    /// <summary>
    /// Set when any cover option category contains "Gp" (the next field: "Exp"); Draw and onTap_1
    /// show the cover icon beside the matching total only then.
    /// </summary>
    private bool mUseGpCover = false;
    private bool mUseExpCover = false;
    /// <summary>
    /// Localized descriptions of the cover's GP and EXP options joined with "#$#$", used as the
    /// cover tooltip text.
    /// </summary>
    String mCoverOptStr = null;

    /// <summary>
    /// Decides whether, and for which level, the VIP trial guide is drawn, independent of level-ups
    /// made while this screen runs.
    /// </summary>
    private int m_nRewardBeforeLevel;	// 보상 받기 전 레벨.

    Tournament mTour;

    /// <summary>
    /// Time spent in USER_SELECT; reset when the drink animation starts, and once it passes 2000
    /// the reel spins without a touch.
    /// </summary>
    private int mCheckDrinkAniTime = 0;

    #endregion

    /// <summary>
    /// Captures the player's level and experience before any reward is applied, loads textures,
    /// builds the child controls (which schedules the first phase) and reads the equipped cover's
    /// options.
    /// </summary>
    public UI_ResultRewardNew(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
        // Read here, before any gauge event can add experience and raise the level.
        m_nRewardBeforeLevel = RoomManager.Instance.MyPlayer.m_MyInfo.level;

        _texBg = TaiManager.Instance.GetInfo("ios_img_result_gauge_bg_");
        _subBg = TaiManager.Instance.GetInfo("ios_img_result_gauge_listbg");
		mGuildMatchBonusIcon = TaiManager.Instance.GetInfo("guild_match_round_end_icon");
        mDoubleChanceBG = TaiManager.Instance.GetInfo("ios_img_doublechance_back");

        _texEtcBuffEXP = GetEtcBuffItemImg(NetMessage.eETCITEM_TYPE.ETCITEM_TYPE_EXP);
        _texEtcBuffGP = GetEtcBuffItemImg(NetMessage.eETCITEM_TYPE.ETCITEM_TYPE_GP);

        _nameEtcBuffExp = GetEtcBuffItemName(NetMessage.eETCITEM_TYPE.ETCITEM_TYPE_EXP);
        _nameEtcBuffGp = GetEtcBuffItemName(NetMessage.eETCITEM_TYPE.ETCITEM_TYPE_GP);

        _texEtcBonusHeart = GetEtcBuffItemImg(NetMessage.eETCITEM_TYPE.ETCITEM_TYPE_LIFE);

        mReelBGInfo = TaiManager.Instance.GetInfo("ios_img_result_slot_bg");
        mReelBGUpInfo = TaiManager.Instance.GetInfo("ios_img_result_slot_up");

        mDrinkIcon = TaiManager.Instance.GetInfo("ios_img_main_drink");

        mStartExp = RoomManager.Instance.MyPlayer.m_MyInfo.exp;

        mText_Bonus = TaiManager.Instance.GetInfo("ios_img_result_slot_bonustxt");
        mText_Buy = TaiManager.Instance.GetInfo("ios_img_result_slot_buytxt");
        mText_Touch = TaiManager.Instance.GetInfo("ios_img_result_slot_touchtxt");

        Instance = this;
        mFullLvExp = CLevelData.Instance.GetNeedExp(CLevelData.Instance.MAX_LEVEL);
        _TimeGauge = TaiManager.Instance.GetInfo("ios_img_result_timegauge");

        mTour = DivisionManager.Instance.GetTournament(ResultData.Instance.kResultData.tournamentId);
        IKAnimation mBGANI = new IKAnimation();

        // Looping background animation for the reel area, advanced in Update and drawn in Draw.
        mBGANI.LoadData("TinyAni/result_slot_effect");
        mBGAni = new IKAniState();
        mBGAni.Init(mBGANI, true);

        mChanceLen = 1;

        // Builds the gauge, reel and first drink view; it also schedules GPGetStart, so the
        // counting begins 800 after construction.
        CreateChildControl();

        mGpBigNumber = 0;
        // mGPList[0] is the base GP counted first; mGPBonus keeps the same total to size the
        // chunks, while the last mGPList entry is used later for the bonus round.
        mGPRemain = ResultData.Instance.mGPList[0];
        mGPBonus = ResultData.Instance.mGPList[0];

        mGradeIcon = TaiManager.Instance.GetInfo("vip_exp_up");
        mVIPIcon = TaiManager.Instance.GetInfo("vip_up");

        // Loads digit textures 0 to 9 in order; a missing one is logged and skipped.
        for (int a = 0; a < 10; ++a)
        {
            string texName = string.Format("ios_img_buff_number_{0}", a);
            TexInfo temp = TaiManager.Instance.GetInfo(texName);
            if (temp.Equals(null))
            {
                LogManager.Instance.LogCrash(string.Format("{0} is null.",texName));
                continue;
            }
            mNumberList.Add(TaiManager.Instance.GetInfo(texName));
        }
        // "%" goes last because DrawNum reads the final entry as the suffix sign.
        mNumberList.Add(TaiManager.Instance.GetInfo("ios_img_buff_number_%"));

        mUseGesture = true;

        mCheckEndCount = 0;

#region 커버
        // Builds the cover flags, icon and tooltip from every option on the equipped cover; with
        // no cover all stay at their defaults.
        InvenCoverItem coverItem = InvenManager.Instance.GetEquipCover();

        if (coverItem != null)
        {
            NetMessage.EQUIPITEM coverInven = (NetMessage.EQUIPITEM)coverItem.m_Inven;
            // Each option is looked up by its current index; the flags stay true once any option
            // sets them, and only GP and EXP options add to the tooltip text.
            foreach (NetMessage.ITEM_OPTION option in coverInven.option)
            {
                int curOptID = option.currentIndex;
                ComposeOptionList cop = EnchantManager.Instance.GetComposeOption(NetMessage.eITEM_TYPE.ITEM_TYPE_COVER, curOptID);
                if (cop != null)
                {
                    // "x ? true : y" behaves as x || y, so a later option without "Gp" cannot
                    // clear the flag.
                    mUseGpCover = mUseGpCover ? true : cop.mOptionCategory.Contains("Gp");
                    mUseExpCover = mUseExpCover ? true : cop.mOptionCategory.Contains("Exp");
                    if (cop.mOptionCategory.Contains("Gp") || cop.mOptionCategory.Contains("Exp"))
                    {
                        mCoverOptStr += Singleton<LocalizedMgr>.Instance.GetLocalText(cop.mDetailKey2, false) + "#$#$";
                    }
                }

                mCoverOptID = option.currentIndex;

                if (mCoverOptID != 0)
                {
                    // The icon is the cover item's own texture, loaded again for each option with
                    // a non-zero index.
                    mCoverIcon = TaiManager.Instance.GetInfo(gsString.GetItemTextureName(coverItem.m_iItemID));
                }
            }

            // Drops the trailing separator, e.g. "A#$#$B#$#$" becomes "A#$#$B"; a string whose
            // only separator sits at index 0 is left unchanged.
            if(!string.IsNullOrEmpty(mCoverOptStr) && mCoverOptStr.LastIndexOf("#$#$") > 0)
                mCoverOptStr = mCoverOptStr.Remove(mCoverOptStr.LastIndexOf("#$#$"));
        }
#endregion

        // Checked once with true here; IsDoubleChance later ORs this with a check passing false.
        mEnableDoubleChance = InvenManager.Instance.IsDoubleChance(true);
    }

    /// <summary>
    /// Creates the child controls: Next button (disabled until a phase enables it), experience
    /// gauge at the current level fraction, drink-buy button, reel, level tip, event buff badges
    /// and the first drink view.
    /// </summary>
    protected void CreateChildControl()
    {
        mNextbtn = new UI_NextBtn(this, "ios_btn_01_normal", "ios_btn_01_click", TextureMgr.AlignOPT.RIGHT_BOT, 225f, 7f, ConstEHeader.EHTYPE._HEADER_Etc, "Reward");
        mNextbtn.Enable = false; 

        mExpGauge = new UI_ResultGaugeNew(this, TextureMgr.AlignOPT.LEFT_TOP, 240f, 413, 665, "ios_img_result_gauge01_left_", "ios_img_result_gauge01_center_", "ios_img_result_gauge01_right_");
        // Starting fraction of the level, e.g. CurExp 30 with NeedExp 120 gives 0.25.
        float curRate = (float)CLevelData.Instance.CurExp / CLevelData.Instance.NeedExp;

        LogManager.Instance.LogUnity("CurExp : " + (float)CLevelData.Instance.CurExp);
        LogManager.Instance.LogUnity("NeedExp : " + (float)CLevelData.Instance.NeedExp);

        mExpGauge.SetStart(curRate);

        UI_DrinkBuy mTouchDrinkBuy = new UI_DrinkBuy(this, "ios_btn_result_cash+_normal", "ios_btn_result_cash+_click", TextureMgr.AlignOPT.LEFT_BOT, 100f, 10f, ConstEHeader.EHTYPE._HEADER_Etc);

        // First phase starts 800 later; until then mState stays WAIT and Update does nothing
        // phase-specific.
        ScheduleMgr.Instance.AddFunc(new ReserveFunc(GPGetStart), 800);
        mState = STATE.WAIT;

        mReelControl = new UI_ReelControl(this, TextureMgr.AlignOPT.CENTER_MID, 143,-75f);

        string tipTxt = ResultViewData.Instance.GetTipForLevel((int)RoomManager.Instance.MyPlayer.m_MyInfo.level);

        UI_ScrollTextView textView = new UI_ScrollTextView(this, TextureMgr.AlignOPT.LEFT_TOP, 310f, 495f, 450, 40f, tipTxt, Color.white,false, 0.1f,false);

        // Badges are created only for events IsOnEvent reports active now, with the tournament's
        // mode and type converted to the two ids and the player's level passed along.
        if(ResultViewData.Instance.mTour != null)
        {
            int first = 0;
            int second = 0;

            byte willUseVipLevel = RoomManager.Instance.MyPlayer.m_MyInfo.level;

            EventManager.Instance.ConvertGameModeAndType(ResultViewData.Instance.mTour.m_eGameMode, ResultViewData.Instance.mTour.m_eGameType,out first,out second);
            if (EventManager.Instance.IsOnEvent(TimeManager.Instance.GetCurrentTime(), willUseVipLevel, first, second, 1, 11))
			{
                UI_EventBuffSimple eventBuff = new UI_EventBuffSimple(this, 200f, 48f, first, second, 1, 11);
            }
            if (EventManager.Instance.IsOnEvent(TimeManager.Instance.GetCurrentTime(), willUseVipLevel, first, second, 1, 15))
			{
                UI_EventBuffSimple eventBuff = new UI_EventBuffSimple(this, 200f, 224f, first, second, 1, 15);
            }
        }

        // First drink view, sized by bonusExpandCnt and tied to the reel; its events arrive in
        // RunEvent with sender == mDrinkView.
        mDrinkView = new UI_DrinkView(this, TextureMgr.AlignOPT.LEFT_TOP, 702f, 220f, ResultData.Instance.kResultData.data.bonusExpandCnt, mReelControl, false);
    }

    /// <summary>
    /// Reports the shown GP total, so a call made before counting finishes reports a partial
    /// amount.
    /// </summary>
    public void AddToArchive()
    {
        ArchiveManager.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eGP, mGpBigNumber);
    }

    /// <summary>
    /// Clears the flag set when the drink shop was opened from this screen.
    /// </summary>
    public void ShopClosed()
    {
        mInShop = false;
    }

    /// <summary>
    /// Returns the texture of the held buff item of that type, or null when none is held; onTap_1
    /// and the Draw layout test for null to mean "no buff".
    /// </summary>
    TexInfo GetEtcBuffItemImg(NetMessage.eETCITEM_TYPE etcItemType)
    {
        TexInfo texEtcBuff = null;

        if (InvenManager.Instance.EtcItemUseful.ContainsKey(etcItemType))
        {
            string etcTexPath = gsString.GetItemTextureName(InvenManager.Instance.EtcItemUseful[etcItemType].m_ItemBase.m_iID);
            texEtcBuff = TaiManager.Instance.GetInfo(etcTexPath);
        }

        return texEtcBuff;
    }

    /// <summary>
    /// Returns the localized name of the held buff item of that type, or an empty string when none
    /// is held.
    /// </summary>
    string GetEtcBuffItemName(NetMessage.eETCITEM_TYPE etcItemType)
    {
        if (InvenManager.Instance.EtcItemUseful.ContainsKey(etcItemType))
        {        
            string etcTexName = Singleton<LocalizedMgr>.Instance.GetLocalText(InvenManager.Instance.EtcItemUseful[etcItemType].m_ItemBase.m_strName, false);

            return etcTexName;
        }

        return String.Empty;
    }

    /// <summary>
    /// Scheduled from CreateChildControl; from here Update counts mGPRemain onto the screen.
    /// </summary>
    private void GPGetStart()
    {
        mState = STATE.GPGET;
    }

    /// <summary>
    /// Feeds the base match experience, mExpList[0], into the gauge; when the gauge ends in state
    /// EXPGET with nothing left, RunEvent schedules DrinkAniStart.
    /// </summary>
    private void EXPGetStart()
    {
        mState = STATE.EXPGET;
        mExtraSum = ResultData.Instance.mExpList[0];
        StartExpAni();
    }

    /// <summary>
    /// Feeds the last mExpList entry times mBonusX into the gauge; mState is left as EXPBONUS, so
    /// the gauge end is routed by mCheckEndCount.
    /// </summary>
    private void BonusEXPStart()
    {
        mExtraSum = ResultData.Instance.mExpList[ResultData.Instance.mExpList.Count-1] * mBonusX;

        // Max-level cap: with mFullLvExp 10000, exp 9900 and 500 extra, 10400 reaches the cap, so
        // only 99 is added, keeping experience at 9999; a negative result becomes 0.
        if (RoomManager.Instance.MyPlayer.m_MyInfo.level >= CLevelData.Instance.MAX_LEVEL)
        {
            if ( ( RoomManager.Instance.MyPlayer.m_MyInfo.exp + mExtraSum ) >= mFullLvExp )
            {
                mExtraSum = mFullLvExp - RoomManager.Instance.MyPlayer.m_MyInfo.exp - 1;
                if (mExtraSum < 0)
                    mExtraSum = 0;
            }
        }

        StartExpAni();
    }

    /// <summary>
    /// Scheduled 500 after each "spinend"; counts the last mGPList entry times mBonusX through
    /// GPBONUS, e.g. 40 times 3 gives 120, counted in chunks of 3.
    /// </summary>
    private void BonusGPStart()
    {
        mState = STATE.GPBONUS;
        mGPRemain = ResultData.Instance.mGPList[ResultData.Instance.mGPList.Count - 1]*mBonusX;
        mGPBonus = ResultData.Instance.mGPList[ResultData.Instance.mGPList.Count - 1] * mBonusX;

        new UI_Particle(this, "prefabs/p_result", new Vector3(1.2f, 0, 0));
        EffectSoundManager.Instance.PlayOneShot("Result_chime", 1.0f);
    }

    /// <summary>
    /// Fills at most the empty slots, bonusExpandCnt minus CurNum: with 3 slots, none filled and
    /// oldcount 5 it animates 3; with oldcount 2 it animates 2; with 0 or less it animates nothing.
    /// </summary>
    private void DrinkViewStartAni(int oldcount)
    {
        if (oldcount >= (ResultData.Instance.kResultData.data.bonusExpandCnt - mDrinkView.CurNum))
        {
            mDrinkView.StartAni(ResultData.Instance.kResultData.data.bonusExpandCnt - mDrinkView.CurNum);
            return;
        }

        if (oldcount > 0)
        {
            mDrinkView.StartAni(oldcount);
        }
    }

    /// <summary>
    /// Same slot-capped fill as DrinkViewStartAni, applied to the second drink view.
    /// </summary>
    private void DoubleChanceDrinkViewStartAni(int oldcount)
    {
        if (oldcount >= (ResultData.Instance.kResultData.data.bonusExpandCnt - mDrinkView2.CurNum))
        {
            mDrinkView2.StartAni(ResultData.Instance.kResultData.data.bonusExpandCnt - mDrinkView2.CurNum);
            return;
        }

        if (oldcount > 0)
        {
            mDrinkView2.StartAni(oldcount);
        }
    }

    /// <summary>
    /// Scheduled after the experience phase (or straight after GP when there is no base
    /// experience); Update then decides how hearts are spent.
    /// </summary>
    private void DrinkAniStart()
    {
        mState = STATE.DRINKANI;
    }


    private void DoubleChanceDrinkAniStart()
    {
        mState = STATE.DOUBLECHANCE_DRINKANI;
    }

    /// <summary>
    /// True when the construction-time check or a current check reports a double chance.
    /// </summary>
    private bool IsDoubleChance()
    {
        return (mEnableDoubleChance || InvenManager.Instance.IsDoubleChance(false));
    }

    /// <summary>
    /// Scheduled once the heart animation has had time to play; USER_SELECT then waits for a reel
    /// touch or spins on its own after 2000.
    /// </summary>
    private void ChanceStart()
    {
        mState = STATE.USER_SELECT;
    }

    /// <summary>
    /// Enables Next so the player can leave; a reel touch in this state either spins the double
    /// chance or opens the membership offer.
    /// </summary>
    private void DoubleChanceStart()
    {
        mState = STATE.DOUBLECHANCE;
        mNextbtn.Enable = true;
    }

    /// <summary>
    /// Casts the int straight to STATE, so the value must follow the enum's declaration order.
    /// </summary>
    private void ChangeState(int state)
    {
        mState = (STATE)state;
    }

    /// <summary>
    /// Starts the double-chance round: particles and the double-chance animation, a second drink
    /// view placed above the first, Next disabled until hearts or a spin resolve the round.
    /// </summary>
    private void ReadyForDoubleChance()
    {
        new UI_Particle(this, "prefabs/p_result", new Vector3(1.2f, 0f, 0f));

        mDoubleChanceAni = new IKAniState("TinyAni/ios_img_doublechance", true);
        mState = STATE.DOUBLECHANCE_DRINKANI;


        mForDoubleChance = true;
        mNextbtn.Enable = false;
        mDrinkView2 = new UI_DrinkView(this, TextureMgr.AlignOPT.LEFT_TOP, 702, 130, ResultData.Instance.kResultData.data.bonusExpandCnt, mReelControl, true);
    }

    /// <summary>
    /// Final step of the sequence: lets the player leave and marks the animation finished for the
    /// tutorial check in EXPBONUS.
    /// </summary>
    private void CompleteAni()
    {
        mNextbtn.Enable = true;
        mCompleteAni = true;

        LogManager.Instance.LogUnity("ALL END!!!!!!!!");
    }

    /// <summary>
    /// Advances the animations, then runs the current phase's work once per call; most phases only
    /// wait for a scheduled callback or an event.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        // Only used by Draw for blinking, so its growth does not affect the phases.
        mBlinkCheck += timeElapsed;

        mBGAni.ToNext(timeElapsed);

        if (mDoubleChanceAni != null)
        {
            mDoubleChanceAni.ToNext(timeElapsed);
        }

        if (mBonusEffect != null)
        {
            mBonusEffect.ToNext(timeElapsed);
        }

        switch (mState)
        {
            case STATE.WAIT:
                break;
            // Count-up: with mGPBonus 1000 the chunk is (int)30 = 30, so 33 calls add 30 each and
            // the 34th adds the last 10; totals of 50 or less use chunks of 2, and any total above
            // 50 gives at least (int)1.53 = 1, so the chunk is never 0.
            case STATE.GPGET:
                if (mGPRemain > 0)
                {
                    int mLotteryGP = 2;

                    if(mGPBonus > 50)
                    {
                        mLotteryGP = (int)(mGPBonus * 0.03f);
                    }
                    if (mGPRemain < mLotteryGP)
                    {
                        /*
                         * 맨 마지막에 남은 mGPRemain값만큼 미리 더해주고
                         * mTempGP도 더해준 후 초기화 한다.
                         */

                        mGpBigNumber += mGPRemain;
                        // Final partial chunk, so the shown total ends exactly on the phase's GP.
                        mTempGP +=mGPRemain;
                        mGPRemain = 0;
                    }
                    else
                    {
                        mGpBigNumber += mLotteryGP;
                        mTempGP +=mLotteryGP;
                        mGPRemain -= mLotteryGP;
                    }
                }
                else
                {
                    // GP reaches gpMoney only here, after counting; the next phase is experience,
                    // or the drink step straight away when the match gave no base experience.
                    RoomManager.Instance.MyPlayer.m_MyInfo.gpMoney += mTempGP;
                    mTempGP = 0;
                    mState = STATE.WAIT;

                    if (ResultData.Instance.mExpList[0] > 0)
                    {
                        ScheduleMgr.Instance.AddFunc(new ReserveFunc(EXPGetStart), 500);
                    }
                    else
                    {
                        ScheduleMgr.Instance.AddFunc(new ReserveFunc(DrinkAniStart), 500);
                    }
                }
                break;
            case STATE.EXPGET:
                break;
            // Picks one of four outcomes: no-heart buff, enough hearts for every empty slot, some
            // hearts, or none.
            case STATE.DRINKANI:
                if (EtcBuffMgr.Instance.HasNoHeartBuff() == true)
                {
                    // With the no-heart buff every slot is filled without spending hearts
                    // (HeartAnimation returns early), and the reel prompt follows after 2600.
                    mState = STATE.DRINKANI_1;
                    ScheduleMgr.Instance.AddFunc(new ReserveFuncArg1(DrinkViewStartAni), 100, false, (int)ResultData.Instance.kResultData.data.bonusExpandCnt);
                    ScheduleMgr.Instance.AddFunc(new ReserveFunc(ChanceStart), 2600);

                    mCheckDrinkAniTime = 0;
                }
                else if (RoomManager.Instance.MyPlayer.m_MyInfo.drink >= (ResultData.Instance.kResultData.data.bonusExpandCnt - mDrinkView.CurNum))
                {
                    // Enough hearts for every empty slot: hearts fly and are spent now, and
                    // ChanceStart follows after hpDelay.
                    mState = STATE.DRINKANI_1;
                    ScheduleMgr.Instance.AddFunc(new ReserveFuncArg1(DrinkViewStartAni), 1000, false, (int)RoomManager.Instance.MyPlayer.m_MyInfo.drink);

                    // Replaced below whenever bonusExpandCnt is positive; e.g. 3 slots with none
                    // filled gives 1500 + 6000 / 3 = 3500, with one filled 1500 + 4000 / 3 = 2833.
                    int hpDelay = 1500 + 2000 * (ResultData.Instance.kResultData.data.bonusExpandCnt - mDrinkView.CurNum);


                    if (ResultData.Instance.kResultData.data.bonusExpandCnt > 0)
                        hpDelay = 1500 + 2000 * (ResultData.Instance.kResultData.data.bonusExpandCnt - mDrinkView.CurNum) / ResultData.Instance.kResultData.data.bonusExpandCnt;
                    //실제 사용한 하트수까지 하트 나가는거 처리를 해준다.
                    ScheduleMgr.Instance.AddFunc(new ReserveFunc(ChanceStart), hpDelay);
                    mCheckDrinkAniTime = 0;

                    HeartAnimation();
                }
                else if (RoomManager.Instance.MyPlayer.m_MyInfo.drink > 0)
                {
                    // Some hearts but not enough: no ChanceStart is scheduled; when the drink view
                    // reports a count below bonusExpandCnt, RunEvent moves to DRINKANI_3.
                    mState = STATE.DRINKANI_2;
                    ScheduleMgr.Instance.AddFunc(new ReserveFuncArg1(DrinkViewStartAni), 1000, false, (int)RoomManager.Instance.MyPlayer.m_MyInfo.drink);

                    HeartAnimation();
                }
                else
                {
                    // No hearts: the phase waits here with Next enabled.
                    mState = STATE.DRINKANI_3;
                    //자동으로넘어가지 않음
                    mNextbtn.Enable = true;
                }
                break;
            case STATE.DRINKANI_1:
                break;
            case STATE.DRINKANI_2:

                break;
            case STATE.DRINKANI_3:
                // Hearts appearing (such as after a purchase) send the phase back to DRINKANI to
                // spend them.
                if (RoomManager.Instance.MyPlayer.m_MyInfo.drink > 0)
                {
                    mState = STATE.DRINKANI;
                    mNextbtn.Enable = false;
                }
                break;
            case STATE.USER_SELECT:
                // For single and guild matches the heart-buy tutorial is requested on each Update
                // while this phase lasts.
                if (RoomManager.Instance.CurTournament != null)
                {
                    if (RoomManager.Instance.CurTournament.m_eGameType == gs.Tournament.GAME_TYPE.eGT_SINGLE || RoomManager.Instance.CurTournament.m_eGameType == gs.Tournament.GAME_TYPE.eGT_GUILDMATCH)
                    {
                        TutorialManager.Instance.MakeTutorial_Start(TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_RESULT2_HEART_BUY, true, TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_MAX);
                    }
                }

                // Without a reel touch the spin starts by itself once more than 2000 has passed.
                mCheckDrinkAniTime += timeElapsed;
                if (mCheckDrinkAniTime > 2000)
                {
                    UserReelBtnClick();
                }
                break;
            case STATE.REEL_SPIN:
                break;
            case STATE.SPIN_END:
                break;
            // Same count-up as GPGET for the multiplied bonus; when done, GP is credited and the
            // bonus experience follows 500 later.
            case STATE.GPBONUS:
                if (mGPRemain > 0)
                {
                    int mLotteryGP = 2;

                    if (mGPBonus > 50)
                    {
                        mLotteryGP = (int)(mGPBonus * 0.03f);
                    }
                    if (mGPRemain < mLotteryGP)
                    {
                        /*
                         * 맨 마지막에 남은 mGPRemain값만큼 미리 더해주고
                         * mTempGP도 더해준 후 초기화 한다.
                         */

                        mGpBigNumber += mGPRemain;
                        mTempGP +=mGPRemain;
                        mGPRemain = 0;
                    }
                    else
                    {
                        mGpBigNumber += mLotteryGP;
                        mTempGP +=mLotteryGP;
                        mGPRemain -= mLotteryGP;
                    }
                }
                else
                {
                    RoomManager.Instance.MyPlayer.m_MyInfo.gpMoney += mTempGP;
                    mTempGP = 0;
                    mState = STATE.EXPBONUS;

                    ScheduleMgr.Instance.AddFunc(new ReserveFunc(BonusEXPStart), 500);
                }
                break;
            case STATE.EXPBONUS:
                // After CompleteAni, and only for single and guild matches, the result tutorial is
                // requested on each Update while the state stays EXPBONUS.
                if (mCompleteAni)
                {
                    if (RoomManager.Instance.CurTournament != null)
                    {
                        if (RoomManager.Instance.CurTournament.m_eGameType == gs.Tournament.GAME_TYPE.eGT_SINGLE || RoomManager.Instance.CurTournament.m_eGameType == gs.Tournament.GAME_TYPE.eGT_GUILDMATCH)
                        {
                            if (TutorialManager.Instance.MakeTutorial_Start(TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_RESULT2, true, TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_MAX))
                            {

                            }
                        }
                    }
                }
                break;
            // Double-chance version of DRINKANI against the second drink view; there is no
            // no-heart buff case here.
            case STATE.DOUBLECHANCE_DRINKANI:
                if (RoomManager.Instance.MyPlayer.m_MyInfo.drink >= (ResultData.Instance.kResultData.data.bonusExpandCnt - mDrinkView2.CurNum))
                {
                    mState = STATE.DOUBLECHANCE_DRINKANI_1;
                    ScheduleMgr.Instance.AddFunc(new ReserveFuncArg1(DoubleChanceDrinkViewStartAni), 1000, false, (int)RoomManager.Instance.MyPlayer.m_MyInfo.drink);

                    // Stays 0 when bonusExpandCnt is not positive, so DoubleChanceStart is
                    // scheduled with no delay after the error log.
                    int hpDelay = 0;
                    if (ResultData.Instance.kResultData.data.bonusExpandCnt > 0)
                        hpDelay = 1500 + 2000 * (ResultData.Instance.kResultData.data.bonusExpandCnt - mDrinkView2.CurNum) / ResultData.Instance.kResultData.data.bonusExpandCnt;
                    else
                        LogManager.Instance.LogError("ResultData.Instance.kResultData.data.bonusExpandCnt is 0 or less");
                    ScheduleMgr.Instance.AddFunc(new ReserveFunc(DoubleChanceStart), hpDelay);
                    mCheckDrinkAniTime = 0;

                    DoubleChanceHeartAnimation();

                    // Shows the hacking notice over the screen when the result data marks the
                    // user; the phase continues regardless.
                    if (ResultData.Instance.IsCheatUser())
                    {
                        new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("Notice_Hacking"), ConstEHeader.EHTYPE._HEADER_Etc);
                    }
                }
                else if (RoomManager.Instance.MyPlayer.m_MyInfo.drink > 0)
                {
                    mState = STATE.DOUBLECHANCE_DRINKANI_2;
                    ScheduleMgr.Instance.AddFunc(new ReserveFuncArg1(DoubleChanceDrinkViewStartAni), 1000, false, (int)RoomManager.Instance.MyPlayer.m_MyInfo.drink);

                    DoubleChanceHeartAnimation();
                }
                else
                {
                    // No hearts: wait with Next enabled until hearts appear or the reel is touched
                    // to open the shop.
                    mState = STATE.DOUBLECHANCE_DRINKANI_3;
                    mNextbtn.Enable = true;
                }
                break;
            case STATE.DOUBLECHANCE_DRINKANI_1:
                break;
            case STATE.DOUBLECHANCE_DRINKANI_2:

                break;
            case STATE.DOUBLECHANCE_DRINKANI_3:
                // Hearts appearing here restart the double-chance heart check.
                if (RoomManager.Instance.MyPlayer.m_MyInfo.drink > 0)
                {
                    mState = STATE.DOUBLECHANCE_DRINKANI;
                }
                break;
            case STATE.DOUBLECHANCE:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Share of the first count entries in the whole list, e.g. [20, 30, 50] with count 2 gives 50
    /// / 100 = 0.5; an empty list or an all-zero sum gives 0 / 0, which is NaN for float.
    /// </summary>
    private float Getrate(List<int> list, int count)
    {
        float top = 0;
        float bottom = 0;
        for (int i = 0; i < list.Count; ++i)
        {
            bottom += list[i];

            if (i < count)
            {
                top += list[i];
            }
        }
        return top / bottom;
    }

    /// <summary>
    /// Sum of the first count entries; count must not exceed list.Count or indexing throws.
    /// </summary>
    private float GetSum(List<int> list, int count)
    {
        float top = 0;
        for (int i = 0; i < count; ++i)
        {
            top += list[i];
        }
        return top;
    }

    /// <summary>
    /// Draws the VIP experience icon with its percentage beneath it, only for VIP members.
    /// </summary>
    private void DrawBonusExpEventIcon(float x, float y, int per)
    {
        if (VIPManager.Instance.IsVipMember(true) == true)
        {
            TextureMgr.Instance.DrawInfo(mGradeIcon, x, y, TextureMgr.AlignOPT.LEFT_TOP);
            DrawNum(x + 22 * TextureMgr.Instance.SCALE, y + 38 * TextureMgr.Instance.SCALE, per);
        }
    }

    /// <summary>
    /// Draws the friendly-match VIP icon with the result's VIP percentage.
    /// </summary>
    private void DrawFriendlyMatchVIPBonusExpIcon(float x, float y, int per)
    {
        TextureMgr.Instance.DrawInfo(mVIPIcon, x, y, TextureMgr.AlignOPT.LEFT_TOP);

        // Two-digit or larger values start 22 right and single digits 11, because DrawNum places
        // the "%" first and grows digits leftward.
        if (10 <= per)
        {
            DrawNum(x + 22 * TextureMgr.Instance.SCALE, y + 38 * TextureMgr.Instance.SCALE, per);
        }
        else
        {
            DrawNum(x + 11 * TextureMgr.Instance.SCALE, y + 38 * TextureMgr.Instance.SCALE, per);
        }
    }

    /// <summary>
    /// Draws number followed by "%" right to left: the "%" at offset 40, then digits from least
    /// significant, each step moving left by 0.8 of the drawn texture's width.
    /// </summary>
    private void DrawNum(float x, float y, int number)
    {
        float curX = 40;
        int temp = number;

        TexInfo infoMax = mNumberList[mNumberList.Count - 1];
        TextureMgr.Instance.DrawInfo(infoMax, new Vector2(x + curX * TextureMgr.Instance.SCALE, y), new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        curX -= infoMax.Width * 0.8f;

        // do-while draws at least one digit, so 0 shows as "0%"; 70 draws "%", then "0", then "7"
        // to its left.
        do
        {
            int idx = number % 10;
            // A digit whose texture is missing is skipped without moving the x position.
            if (mNumberList[idx].Equals(null))
            {
                number /= 10;
                continue;
            }

            TexInfo info = mNumberList[idx];
            TextureMgr.Instance.DrawInfo(info, new Vector2(x + curX * TextureMgr.Instance.SCALE, y), new Vector2(0.9f,0.9f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
            number /= 10;

            curX -= info.Width * 0.8f;

        } while (1 <= number);
    }


    /// <summary>
    /// Draw order sets layering: panel and icons, reel background, bonus effect, child controls,
    /// then the reel's top overlay, prompts, totals, gauge text, double-chance text and animation,
    /// heart icon and VIP trial guide.
    /// </summary>
    public override void Draw(Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;
        float xPos = mRect.x;

        TextureMgr.Instance.DrawInfo(mInfo1, new Vector2(xPos, mRect.y),
        new Vector2(gs.Constants.NewBGScale, gs.Constants.NewBGScale), Color.white,
        TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawInfo(_texBg,
        new Vector2(xPos + 115 * scale, mRect.y + 22 * scale),
        TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawInfo(_texEtcBuffGP,
        new Vector2(xPos + 115 * scale + 23 * scale, mRect.y + 22 * scale - 5 * scale), new Vector2(1f, 1f),
        Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawInfo(_texEtcBuffEXP,
        new Vector2(xPos + 115 * scale + 23 * scale, mRect.y + 22 * scale + 169 * scale), new Vector2(1f, 1f),
        Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        int addHeight = 0;
        if (_texEtcBuffEXP != null)
            addHeight += 112;

        //vip
        DrawBonusExpEventIcon(xPos + 138f * scale, mRect.y + 264 * scale, 70);

        // The friendly-match VIP bonus is drawn only when the result carries a positive VIP value.
        if(LobbyActionMgr.Instance.mModeType == gs.Tournament.MAINMODE_TYPE.MMT_FRIENDLY && ResultData.Instance.GameResultVIPValue > 0)
        {
            DrawFriendlyMatchVIPBonusExpIcon(xPos + 440f * scale, mRect.y + 198 * scale, ResultData.Instance.GameResultVIPValue);
        }

        // Cover icons sit beside the GP total (y 130) and the experience total (y 312), matching
        // the tap circles in onTap_1.
        if (mUseGpCover)
        {
            TextureMgr.Instance.DrawInfo(mCoverIcon, new Vector2(xPos + 490 * scale, mRect.y + 130 * scale), new Vector2(1f,1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
        if(mUseExpCover)
        {
            TextureMgr.Instance.DrawInfo(mCoverIcon, new Vector2(xPos + 490 * scale, mRect.y + 312 * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }


        float CHANCE_WIDTH = 460f;
        float width = CHANCE_WIDTH * scale / (_TimeGauge.Width * TextureMgr.Instance.SCALE) * mChanceLen;

        // The looping background is hidden once the double-chance animation exists, which takes
        // its place.
        if (mDoubleChanceAni == null)
        {
            mBGAni.Draw(new Vector2(mRect.x + mRect.width / 2 + 144 * scale, mRect.y + 196f * scale));
        }

        // Reel background goes under the children so the reel control draws on top of it.
        TextureMgr.Instance.DrawInfo(mReelBGInfo, mRect.x + mRect.width / 2 + 144 * scale, mRect.y + 196 * scale, TextureMgr.AlignOPT.CENTER_MID);

        if(mBonusEffect != null)
        {
            mBonusEffect.Draw(new Vector2(mRect.x + mRect.width / 2 + 144 * scale, mRect.y + 196f * scale));
        }

        for (int a = 0; a < mChildren.Count; ++a)
        {
            mChildren[a].DrawControl(mat);
        }



        // Top overlay drawn after the children so it frames the spinning reel.
        TextureMgr.Instance.DrawInfo(mReelBGUpInfo, mRect.x + mRect.width / 2 + 144 * scale, mRect.y + 198 * scale, new Vector2(1f,1.05f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        #region TEX
        // By enum order this covers WAIT through USER_SELECT, i.e. everything before the first
        // spin starts.
        if (mState <= STATE.USER_SELECT)
        {
            // With no hearts the prompt alternates every 2000 between the buy text and the touch
            // text.
            if(mState == STATE.DRINKANI_3)
            {
                TextureMgr.Instance.DrawFont("font30",
                    mRect.x + mRect.width / 2 + 144 * scale, mRect.y + 195 * scale,
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_646"), Color.black, TextureMgr.AlignOPT.CENTER_MID);

                if ((mBlinkCheck % 4000) < 2000)
                {
                    TextureMgr.Instance.DrawInfo(mText_Buy, mRect.x + mRect.width / 2 + 144 * scale, mRect.y + 120 * scale, TextureMgr.AlignOPT.CENTER_MID);
                }
                else
                {
                    TextureMgr.Instance.DrawInfo(mText_Touch ,
                        mRect.x + mRect.width / 2 + 144 * scale, mRect.y + 120 * scale , TextureMgr.AlignOPT.CENTER_MID);
                }
            }
            else 
            {
				// Prompt text key changes when the no-heart buff is active, since hearts are then
				// not spent.
				string strdrinkAni = "SOURCECODE_647";

				if (Singleton<EtcBuffMgr>.Instance.HasNoHeartBuff())
				{
					strdrinkAni = "SOURCECODE_920";
				}

                TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2 + 144 * scale, mRect.y + 195 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText(strdrinkAni),
                    Color.black, TextureMgr.AlignOPT.CENTER_MID);

                if ((mBlinkCheck % 4000) < 2000)
                {
                    TextureMgr.Instance.DrawInfo(mText_Bonus, mRect.x + mRect.width / 2 + 144 * scale, mRect.y + 120 * scale, TextureMgr.AlignOPT.CENTER_MID);
                }
                else
                {
                    TextureMgr.Instance.DrawInfo(mText_Touch ,
                        mRect.x + mRect.width / 2 + 144 * scale, mRect.y + 120 * scale , TextureMgr.AlignOPT.CENTER_MID);
                }
            }
        }

        // Current level on the left; the right label shows the next level, or MAX at MAX_LEVEL.
        TextureMgr.Instance.DrawFont("font30_Main", xPos + 183 * scale,
            mRect.y + 396 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_136") + RoomManager.Instance.MyPlayer.m_MyInfo.level, Color.black,
            TextureMgr.AlignOPT.CENTER_MID);

        if (CLevelData.Instance.MAX_LEVEL == RoomManager.Instance.MyPlayer.m_MyInfo.level)
        {
            TextureMgr.Instance.DrawFont("font30_Main", xPos + 945 * scale,
                mRect.y + 396 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_136") + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_MAX", true), Color.black,
                TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f, true);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font30_Main", xPos + 945 * scale,
                mRect.y + 396 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_136") + (RoomManager.Instance.MyPlayer.m_MyInfo.level + 1), Color.black,
                TextureMgr.AlignOPT.CENTER_MID);
        }

        // Shown GP total, updated each call during the count-up phases.
        TextureMgr.Instance.DrawFont("font55_Main", xPos + 348 * scale,
            mRect.y + 136 * scale, mGpBigNumber.ToString(), new Color32(0xfd, 0xab, 0x00, 0xff),
            TextureMgr.AlignOPT.CENTER_MID, 0, 1.2f, true);

        // Shown experience total, truncated to an integer for display.
        TextureMgr.Instance.DrawFont("font55_Main", xPos + 348 * scale,
            mRect.y + 309 * scale, ((int)mExpBigNumber).ToString(), new Color32(0xfd, 0xab, 0x00, 0xff),
            TextureMgr.AlignOPT.CENTER_MID, 0, 1.2f, true);

        // Percentage comes from CLevelData (CurExp 45 of NeedExp 150 gives 30; NeedExp 0 leaves
        // 0), while the number uses the gauge's animated rate (0.5 of 150 gives 75), so the two
        // can differ mid-animation.
        if (mExpGauge != null)
        {
            int curPer = 0;
            if (CLevelData.Instance.NeedExp != 0)
            {
                curPer = (CLevelData.Instance.CurExp * 100) / CLevelData.Instance.NeedExp;
            }

            int curExp = (int)(CLevelData.Instance.NeedExp * mExpGauge.CurRate);
            string temp = "###4" + curExp.ToString() + "###4";
            temp += "/";
            temp += CLevelData.Instance.NeedExp.ToString();
            temp += " (";
            temp += curPer;
            temp += "%)";

            TextureMgr.Instance.DrawFont("font30_Main", xPos + 325 * scale, mRect.y
                + 396 * scale, temp, new Color32(0xff, 0xff, 0xff, 0xff),
                TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f, true);
        }

        // By enum order this covers DOUBLECHANCE_DRINKANI onward; the text is visible for 1000 of
        // every 2000 and depends on whether a double chance is available.
        if (STATE.DOUBLECHANCE_DRINKANI <= mState)
        {
            if ((mBlinkCheck % 2000) < 1000)
            {
                if (IsDoubleChance())
                {
                    TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2 + 144 * scale, mRect.y + 296 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_891"),
                        gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);
                }
                else
                {
                    TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2 + 144 * scale, mRect.y + 296 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("QuickShop_Big_KEY_1"),
                        gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);
                }
            }
        }

        if (mDoubleChanceAni != null)
        {
            mDoubleChanceAni.Draw(new Vector2(mRect.x + mRect.width / 2 + 144 * scale, mRect.y + 176f * scale));
        }

        // Bonus-heart icon shifts right and down once the second drink view exists.
        if(mForDoubleChance == true)
        {
            TextureMgr.Instance.DrawInfo(_texEtcBonusHeart,
                new Vector2(xPos + 115 * scale + 23 * scale + 430 * scale + 77 * scale, mRect.y + 22 * scale - 5 * scale - 10 * scale + 25 * scale), new Vector2(1f, 1f),
                Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        else
        {
            TextureMgr.Instance.DrawInfo(_texEtcBonusHeart,
                new Vector2(xPos + 115 * scale + 23 * scale + 430 * scale, mRect.y + 22 * scale - 5 * scale - 10 * scale), new Vector2(1f, 1f),
                Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }

		//VIP체험권 사용가이드 텍스트 그리기
        if ( !Singleton<VIPManager>.Instance.IsVipMember(false) 
            && CVipScript.Instance.IsVipExperimenceLevel((int)m_nRewardBeforeLevel, MEMBERSHIPTYPE.MT_MATCH) )
        {
            // Shown only for players who are not VIP members and whose level before the reward
            // qualifies for the VIP trial.
            DrawVipTrial();
        }

        #endregion
    }
    
	/// <summary>
	/// Draws the VIP trial guide: background, ticket icon and a localized line formatted with the
	/// highest level the trial covers for the pre-reward level.
	/// </summary>
	public void DrawVipTrial()
	{
		float scale = TextureMgr.Instance.SCALE;

		//배경
		TextureMgr.Instance.DrawInfo(mVipTry, ( mRect.center.x + ( 140 * scale ) ), ( mRect.center.y + ( 72 * scale ) ), TextureMgr.AlignOPT.CENTER_MID);
		//경험치체험권 아이콘
		TextureMgr.Instance.DrawInfo(mVipTicketIcon, ( mRect.center.x + (-55 * scale) ), ( mRect.center.y + ( 70 * scale ) ), TextureMgr.AlignOPT.CENTER_MID);
		string instruction = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2574", true),
			CVipScript.Instance.GetVipExperimenceMaxLevel((int)m_nRewardBeforeLevel, MEMBERSHIPTYPE.MT_MATCH));
		TextureMgr.Instance.DrawFont("font20", ( mRect.center.x + ( 150 * scale ) ), ( mRect.center.y + ( 75 * scale ) ), instruction, gsColor.YellowGreen,
		TextureMgr.AlignOPT.CENTER_MID, 0, 0.76f, true);
	}
	
    /// <summary>
    /// RunEvent does not advance the phase while mExtraSum is above zero; this call hands the gauge
    /// the next piece of the remaining experience.
    /// </summary>
    public void LevelUpPopupClosed()
    {
        // with no rest the page went on already
        if (mExtraSum > 0)
            StartExpAni();
    }

    /* 
    * if extra > remain : true
    * if extra < remain : false
    */
    public bool StartExpAni()
    {
        // Hands one piece to the gauge: CurExp 80, NeedExp 100 and 50 extra reach the level end,
        // so 20 is recorded, the goal is 1 and 30 stays; after the level-up, with NeedExp 120, the
        // 30 is recorded with goal 0.25 and mExtraSum becomes 0.
        if (mExtraSum + CLevelData.Instance.CurExp >= CLevelData.Instance.NeedExp)
        {
            // Only the rest of this level is taken; the remainder waits for the next call.
            mExtraSum -= CLevelData.Instance.NeedExp - CLevelData.Instance.CurExp;
            mExpGauge.SetGoal(1);
            mTempViewExpBigNumber.Add(CLevelData.Instance.NeedExp - CLevelData.Instance.CurExp);
            return true;
        }
        else
        {
            // Everything left fits in the current level, so the goal is a partial fraction and
            // nothing remains.
            mTempViewExpBigNumber.Add(mExtraSum);
            mExpGauge.SetGoal((float)(CLevelData.Instance.CurExp + mExtraSum) / CLevelData.Instance.NeedExp);
            mExtraSum = 0;
            return false;
        }
    }

    /// <summary>
    /// Clears the static reference so it no longer points at a destroyed screen.
    /// </summary>
    public override void onDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// Shows tooltips for the buff, VIP and cover icons whose areas contain the tap; several can
    /// open from one tap, and the tap is always reported as handled.
    /// </summary>
    public override bool onTap_1(Vector2 position)
    {
        if(_texEtcBuffGP != null)
        {
            if (new Rect(mRect.x + 138f * GuiControl.SCALE, mRect.y + 17f * GuiControl.SCALE, 100f * GuiControl.SCALE, 90f * GuiControl.SCALE).Contains(position) == true)
            {
                new UI_MyInfo_InfoMsg2(this, TextureMgr.AlignOPT.LEFT_TOP, 238f, 48, _nameEtcBuffGp, 0f);
            }
        }

        if(_texEtcBuffEXP != null)
        {
            if (new Rect(mRect.x + 138f * GuiControl.SCALE, mRect.y + 191f * GuiControl.SCALE, 100f * GuiControl.SCALE, 90f * GuiControl.SCALE).Contains(position) == true)
            {
                new UI_MyInfo_InfoMsg2(this, TextureMgr.AlignOPT.LEFT_TOP, 238f, 221, _nameEtcBuffExp, 0f);
            }
        }

        // Pushes the VIP tooltip 72 lower when the experience buff tooltip position is also in
        // use.
        int addHeight = 0;
        if (_texEtcBuffEXP != null)
            addHeight += 72;

        if(VIPManager.Instance.IsVipMember(true) == true)
        {
            ItemBase item = ItemManager.Instance.GetItem(VIPManager.Instance.GetMembershipIDwithPresentType(MEMBERSHIPTYPE.MT_MATCH));
            // " 70%" matches the 70 drawn on the VIP icon in Draw.
            string msg = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName) + " 70%";

            if(new Rect(mRect.x + 138f * GuiControl.SCALE, mRect.y + 264f * GuiControl.SCALE, 100f * GuiControl.SCALE, 90f * GuiControl.SCALE).Contains(position) == true)
            {
                new UI_MyInfo_InfoMsg2(this, TextureMgr.AlignOPT.LEFT_TOP, 238f, 221 + addHeight, msg, 0f);
            }
        }
        // Cover icons use a circular hit area of radius 40 (scaled) around the centres used in
        // Draw.
        if (mUseGpCover && Vector2.Distance(position, new Vector2(mRect.x + 490f * GuiControl.SCALE, mRect.y + 130f * GuiControl.SCALE)) < 40f * GuiControl.SCALE)
        {
            new UI_MyInfo_InfoMsg2(this, TextureMgr.AlignOPT.LEFT_TOP, 320f, 180f, mCoverOptStr, 0f);
        }
        if (mUseExpCover && Vector2.Distance(position, new Vector2(mRect.x + 490f * GuiControl.SCALE, mRect.y + 312f * GuiControl.SCALE)) < 40f * GuiControl.SCALE)
        {
            new UI_MyInfo_InfoMsg2(this, TextureMgr.AlignOPT.LEFT_TOP, 320f, 362, mCoverOptStr, 0f);
        }

        return true;
    }

    /// <summary>
    /// Touch releases are consumed so they do not pass to controls behind the screen.
    /// </summary>
    public override bool onTouchUp_1(Vector2 position)
    {
        return true;
    }

    /// <summary>
    /// Event text is either a single word or "name,rest": eventargs keeps the part before the first
    /// comma and args the part after it.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args)
    {
        int index = args.IndexOf(",");

        string eventargs = args;
        string eventlog = args;

        if (index != -1)
        {
            eventargs = eventargs.Remove(index);
            args = args.Substring(index + 1);
        }

        if (sender == mExpGauge)
        {
            if (eventargs == "end")
            {
                // Full gauge below MAX_LEVEL restarts at 0 for the next level; at MAX_LEVEL it
                // stays full.
                if (mExpGauge.CurRate == 1 && RoomManager.Instance.MyPlayer.m_MyInfo.level < CLevelData.Instance.MAX_LEVEL)
                {
                    mExpGauge.SetStart(0);
                }

                if (mTempViewExpBigNumber.Count != 0)
                {
                    // Only the newest piece is added to CLevelData, since earlier pieces were
                    // added on earlier "end" events.
                    CLevelData.Instance.AddExp(mTempViewExpBigNumber[mTempViewExpBigNumber.Count - 1], true);
                }

                // Shown total becomes the exact sum of all pieces, replacing the progress-event
                // estimate.
                mExpBigNumber = GetSum(mTempViewExpBigNumber, mTempViewExpBigNumber.Count);

                // With experience still left the handler stops here, and the next piece comes from
                // LevelUpPopupClosed.
                if (mExtraSum == 0)
                {
                    mExpBonusCheckOnce = false;

                    // EXPGET leads to the drink step; after the bonus experience, the first spin
                    // may lead to the double chance and the second spin ends the sequence.
                    if (mState == STATE.EXPGET)
                    {
                        ScheduleMgr.Instance.AddFunc(new ReserveFunc(DrinkAniStart), 500);
                    }
                    else if (mCheckEndCount == 1)
                    {
                        // Double chance is offered when the function is active at this level or a
                        // double chance is available; otherwise the sequence ends.
                        if (CFunctionScript.Instance.GetActive("DoubleChance_Popup", (int)RoomManager.Instance.MyPlayer.m_MyInfo.level) || IsDoubleChance() == true)
                        {
                            ScheduleMgr.Instance.AddFunc(new ReserveFunc(ReadyForDoubleChance), 500);
                        }
                        else
                        {
                            ScheduleMgr.Instance.AddFunc(new ReserveFunc(CompleteAni), 500);
                        }
                    }
                    else if (mCheckEndCount == 2)
                    {
                        ScheduleMgr.Instance.AddFunc(new ReserveFunc(CompleteAni), 500);
                    }
                }
            }
            else
            {
                // Progress event: the text after the comma is a fraction of the level, e.g. 0.1
                // with NeedExp 200 adds 20 to the shown total; float.Parse throws on text that is
                // not a number.
                float check = float.Parse(args);
                mExpBigNumber += CLevelData.Instance.NeedExp * check;
            }
        }
        else if (sender == mReelControl)
        {
            if (eventargs == "spinend")
            {
                // First "spinend" makes 1 and the double-chance spin makes 2, which decides the
                // branch taken at the bonus experience's gauge end.
                mCheckEndCount++;
                LogManager.Instance.LogUnity("Spin End");
                ScheduleMgr.Instance.AddFunc(new ReserveFunc(BonusGPStart), 500);

                // Multipliers above 8 get the "result_bonusbg2" effect, others
                // "result_bonusbg2-0".
                if (mBonusX > 8)
                {
                    mBonusEffect = new IKAniState("TinyAni/result_bonusbg2", false);
                }
                else
                {
                    mBonusEffect = new IKAniState("TinyAni/result_bonusbg2-0", false);
                }

            }
            else
            {
                LogManager.Instance.Log("DrinkView");
                LogManager.Instance.Log(mState.ToString());
                // Other reel events are touches, handled by phase: spin now, open the drink shop
                // when out of hearts, or spin or offer the double chance.
                if (mState == STATE.USER_SELECT)
                {
                    UserReelBtnClick();
                }
                else if (mState == STATE.DRINKANI_3 || mState == STATE.DOUBLECHANCE_DRINKANI_3)
                {
                    // Shop opens with the heart count the current tournament needs.
                    int price = Singleton<RoomManager>.Instance.GetNeedHeart(Singleton<DivisionManager>.Instance.GetTournament(Singleton<ResultData>.Instance.kResultData.tournamentId));
                    InAppManager.Instance.InAppOpen(InAppData.eCategory.CATEGORY_DRINK, price, true); // 그냥 팝업이 아닌, 부드럽게 출력
                    mInShop = true;
                }
                else if (mState == STATE.DOUBLECHANCE)
                {
                    if (IsDoubleChance() == true)
                    {
                        UserDoubleChanceClick();
                    }
                    else
                    { //더블찬스 구입유도 팝업
                        UIManager.Instance.CreateMemberShipBuy(33602, false);
                    }
                }
            }
        }
        else if (sender == mDrinkView)
        {
            LogManager.Instance.Log("DrinkView______@@@ : " + eventargs);
            // A count equal to bonusExpandCnt means every slot filled and the scheduled
            // ChanceStart proceeds; a smaller count leaves the phase waiting for hearts with Next
            // enabled.
            int num = int.Parse(eventargs);

            if (num == ResultData.Instance.kResultData.data.bonusExpandCnt)
            {
            }
            else
            {
                mState = STATE.DRINKANI_3;
                mNextbtn.Enable = true;
            }
        }
        else if (sender == mDrinkView2)
        {
            LogManager.Instance.Log("DrinkView______@@@ : " + eventargs);
            // Same rule for the second drink view, moving to DOUBLECHANCE_DRINKANI_3 when slots
            // stay empty.
            int num = int.Parse(eventargs);
            if (num == ResultData.Instance.kResultData.data.bonusExpandCnt)
            {
            }
            else
            {
                mState = STATE.DOUBLECHANCE_DRINKANI_3;
                mNextbtn.Enable = true;
            }
        }
        else
        {
            base.RunEvent(sender, args);
        }
    }

    /// <summary>
    /// Shows the reel, blocks Next and starts the normal spin 10 later; REEL_SPIN makes further
    /// touches fall through without action.
    /// </summary>
    private void UserReelBtnClick()
    {
        mReelControl.SetShowReel(true);
        mState = STATE.REEL_SPIN;

        ScheduleMgr.Instance.AddFunc(new ReserveFunc(StartReel), 10);
        mNextbtn.Enable = false;
    }

    /// <summary>
    /// Same as UserReelBtnClick for the double-chance spin, also removing the second drink view.
    /// </summary>
    private void UserDoubleChanceClick()
    {
        mReelControl.SetShowReel(true);
        mState = STATE.REEL_SPIN;

        ScheduleMgr.Instance.AddFunc(new ReserveFunc(StartDoubleChanceReel), 10);
        mNextbtn.Enable = false;

        mDrinkView2.Destroy(false);
    }

    /// <summary>
    /// Spends hearts for the second drink view and sends one flying heart per heart spent from the
    /// bottom-left toward the reel.
    /// </summary>
    void DoubleChanceHeartAnimation()
    {
        float scale = TextureMgr.Instance.SCALE;

        Vector2 StartPos = new Vector2(60f * scale, Screen.height - 48f * scale);
        Vector2 EndPos = new Vector2(Screen.width / 2 + 180 * scale, Screen.height / 2 + 30f * scale);

		// Hearts to spend are the empty slots capped by the hearts held, e.g. 3 empty and 2 held
		// spends 2.
		ushort drinkNum = (ushort)(ResultData.Instance.kResultData.data.bonusExpandCnt - mDrinkView2.CurNum);
        
        if (RoomManager.Instance.MyPlayer.m_MyInfo.drink < (ResultData.Instance.kResultData.data.bonusExpandCnt - mDrinkView2.CurNum))
        {
            drinkNum = RoomManager.Instance.MyPlayer.m_MyInfo.drink;
        }

        DrinkManager.Instance.UseDrink(drinkNum);

        for (int i = 0; i < drinkNum; ++i)
        {
            new GuiImgBoundingEffect(GuiManager.Instance.Canvas, "ios_img_main_drink",
                StartPos.x, StartPos.y, 3, UnityEngine.Random.Range(9, 16), UnityEngine.Random.Range(-40, 40), EndPos,
                0.0024f);
        }
        // Chain index wraps after 99, so it cycles through 0 to 99.
        MoneyActionMgr.Instance._nCahinIndex++;
        if (MoneyActionMgr.Instance._nCahinIndex >= 100)
            MoneyActionMgr.Instance._nCahinIndex = 0;
    }
    /// <summary>
    /// Spends hearts for the first drink view with flying hearts, skipped entirely under the
    /// no-heart buff.
    /// </summary>
    void HeartAnimation()
    {
        if (EtcBuffMgr.Instance.HasNoHeartBuff() == true)
        {
            return;
        }

        float scale = TextureMgr.Instance.SCALE;

        Vector2 StartPos = new Vector2(60f * scale, Screen.height - 48f * scale);
        Vector2 EndPos = new Vector2(Screen.width / 2 + 180 * scale, Screen.height / 2 + 30f * scale);

        // Same cap as the double-chance version: the empty slots, or fewer when the player holds
        // fewer hearts.
        ushort drinkNum = (ushort)(ResultData.Instance.kResultData.data.bonusExpandCnt - mDrinkView.CurNum);

        if (RoomManager.Instance.MyPlayer.m_MyInfo.drink < (ResultData.Instance.kResultData.data.bonusExpandCnt - mDrinkView.CurNum))
        {
            drinkNum = RoomManager.Instance.MyPlayer.m_MyInfo.drink;
        }

        DrinkManager.Instance.UseDrink(drinkNum);

        for (int i = 0; i < drinkNum; ++i)
        {
            new GuiImgBoundingEffect(GuiManager.Instance.Canvas, "ios_img_main_drink",
                StartPos.x, StartPos.y, 3, UnityEngine.Random.Range(9, 16), UnityEngine.Random.Range(-40, 40), EndPos,
                0.0024f);
        }

        // Chain index wraps after 99, so it cycles through 0 to 99.
        MoneyActionMgr.Instance._nCahinIndex++;
        if (MoneyActionMgr.Instance._nCahinIndex >= 100)
            MoneyActionMgr.Instance._nCahinIndex = 0;
    }

    /// <summary>
    /// Starts the double-chance spin with bonusxTimeOut as the multiplier and sends the
    /// compensation request with 2, where the normal spin sends 1.
    /// </summary>
    private void StartDoubleChanceReel()
    {
        mDrinkView.Destroy(false);
        mBonusX = ResultData.Instance.kResultData.data.bonusxTimeOut;
        mReelControl.StartReel(mBonusX);
        mNextbtn.Enable = false;

        LogManager.Instance.LogUnity("Bonus X : " + mBonusX);

        // These game types use the multi-player compensation request; every other type uses the
        // single request.
        if (ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_DOUBLE ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_TOURNAMENT ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_THREE ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_RANDOM_2 ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_EVENT ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_NEWANDOLD ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_PASSPOD ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_COLISEUM ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_SCRAMBLE ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_MASTER ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_DIVISION
        )
        {

            CNetwork.Instance.REQ_MULTI_BONUS_CONPENSATION(2);
        }
        else
        {
            CNetwork.Instance.REQ_SINGLE_BONUS_CONPENSATION(2);
        }

        new UI_Particle(this, "prefabs/p_result", new Vector3(1.2f, 0f, 0f));
        EffectSoundManager.Instance.PlayOneShot("Result_chime", 1.0f);
    }

    /// <summary>
    /// Starts the normal spin with bonusxInTime as the multiplier and sends the compensation
    /// request with 1; the reel's "spinend" event then starts the bonus GP.
    /// </summary>
    private void StartReel()
    {
        mDrinkView.Destroy(false);
        mInTime = true;
        mBonusX = ResultData.Instance.kResultData.data.bonusxInTime;
        mReelControl.StartReel(mBonusX);
        mNextbtn.Enable = false;

        LogManager.Instance.LogUnity("Bonus X : " + mBonusX);

        // These game types use the multi-player compensation request; every other type uses the
        // single request.
        if (ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_DOUBLE ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_TOURNAMENT ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_THREE ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_RANDOM_2 ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_EVENT ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_NEWANDOLD ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_PASSPOD ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_COLISEUM ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_SCRAMBLE ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_MASTER ||
            ResultData.Instance.mGameType == gs.Tournament.GAME_TYPE.eGT_DIVISION
        )
        {
            CNetwork.Instance.REQ_MULTI_BONUS_CONPENSATION(1);
        }
        else
        {
            CNetwork.Instance.REQ_SINGLE_BONUS_CONPENSATION(1);
        }

        new UI_Particle(this, "prefabs/p_result", new Vector3(1.2f, 0, 0));
        EffectSoundManager.Instance.PlayOneShot("Result_chime", 1.0f);
    }
}
