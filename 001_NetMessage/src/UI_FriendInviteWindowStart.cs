/*
 * Controls for setting up a friend-invite match. The start button reads the choices held by its
 * UI_FriendsInviteWindowBG parent, enters the match and stores those choices in CMatchingScript.
 * The course scroller reads the stored course index back when the window is built again, so it can
 * reselect that course. Course buttons report a pick to the background window. The lobby setting
 * button opens the room settings window for the room master.
 */
using UnityEngine;
using NetMessage;

/// <summary>
/// Precondition: the parent must be a UI_FriendsInviteWindowBG, since ClickAction casts
/// mParentControl and uses the result without a null check.
/// </summary>
public class UI_FriendInviteWindowStart : Gui2ImgBtn
{
    TexInfo _texHeartBG;
    int _nNeedHeart;

    public UI_FriendInviteWindowStart(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_main_ranking_gamemode_normal", "ios_btn_main_ranking_gamemode_click"
            , alignOpt, marginx, marginy, ConstEHeader.EHTYPE.POPUP, 1f)
    {
        _texHeartBG = TaiManager.Instance.GetInfo("ios_img_main_ranking_gamemode_hearteventbg");
        // The heart cost is fetched once here, so the drawn number does not follow later changes
        // to the selections.
        _nNeedHeart = Singleton<GameModeInfoManager>.Instance.GetNeedHeart(3, gs.Tournament.GAME_TYPE.ROOM, eGAME_MODE_.eGAME_MODE__STANDARD);
    }
    public override void ClickAction()
    {
        base.ClickAction();

        UI_FriendsInviteWindowBG friendInviteBG = (mParentControl as UI_FriendsInviteWindowBG);

        // Only match type index 1 counts as a tournament; every other index enters a normal match.
        bool bTourna = (friendInviteBG.m_nMatchTypeIdx == 1);
        int nCourseIdx = friendInviteBG.m_nCourseIdx;
        // The tee index starts at 0 but the game type starts at 1, so index 0 sends 1.
        int nGameType = friendInviteBG.m_nTeeTypeIdx + 1;
        // The hole count grows by three per index: index 0 gives 3, index 1 gives 6 and index 2
        // gives 9.
        int nHoleCnt = friendInviteBG.m_nHoleCountTypeIdx * 3 + 3;
        
        CPlayerManager.EnterFriendInviteMatch(bTourna, nCourseIdx, nGameType, nHoleCnt);
        
        // These stored indexes are what UI_FriendInviteWindowCourseScrollX reads to preselect the
        // course next time.
        Singleton<CMatchingScript>.Instance.m_nRecentMatchTypeIdx = friendInviteBG.m_nMatchTypeIdx;
        Singleton<CMatchingScript>.Instance.m_nRecentHoleCountTypeIdx = friendInviteBG.m_nHoleCountTypeIdx;
        Singleton<CMatchingScript>.Instance.m_nRecentTeeTypeIdx = friendInviteBG.m_nTeeTypeIdx;
        Singleton<CMatchingScript>.Instance.m_nRecentCourseIdx = friendInviteBG.m_nCourseIdx;

        Singleton<HelpManager>.Instance.SaveMiscNewMarkData("friendsinvitegame");
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        // The label sits 15 scaled units above the centre and the heart badge 15 below it.
        TextureMgr.Instance.DrawFont("font30"
           , mRect.x + mRect.width / 2
           , mRect.y + mRect.height / 2 - 15 * SCALE
           , Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_404"), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);

        TextureMgr.Instance.DrawInfo(_texHeartBG,
            new Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 + 15 * SCALE),
            new Vector2(1, 1),
            Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // With the no-heart buff or a cost of 0, a localized text is drawn in place of the heart
        // count.
        if (Singleton<EtcBuffMgr>.Instance.HasNoHeartBuff() || _nNeedHeart == 0)
        {
            TextureMgr.Instance.DrawFont("font20_Main"
            , mRect.x + mRect.width / 2 + 10 * SCALE
            , mRect.y + mRect.height / 2 + 15 * SCALE
            , Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_666"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 2, 1.1f);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font20_Main"
            , mRect.x + mRect.width / 2 + 10 * SCALE
            , mRect.y + mRect.height / 2 + 15 * SCALE
            , _nNeedHeart.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 2, 1.1f);
        }
    }
}

/// <summary>
/// One course entry in the friend-invite scroller. It keeps its course data and the background
/// window so that a click can report the chosen course.
/// </summary>
public class UI_FriendInviteWindowCourseBtn : UI_ChallengeDivisionBase
{
	CCourseIndexEntity m_pCourseData;
	GuiControl m_pWindowBGControl;
	float m_fBigEmblemScale = 1.0f;

    protected TexInfo m_sInOutImage;

    public UI_FriendInviteWindowCourseBtn(GuiControl parent, float marginx, float marginy, float sizex, float sizey, float pagesize, CCourseIndexEntity coursedata, GuiControl windowbgcontrol)
        : base(parent, marginx, marginy, false, pagesize, sizey)
	{
		m_pCourseData = coursedata;
        m_pWindowBGControl = windowbgcontrol;

        // 이미지 로딩
        mEmblemTexInfo = TaiManager.Instance.GetInfo(string.Format("img_course_{0:000}", coursedata.m_nCourseIndex));
        mEmblemBGTexInfo = TaiManager.Instance.GetInfo(gs.gsString.MyGradeCircleImg());

        // The badge depends on the upper-cased localized name containing "(OUT)" or "(IN)"; with
        // neither, m_sInOutImage stays null and DrawEmblem skips it.
        string sCourseName = Singleton<LocalizedMgr>.Instance.GetLocalText(coursedata.m_sCourseFullName).ToUpper();
        if (sCourseName.Contains("(OUT)"))
            m_sInOutImage = TaiManager.Instance.GetInfo("ios_img_friend_game_course_out");
        else if (sCourseName.Contains("(IN)"))
            m_sInOutImage = TaiManager.Instance.GetInfo("ios_img_friend_game_course_in");
    }

    public override void DrawEmblem()
    {
        base.DrawEmblem();

        if (m_sInOutImage != null)
        {
            float fEmblemX = mRect.x + mRect.width / 2;
            // The badge is drawn 55 units below the emblem centre, multiplied by the emblem scale
            // and SCALE, so it moves along with the emblem animation.
            float fEmblemY = mEmblemY + 55 * mEmblemScale * SCALE;
            TextureMgr.Instance.DrawInfo(m_sInOutImage, new Vector2(fEmblemX, fEmblemY), new Vector2(mEmblemScale, mEmblemScale), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
    }

    /// <summary>
    /// Empty override, so course buttons draw no click highlight.
    /// </summary>
    protected override void DrawClickLight()
    {

    }

    /// <summary>
    /// Animates the emblem over 200 ms. Growing, the scale is mEmblemScaleConst + t × 0.0015 (+0.3
    /// at 200 ms) and the emblem moves down from 0 to 4 scaled units. Shrinking, the scale is 1 − t
    /// × 0.0015 (0.7 at 200 ms) and it moves back from 4 to 0. Past 200 ms the scale snaps to
    /// m_fBigEmblemScale or mEmblemScaleConst.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        //이모지 변신
        if (mAniEmblem)
        {
            mTime += timeElapsed;

            //변신 종료~
            if (mTime > 200)
            {
                mAniEmblem = false;
                if (mIsBig)
                {
                    mEmblemScale = m_fBigEmblemScale;
                }
                else
                {
                    mEmblemScale = mEmblemScaleConst;
                }
                // Returning here skips the resting position update for this frame; the next frame
                // applies it.
                return;
            }
            else
            {
                if (mIsBig)
                {
                    mEmblemScale = mEmblemScaleConst + mTime / 1000f * 3f / 2f;
                    mEmblemY = mRect.y + mRect.height * 0.5F + mTime * 0.02F * SCALE;
                }
                else
                {
                    mEmblemScale = 1 - mTime / 1000f * 3f / 2f;
                    mEmblemY = mRect.y + mRect.height * 0.5F + (4 - mTime * 0.02F) * SCALE;
                }
            }
        }

        if (!mAniEmblem)
        {
            if (mIsBig)
            {
                mEmblemY = mRect.y + mRect.height * 0.5F + 4 * SCALE;
            }
            else
            {
                mEmblemY = mRect.y + mRect.height * 0.5F;
            }
        }
    }

    /// <summary>
    /// Empty, so the base class's first-click behaviour does not run for course buttons.
    /// </summary>
    public override void FirstClick()
    {
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Click");

        return base.onTouchUp_1(position);
    }

    /// <summary>
    /// Choosing a concrete course clears the random-room reserve flag. If the window is not a
    /// UI_FriendsInviteWindowBG, nothing is changed.
    /// </summary>
    public override void ClickAction()
    {
        base.ClickAction();

        UI_FriendsInviteWindowBG friendInviteBG = (m_pWindowBGControl as UI_FriendsInviteWindowBG);

        if (friendInviteBG != null)
        {
            friendInviteBG.SetCourse(m_pCourseData.m_nCourseIndex);
            Singleton<RoomManager>.Instance.m_bFriendsInviteRandomRoomReserve = false;
        }
    }
}

/// <summary>
/// Horizontal list of the courses allowed for the player's level, three per page, with a
/// random-course button ahead of them. It also selects an initial course and page.
/// </summary>
public class UI_FriendInviteWindowCourseScrollX : UI_ChallengeScrollXBase
{
	public UI_FriendInviteWindowCourseScrollX(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pagesize)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pagesize)
	{
		bool isFirst = true;
        int nRecentMatchIndex = -1;
		int siblingcnt = 0;
        mPageChildCount = 3;        
        // With no matching data for the player's level, the scroller is left empty, without even
        // the random button.
        CMatchingData data = Singleton<CMatchingScript>.Instance.GetMatchingInfo((int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level);
        if (data == null)
            return;
        
		CCourseIndexEntity course = CCourseData.Instance.GetFirstCourseIndexData();
        // The random button is created first, so it is the first child and the course buttons
        // follow it.
        UI_RandomCourseBtn randomBtn = new UI_RandomCourseBtn(this, 0, 0, sizex, sizey, pagesize, parent, false);
		while (course != null)
		{
            if (!data.m_sDisableCourseList.Contains(course.m_nCourseIndex)) {

                UI_FriendInviteWindowCourseBtn courseBtn = new UI_FriendInviteWindowCourseBtn(this, 0, 0, sizex, sizey, pagesize, course, parent);

                // 만일 최근 선택된 코스 인덱스가 있었다면 거기로 자동 선택되게 함
                if (isFirst || course.m_nCourseIndex == Singleton<CMatchingScript>.Instance.m_nRecentCourseIdx) {

                    courseBtn.ClickAction();
                    // The index is siblingcnt − 1, so a match on the first listed course gives −1
                    // and leaves the page unchanged, while one at siblingcnt 4 gives 3.
                    nRecentMatchIndex = siblingcnt - 1;
                    isFirst = false;

                }
                else if (Singleton<CMatchingScript>.Instance.m_nRecentCourseIdx == -9999999) {

                    randomBtn.ClickAction();
                    isFirst = false;

                }
                siblingcnt++;
            }

			course = CCourseData.Instance.GetNextCourseIndexData();
		}        

        if (nRecentMatchIndex != -1)
            SetPage(CUtilPlugin.Instance.GetMinMaxRestriction(nRecentMatchIndex, 0, this.mChildren.Count - mPageChildCount));
	}

    /// <summary>
    /// Returns at once, so this scroller draws no scroll stick.
    /// </summary>
    public override void DrawStick()
    {
        return;
    }

    public override Rect GetClipRect()
    {
        float fLeft = 0.0f * GuiControl.SCALE;
        float fRight = 0.0f * GuiControl.SCALE;
        float fTop = 20 * GuiControl.SCALE;

        // The clip area grows 20 scaled units above and 50 below the control, with none added at
        // the sides, so content drawn in those bands stays visible.
        Rect rect = new Rect(mRect.x - fLeft, mRect.y - fTop, mRect.width + fLeft + fRight, mRect.height + fTop + 50 * TextureMgr.Instance.SCALE);

        return rect;
    }
}

public class UI_LobbySettingBtn : Gui2ImgBtn
{
    protected TexInfo m_sSettingImage;

    public UI_LobbySettingBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float scale) :
        base( parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.POPUP, scale )
    {
       
        m_sSettingImage = TaiManager.Instance.GetInfo("friendgamesetting_setting");
    }

    // 버튼 액션
    public override void ClickAction()
    {
        base.ClickAction();

        // Only the room master can open the settings window, and only when none is already open,
        // which keeps a second copy from appearing.
        if (Singleton<RoomManager>.Instance.MyPlayer.GetJoinInfo().roomMaster == 1 && UI_FriendsInviteRoomSettingWindow.Instance == null)
        {
            new UI_FriendsInviteRoomSettingWindow();
        }

    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2 + 6 * SCALE, mRect.y + mRect.height / 2,
                                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1257"), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);

        // The icon is drawn at half size, 33 scaled units in from the left edge, and the label is
        // pushed 6 units right of centre to leave space for it.
        TextureMgr.Instance.DrawInfo(m_sSettingImage, new Vector2(mRect.x + 33 * SCALE, mRect.y + mRect.height / 2), new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
    }
}
