/*
 * Builds and draws the lobby's tournament selection board: a tinted title strip, a course map with
 * a location and weather summary, the quest or world-career round area, and a dimming lock overlay
 * when the player cannot join. The constructor resolves the division from LobbyActionMgr and
 * registers the board there. MakeChild or Refresh then read LobbyActionMgr.SelectTournament, load
 * course data and rebuild all child controls. Draw and Update do nothing until both a tournament
 * and its course data are set, so a board that has been built but never filled stays blank.
 * ChildClick keeps at most one round button marked as clicked.
 */
using System.Collections.Generic;
using UnityEngine;
using NetMessage;
using UnityEngine.UI;
using DG.Tweening;
using Ionic.Zip;

public class UI_SelectGameBoard : GuiControl
{
    private Tournament mTournament = null; // 게임 보드에 표시될 Tournament

    private TexInfo mLockTexInfo;
    private TexInfo mLockBGTexInfo;

    private TexInfo mCourseTex = null; // 설명 표시될 코스 이미지 (추가됨)


    private Division mSelectDivision; // 선택된 디비전
    
    private TexInfo mBGTex = null; // 클럽 무늬배경
    private TexInfo mBGTex2 = null; // 컨트리스 이미지
    private CCourseDataEntity mCourseData = null; // 선택된 코스 데이터
    private CCourseIndexEntity mCourseIndexData = null;
    private TexInfo mLockTex = null;
    private TexInfo mLockTex2 = null;
    /// <summary>
    /// Quest count from the last MakeQuestArea or MakeRoundArea call. Zero lets DrawDescText show
    /// the description panel.
    /// </summary>
    private int mQuestCount = 0;

    private TexInfo mDescBGTex = null;

    private UI_SelectGameRecordBtn mRecordBtn = null;
    /// <summary>
    /// Reset on every DrawLock call. It is true only when the level or pre-clear check fails, and
    /// the record button draw reads it right after.
    /// </summary>
    private bool mIsLock = false;
    private MailBtn mMailBtn = null;
    private UI_LevelPackageBtn mLevelPackageBtn = null;

    /// <summary>
    /// These texture lookups run as field initializers, so they happen before any constructor code,
    /// including the base class's.
    /// </summary>
    private TexInfo _texStar = TaiManager.Instance.GetInfo("friendship_select_title_star");
    private TexInfo _texStarBG = TaiManager.Instance.GetInfo("ios_img_select_level_bg_master_career_level");
    private TexInfo m_TryBG = TaiManager.Instance.GetInfo("img_master_chance_bg");
    private TexInfo m_TryEnable = TaiManager.Instance.GetInfo("img_worldcareer_chance");
    private TexInfo m_TryDisable = TaiManager.Instance.GetInfo("img_master_chance_non");

    public UI_SelectGameBoard(GuiControl parent, TextureMgr.AlignOPT align, float marginx, float marginy, float sizex, float sizey)
    {
        // The rectangle is computed from parent, alignment, margins and size, and handed to Init
        // before any texture or division setup.
        OriginalInfo origInfo = TextureMgr.AdjRect(parent, align, marginx, marginy, sizex, sizey);
        Init(parent, origInfo);

        mLockTexInfo = TaiManager.Instance.GetInfo("ios_img_select_lock");
        mLockBGTexInfo = TaiManager.Instance.GetInfo("ios_btn_select_info_bg");

        mLockTex = TaiManager.Instance.GetInfo("ios_img_select_lock");
        mLockTex2 = TaiManager.Instance.GetInfo("ios_img_select_locklevel");

        mDescBGTex = TaiManager.Instance.GetInfo("ios_img_select_tourbg");

        // diviisonManager 에 의해 ID 에 해당되는 Division 정보를 가져옴
        mSelectDivision = Singleton<DivisionManager>.Instance.GetDivision(LobbyActionMgr.Instance.DivisionID);

        if( mSelectDivision == null )
        {
            // 문제가 생겨 디비전이 이상할때 0번실행시킴
            mSelectDivision = Singleton<DivisionManager>.Instance.GetFirstDivision();
        }
        

        // The board registers itself with LobbyActionMgr only when some division was found. With
        // none, both background textures stay null.
        if ( mSelectDivision != null)
        {
            mBGTex = TaiManager.Instance.GetInfo("ios_img_select_bg");
            mBGTex2 = TaiManager.Instance.GetInfo(mSelectDivision.m_strTitleBGImage);       
            
            LobbyActionMgr.Instance.mSeletGameBoard = this;
            
        }

        // Event buff badge for the lobby's current tournament. MakeChild and Refresh destroy all
        // children, this badge included, and then repeat the same check.
        mTournament = LobbyActionMgr.Instance.SelectTournament;
        if (mTournament != null)
        {
            int nMainGameType;
            int nSubGameType;
            int iLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;

            Singleton<EventManager>.Instance.ConvertGameModeAndType(mTournament.m_eGameMode, mTournament.m_eGameType, out nMainGameType, out nSubGameType);
            if (Singleton<EventManager>.Instance.IsOnEvent(Singleton<TimeManager>.Instance.GetCurrentTime(), iLevel, nMainGameType, nSubGameType, 
                1, -1))
            {
                new UI_EventBuff(this, 17f * 16, 12f, nMainGameType, nSubGameType, 1, -1);
            }
        }
    }

    /// <summary>
    /// Reference x recorded by SetStartX. DrawLock subtracts it from the current mRect.x, so the
    /// overlay's left edge is the board's offset from that point; at the recorded position it is 0.
    /// </summary>
    float mStartx;   // 제일 오른쪽
    // UI_TitleBar가 ROOT에 붙어있어서 고쳤음 
    public void SetStartX()
    {
        mStartx = mRect.x;
    }


    // Tournament 데이터에 맞추어 UI를 아이템을 생성하는 함수
    public void MakeChild()
    {
        // The lobby's selected tournament comes first. If none is selected, the division's first
        // tournament is used. With neither, the method returns before touching the existing
        // children.
        mTournament = LobbyActionMgr.Instance.SelectTournament;


        if (mTournament == null && mSelectDivision != null)
        {
            mTournament = mSelectDivision.GetFirstTournament();
        }
        if (mTournament == null)
        {
            return;
        }

        // Tournament 데이터에 맞추어 코스 데이터를 생성
        mCourseData = CCourseData.Instance.GetCourseData(mTournament.m_CoursePreset);

        // All current children are destroyed before the areas, buttons and animation below are
        // created again.
        DestroyAllChild();

        // World career divisions get the round area instead of the quest area. Both paths set
        // mQuestCount.
        if (mSelectDivision.isWorldCareerDivision)
        {
            MakeRoundArea();// 비기너 캐리어는 라운드 버튼 대신 라운드 버튼이 들어갈 영역을 생성한다.
        }
        else
        {
            MakeQuestArea(); // 퀘스트 영역
        }



        // Only regular divisions get the mail button, plus the level package button once
        // LevelPackageMgr reports its reward complete. A world career division with no created
        // rewards instead resets RoomManager and shows an OK message box.
        if (!mSelectDivision.isWorldCareerDivision)
        {
            if (Singleton<LevelPackageMgr>.Instance.IsCompleteReward() )
            {
                mLevelPackageBtn = new UI_LevelPackageBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 845f, 131f, 1);
            }

            mMailBtn = new MailBtn(this, "ios_icon_mail_normal", "ios_icon_mail_click", TextureMgr.AlignOPT.LEFT_TOP, 853f, 271f, ConstEHeader.EHTYPE.EHTYPE_GAMECOURSEOPTION_MAIL);
        }
        else if (Singleton<QuestManager>.Instance.GetCreateRewardListCount() <= 0)
        {
            Singleton<RoomManager>.Instance.Reset();
            new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1909", true)
                , ConstEHeader.EHTYPE.EH_NONE);
        }


        // mCourseData must already be loaded here. Its course index selects the map data whose
        // m_nPoint, scaled by SCALE, places the course marker animation relative to the board's
        // top-left corner. For example, a point of (100, 50) at scale 2 lands 200 and 100 pixels
        // from mRect's corner.
        mCourseIndexData = CCourseData.Instance.GetCourseIndexData(mCourseData.m_nCourseIndex);

        UIManager.Instance.CreateUIAni(this
            , "TinyAni/course_position"
            , AnchorPresets.TopLeft
            , new Vector2(mRect.x + mCourseIndexData.m_nPoint.x * TextureMgr.Instance.SCALE, mRect.y + mCourseIndexData.m_nPoint.y * TextureMgr.Instance.SCALE));
        new UI_SelecGameScoreCardBtn(this, "ios_btn_select_scorecard_normal", "ios_btn_select_scorecard_click", "ios_btn_select_scorecard_non"
            , 1f, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_84", false), "font20", gs.gsColor.TextColor, TextureMgr.AlignOPT.LEFT_TOP
            , 255f, 2 * 16, true);

        // Same event check as the constructor. It is needed again because DestroyAllChild removed
        // the earlier badge.
        if (mTournament != null)
        {
            int nMainGameType;
            int nSubGameType;
            int iLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;

            Singleton<EventManager>.Instance.ConvertGameModeAndType(mTournament.m_eGameMode, mTournament.m_eGameType, out nMainGameType, out nSubGameType);
            if (Singleton<EventManager>.Instance.IsOnEvent(Singleton<TimeManager>.Instance.GetCurrentTime(), iLevel, nMainGameType, nSubGameType, 
                1, -1))
            {
                new UI_EventBuff(this, 17f * 16, 12f, nMainGameType, nSubGameType, 
                    1, -1);
            }
        }
    }

    /// <summary>
    /// The drawing order matters. Backgrounds and text come first, then base.Draw for the children,
    /// then the lock overlay so it dims the children too, and the record button last so it stays
    /// above the overlay.
    /// </summary>
    public override void Draw(Material mat)
    {
        if ( mTournament == null || mCourseData == null)
        {
            return;
        }


        float scale = TextureMgr.Instance.SCALE;

        // 타이틀 바 부분
        float startY = mRect.y + 30 * 0.6f * scale;
        float startX = mRect.x + 11 * scale;
        TextureMgr.Instance.DrawInfo(mBGTex, new Vector2(startX, startY), new Vector2(1, 1), mSelectDivision.m_BoundaryColor, TextureMgr.AlignOPT.LEFT_TOP);


        TextureMgr.Instance.DrawInfo(mBGTex2, new Vector2(startX + 7 * scale, startY + 7 * scale), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.LEFT_TOP);


        TextureMgr.Instance.DrawInfo(mCourseTex, new Vector2(mRect.x + 132 * scale, mRect.y + 108 * scale), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // 타이틀 글씨
        string str = CUtil.Instance.StringReduece("font20", Singleton<LocalizedMgr>.Instance.GetLocalText(mTournament.m_strName, true), 411 * scale, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.5f);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 420 * scale, mRect.y + 42 * scale, str, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.5f, true);

        
        DrawDesc(); // 코스 정보
        DrawDescText();

        base.Draw(mat);

        DrawLock();
        

        if (mRecordBtn != null)
        {
            mRecordBtn.DrawRecordBtn(mIsLock == false);
        }
    }

    public override void Update(int timeElapsed)
    {
        if (mTournament == null || mCourseData == null)
        {
            return;
        }

        if (mCourseIndexData == null)
        {
            return;
        }
            

        // The course map texture is looked up again every frame from mCourseIndexData, which
        // MakeChild or Refresh set after loading the course data.
        mCourseTex = TaiManager.Instance.GetInfo(mCourseIndexData.m_sCourseMapImage);


        // Record button visibility follows the tournament's m_bSaveRecord flag on every update.
        if( mTournament.m_bSaveRecord && mRecordBtn != null)
        {
            mRecordBtn.Show();
        }
        else if( !mTournament.m_bSaveRecord && mRecordBtn != null)
        {
            mRecordBtn.Hide();
        }

        base.Update(timeElapsed);
    }

    // Lock 들어간 부분
    protected virtual void DrawLock()
    {
        // DrawLock runs on every Draw. mIsLock is cleared first, so a tournament that has become
        // joinable drops the lock at once. When CheckJoinCondition passes, nothing is drawn.
        mIsLock = false;
        if (mTournament.CheckJoinCondition() == true)
        {
            return;
        }

        float scale = TextureMgr.Instance.SCALE;

        float topY = mRect.y + 235 * scale;
        // Two failure reasons are checked separately: a level error from the join condition, and
        // EnableQuestCheck returning false for the pre-clear tournament ID. Either one switches to
        // the level-lock icon and sets mIsLock. Any other join failure shows the plain lock icon
        // with no text.
        bool bLevelError = mTournament.m_JoinCondition.IsEnable(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, NetMessage.eCHAR_GRADE.CHAR_ALL) == JoinCondition.eConditionError.eConditionError_Level;
        bool bTournamentError = Singleton<QuestManager>.Instance.EnableQuestCheck(mTournament.m_iPreClearTournamentID, false) == false;

        TexInfo tex = mLockTex;
        if (bLevelError || bTournamentError)
        {
            mIsLock = true;
            tex = mLockTex2;
        }
        // The overlay is 60% black, spans the full screen width starting at the board's offset
        // from mStartx, and is 386 scaled pixels tall.
        TextureMgr.Instance.DrawSolidRect(new Rect(mRect.x - mStartx, mRect.y + 10 * scale, Screen.width, 386 * scale), new Color(0, 0, 0, 0.6f));

        TextureMgr.Instance.DrawInfo(tex, new Vector2(mRect.x + mRect.width / 2, mRect.y + 95 * scale), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_TOP);

        if (bLevelError)
        {
            // Example: min level 10 and max 20 give the localized label followed by "10 ~ 20".
            // When the max equals CLevelData.MAX_LEVEL, only the minimum is shown.
            string msg = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_12") + " " + mTournament.m_JoinCondition.m_iMinLevel;
            if (mTournament.m_JoinCondition.m_iMaxLevel != Singleton<CLevelData>.Instance.MAX_LEVEL)
            {
                msg += " ~ " + mTournament.m_JoinCondition.m_iMaxLevel;
            }

            TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2, topY, msg, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true);

            topY += 40 * scale;
        }

        if (bTournamentError)
        {
            // The prerequisite message is skipped when the pre-clear ID resolves to no tournament.
            Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(mTournament.m_iPreClearTournamentID);
            if (tournament != null)
            {
                string msg = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_135")
                                                            , Singleton<LocalizedMgr>.Instance.GetLocalText(tournament.m_strName));
                TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, topY, msg, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1.2f, true);
            }
        }
    }

    protected virtual void DrawDescText()
    {
        // The description panel appears only when the last area build found no quests. The panel
        // is tinted with the division boundary colour, and the tournament description text is
        // drawn only outside world career divisions.
        if (mQuestCount != 0)
        {
            return;
        }
        float scale = TextureMgr.Instance.SCALE;

        float startX = mRect.x + 274 * scale;
        float startY = mRect.y + 137 * scale;
        float width = 572 * scale;
        float height = 200 * scale;

        // 텍스쳐 그림
        Rect rect = new Rect(startX, startX, width, height);
        TextureMgr.Instance.DrawInfo(mDescBGTex, new Vector2(startX, startY), new Vector2(1, 1), mSelectDivision.m_BoundaryColor, TextureMgr.AlignOPT.LEFT_TOP);

        if (!mSelectDivision.isWorldCareerDivision)
        {
            TextureMgr.Instance.DrawFont("font20", startX + 50 * scale, startY + height / 2, Singleton<LocalizedMgr>.Instance.GetLocalText(mTournament.m_strDesc, false),
                Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.2f, true, 12);
        }
    }

    protected virtual void DrawDesc()
    {
        // Draws the GetDescString summary under the course map in the division's second
        // round-button colour. lineCount 6 matches the six lines GetDescString builds.
        float scale = TextureMgr.Instance.SCALE;

        string str = GetDescString();
        int lineCount = 6;

        TextureMgr.Instance.DrawFont("font20", mRect.x + 132 * scale, mRect.y + 190 * scale, str, mSelectDivision.m_RoundBtnColor2, TextureMgr.AlignOPT.CENTER_TOP, 0, 1, true, lineCount);
    }

    protected string GetDescString()
    {
        // Builds six lines joined by LineFeedMacro: country, location, hole count, tee name,
        // temperature converted by CUnitManager, and average wind. When the tournament or either
        // course record is missing, it logs the problem and returns an empty string.
        string str = string.Empty;

        float avgWind = 0f;

        if (mTournament == null)
        {
            Singleton<LogManager>.Instance.LogCrash("GetDescString - mTournament is null!!");
            return string.Empty;
        }

        if (mCourseIndexData == null)
        {
            Singleton<LogManager>.Instance.LogCrash("GetDescString - mCourseIndexData is null!!");
            return string.Empty;
        }

        if (mCourseData == null)
        {
            Singleton<LogManager>.Instance.LogCrash("GetDescString - mCourseData is null!!");
            return string.Empty;
        }

        // Adds the midpoint of each played hole's min and max wind; for example, min 2 and max 6
        // add 4. Holes start at the selected round's start hole and wrap past 18, so start hole 16
        // with 4 holes reads indexes 15, 16, 17 and 0. A start hole of 0 gives -1, because C# %
        // keeps the sign, and that hole is skipped.
        for (int i = 0; i < mTournament.m_byHoleCount; ++i)
        {
            int holeIndex = ((mTournament.m_byStartHole[LobbyActionMgr.Instance.SelectRoundIndex] - 1) + i) % 18;
            if (holeIndex < 0 || holeIndex >= 18)
            {
                continue;
            }

            // A hole that cannot be read is logged and adds nothing, but the sum is still divided
            // by the full hole count.
            try
            {
                avgWind += (mCourseData.m_CHoleData[holeIndex].m_nMinWindVelocity + mCourseData.m_CHoleData[holeIndex].m_nMaxWindVelocity) / 2f;
            }
            catch
            {
                Singleton<LogManager>.Instance.LogUnity("!!!!!!!!!!!!!!!!!!!!!!!!!!!! Hole : " + holeIndex);
            }
        }
        avgWind /= mTournament.m_byHoleCount;

        // One decimal place, so 3.14 becomes "3.1".
        string strWind = string.Format ("{0:0.0}", avgWind);

        str = str + Singleton<LocalizedMgr>.Instance.GetLocalText(mCourseIndexData.m_sCountryKey, false) + gs.gsString.LineFeedMacro;
        str = str + Singleton<LocalizedMgr>.Instance.GetLocalText(mCourseIndexData.m_sLocationKey, false) + gs.gsString.LineFeedMacro;
        // 컨트리스 이름

        str = str + Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_154", false) + " " + mTournament.m_byHoleCount + gs.gsString.LineFeedMacro;
        str = str + gs.gsString.TeeName(mTournament.m_byTee) + gs.gsString.LineFeedMacro;
        str = str + Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_156", false) + " " + Singleton<CUnitManager>.Instance.GetTemperatureValue((float)mCourseData.m_nTemperature) + Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_157", false) + gs.gsString.LineFeedMacro;
        str = str + Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_158", false) + " " + strWind + Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_159", false);

        return str;
    }

    #region MakeChild 분리된 함수들
    /// <summary>
    /// Destroy is called on each child while mChildren is being enumerated. This relies on
    /// Destroy(false) not removing the child from that list during the loop.
    /// </summary>
    /// <summary>
    /// After a world career round's clear animation: the next round becomes the current one and
    /// the board is built again for it.
    /// </summary>
    public void GoToNextStage()
    {
        Singleton<WorldCareerManager>.Instance.CurrentRound++;
        DestroyAllChild();
        MakeChild();
    }

    /// <summary>
    /// Calls Destroy(false) on every non-null child. MakeChild, Refresh and GoToNextStage all call
    /// it before rebuilding.
    /// </summary>
    public void DestroyAllChild()
    {
        foreach (GuiControl obj in mChildren)
        {
            if (obj != null)
                obj.Destroy(false);
        }
    }

    public void MakeRoundArea()
    {
        // Builds the world career round area from this tournament's world career quest list. With
        // no quests it creates nothing, and mQuestCount stays 0 so the description panel shows.
        List<QuestData> questList = Singleton<QuestManager>.Instance.GetQuestListforWorldCareer(mTournament.ID, 0);

        mQuestCount = questList.Count;

        if (mQuestCount == 0)
            return;

        // Position and size are passed through ValueTester.GetValue with 266, 156, 660 and 13 × 16
        // = 208. The finished area is registered with QuestManager.
        UI_WorldCareerOptionArea questArea = new UI_WorldCareerOptionArea(this, mTournament.ID, ValueTester.GetValue(10, 266), ValueTester.GetValue(11, 156), ValueTester.GetValue(12, 660), ValueTester.GetValue(13, 13 * 16), TextureMgr.AlignOPT.LEFT_TOP);

        Singleton<QuestManager>.Instance.SetWorldAreaControl(questArea);

        //팝업
        if(Singleton<GameHistoryManager>.Instance.bSingleGameEnd)
        {
            int wasteQuestcount = 0;
            bool isAllClear = Singleton<QuestManager>.Instance.IsAllQuestClearTournament(mTournament.ID);

            foreach (QuestData quest in questList)
            {
                if (!quest._clearQuestConfirm)
                {
                    if (quest._clearQuest == 1)
                    {
                        wasteQuestcount++;
                    }
                }
            }
            if (!isAllClear && wasteQuestcount == 0)
            {
                // 도움말 띄우기
                new UI_MessageBoxHelp(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_697"),"SOURCECODE_700"
                    , ConstEHeader.EHTYPE.EHTYPE_NONE_MENU_BACKKEY );
            }
        }
    }

    public void MakeQuestArea()
    {
        List<QuestData> questList = Singleton<QuestManager>.Instance.GetQuestList(mTournament.ID, 0);

        mQuestCount = questList.Count;

        if (mQuestCount == 0)
            return;
        
        // When FriendRewardInfo.IsAbleTimeTournament is true, quests flagged _bReset have their
        // clear state reset before the star total and quest area are created.
        if(FriendRewardInfo.Instance.IsAbleTimeTournament(mTournament.ID))
        {
            List<QuestData> roundQuest = Singleton<QuestManager>.Instance.GetQuestList(mTournament.ID, 0);

            foreach (QuestData quest in roundQuest)
            {
                if(quest._bReset)
                {
                    quest.ResetQuestClear();
                }
            }
        }


        UI_QuestTotalStar totalStar = new UI_QuestTotalStar(this, mTournament.ID, 422f, 82f, 411f, 30f
            , TextureMgr.AlignOPT.LEFT_TOP, UI_QuestTotalStar.eDRAW_ALIGN.ALIGN_LEFT);

        UI_QuestArea questArea = new UI_QuestArea(this, mTournament.ID, 16f * 16, 121f, 610f, 243f, TextureMgr.AlignOPT.LEFT_TOP);

        // Both the star total header and the quest area are registered with QuestManager together.
        Singleton<QuestManager>.Instance.SetQuestAreaControl(questArea, totalStar);

        //팝업
        if (Singleton<GameHistoryManager>.Instance.bSingleGameEnd)
        {
            // Same popup rule as in MakeRoundArea: the help box shows only if the tournament is
            // not fully cleared and no quest is cleared but unconfirmed.
            int wasteQuestcount = 0;
            bool isAllClear = Singleton<QuestManager>.Instance.IsAllQuestClearTournament(mTournament.ID);

            foreach (QuestData quest in questList)
            {
                if (!quest._clearQuestConfirm)
                {
                    if(quest._clearQuest == 1)
                    {
                        wasteQuestcount++;
                    }
                }
            }
            if (!isAllClear && wasteQuestcount == 0)
            {
                InvenClubItem club = Singleton<InvenManager>.Instance.GetEquipClub();

                // 도움말 띄우기
                new UI_MessageBoxHelp(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_697"),"SOURCECODE_700"
                    , ConstEHeader.EHTYPE.EHTYPE_NONE_MENU_BACKKEY);
            }
        }
    }
    #endregion
    
    public void MakeRoundButton()
    {

        // Always creates four round buttons at y 25, 110, 195 and 280 (85 base pixels apart). The
        // first m_byRoundCount buttons use the normal sprites and the rest are disabled, so with 2
        // rounds buttons 0 and 1 are active and buttons 2 and 3 are disabled.
        int roundCount = mTournament.m_byRoundCount;
        string[] normalSprit = new string[4]{
            "ios_btn_select_round_top", 
            "ios_btn_select_round_center",
            "ios_btn_select_round_center",
            "ios_btn_select_round_under"
        };
        string[] disableSprit = new string[4]{
            "ios_btn_select_round_top_non",
            "ios_btn_select_round_center_non",
            "ios_btn_select_round_center_non",
            "ios_btn_select_round_under_non"
        };
        int iTopY = 25;
        UI_SelectGameRoundBtn firstBtn = null;
        for ( int idx = 0; idx < 4; ++idx )
        {
            int btnS = -2;

            if( roundCount > 0 )
            {
                UI_SelectGameRoundBtn tempBtn = new UI_SelectGameRoundBtn(this, normalSprit[idx], normalSprit[idx], btnS.ToString()
                    , "font30", Color.black, TextureMgr.AlignOPT.RIGHT_TOP, 18, iTopY, idx, mSelectDivision.m_RoundBtnColor1, mSelectDivision.m_RoundBtnColor2);
               

                // Picking the button to press: with a stored round index, button 1 is the fallback
                // and the active button whose index matches replaces it; with index -1, button 0
                // is picked. For example, index 3 with only 2 rounds leaves button 1, because
                // disabled buttons are never picked.
                if(LobbyActionMgr.Instance.SelectRoundIndex != -1)
                {
                    if(idx == 1 && firstBtn == null)
                    {
                        firstBtn = tempBtn;
                    }
                    if(idx == LobbyActionMgr.Instance.SelectRoundIndex)
                    {
                        firstBtn = tempBtn;
                    }
                    
                } 
                else if(idx == 0)
                {
                    firstBtn = tempBtn;
                }
                
            }
            else
            {
                // 비활성화 처리한 버튼
                UI_SelectGameRoundBtn tempBtn = new UI_SelectGameRoundBtn(this, disableSprit[idx], disableSprit[idx], btnS.ToString()
                    , "font30", Color.black, TextureMgr.AlignOPT.RIGHT_TOP, 18, iTopY, idx, mSelectDivision.m_RoundBtnColor1, mSelectDivision.m_RoundBtnColor2);

                
                tempBtn.Enable = false;
                
            }

            roundCount--;

            iTopY += 85;
        }

        // ClickAction is called on the picked button as if it had been pressed. When no button is
        // active, nothing is pressed.
        if(firstBtn != null)
        {
            firstBtn.ClickAction();
        }
    }

    public override void Refresh()
    {
        // Same rebuild as MakeChild, except there is no fallback to the division's first
        // tournament: with no selected tournament the board is left as it is.
        mTournament = LobbyActionMgr.Instance.SelectTournament;


        if (mTournament == null)
        {
            return;
        }

        // Tournament 데이터에 맞추어 코스 데이터를 생성
        mCourseData = CCourseData.Instance.GetCourseData(mTournament.m_CoursePreset);

        DestroyAllChild();

        if (mSelectDivision.isWorldCareerDivision)
        {
            MakeRoundArea();// 비기너 캐리어는 라운드 버튼 대신 라운드 버튼이 들어갈 영역을 생성한다.
        }
        else
        {
            MakeQuestArea(); // 퀘스트 영역
        }



        if (!mSelectDivision.isWorldCareerDivision)
        {
            if (Singleton<LevelPackageMgr>.Instance.IsCompleteReward())
            {
                mLevelPackageBtn = new UI_LevelPackageBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 845f, 131f, 1);
            }

            mMailBtn = new MailBtn(this, "ios_icon_mail_normal", "ios_icon_mail_click", TextureMgr.AlignOPT.LEFT_TOP, 853f, 271f, ConstEHeader.EHTYPE.EHTYPE_GAMECOURSEOPTION_MAIL);
        }
        else if (Singleton<QuestManager>.Instance.GetCreateRewardListCount() <= 0)
        {
            Singleton<RoomManager>.Instance.Reset();
            new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1909", true)
                , ConstEHeader.EHTYPE.EH_NONE);
        }


        mCourseIndexData = CCourseData.Instance.GetCourseIndexData(mCourseData.m_nCourseIndex);

        UIManager.Instance.CreateUIAni(this
            , "TinyAni/course_position"
            , AnchorPresets.TopLeft
            , new Vector2(mRect.x + mCourseIndexData.m_nPoint.x * TextureMgr.Instance.SCALE, mRect.y + mCourseIndexData.m_nPoint.y * TextureMgr.Instance.SCALE));
        new UI_SelecGameScoreCardBtn(this, "ios_btn_select_scorecard_normal", "ios_btn_select_scorecard_click", "ios_btn_select_scorecard_non"
            , 1f, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_84", false), "font20", gs.gsColor.TextColor, TextureMgr.AlignOPT.LEFT_TOP
            , 255f, 2 * 16, true);

        if (mTournament != null)
        {
            int nMainGameType;
            int nSubGameType;
            int iLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;

            Singleton<EventManager>.Instance.ConvertGameModeAndType(mTournament.m_eGameMode, mTournament.m_eGameType, out nMainGameType, out nSubGameType);
            if (Singleton<EventManager>.Instance.IsOnEvent(Singleton<TimeManager>.Instance.GetCurrentTime(), iLevel, nMainGameType, nSubGameType,
                1, -1))
            {
                new UI_EventBuff(this, 17f * 16, 12f, nMainGameType, nSubGameType,
                    1, -1);
            }
        }
    }

    public virtual void ChildClick(UI_SelectGameRoundBtn child)
    {
        // Keeps a single selection: every round button child is unmarked, and then only child is
        // marked.
        foreach(GuiControl gui in mChildren)
        {
            UI_SelectGameRoundBtn btn = gui as UI_SelectGameRoundBtn;
            if (btn != null )
            {
                btn.Clicked = false;
            }
        }
        child.Clicked = true;
    }

    public override void onDestroy()
    {
        // Clears LobbyActionMgr's reference to this board before the base teardown.
        LobbyActionMgr.Instance.mSeletGameBoard = null;
        LobbyActionMgr.Instance.mSeletGameBoard = null;
        base.onDestroy();
    }

	private static int YYY = 0;
    private static int XXX = 0;
}
