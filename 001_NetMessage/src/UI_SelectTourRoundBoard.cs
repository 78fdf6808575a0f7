/*
 * Draws the tournament round-selection board: the player's trial standing (rank, TP and grade
 * result), a grade pyramid, a row of per-round first-play rewards, the all-play reward, and
 * helpers for round timing and course details. Nearly all data is read live from the TourManager
 * singleton on each draw, while the selected tournament, its course data and the first-reward
 * counts are cached in fields. Draw and Update do nothing until MakeChild or Refresh has resolved
 * both the tournament and its course data. After that, Update recounts first rewards every frame
 * and calls Refresh when the selected round points at another tournament. MakeGradePyramid
 * separately supplies the grade list that DrawPyramid reads, and taps open either the ranking
 * dialog or the entry of the selected round.
 */
using System;
using System.Collections.Generic;
using NetMessage;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Each frame the board issues immediate TextureMgr draw calls with coordinates given as
/// design-space offsets from mRect, multiplied by GuiControl.SCALE, so every fixed number below is
/// an unscaled position.
/// </summary>
public class UI_SelectTourRoundBoard : GuiControl
{
    /// <summary>
    /// Instance field rather than a static one; it is set to this in the constructor and cleared
    /// again in onDestroy.
    /// </summary>
    public UI_SelectTourRoundBoard Instance = null;

    /// <summary>
    /// Text colour used for the grade-result line in Draw whenever the result is neither up nor
    /// down, including the case where no grade result is known.
    /// </summary>
    private Color mStayColor = new Color(0.4627451f, 0.40784314f, 0.29411766f);

    /// <summary>
    /// Sizes mTexRoundNumber, so a round's firstReward value must lie between 1 and 4 to be stored.
    /// </summary>
    private const int CONST_MAX_REWARD_COUNT = 4;


    /// <summary>
    /// Only its Width and Height are read, to size the tap area that DrawMyInfo computes.
    /// </summary>
    TexInfo mMyInfoBG = TaiManager.Instance.GetInfo("tour_main_myrank");
    /// <summary>
    /// Drawn twice at the end of the reward row in Draw: a larger circle tinted by completion state
    /// and a smaller red one on top.
    /// </summary>
    TexInfo mCircle = TaiManager.Instance.GetInfo("chance_white");
    Vector2 m_kIconScale = new Vector2(0.55f, 0.55f);

    /// <summary>
    /// Indexed by the integer value of a TOUR_REWARD_TYPE for non-item rewards; only slots 0 to 3
    /// and 8 are filled in the constructor, and the others stay null.
    /// </summary>
    TexInfo[] REWARD_ICON = new TexInfo[9];

    /// <summary>
    /// Grade bands for the current grade, shared with the trial data by MakeGradePyramid;
    /// DrawPyramid draws nothing while it is null.
    /// </summary>
    List<TourGradeResult> m_lstGradeResult = null;
    /// <summary>
    /// Holds the pyramid animation created by MakeGradePyramid; it stays null when the current
    /// grade has no trial entry.
    /// </summary>
    GuiOneShotAni m_kPyramid = null;


    TexInfo mTexGradeBalloon;

    // Drawable only if we have Tournament data
    Tournament mTournament;
    UI_SelectTourRoundBoardDescScrollY mBoardDesc;
    // Tournament Course Data
    TexInfo mCourseTex;
    TexInfo mRewardCountBG;
    TexInfo mRewardCountBG_Disable;
    // Other Panels ...
    TexInfo mRoundBGTex;
    TexInfo mRoundBGTexDisable;
    TexInfo mBGTex;
    TexInfo mBGTex2;
    TexInfo mBGTex3;
    CCourseDataEntity mCourseData = null;
    CCourseIndexEntity mCourseIndexData = null;
    TexInfo mDescBGTex;

    /// <summary>
    /// Supplies m_RoundBtnColor2 to DrawTourDesc and DrawTournamentDesc; it stays null if the
    /// constructor's lookup fails, since the board is built anyway after the debug message.
    /// </summary>
    private Division m_kCurDivision;
    private bool mIsLock = false;
    private float mStartx;


    private Rect m_TouchInfoRect;

    TexInfo mRightBGTex = null;

    NetMessage.sGAME_ANS_TOUR_RESULT m_TourResult = null;

    /// <summary>
    /// One slot per first-reward order, filled by UpdateFirstRewardCount and read by
    /// DrawFirstRoundReward at the round's index.
    /// </summary>
    TexInfo[] mTexRoundNumber;
    /// <summary>
    /// Number of rounds in the current tour, set in the constructor and reset on every
    /// UpdateFirstRewardCount; it decides the reward-row layout.
    /// </summary>
    int mRoundMaxCount;
    /// <summary>
    /// Count of rounds whose firstReward is nonzero; it is 0 until UpdateFirstRewardCount first
    /// runs, which leaves every reward slot drawn as disabled.
    /// </summary>
    int mFirstRewardCount;

    /// <summary>
    /// Reads SelectRound and CurTour from TourManager without null checks, so both must be set
    /// before the board is built.
    /// </summary>
    public UI_SelectTourRoundBoard(GuiControl parent, TextureMgr.AlignOPT align, float marginx, float marginy, float sizex, float sizey)
    {
        Instance = this;
        // The parent, alignment, margins and size are turned into the rect info that Init applies,
        // and mRect is used by every later draw.
        OriginalInfo kInfo = TextureMgr.AdjRect(parent, align, marginx, marginy, sizex, sizey);
        Init(parent, kInfo);

        // The division is looked up by the current grade cast to a byte; a missing division only
        // raises a debug message box and construction carries on.
        m_kCurDivision = Singleton<DivisionManager>.Instance.GetFirstGradeDivision((byte)Singleton<TourManager>.Instance.m_eCurGrade);
        if (m_kCurDivision == null)
        {
            CUtil.Instance.CreateDebugMessageBoxOK("Invlaid Tour Grade Division Info[" + Singleton<TourManager>.Instance.m_eCurGrade + "]");
        }

        mRightBGTex = TaiManager.Instance.GetTexInfo("ios_img_tour_reward_bg");
        mRoundBGTex = TaiManager.Instance.GetTexInfo("tour_main_centerbg_normal");
        mRoundBGTexDisable = TaiManager.Instance.GetTexInfo("tour_main_centerbg");
        mDescBGTex = TaiManager.Instance.GetInfo("ios_img_select_tourbg");
        mBGTex = TaiManager.Instance.GetInfo("ios_img_tour_rank_bg");
        mTexGradeBalloon = TaiManager.Instance.GetInfo("tour_pyramid_infobg");
        mRewardCountBG = TaiManager.Instance.GetInfo("ios_img_tour_step");
        mRewardCountBG_Disable = TaiManager.Instance.GetInfo("ios_img_tour_step_non");

        // Cached here, but Draw still skips everything until MakeChild or Refresh has also
        // resolved mCourseData.
        mTournament = Singleton<TourManager>.Instance.SelectRound.m_kTournament;
        m_TourResult = Singleton<TourManager>.Instance.m_kTourResult;

        // Slot numbers match the reward type's integer value, which is how DrawReward and
        // DrawLastReward pick an icon without a switch.
        REWARD_ICON[0] = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
        REWARD_ICON[1] = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
        REWARD_ICON[2] = TaiManager.Instance.GetInfo("ios_img_main_mileage");
        REWARD_ICON[3] = TaiManager.Instance.GetInfo("ios_img_main_drink");
        REWARD_ICON[8] = TaiManager.Instance.GetInfo("ios_img_tour_reward_trophy");

        // Initial value only; UpdateFirstRewardCount overwrites it each frame once the board is
        // initialised.
        mRoundMaxCount = Singleton<TourManager>.Instance.CurTour.m_lstRound.Count;
        // Fixed at four slots whatever the round count, so the slot index comes from firstReward
        // and not from how many rounds there are.
        mTexRoundNumber = new TexInfo[CONST_MAX_REWARD_COUNT];
    }

    /// <summary>
    /// Clears Instance before the base teardown so the reference does not outlive the control.
    /// </summary>
    public override void onDestroy()
    {
        Instance = null;
        base.onDestroy();
    }

    public void SetStartX()
    {
        mStartx = mRect.x;
    }

    /// <summary>
    /// When there is no trial for the current grade, nothing is created and both m_kPyramid and
    /// m_lstGradeResult keep their earlier values. Otherwise the grade list on the shared trial is
    /// created if missing, so later code can count it.
    /// </summary>
    public virtual void MakeGradePyramid()
    {
        // Stays 0 when no band matches the player's rank, so the first band is highlighted by
        // default.
        int nCurGradeTrialNum = 0;

        if (Singleton<TourManager>.Instance.m_dicTrial.ContainsKey(Singleton<TourManager>.Instance.m_eCurGrade))
        {
            TourTrial pTourTrial = Singleton<TourManager>.Instance.m_dicTrial[Singleton<TourManager>.Instance.m_eCurGrade];

            // The list created here is stored on the shared TourTrial object itself, so other
            // readers of m_dicTrial also see a non-null list afterwards.
            if (pTourTrial.m_lstGradeResult == null)
            {
                pTourTrial.m_lstGradeResult = new List<TourGradeResult>();
            }

            // Takes the first band whose Check accepts the player's rank; CurTourTrial and its
            // m_kMyRank must be set whenever the list is non-empty.
            for (int i = 0; i < pTourTrial.m_lstGradeResult.Count; ++i)
            {
                if (pTourTrial.m_lstGradeResult[i].Check(Singleton<TourManager>.Instance.CurTourTrial.m_kMyRank.m_iRank))
                {
                    nCurGradeTrialNum = i;
                    break;
                }
            }

            // The name encodes the band count and the 1-based matched band; for example three
            // bands with the rank matching the second give "TinyAni/tour_pyramid3_2", and an empty
            // list gives "TinyAni/tour_pyramid0_1".
            string szPyramidImg = string.Format("TinyAni/tour_pyramid{0}_{1}", pTourTrial.m_lstGradeResult.Count, nCurGradeTrialNum + 1);
            // Placed 15 scaled units left of the horizontal screen centre and 265 scaled units
            // down; these are screen coordinates, not offsets from mRect.
            m_kPyramid = new GuiOneShotAni(this, szPyramidImg, new Vector2(Screen.width / 2 - (15f * GuiControl.SCALE), 265f * GuiControl.SCALE), null, true, 0, true);
            m_lstGradeResult = pTourTrial.m_lstGradeResult;
        }
    }

    /// <summary>
    /// Resolves the chain tournament, course data, course index data, course texture, where each
    /// step runs only if the previous one gave a value, so a missing link leaves later fields as
    /// they were.
    /// </summary>
    public void MakeChild()
    {
        if (Singleton<TourManager>.Instance.SelectRound != null)
        {
            mTournament = Singleton<TourManager>.Instance.SelectRound.m_kTournament;
        }

        // A null SelectRound keeps the tournament cached by the constructor instead of clearing
        // it.
        if (mTournament != null)
        {
            mCourseData = CCourseData.Instance.GetCourseData(mTournament.m_CoursePreset);
        }
        if (mCourseData != null)
        {
            mCourseIndexData = CCourseData.Instance.GetCourseIndexData(mCourseData.m_nCourseIndex);
        }

        if (mCourseIndexData != null)
        {
            mCourseTex = TaiManager.Instance.GetInfo(mCourseIndexData.m_sCourseMapImage);
        }
        // Existing children are destroyed first, so calling MakeChild again replaces the
        // description scroll instead of stacking a second one.
        DestroyAllChild();

        // The scroll control is created with this board as its parent and is not kept in a field
        // here.
        new UI_SelectTourRoundBoardDescScrollY(this, TextureMgr.AlignOPT.RIGHT_TOP, 50f, 80f, 315f, 300f);

    }

    /// <summary>
    /// Draws in a fixed order: backgrounds, title and standing text, then base.Draw, then pyramid,
    /// all-play reward, the per-round rewards and finally the end-of-row circles, so later items
    /// are painted over earlier ones.
    /// </summary>
    public override void Draw(Material mat)
    {
        // Both values come from MakeChild or Refresh; until one has succeeded the board is blank.
        if (mTournament == null || mCourseData == null)
        {
            return;
        }

        float fScale = TextureMgr.Instance.SCALE;
        float fGapY = mRect.y + 5f * fScale;
        float fGapX = mRect.x;

        float fRightGapY = mRect.y + 12f * fScale;
        float fRightGapX = mRect.xMax - 26f * fScale;

        // Outer BG here.	
        TextureMgr.Instance.DrawInfo(mBGTex, fGapX, fGapY, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(mRightBGTex, fRightGapX, fRightGapY, Vector2.one, Color.white, TextureMgr.AlignOPT.RIGHT_TOP);

        TextureMgr.Instance.DrawFont("font30",
                                     mRect.x + 760f * GuiControl.SCALE,
                                     mRect.y + 40f * GuiControl.SCALE,
                                     Singleton<LocalizedMgr>.Instance.GetLocalText("TourMode_Reward_List"),
                                      Color.white,
                                      TextureMgr.AlignOPT.CENTER_MID,
                                      0,
                                      1,
                                      true);

        // Defaults shown when there is no current trial; the TP text is replaced whenever a trial
        // exists, but rank and grade need a nonzero TP as well.
        string szRank = "-";
        string szTP = "-";
        string sztrialname = string.Empty;
        // GRADE_RESULT_COUNT acts as "no result": GetGradeResultText turns it into an empty string
        // and the colour below stays mStayColor.
        gs.TOUR_GRADE_RESULT enGradeResult = gs.TOUR_GRADE_RESULT.GRADE_RESULT_COUNT;
        if (Singleton<TourManager>.Instance.CurTourTrial != null)
        {
            sztrialname = Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<TourManager>.Instance.CurTourTrial.m_strTrialNameKey);
            szTP = Singleton<TourManager>.Instance.CurTourTrial.m_kMyRank.m_iTP.ToString();
            // No TP is no trial standing (the mode board's rule, UI_MainGameMode): no rank and no grade state.
            if (0 != Singleton<TourManager>.Instance.CurTourTrial.m_kMyRank.m_iTP)
            {
                szRank = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("TourMode_Rank"), Singleton<TourManager>.Instance.CurTourTrial.m_kMyRank.m_iRank);
                enGradeResult = Singleton<TourManager>.Instance.GetMyGradeState(Singleton<TourManager>.Instance.CurTourTrial.m_kMyRank.m_eGrade,
                                                                                Singleton<TourManager>.Instance.CurTourTrial.m_kMyRank.m_iRank);
            }
        }

        string sztrialPoint = Singleton<LocalizedMgr>.Instance.GetLocalText("TourMode_Point");
        TextureMgr.Instance.DrawFont("font30",
                                    mRect.x + 285f * GuiControl.SCALE,
                                    mRect.y + 40f * GuiControl.SCALE,
                                    sztrialname,
                                     gs.gsColor.Orange,
                                     TextureMgr.AlignOPT.CENTER_MID,
                                     0,
                                     0.8f,
                                     true);

        TextureMgr.Instance.DrawFont("font20",
                                    mRect.x + 198f * GuiControl.SCALE,
                                    mRect.y + 210f * GuiControl.SCALE,
                                    sztrialPoint,
                                     gs.gsColor.Brown,
                                     TextureMgr.AlignOPT.CENTER_MID,
                                     0,
                                     0.9f,
                                     true);

        TextureMgr.Instance.DrawFont("font30",
                                    mRect.x + 200f * GuiControl.SCALE,
                                    mRect.y + 150f * GuiControl.SCALE,
                                    szRank,
                                     gs.gsColor.Navy,
                                     TextureMgr.AlignOPT.CENTER_MID,
                                     0,
                                     1.15f,
                                     true);

        TextureMgr.Instance.DrawFont("font30",
                                    mRect.x + 200f * GuiControl.SCALE,
                                    mRect.y + 240f * GuiControl.SCALE,
                                     szTP,
                                     gs.gsColor.DarkRed,
                                     TextureMgr.AlignOPT.CENTER_MID,
                                     0,
                                     0.85f,
                                     true);

        TextureMgr.Instance.DrawFont("font30",
                                    mRect.x + 285f * GuiControl.SCALE,
                                    mRect.y + 40f * GuiControl.SCALE,
                                     sztrialname,
                                     gs.gsColor.Orange,
                                     TextureMgr.AlignOPT.CENTER_MID,
                                     0,
                                     0.8f,
                                     true);

        // Up is drawn green and down red; stay and the no-result value both keep the neutral
        // mStayColor.
        Color cColorTemp = mStayColor;
        if (enGradeResult == gs.TOUR_GRADE_RESULT.GRADE_RESULT_UP)
        {
            cColorTemp = gs.gsColor.DarkGreen;
        }
        else if (enGradeResult == gs.TOUR_GRADE_RESULT.GRADE_RESULT_DOWN)
        {
            cColorTemp = gs.gsColor.DarkRed;
        }

        TextureMgr.Instance.DrawFont("font20",
                                    mRect.x + 200f * GuiControl.SCALE,
                                    mRect.y + 106f * GuiControl.SCALE,
                                    GetGradeResultText(enGradeResult),
                                    cColorTemp,
                                     TextureMgr.AlignOPT.CENTER_MID,
                                     0,
                                     0.9f,
                                     true);

        TextureMgr.Instance.DrawFont("font20",
                                    mRect.x + 295f * GuiControl.SCALE,
                                    mRect.y + 300f * GuiControl.SCALE,
                                    Singleton<LocalizedMgr>.Instance.GetLocalText("TourMode_First_Round_Reward"),
                                     gs.gsColor.Orange,
                                     TextureMgr.AlignOPT.CENTER_MID,
                                     0,
                                     0.83f,
                                     true);

        // Runs after the static texts and before the pyramid and reward row, so those are drawn on
        // top of whatever the base draw produces.
        base.Draw(mat);

        DrawPyramid();
        DrawLastReward();

        // Passes the round index as both arguments, so round i uses round-number slot i;
        // mRoundMaxCount must not exceed the four slots or the reward array length.
        for (int i = 0; i < mRoundMaxCount; i++)
        {
            DrawFirstRoundReward(i, i);
        }

        // Lit orange only when every round has a first reward counted, matching the rule that
        // turns all connector bars orange in DrawFirstRoundReward.
        if (mFirstRewardCount >= mRoundMaxCount)
        {
            TextureMgr.Instance.DrawInfo(mCircle,
                                    mRect.x + (431.3f * GuiControl.SCALE),
                                    mRect.y + 363 * GuiControl.SCALE,
                                         new Vector2(0.04f, 0.04f),
                                         gs.gsColor.Orange,
                                         TextureMgr.AlignOPT.LEFT_TOP);
        }
        else
        {
            TextureMgr.Instance.DrawInfo(mCircle,
                                    mRect.x + (431.3f * GuiControl.SCALE),
                                    mRect.y + 363 * GuiControl.SCALE,
                                         new Vector2(0.04f, 0.04f),
                                         Color.grey,
                                         TextureMgr.AlignOPT.LEFT_TOP);
        }

        // A smaller red circle drawn last, half the scale of the outer one and offset 2.7 by 3
        // units, so it sits over the outer circle.
        TextureMgr.Instance.DrawInfo(mCircle,
                                    mRect.x + (434f * GuiControl.SCALE),
                                    mRect.y + 366f * GuiControl.SCALE,
                                     new Vector2(0.02f, 0.02f),
                                     Color.red,
                                     TextureMgr.AlignOPT.LEFT_TOP);

    }

    /// <summary>
    /// Lays out one reward slot, its connector bar, caption, reward icon and round-number badge for
    /// round aRoundCount, taking spacing from the round count so two, three or four rounds fill the
    /// same width.
    /// </summary>
    public void DrawFirstRoundReward(int aRoundCount, int aFirstRewardRound)
    {
        float temp = 0;
        float temp2 = 100.0f;
        float temp3 = 0;
        float temp4 = 368;
        float temp5 = 37;
        float temp6 = 370;

        // The defaults already equal the four-round values, so any count other than 2 or 3,
        // including 1 or more than 4, uses the four-round layout.
        if (mRoundMaxCount == 4)
        {
            temp = 0.0f * (aRoundCount);
            temp2 = 100.0f;
            temp3 = 0.0f;
            temp4 = 368;
            temp5 = 37;
            temp6 = 370;
        }
        else if (mRoundMaxCount == 3)
        {
            temp = 34.0f * (aRoundCount);
            temp2 = 118.0f;
            temp3 = 0.0f;
            temp4 = 368;
            temp5 = 80;
            temp6 = 370;
        }
        else if (mRoundMaxCount == 2)
        {
            temp = 105.0f * (aRoundCount);
            temp2 = 195.0f;
            temp3 = 80.0f;
            temp4 = 368;
            temp5 = 125;
            temp6 = 370;
        }

        float temp7 = 100;
        float temp8 = 65;
        float temp9 = 100;
        float temp10 = 2;

        Color temTextColor = Color.black;
        Color temNumColor = gs.gsColor.Orange;
        string temtext = Singleton<LocalizedMgr>.Instance.GetLocalText("TourMode_First_Round_Count_" + (aRoundCount + 1));

        TexInfo TexRewardBG = null;
        // The slot background is lit for indices below mFirstRewardCount; for example with a count
        // of 2, rounds 0 and 1 are lit and rounds 2 and 3 use the disabled texture.
        if (aRoundCount < mFirstRewardCount)
        {
            TexRewardBG = mRewardCountBG;
        }
        else
        {
            TexRewardBG = mRewardCountBG_Disable;
        }

        // The bar after a slot is orange only when the next index is also below the count; with a
        // count of 2, the bar after round 0 is orange and the one after round 1 is grey.
        if (aRoundCount + 1 < mFirstRewardCount)
        {
            temNumColor = gs.gsColor.Orange;
        }
        else
        {
            temNumColor = Color.grey;
        }

        // Once all rounds have a first reward counted, every bar turns orange, including the one
        // after the last round.
        if (mFirstRewardCount >= mRoundMaxCount)
        {
            temNumColor = gs.gsColor.Orange;
        }

        // The bar spans x from temp2 times (round + 1) minus temp3 to that plus temp5, and y from
        // 368 to 370; for three rounds and round 1 this is x 236 to 316.
        TextureMgr.Instance.DrawSolidRect(mRect.x + (temp2 * (aRoundCount + 1) - temp3) * GuiControl.SCALE,
                                          mRect.y + temp4 * GuiControl.SCALE,
                                          mRect.x + (temp2 * (aRoundCount + 1) - temp3) * GuiControl.SCALE + temp5 * GuiControl.SCALE,
                                          mRect.y + temp6 * GuiControl.SCALE,
                                          temNumColor, temNumColor, temNumColor, temNumColor);

        // The slot sits at 100 times (round + 1) minus 65 plus the per-round shift; with two
        // rounds, round 0 lands at 35 and round 1 at 240.
        TextureMgr.Instance.DrawInfo(TexRewardBG,
                                     mRect.x + (temp7 * (aRoundCount + 1) - temp8 + temp) * GuiControl.SCALE,
                                     mRect.y + 325 * GuiControl.SCALE,
		                             Vector2.one,
		                             Color.white,
		                             TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawFont("font20",
                                     mRect.x + (temp9 * (aRoundCount + 1) - temp10 + temp) * GuiControl.SCALE,
                                     mRect.y + 370 * GuiControl.SCALE,
                                     temtext,
		                             temTextColor,
		                             TextureMgr.AlignOPT.CENTER_MID,
		                             0,
		                             0.9f,
		                             true);

        DrawReward(aRoundCount);

        // The badge is drawn 8 units left of the slot and only if UpdateFirstRewardCount has
        // filled that slot.
        if (mTexRoundNumber[aFirstRewardRound] != null)
        {
            TextureMgr.Instance.DrawInfo(mTexRoundNumber[aFirstRewardRound],
                                         mRect.x + (temp7 * (aRoundCount + 1) - temp8 + temp - 8) * GuiControl.SCALE,
                                         mRect.y + 316 * GuiControl.SCALE,
                                         Vector2.one,
                                         Color.white,
                                         TextureMgr.AlignOPT.LEFT_TOP);
        }
    }

    /// <summary>
    /// Draws the icon and "x" count of one round's first-play reward, using the same per-round
    /// horizontal shift as DrawFirstRoundReward so the icon lines up with its slot.
    /// </summary>
    public void DrawReward(int aRoundCount)
    {
        float temp = 0;
        if (mRoundMaxCount == 4)
        {
            temp = 0.0f * (aRoundCount);
        }
        else if (mRoundMaxCount == 3)
        {
            temp = 34.0f * (aRoundCount);
        }
        else if (mRoundMaxCount == 2)
        {
            temp = 105.0f * (aRoundCount);
        }

        float temp2 = 100.0f;
        float temp3 = 58.0f;
        float temp4 = 100.0f;
        float temp5 = 41.0f;

        // Without a current trial there is no reward data, so neither icon nor count is drawn.
        if (Singleton<TourManager>.Instance.CurTourTrial == null)
        {
            return;
        }

        // The trial's reward array is indexed by round position and must hold at least
        // mRoundMaxCount entries.
        int nFirstplayRewardValue = Singleton<TourManager>.Instance.CurTourTrial.m_ArrayTourTrialReward[aRoundCount].m_nRoundFirstPlayRewardValue;
        int nFirstplayRewardCount = Singleton<TourManager>.Instance.CurTourTrial.m_ArrayTourTrialReward[aRoundCount].m_nRoundFirstPlayRewardCount;
        gs.TOUR_REWARD_TYPE enFirstplayRewardType = Singleton<TourManager>.Instance.CurTourTrial.m_ArrayTourTrialReward[aRoundCount].m_nRoundFirstPlayRewardType;

        // Draw item sprite
        bool bIsItemReward = (enFirstplayRewardType != gs.TOUR_REWARD_TYPE.REWARD_TYPE_NONE &&
                              enFirstplayRewardType != gs.TOUR_REWARD_TYPE.REWARD_TYPE_GP &&
                              enFirstplayRewardType != gs.TOUR_REWARD_TYPE.REWARD_TYPE_CHIP &&
                              enFirstplayRewardType != gs.TOUR_REWARD_TYPE.REWARD_TYPE_HEART &&
                              gs.TOUR_REWARD_TYPE.REWARD_TYPE_TROPHY != enFirstplayRewardType);

        // Any type outside none, GP, chip, heart and trophy counts as an item reward and is drawn
        // from the item's own texture; the listed types use REWARD_ICON instead.
        if (bIsItemReward == true)
        {
            // 아이템 보상일 경우 처리
            ItemBase kReward = Singleton<ItemManager>.Instance.GetItem(nFirstplayRewardValue);
            // An unknown item id ends the method early, so the count label is skipped along with
            // the icon.
            if (null == kReward)
            {
                return;
            }

            Vector2 ItemIcon = new Vector2(0.8f, 0.8f);

            TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetItemTexInfo(nFirstplayRewardValue),
                                        mRect.x + (temp2 * (aRoundCount + 1) - temp3 + temp) * GuiControl.SCALE,
                                        mRect.y + 320 * GuiControl.SCALE,
                                         Vector2.one,
                                         Color.white,
                                         TextureMgr.AlignOPT.LEFT_TOP);
        }
        else
        {
            Vector2 kIconScale = new Vector2(0.5f, 0.5f);
            // The enum value is the array index, so a type mapped to an unfilled slot passes null
            // to DrawInfo.
            TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)enFirstplayRewardType],
                                        mRect.x + (temp2 * (aRoundCount + 1) - temp3 + temp) * GuiControl.SCALE,
                                        mRect.y + 320 * GuiControl.SCALE,
                                         Vector2.one,
                                         Color.white,
                                         TextureMgr.AlignOPT.LEFT_TOP);

        }

        // The label sits at 100 times (round + 1) minus 41 plus the shift; for four rounds and
        // round 2, the icon lands at 242 and the label at 259.
        TextureMgr.Instance.DrawFont("font20",
                                    mRect.x + (temp4 * (aRoundCount + 1) - temp5 + temp) * GuiControl.SCALE,
                                    mRect.y + 365 * GuiControl.SCALE,
                                     "x" + nFirstplayRewardCount.ToString(),
                                     gs.gsColor.Lemon,
                                     TextureMgr.AlignOPT.CENTER_MID,
                                     0,
                                     0.9f,
                                     true);
    }

    /// <summary>
    /// Draws the reward for playing every round at a fixed spot near the end of the reward row,
    /// using the same item-or-icon split as DrawReward but with separate positions and scales.
    /// </summary>
    public void DrawLastReward()
    {
        if (Singleton<TourManager>.Instance.CurTourTrial == null)
        {
            return;
        }

        // Despite the local names, these are the all-play reward value and count of the current
        // trial, not a round's first-play reward.
        int nFirstplayRewardValue = Singleton<TourManager>.Instance.CurTourTrial.m_iRewardAllPlayValue;
        int nFirstplayRewardCount = Singleton<TourManager>.Instance.CurTourTrial.m_iRewardAllPlayCount;

        // Looked up before the type is known; the result only matters in the item branch, where a
        // missing item ends the method without drawing anything.
        ItemBase kReward = Singleton<ItemManager>.Instance.GetItem(nFirstplayRewardValue);
        gs.TOUR_REWARD_TYPE enFirstplayRewardType = Singleton<TourManager>.Instance.CurTourTrial.m_eRewardAllPlayType;

        // Same classification as DrawReward: only types outside none, GP, chip, heart and trophy
        // use the item texture.
        bool enIsItemReward = (enFirstplayRewardType != gs.TOUR_REWARD_TYPE.REWARD_TYPE_NONE &&
                             enFirstplayRewardType != gs.TOUR_REWARD_TYPE.REWARD_TYPE_GP &&
                             enFirstplayRewardType != gs.TOUR_REWARD_TYPE.REWARD_TYPE_CHIP &&
                             enFirstplayRewardType != gs.TOUR_REWARD_TYPE.REWARD_TYPE_HEART &&
                             gs.TOUR_REWARD_TYPE.REWARD_TYPE_TROPHY != enFirstplayRewardType);

        // Item rewards use a 0.8 centred icon at (530, 355) with the count at 550; icon rewards
        // use full scale at (510, 350) with the count at 535.
        if (enIsItemReward == true)
        {
            if (kReward == null)
            {
                return;
            }
            Vector2 kIconScale = new Vector2(0.8f, 0.8f);
            // Each count below is drawn twice, a black copy one unit lower and the light yellow
            // text over it.
            TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetItemTexInfo(nFirstplayRewardValue),
                                        mRect.x + 530 * GuiControl.SCALE,
                                        mRect.y + 355 * GuiControl.SCALE,
                                         kIconScale,
                                         Color.white,
                                         TextureMgr.AlignOPT.CENTER_MID);

            // NUM 그림자처리 한방 찍어서 TextureMgr.Instance.DrawFont 다시출력                        
            TextureMgr.Instance.DrawFont("font20",
                                         mRect.x + 550 * GuiControl.SCALE,
                                         mRect.y + 376 * GuiControl.SCALE,
                                         "x" + Singleton<TourManager>.Instance.CurTourTrial.m_iRewardAllPlayCount.ToString(),
                                         Color.black,
                                         TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);

            TextureMgr.Instance.DrawFont("font20",
                                         mRect.x + 550 * GuiControl.SCALE,
                                         mRect.y + 375 * GuiControl.SCALE,
                                         "x" + Singleton<TourManager>.Instance.CurTourTrial.m_iRewardAllPlayCount.ToString(),
                                         gs.gsColor.LightYellow,
                                         TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);
        }
        else
        {
            Vector2 kIconScale = Vector2.one;
            // Indexed by the enum value, as in DrawReward.
            TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)enFirstplayRewardType],
                                        mRect.x + 510 * GuiControl.SCALE,
                                        mRect.y + 350 * GuiControl.SCALE,
                                         kIconScale,
                                         Color.white,
                                         TextureMgr.AlignOPT.CENTER_MID);

            // NUM 그림자처리 한방 찍어서 TextureMgr.Instance.DrawFont 다시출력                        
            TextureMgr.Instance.DrawFont("font20",
                                         mRect.x + 535 * GuiControl.SCALE,
                                         mRect.y + 371 * GuiControl.SCALE,
                                         "x" + Singleton<TourManager>.Instance.CurTourTrial.m_iRewardAllPlayCount.ToString(),
                                         Color.black,
                                         TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);

            TextureMgr.Instance.DrawFont("font20",
                                         mRect.x + 535 * GuiControl.SCALE,
                                         mRect.y + 370 * GuiControl.SCALE,
                                         "x" + Singleton<TourManager>.Instance.CurTourTrial.m_iRewardAllPlayCount.ToString(),
                                         gs.gsColor.LightYellow,
                                         TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true);

        }
    }

    /// <summary>
    /// Recounts first-reward rounds and rebuilds the round-number badges from the current tour on
    /// each call; a missing tour or round list leaves the previous counts untouched.
    /// </summary>
    public void UpdateFirstRewardCount()
    {
        if (Singleton<TourManager>.Instance.CurTour == null)
        {
            return;
        }
        if (Singleton<TourManager>.Instance.CurTour.m_lstRound == null)
        {
            return;
        }

        // Re-read on every call so the layout follows the round list as it changes.
        mRoundMaxCount = Singleton<TourManager>.Instance.CurTour.m_lstRound.Count;
        int temp = 0;

        // Null rounds and rounds without m_kRound are skipped and neither counted nor given a
        // badge.
        for (int i = 0; i < Singleton<TourManager>.Instance.CurTour.m_lstRound.Count; i++)
        {
            if (Singleton<TourManager>.Instance.CurTour.m_lstRound[i] != null)
            {
                if (Singleton<TourManager>.Instance.CurTour.m_lstRound[i].m_kRound != null)
                {
                    // The count is how many rounds have any nonzero firstReward, wherever they sit
                    // in the list; the drawing code compares slot indices against it as a prefix.
                    if (Singleton<TourManager>.Instance.CurTour.m_lstRound[i].m_kRound.firstReward != (byte)0)
                    {
                        temp++;
                    }

                    // firstReward is the order in which the round gives its first reward, stored
                    // at index firstReward minus 1; values above 4 fall outside the array.
                    int nFirstRewardRoundNum = Singleton<TourManager>.Instance.CurTour.m_lstRound[i].m_kRound.firstReward;
                    if (nFirstRewardRoundNum != 0)
                    {
                        // The slot is chosen by first-reward order but the texture by the round's
                        // position: round index 2 with firstReward 1 puts the
                        // "ios_img_tour_step_3R" texture in slot 0. A slot keeps its texture until
                        // some round writes over it.
                        mTexRoundNumber[nFirstRewardRoundNum - 1] = TaiManager.Instance.GetInfo("ios_img_tour_step_" + (i + 1) + "R");
                    }
                }
            }
        }
        // Assigned only after the loop, so Draw never sees a partial count from this pass.
        mFirstRewardCount = temp;
    }

    /// <summary>
    /// Keeps the cached tournament in step with TourManager's selection each frame, after the
    /// first-reward counts are refreshed.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        if (mTournament == null || mCourseData == null) // do not update if we did not initialized
        {
            return;
        }

        // update by selected round
        UpdateFirstRewardCount();
        // Only a changed tournament ID triggers Refresh; selecting another round of the same
        // tournament keeps the cached course data.
        if (Singleton<TourManager>.Instance.SelectRound != null &&
            mTournament.ID != Singleton<TourManager>.Instance.SelectRound.m_kTournament.ID)
        {
            Refresh();
        }
        base.Update(timeElapsed);
    }

    /// <summary>
    /// Maps up, stay and down to their localised labels; any other value, including
    /// GRADE_RESULT_COUNT, gives an empty string.
    /// </summary>
    public static string GetGradeResultText(gs.TOUR_GRADE_RESULT eType)
    {
        string szRet = string.Empty;

        if (eType == gs.TOUR_GRADE_RESULT.GRADE_RESULT_UP)
        {
            szRet = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1219");
        }
        else if (eType == gs.TOUR_GRADE_RESULT.GRADE_RESULT_STAY)
        {
            szRet = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1221");
        }
        else if (eType == gs.TOUR_GRADE_RESULT.GRADE_RESULT_DOWN)
        {
            szRet = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1220");
        }

        return szRet;
    }

    /// <summary>
    /// Draws the player's grade result and rank at x 822 and records the tap area for onTouchUp_1;
    /// CurTourTrial and its m_kMyRank must be set before it is called.
    /// </summary>
    public void DrawMyInfo()
    {
        float fScale = TextureMgr.Instance.SCALE;
        float fGapY = mRect.y + 24f * fScale;
        float fGapX = mRect.x + 822f * fScale;
        // The rect is centred on fGapX with mMyInfoBG's scaled size; until this runs it is the
        // default empty rect, which contains no point, so taps go to the second branch of
        // onTouchUp_1.
        m_TouchInfoRect = new Rect(fGapX - (mMyInfoBG.Width * fScale) / 2f, fGapY, mMyInfoBG.Width * fScale, mMyInfoBG.Height * fScale);

        Color cGradeResult = new Color(1, 7, 0);
        // Grade state is worked out from the player's grade and rank whatever the TP, unlike Draw,
        // which needs a nonzero TP first.
        gs.TOUR_GRADE_RESULT enGradeResult = Singleton<TourManager>.Instance.GetMyGradeState(Singleton<TourManager>.Instance.CurTourTrial.m_kMyRank.m_eGrade,
                                                                                             Singleton<TourManager>.Instance.CurTourTrial.m_kMyRank.m_iRank);

        TextureMgr.Instance.DrawFont("font20",
                                     fGapX + 0f * GuiControl.SCALE,
                                     mRect.y + 46f * GuiControl.SCALE,
                                     GetGradeResultText(enGradeResult),
                                     cGradeResult,
                                     TextureMgr.AlignOPT.CENTER_MID,
                                     0,
                                     0.9f,
                                     true);

        TextureMgr.Instance.DrawFont("font30",
                                     fGapX + 0f * GuiControl.SCALE,
                                     mRect.y + 76f * GuiControl.SCALE,
                                     string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("TourMode_Rank"), 
                                     											Singleton<TourManager>.Instance.CurTourTrial.m_kMyRank.m_iRank),
                                     Color.white,
                                     TextureMgr.AlignOPT.CENTER_MID,
                                     0,
                                     1f,
                                     true);
    }
 
    /// <summary>
    /// Uses the disabled background while the selected round has not started yet, then adds the
    /// trial name when a trial exists; SelectRound must be set.
    /// </summary>
    public void DrawRoundBG()
    {
        TexInfo texBg = mRoundBGTex;

        // A start time equal to the current time already counts as started, matching the open
        // window used in onTouchUp_1.
        if (Singleton<TourManager>.Instance.SelectRound.m_StartTime > Singleton<TimeManager>.Instance.GetCurrentTime())
        {
            texBg = mRoundBGTexDisable;
        }

        TextureMgr.Instance.DrawInfo(texBg, mRect.center.x + 116f * GuiControl.SCALE, mRect.top + 25f * GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_TOP);

        if (Singleton<TourManager>.Instance.CurTourTrial != null)
        {
            string szTrialName = Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<TourManager>.Instance.CurTourTrial.m_strTrialNameKey);
            TextureMgr.Instance.DrawFont("font30",
                                         mRect.x + 283f * GuiControl.SCALE,
                                        mRect.y + 60f * GuiControl.SCALE,
                                        szTrialName,
                                        Color.white,
                                        TextureMgr.AlignOPT.LEFT_MID,
                                        0,
                                        1f,
                                        true);
        }
    }

    /// <summary>
    /// Draws the round's status label and countdown, then one rank row per round and a final total
    /// row, all in a column right of centre.
    /// </summary>
    protected virtual void DrawTourDesc()
    {
        string szStartRound = string.Empty;
        string szRemainTime = string.Empty;

        // Three states: before start it counts down to the start, while running it counts down to
        // the end, and after the end it shows the label with no time.
        if (Singleton<TourManager>.Instance.SelectRound.m_StartTime > Singleton<TimeManager>.Instance.GetCurrentTime())
        {
            szStartRound = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1091");
            TimeSpan sRemainTime = Singleton<TourManager>.Instance.SelectRound.m_StartTime - Singleton<TimeManager>.Instance.GetCurrentTime();
            // Days are folded into hours so the hours can pass 24; 1 day 2 h 3 m 4 s shows as
            // "26:03:04".
            szRemainTime = String.Format("{0:00}:{1:00}:{2:00}", sRemainTime.Days * 24 + sRemainTime.Hours, sRemainTime.Minutes, sRemainTime.Seconds);
        }
        else if (Singleton<TourManager>.Instance.SelectRound.m_EndTime > Singleton<TimeManager>.Instance.GetCurrentTime())
        {
            szStartRound = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1092");
            TimeSpan sRemainTime = Singleton<TourManager>.Instance.SelectRound.m_EndTime - Singleton<TimeManager>.Instance.GetCurrentTime();
            szRemainTime = String.Format("{0:00}:{1:00}:{2:00}", sRemainTime.Days * 24 + sRemainTime.Hours, sRemainTime.Minutes, sRemainTime.Seconds);
        }
        else
        {
            // In the ended state the remaining-time text stays empty, so the large font draw below
            // shows nothing.
            szStartRound = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1224");
            TimeSpan sRemainTime = Singleton<TourManager>.Instance.SelectRound.m_EndTime - Singleton<TimeManager>.Instance.GetCurrentTime();
        }

        TextureMgr.Instance.DrawFont("font20",
                                    mRect.right - 128f * GuiControl.SCALE,
                                    mRect.y + 36f * GuiControl.SCALE,
                                     szStartRound,
                                     m_kCurDivision.m_RoundBtnColor2,
                                     TextureMgr.AlignOPT.CENTER_TOP,
                                     0,
                                     1f,
                                     true);

        TextureMgr.Instance.DrawFont("font55",
                                    mRect.right - 133f * GuiControl.SCALE,
                                    mRect.y + 59f * GuiControl.SCALE,
                                     szRemainTime,
                                     Color.white,
                                     TextureMgr.AlignOPT.CENTER_TOP,
                                     0,
                                     0.65f,
                                     true);
        // 라운드생성
        float fPlayerNameX = mRect.right - 222f * GuiControl.SCALE;
        // Rows start 122 scaled units below the top and step 55 apart, so the total row lands
        // right after the last round.
        float fScoreY = mRect.top + 122f * GuiControl.SCALE;
        float fPlayerNameYGap = 55f * GuiControl.SCALE;
        string szRank = string.Empty;
        int nTP = 0;
        Color cRankFontColor = Color.white;
        // Round rows are drawn in list order; m_kRound.round is 1-based and used both in the label
        // and to index the TP reward list.
        foreach (TourRound kIt in Singleton<TourManager>.Instance.CurTour.m_lstRound)
        {
            TextureMgr.Instance.DrawFont("font20",
                                         fPlayerNameX,
                                         fScoreY,
                                         string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1090"), kIt.m_kRound.round),
                                         m_kCurDivision.m_RoundBtnColor2,
                                         TextureMgr.AlignOPT.LEFT_TOP,
                                         0,
                                         0.9f,
                                         true);

            if (kIt.m_kMyPlayer.m_bPlay)
            {
                szRank = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("TourMode_Rank"), kIt.m_kMyPlayer.m_iRank);
                // A played round shows its rank and the TP that rank earns under the round's TP
                // reward type; an unplayed round shows "-" and 0 TP.
                nTP = Singleton<TourManager>.Instance.GetRoundRankTP(kIt.m_kMyPlayer.m_iRank, Singleton<TourManager>.Instance.CurTourTrial.m_lstTPRewardType[kIt.m_kRound.round - 1]);
            }
            else
            {
                szRank = "-";
                nTP = 0;
            }

            // The selected round is matched by reference and drawn in yellow.
            if (kIt == Singleton<TourManager>.Instance.SelectRound)
            {
                cRankFontColor = Color.yellow;
            }
            else
            {
                cRankFontColor = Color.white;
            }

            // The returned rect of the rank text places the TP label 9 scaled units after it, so
            // the label follows ranks of any width.
            Rect sTextRect = TextureMgr.Instance.DrawFont("font30",
                                                          fPlayerNameX,
                                                          fScoreY + (18f * GuiControl.SCALE),
                                                          szRank,
                                                          cRankFontColor,
                                                          TextureMgr.AlignOPT.LEFT_TOP,
                                                          0,
                                                          1f,
                                                          true);

            TextureMgr.Instance.DrawFont("font20",
                                        sTextRect.right + 9 * GuiControl.SCALE,
                                        fScoreY + 28f * GuiControl.SCALE,
                                         "(" + nTP + "TP)",
                                         cRankFontColor,
                                         TextureMgr.AlignOPT.LEFT_TOP,
                                         0,
                                         1f,
                                         true);

            // Advances the shared y position so the total row after the loop sits below the last
            // round row.
            fScoreY += fPlayerNameYGap;
        }

        // 종합 순위
        if (Singleton<TourManager>.Instance.CurTourTrial.m_kMyRank != null && Singleton<TourManager>.Instance.CurTourTrial.m_kMyRank.m_iTP != 0)
        {
            // As in Draw, the total rank is shown only with a nonzero TP; otherwise "-" is shown
            // while the TP label still prints the stored value.
            szRank = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("TourMode_Rank"), Singleton<TourManager>.Instance.CurTourTrial.m_kMyRank.m_iRank);
        }
        else
        {
            szRank = "-";
        }

        TextureMgr.Instance.DrawFont("font20",
                                    fPlayerNameX,
                                    fScoreY,
                                     Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1093"),
                                     m_kCurDivision.m_RoundBtnColor2,
                                     TextureMgr.AlignOPT.LEFT_TOP,
                                     0,
                                     0.9f,
                                     true);

        Rect sTextRect0 = TextureMgr.Instance.DrawFont("font30",
                                                       fPlayerNameX,
                                                       fScoreY + (18f * GuiControl.SCALE),
                                                       szRank,
                                                       Color.white,
                                                       TextureMgr.AlignOPT.LEFT_TOP,
                                                       0,
                                                       1f,
                                                       true);

        TextureMgr.Instance.DrawFont("font20",
                                    sTextRect0.right + 9 * GuiControl.SCALE,
                                    fScoreY + 28.0f * GuiControl.SCALE,
                                     "(" + Singleton<TourManager>.Instance.CurTourTrial.m_kMyRank.m_iTP + "TP)",
                                     Color.white,
                                     TextureMgr.AlignOPT.LEFT_TOP,
                                     0,
                                     1f,
                                     true);
    }

    /// <summary>
    /// Draws the course description from GetDescString in the division's button colour, centred at
    /// x 132.
    /// </summary>
    protected virtual void DrawTournamentDesc()
    {
        string szDesc = GetDescString();
        TextureMgr.Instance.DrawFont("font20",
                                    mRect.x + 132f * GuiControl.SCALE,
                                    mRect.y + 190f * GuiControl.SCALE,
                                    GetDescString(),
                                     m_kCurDivision.m_RoundBtnColor2,
                                     TextureMgr.AlignOPT.CENTER_TOP,
                                     0,
                                     1f,
                                     true,
                                     8,
                                     true);
    }

    /// <summary>
    /// Builds the description lines (country, location, hole count, tee, temperature, average
    /// wind), joined by the line-feed macro with none after the last; it needs mTournament,
    /// mCourseData and mCourseIndexData.
    /// </summary>
    protected string GetDescString()
    {
        string szDesc = string.Empty;

        float fAvgWind = 0;
        for (int i = 0; i < mTournament.m_byHoleCount; ++i)
        {
            // Hole numbers are 1-based and wrap after 18: start hole 17 with 4 holes gives indices
            // 16, 17, 0 and 1. The start hole is read for the round index held by LobbyActionMgr.
            int nHoleIndex = (mTournament.m_byStartHole[LobbyActionMgr.Instance.SelectRoundIndex] - 1 + i) % 18;

            // C# remainder keeps the sign of the dividend, so a start hole of 0 gives -1 on the
            // first pass, and that hole is skipped.
            if (nHoleIndex < 0 || nHoleIndex >= 18)
            {
                continue;
            }

            // Each hole adds the midpoint of its wind range, min 2 and max 5 adding 3.5; a hole
            // that throws is logged and adds nothing.
            try
            {
                fAvgWind += (mCourseData.m_CHoleData[nHoleIndex].m_nMinWindVelocity + mCourseData.m_CHoleData[nHoleIndex].m_nMaxWindVelocity) / 2.0f;
            }
            catch
            {
                Singleton<LogManager>.Instance.LogUnity("!!!!!!!!!!!!!!!!!!!!!!!!!!!! Hole : " + nHoleIndex);
            }
        }

        // Divides by the full hole count even when holes were skipped or failed; a hole count of 0
        // gives 0 divided by 0, which is NaN for a float.
        fAvgWind /= mTournament.m_byHoleCount;
        string szWind = string.Format("{0:0.0}", fAvgWind);

        // Country and location are localisation keys from the course index data, so they follow
        // the current language.
        szDesc += Singleton<LocalizedMgr>.Instance.GetLocalText(mCourseIndexData.m_sCountryKey) + gs.gsString.LineFeedMacro;
        szDesc += Singleton<LocalizedMgr>.Instance.GetLocalText(mCourseIndexData.m_sLocationKey) + gs.gsString.LineFeedMacro;
        szDesc += Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_154") + " " + mTournament.m_byHoleCount + gs.gsString.LineFeedMacro;
        szDesc += gs.gsString.TeeName(mTournament.m_byTee) + gs.gsString.LineFeedMacro;
        szDesc += Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_156") + " " + Singleton<CUnitManager>.Instance.GetTemperatureValue(mCourseData.m_nTemperature) + Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_157") + gs.gsString.LineFeedMacro;
        szDesc += Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_158") + " " + szWind + Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_159");
        return szDesc;
    }

    /// <summary>
    /// Calls Destroy(false) on each non-null child in mChildren; MakeChild relies on this before
    /// adding a fresh description scroll.
    /// </summary>
    public void DestroyAllChild()
    {
        foreach (GuiControl kTemp in mChildren)
        {
            if (kTemp != null)
            {
                kTemp.Destroy(false);
            }
        }
    }

    /// <summary>
    /// Reloads the cached tournament, course data, index data and course texture from the selected
    /// round; it does not rebuild children, so the description scroll stays as it is.
    /// </summary>
    public override void Refresh()
    {
        if (Singleton<TourManager>.Instance.SelectRound == null)
        {
            return;
        }

        mTournament = Singleton<TourManager>.Instance.SelectRound.m_kTournament;
        // Unlike MakeChild, each lookup result is used straight away, so the tournament's course
        // preset must resolve to course data and index data.
        mCourseData = CCourseData.Instance.GetCourseData(mTournament.m_CoursePreset);
        mCourseIndexData = CCourseData.Instance.GetCourseIndexData(mCourseData.m_nCourseIndex);
        mCourseTex = TaiManager.Instance.GetInfo(mCourseIndexData.m_sCourseMapImage);
    }
    
	/// <summary>
	/// The tap is always passed on to the base handler afterwards, whichever branch ran.
	/// </summary>
	public override bool onTouchUp_1(Vector2 position)
    {
        // Inside the info rect set by DrawMyInfo, the tap switches the ranking manager to trial
        // ranking before raising the ranking dialog event, so the dialog opens in that state.
        if (m_TouchInfoRect.Contains(position))
        {
            Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Click");
            Singleton<TourRankingMgr>.Instance.RankState =
                TourRankingMgr.eRankState.RANKING_TRIAL;
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.DLG_UI_TOUR_RANKING, "aaavvv");
        }
        // Elsewhere a tap opens the entry of the selected round while it is open: its fee buttons start it.
        else if (Singleton<TourManager>.Instance.SelectRound != null && Singleton<TourManager>.Instance.SelectRound.m_StartTime <= Singleton<TimeManager>.Instance.GetCurrentTime()
            && Singleton<TimeManager>.Instance.GetCurrentTime() < Singleton<TourManager>.Instance.SelectRound.m_EndTime)
        {
            new UI_TourInfoBG(Singleton<TourManager>.Instance.SelectRound);
        }
        // Returned for every tap, including those handled above.
        return base.onTouchUp_1(position);
    }

    /// <summary>
    /// Writes the rank range and grade-result balloon of each band over the pyramid animation, with
    /// fixed layouts for one, two or three bands; any other count draws nothing.
    /// </summary>
    protected virtual void DrawPyramid()
    {
        // Subtracting (base + fX) moves text right of mRect.x; for example x becomes mRect.x -
        // (134 - 595) = mRect.x + 461 scaled units.
        float fX = -595f;
        float fY = -10f;

        if (m_lstGradeResult == null)
        {
            return;
        }

        // In the three-band layout the top band splits its minimum and "~maximum" over two lines,
        // lower bands use one line each, and text scales grow from 0.66 to 1 toward the bottom.
        if (m_lstGradeResult.Count == 3)
        {
            DrawPyramidText(m_lstGradeResult[0].m_iMinRank.ToString(), 
            				mRect.x - (134f + fX) * GuiControl.SCALE, 
            				mRect.y + (125f + fY) * GuiControl.SCALE, 0.66f);
            DrawPyramidText("~" + m_lstGradeResult[0].m_iMaxRank, 
            				mRect.x - (144f + fX) * GuiControl.SCALE, 
            				mRect.y + (148f + fY) * GuiControl.SCALE, 0.66f);

            DrawPyramidText(m_lstGradeResult[1].m_iMinRank + "~" + m_lstGradeResult[1].m_iMaxRank, 
            				mRect.x - (165f + fX) * GuiControl.SCALE, 
            				mRect.y + (186f + fY) * GuiControl.SCALE, 0.85f);
            DrawPyramidText(m_lstGradeResult[2].m_iMinRank + "~" + m_lstGradeResult[2].m_iMaxRank, 
            				mRect.x - (182f + fX) * GuiControl.SCALE, 
            				mRect.y + (237f + fY) * GuiControl.SCALE, 1f);

            TextureMgr.Instance.DrawInfo(mTexGradeBalloon, 
            				mRect.x - (109f + fX) * GuiControl.SCALE, 
            				mRect.y + (119f + fY) * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font20", 
            				mRect.x - (63f + fX) * GuiControl.SCALE, 
            				mRect.y + (128f + fY) * GuiControl.SCALE, 
            				GetGradeResultText(m_lstGradeResult[0].m_eGradeResult),
            				Color.black, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.7f, true);

            TextureMgr.Instance.DrawInfo(mTexGradeBalloon, 
            				mRect.x - (109f + fX) * GuiControl.SCALE, 
            				mRect.y + (174f + fY) * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font20", 
            				mRect.x - (63f + fX) * GuiControl.SCALE, 
            				mRect.y + (183f + fY) * GuiControl.SCALE, 
            				GetGradeResultText(m_lstGradeResult[1].m_eGradeResult), 
            				Color.black, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.7f, true);

            TextureMgr.Instance.DrawInfo(mTexGradeBalloon, 
            				mRect.x - (109f + fX) * GuiControl.SCALE, 
            				mRect.y + (227f + fY) * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font20", 
            				mRect.x - (63f + fX) * GuiControl.SCALE, 
            				mRect.y + (236f + fY) * GuiControl.SCALE, 
            				GetGradeResultText(m_lstGradeResult[2].m_eGradeResult), 
            				Color.black, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.7f, true);
        }
        else if (m_lstGradeResult.Count == 2)
        {
            // Two bands: the top band is again split over two lines, at scale 0.9.
            DrawPyramidText(m_lstGradeResult[0].m_iMinRank.ToString(), 
            				mRect.x - (137f + fX) * GuiControl.SCALE, 
            				mRect.y + (140f + fY) * GuiControl.SCALE, 0.9f);
            DrawPyramidText("~" + m_lstGradeResult[0].m_iMaxRank, 
            				mRect.x - (156f + fX) * GuiControl.SCALE, 
            				mRect.y + (164f + fY) * GuiControl.SCALE, 0.9f);

            DrawPyramidText(m_lstGradeResult[1].m_iMinRank + "~" + m_lstGradeResult[1].m_iMaxRank, 
            				mRect.x - (179f + fX) * GuiControl.SCALE, 
            				mRect.y + (225f + fY) * GuiControl.SCALE, 1f);

            TextureMgr.Instance.DrawInfo(mTexGradeBalloon, 
            				mRect.x - (109f + fX) * GuiControl.SCALE, 
            				mRect.y + (140f + fY) * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font20", 
            				mRect.x - (63f + fX) * GuiControl.SCALE, 
            				mRect.y + (149f + fY) * GuiControl.SCALE,
            				GetGradeResultText(m_lstGradeResult[0].m_eGradeResult),
            				Color.black, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.7f, true);

            TextureMgr.Instance.DrawInfo(mTexGradeBalloon, 
            				mRect.x - (109f + fX) * GuiControl.SCALE,
            				mRect.y + (213f + fY) * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font20", 
            				mRect.x - (63f + fX) * GuiControl.SCALE, 
            				mRect.y + (222f + fY) * GuiControl.SCALE, 
            				GetGradeResultText(m_lstGradeResult[1].m_eGradeResult), 
            				Color.black, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.7f, true);
        }
        else if (m_lstGradeResult.Count == 1)
        {
            // A single band shows "min~max" on one line at full scale.
            DrawPyramidText(m_lstGradeResult[0].m_iMinRank + "~" + m_lstGradeResult[0].m_iMaxRank, 
            				mRect.x - (168f + fX) * GuiControl.SCALE, 
            				mRect.y + (200f + fY) * GuiControl.SCALE, 1f);

            TextureMgr.Instance.DrawInfo(mTexGradeBalloon, 
            				mRect.x - (109f + fX) * GuiControl.SCALE, 
            				mRect.y + (192f + fY) * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font20", 
            				mRect.x - (63f + fX) * GuiControl.SCALE, 
            				mRect.y + (200f + fY) * GuiControl.SCALE, 
            				GetGradeResultText(m_lstGradeResult[0].m_eGradeResult), 
            				Color.black, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.7f, true);
        }
    }

    /// <summary>
    /// Draws the string one character at a time, each character shifted down by fGap and placed at
    /// the previous character's right edge minus an overlap, so the text runs along a slope.
    /// </summary>
    protected void DrawPyramidText(string strText, float fX, float fY, float fScale)
    {
        // Vertical step per character; if ValueTester.GetValue(38) returns 0 and SCALE is 1, each
        // character sits 0.7 units lower than the one before.
        float fGap = (7 + ValueTester.GetValue(38)) * 0.1f * GuiControl.SCALE;
        Rect sTextRect = new Rect();
        // Only xMax is set so the first character starts at fX minus the overlap; each later
        // DrawFont result replaces the rect, and its xMax becomes the next start.
        sTextRect.xMax = fX;

        for (int i = 0; i < strText.Length; ++i)
        {
			// The overlap is (1 + ValueTester.GetValue(39)) scaled units, and every character uses
			// the caller's scale and top-left alignment.
			sTextRect = TextureMgr.Instance.DrawFont("font20",
                sTextRect.xMax - (1 + ValueTester.GetValue(39)) * GuiControl.SCALE,
                fY + fGap * i,                
			                                         strText.Substring(i, 1), 
			    Color.white,
			                                         TextureMgr.AlignOPT.LEFT_TOP,
			                                         0, fScale, true);

        }
    }
}
