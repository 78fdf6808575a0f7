/*
 * Draws and handles a three-row vertical category strip (enchant, mix, skill level) for the
 * enchant window, with the selected row highlighted and an animated mark over rows that have a
 * running banner event. The constructor sizes the control and creates three child tap regions,
 * each carrying one state. It also looks up the event banner data once. A tap on a child calls the
 * parent's SelectCategory, which changes mState, raises a named event through RunEvent and may
 * reset shared state held by EnchantActionMgr. Draw reads mState every frame to choose which row
 * is highlighted, and Update advances the single mark animation that Draw places.
 */
using UnityEngine;
using System;

public class UI_EnchangOrMixBtn : GuiControl
{
    
    /// <summary>
    /// Background texture for the selected row; its width and height also size the whole strip and
    /// every child tap region in the constructor.
    /// </summary>
    private TexInfo mBtnImg;

    /// <summary>
    /// Normal and click icon pairs: Draw uses the click texture only on the row that matches mState
    /// and the normal texture on the other rows.
    /// </summary>
    private TexInfo mIconEnchantNormal;
    private TexInfo mIconEnchantClick;

    private TexInfo mIconMixNormal;
    private TexInfo mIconMixClick;

    private TexInfo mSkillLevelNormal;
    private TexInfo mSkillLevelClick;

   

    /// <summary>
    /// Currently selected category. It is seeded from EnchantItemManager in the constructor,
    /// changed only through SelectCategory, and read by Draw to pick the highlighted row.
    /// </summary>
    private UI_EnchantItemRightBoarder.STATE mState;

    /// <summary>
    /// One instance is shared by every mark, so marks shown over both rows in the same frame
    /// display the same animation frame.
    /// </summary>
    private IKAniState mEventBannerAni;  // 이벤트 배너 애니 인스턴스

    /// <summary>
    /// Resolved once at construction; null means no banner matched, and Draw then draws no mark for
    /// it. Both enchant fields feed the mark on the enchant row.
    /// </summary>
    private EventBannerData mEnchantB1;
    private EventBannerData mEnchantB2;

    /// <summary>
    /// Banner data for the mark on the mix row, also resolved only once in the constructor.
    /// </summary>
    private EventBannerData mMixB1;

    /// <summary>
    /// The control's height is three background heights plus 16, while the rows step by Height - 5.
    /// For example, with Height 100 the control is 316 tall, and the tap regions start at y 0, 95
    /// and 190, each 95 tall.
    /// </summary>
    public UI_EnchangOrMixBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
      

        // 기본 이미지 단위 텍스쳐.
        mBtnImg = TaiManager.Instance.GetInfo("ios_img_popup_enchant_tapbg");

        // 카테고리 버튼 이미지.
        mIconEnchantNormal = TaiManager.Instance.GetInfo("ios_btn_inapp_enchant_normal");
        mIconEnchantClick = TaiManager.Instance.GetInfo("ios_btn_inapp_enchant_click");
        mIconMixNormal = TaiManager.Instance.GetInfo("ios_btn_inapp_plus_normal");
        mIconMixClick = TaiManager.Instance.GetInfo("ios_btn_inapp_plus_click");
        mSkillLevelNormal = TaiManager.Instance.GetInfo("skillful_icon_off");
        mSkillLevelClick = TaiManager.Instance.GetInfo("skillful_icon_on");
        


        // 한번 Empty Rect를 얻어온다.
        OriginalInfo ori = TextureMgr.AdjRect(
            parent, alignOpt, marginx, marginy, mBtnImg.Width, mBtnImg.Height * 3 + 16);

        // Rectangle 초기화.
        Init(parent, ori);
        


        // No event is raised here, unlike SelectCategory, so the strip simply starts on whatever
        // category the enchant manager currently holds.
        mState = Singleton<EnchantItemManager>.Instance.m_EnchantWindowState;


        // 카테고리 단위 사이즈.
        float unit_height = mBtnImg.Height - 5;

        // 강화 마법 버튼.
        new UI_CategoryBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 0, 0,
                        mBtnImg.Width, unit_height, UI_EnchantItemRightBoarder.STATE.ENCHANT);

        // 조합 마력 버튼
		new UI_CategoryBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 0, unit_height,
                        mBtnImg.Width, unit_height, UI_EnchantItemRightBoarder.STATE.MIX);

        // 숙련도 버튼
        new UI_CategoryBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 0, unit_height*2,
                        mBtnImg.Width, unit_height, UI_EnchantItemRightBoarder.STATE.SKILLLEVEL);


        // Each lookup passes the current time and the player's level. The keys "1", "2" and "3"
        // are tried in order, and the first non-null result is kept.
        mEnchantB1 =
            Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(
            eEVENT_BANNER.eEVENT_BANNER_LOCKER_ENCHANT_UP, Singleton<TimeManager>.Instance.GetCurrentTime(),
            (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, "1");


        // Runs only when the previous key found nothing, so a banner that has already been found
        // is never replaced by a later key.
        if (mEnchantB1 == null)
        {
            mEnchantB1 = Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(
                    eEVENT_BANNER.eEVENT_BANNER_LOCKER_ENCHANT_UP, Singleton<TimeManager>.Instance.GetCurrentTime(),
                    (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, "2");
        }

        if (mEnchantB1 == null)
        {
            mEnchantB1 = Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(
                    eEVENT_BANNER.eEVENT_BANNER_LOCKER_ENCHANT_UP, Singleton<TimeManager>.Instance.GetCurrentTime(),
                    (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, "3");
        }

        // The same three-key fallback is used for the sale banner type, and its result is kept
        // separately from the first enchant banner.
        mEnchantB2 =
            Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(
            eEVENT_BANNER.eEVENT_BANNER_LOCKER_ENCHANT_SALE, Singleton<TimeManager>.Instance.GetCurrentTime(),
            (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, "1");


        if (mEnchantB2 == null)
        {
            mEnchantB2 =
            Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(
            eEVENT_BANNER.eEVENT_BANNER_LOCKER_ENCHANT_SALE, Singleton<TimeManager>.Instance.GetCurrentTime(),
            (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, "2");
        }

        if (mEnchantB2 == null)
        {
            mEnchantB2 =
            Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(
            eEVENT_BANNER.eEVENT_BANNER_LOCKER_ENCHANT_SALE, Singleton<TimeManager>.Instance.GetCurrentTime(),
            (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, "3");
        }

        // The mix banner tries keys "1" and "2" on the compose-up type, and its last attempt
        // queries eEVENT_BANNER_LOCKER_COMPOSE_S with key "2".
        mMixB1 =
            Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(
            eEVENT_BANNER.eEVENT_BANNER_LOCKER_COMPOSE_UP, Singleton<TimeManager>.Instance.GetCurrentTime(),
            (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, "1");

        if (mMixB1 == null)
        {

            mMixB1 = Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(
            eEVENT_BANNER.eEVENT_BANNER_LOCKER_COMPOSE_UP, Singleton<TimeManager>.Instance.GetCurrentTime(),
            (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, "2");
        }

        if (mMixB1 == null)
        {
            mMixB1 = Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(
            eEVENT_BANNER.eEVENT_BANNER_LOCKER_COMPOSE_S, Singleton<TimeManager>.Instance.GetCurrentTime(),
            (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, "2");
        }



        // Update and Draw both use this animation without a null check, so it has to exist before
        // the control is first updated or drawn.
        mEventBannerAni = new IKAniState("TinyAni/ios_img_eventmark", true);

    }
    
    /// <summary>
    /// ToNext runs whether or not any mark is visible, so the animation keeps advancing even when
    /// no event is shown.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        mEventBannerAni.ToNext(timeElapsed); // 애니메이션 1 Frame 처리
    }

    /// <summary>
    /// The rows are drawn after base.Draw, and the banner marks are drawn last so they sit on top
    /// of the rows.
    /// </summary>
    public override void Draw(Material mat)
    {
        base.Draw(mat);

        // The three branches are ENCHANT, MIX, and any other state. In each branch the selected
        // row gets the background texture (at y+0, y+104 or y+211), its click icon and an orange
        // label, while the other rows get normal icons and white labels. Icons sit at x+52 (the
        // skill icon at x+67) and labels are centred at x+100. In the final branch the skill row
        // is drawn without the level check.
        if (mState == UI_EnchantItemRightBoarder.STATE.ENCHANT)
        {
            // 버튼 이미지.
            TextureMgr.Instance.DrawInfo( mBtnImg, mRect.x + 
                7 * GuiControl.SCALE, mRect.y,
                         TextureMgr.AlignOPT.LEFT_TOP);

            // 버튼이미지.
            TextureMgr.Instance.DrawInfo(
                mIconEnchantClick,
                new Vector2(mRect.x + 52 * GuiControl.SCALE, mRect.y + 7 * GuiControl.SCALE),
                new Vector2(1.0f, 1.0f),
                Color.white,
                TextureMgr.AlignOPT.LEFT_TOP);

            // 텍스트. // 강화 마법
            TextureMgr.Instance.DrawFont("font20",
                    mRect.x + 100 * GuiControl.SCALE, mRect.y + 93 * GuiControl.SCALE,
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1183", false), // 강화 마법 

                    gs.gsColor.Orange,
                    TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, NetMessage.eLANGUAGE_CODE.K);



            // 보더 라인
            TextureMgr.Instance.DrawMsgBoxLine(
                mRect.x + 27 * GuiControl.SCALE, mRect.y + 213 * GuiControl.SCALE, 158);

            // 버튼이미지.
            TextureMgr.Instance.DrawInfo(
                mIconMixNormal,
                new Vector2(mRect.x + 52 * GuiControl.SCALE, mRect.y + 112 * GuiControl.SCALE),
                new Vector2(1.0f, 1.0f),
                Color.white,
                TextureMgr.AlignOPT.LEFT_TOP);

            // 텍스트. // 조합마법
            TextureMgr.Instance.DrawFont("font20",
                    mRect.x + 100 * GuiControl.SCALE, mRect.y + 198 * GuiControl.SCALE,
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1184", false), // 조합마법 
                    Color.white,
                    TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, NetMessage.eLANGUAGE_CODE.K);

            // The feature check uses the player's current level on every frame, so the skill row
            // and its lower border line appear as soon as the check passes, without rebuilding the
            // control.
            if (CFunctionScript.Instance.GetActive("ItemSkill_Button", (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level) == true)
            {
                // 보더 라인
                TextureMgr.Instance.DrawMsgBoxLine(
                    mRect.x + 27 * GuiControl.SCALE, mRect.y + 309 * GuiControl.SCALE, 158);

                // 버튼 이미지.
                TextureMgr.Instance.DrawInfo(mSkillLevelNormal,
                    new Vector2(mRect.x + 67 * GuiControl.SCALE, mRect.y + 221 * GuiControl.SCALE),
                    new Vector2(1.0f, 1.0f), Color.white,
                    TextureMgr.AlignOPT.LEFT_TOP);
                //텍스트. // '숙련도' 버튼 연출
                TextureMgr.Instance.DrawFont("font20",
                        mRect.x + 100 * GuiControl.SCALE, mRect.y + 300 * GuiControl.SCALE,
                        Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1534", true), // 숙련도
                        Color.white,
                        TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, NetMessage.eLANGUAGE_CODE.K);
            }
        }
        else if (mState == UI_EnchantItemRightBoarder.STATE.MIX)
        {
            // 버튼 이미지.
            TextureMgr.Instance.DrawInfo(mBtnImg, mRect.x +
                7 * GuiControl.SCALE, mRect.y + 104 * GuiControl.SCALE,
                         TextureMgr.AlignOPT.LEFT_TOP);

            // 보더 라인
            TextureMgr.Instance.DrawMsgBoxLine(
                mRect.x + 27 * GuiControl.SCALE, mRect.y + 3 * GuiControl.SCALE, 158);

            // 버튼이미지.
            TextureMgr.Instance.DrawInfo(
                mIconEnchantNormal,
                new Vector2(mRect.x + 52 * GuiControl.SCALE, mRect.y + 7 * GuiControl.SCALE),
                new Vector2(1.0f, 1.0f),
                Color.white,
                TextureMgr.AlignOPT.LEFT_TOP);

            // 버튼이미지.
            TextureMgr.Instance.DrawInfo(
                mIconMixClick,
                new Vector2(mRect.x + 52 * GuiControl.SCALE, mRect.y + 112 * GuiControl.SCALE),
                new Vector2(1.0f, 1.0f),
                Color.white,
                TextureMgr.AlignOPT.LEFT_TOP);

            // 텍스트. // 강화 마법
            TextureMgr.Instance.DrawFont("font20",
                    mRect.x + 100 * GuiControl.SCALE, mRect.y + 93 * GuiControl.SCALE,
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1183", false), // 강화 마법 
                    Color.white,
                    TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, NetMessage.eLANGUAGE_CODE.K);

            // 텍스트. // 조합마법
            TextureMgr.Instance.DrawFont("font20",
                    mRect.x + 100 * GuiControl.SCALE, mRect.y + 198 * GuiControl.SCALE,
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1184", false), // 조합마법 
                   gs.gsColor.Orange,
                    TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, NetMessage.eLANGUAGE_CODE.K);
            // This is the same gate as in the enchant branch. SelectCategory applies it too, so
            // while the row is hidden, tapping its region cannot select it.
            if (CFunctionScript.Instance.GetActive("ItemSkill_Button", (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level) == true)
            {
                // 보더 라인
                TextureMgr.Instance.DrawMsgBoxLine(
                    mRect.x + 27 * GuiControl.SCALE, mRect.y + 309 * GuiControl.SCALE, 158);

                // 버튼 이미지.
                TextureMgr.Instance.DrawInfo(mSkillLevelNormal,
                    new Vector2(mRect.x + 67 * GuiControl.SCALE, mRect.y + 221 * GuiControl.SCALE),
                    new Vector2(1.0f, 1.0f), Color.white,
                    TextureMgr.AlignOPT.LEFT_TOP);
                //텍스트. // '숙련도' 버튼 연출
                TextureMgr.Instance.DrawFont("font20",
                        mRect.x + 100 * GuiControl.SCALE, mRect.y + 300 * GuiControl.SCALE,
                        Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1534", true), // 숙련도
                        Color.white,
                        TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, NetMessage.eLANGUAGE_CODE.K);
            }
        }
        else
        {
            // 보더 라인
            TextureMgr.Instance.DrawMsgBoxLine(
                mRect.x + 27 * GuiControl.SCALE, mRect.y + 3 * GuiControl.SCALE, 158);

            // 버튼이미지.
            TextureMgr.Instance.DrawInfo(
                mIconEnchantNormal,
                new Vector2(mRect.x + 52 * GuiControl.SCALE, mRect.y + 7 * GuiControl.SCALE),
                new Vector2(1.0f, 1.0f),
                Color.white,
                TextureMgr.AlignOPT.LEFT_TOP);

            // 텍스트. // 강화 마법
            TextureMgr.Instance.DrawFont("font20",
                    mRect.x + 100 * GuiControl.SCALE, mRect.y + 93 * GuiControl.SCALE,
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1183", false), // 강화 마법 
                    Color.white,
                    TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, NetMessage.eLANGUAGE_CODE.K);


            // 보더 라인
            TextureMgr.Instance.DrawMsgBoxLine(
                mRect.x + 27 * GuiControl.SCALE, mRect.y + 109 * GuiControl.SCALE, 158);

            // 보더 라인
            TextureMgr.Instance.DrawMsgBoxLine(
                mRect.x + 27 * GuiControl.SCALE, mRect.y + 213 * GuiControl.SCALE, 158);

            // 버튼이미지.
            TextureMgr.Instance.DrawInfo(
                mIconMixNormal,
                new Vector2(mRect.x + 52 * GuiControl.SCALE, mRect.y + 112 * GuiControl.SCALE),
                new Vector2(1.0f, 1.0f),
                Color.white,
                TextureMgr.AlignOPT.LEFT_TOP);

            // 텍스트. // 조합 마법
            TextureMgr.Instance.DrawFont("font20",
                    mRect.x + 100 * GuiControl.SCALE, mRect.y + 198 * GuiControl.SCALE,
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1184", false), // 조합 마법 
                    Color.white,
                    TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, NetMessage.eLANGUAGE_CODE.K);

            // 버튼 이미지.
            TextureMgr.Instance.DrawInfo(mBtnImg,
                mRect.x + 7 * GuiControl.SCALE, mRect.y + 211 * GuiControl.SCALE,
                         TextureMgr.AlignOPT.LEFT_TOP);

            // 버튼 이미지.
            TextureMgr.Instance.DrawInfo(mSkillLevelClick,
                    new Vector2(mRect.x + 67 * GuiControl.SCALE, mRect.y + 221 * GuiControl.SCALE),
                    new Vector2(1.0f, 1.0f), Color.white,
                    TextureMgr.AlignOPT.LEFT_TOP);
            //텍스트. // '숙련도' 버튼 연출
            TextureMgr.Instance.DrawFont("font20",
                    mRect.x + 100 * GuiControl.SCALE, mRect.y + 300 * GuiControl.SCALE,
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1534", true), // 숙련도
                     gs.gsColor.Orange,
                    TextureMgr.AlignOPT.CENTER_MID, 0, 1, true, -1, true, false, NetMessage.eLANGUAGE_CODE.K);

        }
        
        
        TimeSpan _ts = (Singleton<TimeManager>.Instance.GetCurrentTime() - Singleton<TimeManager>.Instance.GetCurrentTime());

        // mEnchantB2 is considered only when the mEnchantB1 lookup returned null, so at most one
        // mark is drawn over the enchant row.
        if (mEnchantB1 != null)
        {
            // Remaining time is the banner's end time minus the current time. The mark shows only
            // while this is positive, so it disappears once the end time passes, even though the
            // banner data is never reloaded.
            TimeSpan _ts1 = (mEnchantB1.m_endTime - Singleton<TimeManager>.Instance.GetCurrentTime());

            // 이벤트가 끝나지 않았다면
            if (_ts1.TotalSeconds > 0)
            {
                string str = string.Format("{0:00}:{1:00}:{2:00}",
                                    _ts1.Days * 24 + _ts1.Hours, _ts1.Minutes, _ts1.Seconds);
                

                // Horizontally centred on the strip and placed 21 scaled units below its top, over
                // the enchant row.
                mEventBannerAni.Draw(mRect.center.x, mRect.y + 21 * GuiControl.SCALE);
            }
        }
        else if (mEnchantB2 != null)
        {
            TimeSpan _ts1 = (mEnchantB2.m_endTime - Singleton<TimeManager>.Instance.GetCurrentTime());

            // 이벤트가 끝나지 않았다면
            if (_ts1.TotalSeconds > 0)
            {
                string str = string.Format("{0:00}:{1:00}:{2:00}",
                                    _ts1.Days * 24 + _ts1.Hours, _ts1.Minutes, _ts1.Seconds);
                

                mEventBannerAni.Draw(mRect.center.x, mRect.y + 21 * GuiControl.SCALE);
            }
        }


        // This check is independent of the enchant marks above, so marks over both rows can appear
        // in the same frame.
        if (mMixB1 != null)
        {
            TimeSpan _ts1 = (mMixB1.m_endTime - Singleton<TimeManager>.Instance.GetCurrentTime());

            // 이벤트가 끝나지 않았다면
            if (_ts1.TotalSeconds > 0)
            {
                string str = string.Format("{0:00}:{1:00}:{2:00}",
                                    _ts1.Days * 24 + _ts1.Hours, _ts1.Minutes, _ts1.Seconds);
                
                // The y+127 offset places the mark over the mix row, whose background starts at
                // y+104.
                mEventBannerAni.Draw(mRect.center.x, mRect.y + 127 * GuiControl.SCALE);
            }
        }



    }


    /// <summary>
    /// Returns true only when the requested state differs from mState and, for skill level, the
    /// feature check passes. For example, with mState ENCHANT, selecting MIX sets mState to MIX,
    /// raises "Mix", clears the shared selection, starts the compose tutorial and returns true.
    /// Selecting MIX again returns false and does nothing.
    /// </summary>
    public bool SelectCategory(UI_EnchantItemRightBoarder.STATE state)
    {
		if (state == UI_EnchantItemRightBoarder.STATE.ENCHANT && state != mState)
        {
			mState = UI_EnchantItemRightBoarder.STATE.ENCHANT;
			RunEvent(this, "Enchant");
            // Clears the selected button id and reference held by EnchantActionMgr, so a button
            // picked under the previous category is not carried into the new one.
            Singleton<EnchantActionMgr>.Instance.mSelecBtnID = EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_NOTID;
            Singleton<EnchantActionMgr>.Instance.mSelectBtn = null;
            return true;
        }
		else if (state == UI_EnchantItemRightBoarder.STATE.MIX && state != mState)
        {
			mState = UI_EnchantItemRightBoarder.STATE.MIX;
			// Besides clearing the same shared selection as the enchant branch, switching to mix
			// also starts the compose-main tutorial.
			RunEvent(this, "Mix");
            Singleton<EnchantActionMgr>.Instance.mSelecBtnID = EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_NOTID;
            Singleton<EnchantActionMgr>.Instance.mSelectBtn = null;
            // 튜토리얼 - 조합 말풍선, 마력 조합 및 돈 조합제의 리스트가 갱신 될 때.
            Singleton<TutorialManager>.Instance.MakeTutorial_Start(TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_COMPOSE_MAIN, true, TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_MAX);
            return true;
        }
        else if (state == UI_EnchantItemRightBoarder.STATE.SKILLLEVEL && state != mState && CFunctionScript.Instance.GetActive("ItemSkill_Button", (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level) == true)
        {
            // Unlike the other two branches, this one leaves the EnchantActionMgr selection
            // untouched.
            mState = UI_EnchantItemRightBoarder.STATE.SKILLLEVEL;
            RunEvent(this, "SkillLevel");
            return true;
        }

		// Reached when the state is already active, when SKILLLEVEL is requested while the feature
		// check fails, and for any other state value.
		return false;
    }
    /// <summary>
    /// A child tap region that holds only its rectangle and the category it stands for; all row
    /// visuals come from the parent's Draw.
    /// </summary>
    private class UI_CategoryBtn : GuiControl
    {
		UI_EnchantItemRightBoarder.STATE mState;

        public UI_CategoryBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float fWidth, float fHeight,
			UI_EnchantItemRightBoarder.STATE state)
        {
            // 한번 Empty Rect를 얻어온다.
            OriginalInfo ori = TextureMgr.AdjRect(
                parent, alignOpt, marginx, marginy, fWidth, fHeight);

            // Rectangle 초기화.
            Init(parent, ori);

			// The category this region selects, fixed at construction and passed unchanged to the
			// parent on every tap.
			mState = state;
        }

        /// <summary>
        /// Forwards the tap to the owning strip, so all the logic for changing the category lives
        /// in SelectCategory.
        /// </summary>
        public override bool onTap_1(Vector2 position)
        {
            // mParentControl is cast to the strip type. If the cast fails, the tap is ignored.
            UI_EnchangOrMixBtn parent = mParentControl as UI_EnchangOrMixBtn;

            if( parent != null && parent.SelectCategory(mState) )
            {
                return true;
            }

            return true;
        }
		
    }

}
