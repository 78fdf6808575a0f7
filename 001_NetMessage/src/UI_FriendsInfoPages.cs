/*
 * Builds the friend info pages and their buttons. The message and gift buttons store the chosen
 * FriendData in FriendManager and then close the info view. The course record page fills a
 * vertical scroll with one row per active entry in FriendsInfoManager.mDicRecordInfo; each row
 * compares the friend's best score and average with the local player's and colours them. The
 * trophy page fills a horizontal scroll from mDicTrophyInfo and pages it with two arrow buttons.
 * It shows the friend's guild details, or a scout button for guild masters when the friend has no
 * guild. Constructors read FriendsInfoManager once, so its data must be loaded before any page is
 * built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Button that picks this friend as the target of a message.
/// </summary>
public class UI_FriendsMsgButton : Gui2ImgBtn {
    FriendData         mData        = null;

	public UI_FriendsMsgButton (GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, FriendData data) 
        : base (parent, "friend_info_btn_message_normal", "friend_info_btn_message_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.FRIENDSINFO)	{

        mData = data;
    }
	/// <summary>
	/// Stores the selection in FriendManager before closing the info view. The selection is held
	/// there, so it is still set after this button's page goes away.
	/// </summary>
	public override void ClickAction () {
        Singleton<FriendManager>.Instance.SelectDataForMsg = mData;
        Singleton<FriendsInfoManager>.Instance.CloseFriendInfo();
    }
}

/// <summary>
/// Counterpart of the message button that picks this friend as the target of a gift.
/// </summary>
public class UI_FriendsGiftButton : Gui2ImgBtn {
    FriendData         mData        = null;

    public UI_FriendsGiftButton(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, FriendData data)
        : base(parent, "friend_info_btn_sendgift_normal", "friend_info_btn_sendgift_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.FRIENDSINFO) {

            mData = data;
    }
    /// <summary>
    /// Same order as the message button: store the gift target first, then close the info view.
    /// </summary>
    public override void ClickAction() {
        Singleton<FriendManager>.Instance.SelectDataForPresent = mData;
        Singleton<FriendsInfoManager>.Instance.CloseFriendInfo();
    }
}

/// <summary>
/// Page that shows a table of course records, with the friend's best score and average beside the
/// local player's.
/// </summary>
public class UI_FriendsCourseRecordPage : GuiControl {

    TexInfo                         mContentBG;
    TexInfo                         mTitleBg;
    TexInfo                         mListTitleBg;

    FriendData                      mData;

    UI_FriendsTrophyScroll        mTrophyScroll;

    string                        mTitle;

    string                        mBestRecordStr;
    string                        mAveRecordStr;
    string                        mFriendName;
    string                        mMyName;

    UI_FriendsRecordsScroll mScroll;

    /// <summary>
    /// Centres a width×height rect in the parent. It reads every label, the friend's nick and the
    /// local player's nick once, so later changes to them are not shown until the page is rebuilt.
    /// </summary>
    public UI_FriendsCourseRecordPage(GuiControl parent, float width, float height, FriendData data) {
        OriginalInfo orgInfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, width, height);
        mParentControl = parent;
        base.Init(parent, orgInfo);
        mData            = data;

        mContentBG =    TaiManager.Instance.GetTexInfo("friend_info3_bg_textbg");
        mTitleBg =      TaiManager.Instance.GetTexInfo("friends_info_title_bg");
        mListTitleBg =  TaiManager.Instance.GetTexInfo("friend_info3_list_title");

        mTitle          = Singleton<LocalizedMgr>.Instance.GetLocalText("RecordTitle_Course");
        mBestRecordStr  = Singleton<LocalizedMgr>.Instance.GetLocalText("RecordName_BestScore");
        mAveRecordStr   = Singleton<LocalizedMgr>.Instance.GetLocalText("RecordName_ScoringAverage");
        mFriendName     = data.strUserNick;
        mMyName         = Singleton<RoomManager>.Instance.MyPlayer.m_strNick;

        // The scroll starts 140 below the page top, is 748×300 and uses a page size of 64. Its
        // constructor creates all the rows.
        mScroll = new UI_FriendsRecordsScroll(this, TextureMgr.AlignOPT.CENTER_TOP, 0, 140, 748, 300, 64, data);
        // The scrollbar sits at x offset 370, just inside the right edge of the 748-wide list
        // (half is 374). It reads mScroll.ControlRt.height, so it must be created after the
        // scroll.
        mScroll.ScrollImg = new GuiScrollImgY(this, TextureMgr.AlignOPT.CENTER_TOP, 370, 140, 10, 300, mScroll.ControlRt.height);
    }

    /// <summary>
    /// Draws the backgrounds, the title and the two nick headers before base.Draw, so the child
    /// scroll rows paint over them. Every offset is scaled by GuiControl.SCALE.
    /// </summary>
    public override void Draw(Material mat) {
        TextureMgr.Instance.DrawInfo(mContentBG, mRect.center, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mTitleBg, new Vector2(mRect.center.x, mRect.y + 12f * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_TOP);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 20f * GuiControl.SCALE, mTitle, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP);
        
        TextureMgr.Instance.DrawInfo(mListTitleBg, new Vector2(mRect.center.x, mRect.y + 63f * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawFont("font20_Main", mRect.center.x - 70.0f * GuiControl.SCALE, mRect.y + 75f * GuiControl.SCALE, mFriendName, Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawFont("font20_Main", mRect.center.x + 230f * GuiControl.SCALE, mRect.y + 75f * GuiControl.SCALE, mMyName, Color.white, TextureMgr.AlignOPT.CENTER_TOP);

        // The four column headers: friend best (-142) and average (+3), then my best (+155) and
        // average (+297). Their x offsets line up with the row values at -140, +5, +155 and +300.
        TextureMgr.Instance.DrawFont("font20", mRect.center.x - 142f * GuiControl.SCALE, mRect.y + 105f * GuiControl.SCALE, mBestRecordStr, Color.black, TextureMgr.AlignOPT.CENTER_TOP);        
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + 3f * GuiControl.SCALE, mRect.y + 105f * GuiControl.SCALE, mAveRecordStr, Color.black, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + 155f * GuiControl.SCALE, mRect.y + 105f * GuiControl.SCALE, mBestRecordStr, Color.black, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + 297f * GuiControl.SCALE, mRect.y + 105f * GuiControl.SCALE, mAveRecordStr, Color.black, TextureMgr.AlignOPT.CENTER_TOP);

        base.Draw(mat);
    }

    /// <summary>
    /// Returns true for every touch-up position, whatever was hit on the page.
    /// </summary>
    public override bool onTouchUp_1(Vector2 position) {
        return true;
    }
}

    /// <summary>
    /// Vertical scroll whose rows are built once, in the constructor, from the record dictionary.
    /// </summary>
    public class UI_FriendsRecordsScroll : GuiScrollY_EX2 {
        FriendData mData = null;

        public UI_FriendsRecordsScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize, FriendData data)
            : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize) {
                mData = data;

                // i counts only active entries. Row backgrounds therefore alternate by visible
                // position: active, inactive, active gives rows 0 and 1, drawn black then white.
                int i = 0;

                foreach( KeyValuePair<int, RecordInfo> item in Singleton<FriendsInfoManager>.Instance.mDicRecordInfo ) {

                    if ( item.Value.mActive ) {
                        // The row is not kept here; it is given this scroll as its parent.
                        new UI_FriendsInfoRecord(this, 0, 0, 748, 32, data, item.Value, i++);
                    }
                }
        }
        public override void Draw(Material mat) {
            base.Draw(mat);
        }
    }    


    /// <summary>
    /// One course row. It works out display strings and comparison colours in the constructor, so
    /// Draw only lays out the text.
    /// </summary>
    public class UI_FriendsInfoRecord : GuiControl {
        Rect                            mClipRect           = new Rect();
        TexInfo                         mBgTex              = null;

        float                           mMyBest             = 0;
        float                           mMyAverage          = 0;
        float                           mFriendsAverage     = 0;

        string                          mCourseName         = string.Empty;

        string                          mMyBestStr          = string.Empty;
        string                          mMyAverageStr       = string.Empty;
        string                          mFriendBestStr      = string.Empty;
        string                          mFriendAverageStr   = string.Empty;

        /// <summary>
        /// mBiggerColor marks a friend value below the local player's, or one shown when the local
        /// average is missing. mLowerColor marks a friend value above it.
        /// </summary>
        Color                           mBiggerColor        = new Color( 1.0f, 0.4470588235294118f, 0.4470588235294118f);
        Color                           mLowerColor         = new Color( 0.0f, 1.0f, 1.0f );
        Color                           mBestDrawColor      = Color.white;
        Color                           mAveDrawColor       = Color.white;

        FriendData                      mData               = null;
        CCourseDataEntity               mCourseData         = null;
        NetMessage.FRIEND_COURSE_RECORD mFriendCourseRecord = null;

        public UI_FriendsInfoRecord(GuiControl parent, float marginx, float marginy, float sizeX, float sizeY, FriendData data, RecordInfo recordInfo, int index ) {
            OriginalInfo orgInfo = TextureMgr.AdjRect( parent, TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, sizeX, sizeY );
            base.Init( parent, orgInfo );

            mData = data;
            // Even indexes use the black background and odd ones the white, which gives a striped
            // list.
            mBgTex = index % 2 == 0 ? TaiManager.Instance.GetTexInfo("friend_info3_list_bg_black") : TaiManager.Instance.GetTexInfo("friend_info3_list_bg_white");

            // Both lookups may return null. Null course data leaves the name empty, and a null
            // friend record takes the dash branch at the end.
            mCourseData = CCourseData.Instance.GetCourseDataByCourseIndex(recordInfo.mCourseIndex);
            mFriendCourseRecord = Singleton<FriendsInfoManager>.Instance.GetFriendCourseRecord(recordInfo.mCourseIndex);

            if ( mCourseData != null ) {
                mCourseName         = Singleton<LocalizedMgr>.Instance.GetLocalText(mCourseData.m_sCourseName);
            }

            // A NaN from the record manager means the local player has no value; the code below
            // treats it that way.
            mMyBest             = Singleton<RecordDataManager>.Instance.GetMyCourseDataToFriendInfo( recordInfo.mCourseIndex, RecordDataStruct.eCourseRecord.BestScore );
            mMyAverage          = Singleton<RecordDataManager>.Instance.GetMyCourseDataToFriendInfo( recordInfo.mCourseIndex, RecordDataStruct.eCourseRecord.ScoringAverage );

            // Both local strings test mMyAverage. A NaN average therefore shows "-" for the best
            // score too, even when mMyBest holds a number.
            mMyBestStr          = float.IsNaN(mMyAverage) ? "-" : string.Format("{0:F1}", mMyBest);
            mMyAverageStr       = float.IsNaN(mMyAverage) ? "-" : string.Format("{0:F1}", mMyAverage);

            if ( mFriendCourseRecord != null ) {

                // With zero holes the average is set to NaN, not computed. Float division by zero
                // would give infinity or NaN instead of throwing.
                if ( mFriendCourseRecord.hole == 0 ) {
                    mFriendsAverage = float.NaN;
                }
                else {
                    // Average is holePar divided by hole. For example, holePar 288 and hole 4 give
                    // 72.0, shown as "72.0".
                    mFriendsAverage = (float)( mFriendCourseRecord.holePar ) / (float)( mFriendCourseRecord.hole );
                }

                // The friend's best also shows "-" when the friend average is NaN (hole == 0),
                // even though bestScore exists. F1 formats with one decimal.
                mFriendBestStr      = float.IsNaN(mFriendsAverage) ? "-" : string.Format("{0:F1}", mFriendCourseRecord.bestScore);
                mFriendAverageStr   = float.IsNaN(mFriendsAverage) ? "-" : string.Format("{0:F1}", mFriendsAverage);

                // Colours change only when the friend average is valid; otherwise both stay white
                // from their initialisers.
                if ( !float.IsNaN(mFriendsAverage)) {

                    // Friend best 70 against my 72 gives mBiggerColor, 75 gives mLowerColor, and
                    // 72 gives white. A NaN local average forces mBiggerColor. If only mMyBest is
                    // NaN, both comparisons are false and the colour is white.
                    if ( mFriendCourseRecord.bestScore < mMyBest || float.IsNaN( mMyAverage )) {
                        mBestDrawColor = mBiggerColor;
                    }
                    else if ( mFriendCourseRecord.bestScore > mMyBest  ) {
                        mBestDrawColor = mLowerColor;
                    }
                    else {
                        mBestDrawColor = Color.white;
                    }

                    // Same rule for averages. Friend 72.0 against my 74.5 gives mBiggerColor, and
                    // a NaN local average also gives mBiggerColor.
                    if ( mFriendsAverage < mMyAverage || float.IsNaN(mMyAverage) ) {
                        mAveDrawColor = mBiggerColor;
                    }
                    else if ( mFriendsAverage > mMyAverage  ) {
                        mAveDrawColor = mLowerColor;
                    }
                    else {
                        mAveDrawColor = Color.white;
                    }
                }
            }
            else {
                // No friend record: both friend cells show "-", and the colours keep their white
                // defaults.
                mFriendBestStr = "-";
                mFriendAverageStr = "-";
            }
        }

        /// <summary>
        /// Narrows the parent's clip rect against FriendsInfoManager.mTrophyClipRect, draws inside
        /// it and then pops it. Every push here has a matching pop in the same call, and nothing
        /// returns between them.
        /// </summary>
        public override void Draw(Material mat) {
            
            mClipRect = Parent.GetClipRect();

            // Unity's Rect.x setter keeps the width, so xMax moves with it. The next line restores
            // the parent's right edge. For example, parent 100..900 and trophy 120..880 give
            // 120..900 after this block.
            if ( mClipRect.x <= Singleton<FriendsInfoManager>.Instance.mTrophyClipRect.x ) {
                mClipRect.x = Singleton<FriendsInfoManager>.Instance.mTrophyClipRect.x;
                mClipRect.xMax = Parent.GetClipRect().xMax;
            }

            if ( mClipRect.xMax >= Singleton<FriendsInfoManager>.Instance.mTrophyClipRect.xMax ) {
                mClipRect.xMax = Singleton<FriendsInfoManager>.Instance.mTrophyClipRect.xMax;
                mClipRect.x = Parent.GetClipRect().x;
            }

            TextureMgr.Instance.PushFriendsInfoClipRect(mClipRect);
            TextureMgr.Instance.DrawInfo( mBgTex, new Vector2(mRect.center.x, mRect.y), TextureMgr.AlignOPT.CENTER_TOP );

            // Course name column at -295, left of the friend best column.
            TextureMgr.Instance.DrawFont("font20", mRect.center.x - 295f * GuiControl.SCALE, mRect.y + 18.0f * GuiControl.SCALE, mCourseName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f );

            // Only the friend values use the comparison colours; the local player's values are
            // always white.
            TextureMgr.Instance.DrawFont("font20", mRect.center.x - 140f * GuiControl.SCALE, mRect.y + 18.0f * GuiControl.SCALE, mFriendBestStr,       mBestDrawColor, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + 5f * GuiControl.SCALE,   mRect.y + 18.0f * GuiControl.SCALE, mFriendAverageStr,    mAveDrawColor,  TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawFont("font20", mRect.center.x + 155f * GuiControl.SCALE, mRect.y + 18.0f * GuiControl.SCALE, mMyBestStr,              Color.white,    TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + 300f * GuiControl.SCALE, mRect.y + 18.0f * GuiControl.SCALE, mMyAverageStr,           Color.white,    TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.PopFriendsInfoClipRect();
        }
    }

/// <summary>
/// Page with a horizontally paged trophy strip above a guild section. The guild section shows the
/// friend's guild, or a no-guild message and an optional scout button.
/// </summary>
public class UI_FriendsTrophyPage : GuiControl {
    /// <summary>
    /// Button arguments travel as the enum name string; RunEvent parses that string back into this
    /// enum.
    /// </summary>
    enum eBtnArgs {
        GUILD_RECOMMEND,
        MAX
    }

    TexInfo                         mContentBG;
    TexInfo                         mScrollBG;
    TexInfo                         mTitleBg;
    TexInfo                         mGuildBg;
    TexInfo                         mGuildMarkBg;
    TexInfo                         mGuildMark;

    FriendData                      mData;

    string                          mTitle;
    string                          mGuildTitle;
    string                          mGuildName;
    string                          mGuildRank;
    string                          mGuildLangauge;
    string                          mGuildMemberCount;
    string                          mGuildFame;
    string                          mGuildRankValue;
    string                          mGuildLangaugeValue;
    string                          mGuildMemberCountValue;
    string                          mGuildFameValue;
    string                          mNoGuildMessage;

    /// <summary>
    /// Guild info is read once from FriendsInfoManager. Null means the friend has no guild, and the
    /// constructor and Draw branch on that same null test.
    /// </summary>
    NetMessage.FRIENDGUILDINFO      mGuildInfo;

    UI_FriendsTrophyScroll          mTrophyScroll;

    public UI_FriendsTrophyPage(GuiControl parent, float width, float height, FriendData data) {

        OriginalInfo        orgInfo         = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, width, height);
        mParentControl = parent;
        base.Init(parent, orgInfo);
        mData = data;

        mTitleBg        =   TaiManager.Instance.GetTexInfo( "friends_info_title_bg" );
        mTitle          =   Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1436");
        mGuildTitle     =   Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1437");


        mContentBG          =   TaiManager.Instance.GetTexInfo( "friend_info2_bg_textbg" );

        mScrollBG           =   TaiManager.Instance.GetTexInfo( "friend_info2_trophy_bg" );
        mGuildBg            =   TaiManager.Instance.GetTexInfo( "friends_info_guild_bg" );
        mGuildInfo          =   Singleton<FriendsInfoManager>.Instance.FriendGuildInfo;

        mGuildRank          =   Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1432");
        mGuildLangauge      =   Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1434");
        mGuildMemberCount   =   Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1433");
        mGuildFame          =   Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1435");

        // The guild value strings and emblem textures are set only in this branch. The else branch
        // sets only mNoGuildMessage, and Draw never touches the values when mGuildInfo is null.
        if ( mGuildInfo != null) {
            mGuildMark      =   TaiManager.Instance.GetTexInfo( Singleton<GuildManager>.Instance.GetEmblemImgName( (int)mGuildInfo.emblemId ));
            mGuildMarkBg    =   TaiManager.Instance.GetTexInfo( Singleton<GuildManager>.Instance.GetEmblemBG( (int)mGuildInfo.emblemId ));
            mGuildRankValue = mGuildInfo.guildRank.ToString();
            mGuildLangaugeValue = Singleton<LocalizedMgr>.Instance.GetLocalGuildLanguage( (int)mGuildInfo.languageCode );
            mGuildMemberCountValue = mGuildInfo.CurrentmemberCount.ToString();
            mGuildFameValue     = mGuildInfo.fame.ToString();
            // new string(char[]) copies the whole array into the name.
            mGuildName          = new string( mGuildInfo.guildName );
        }
        else {
            mNoGuildMessage     = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1585");
        }

        // The scroll is 750 wide with a page size of 150, matching each trophy's 150 width, so one
        // page step moves one trophy and five fit in view.
        mTrophyScroll = new UI_FriendsTrophyScroll(this, TextureMgr.AlignOPT.CENTER_TOP, 0f, 70f, 750f, 220f, 150f, data );
        // Both arrow buttons get the scroll so their clicks can page it directly.
        new UI_FriendsTrophyLeftButton( this, TextureMgr.AlignOPT.LEFT_MID, 10f, -50f, mTrophyScroll );
        new UI_FriendsTrophyRightButton( this, TextureMgr.AlignOPT.RIGHT_MID, 10f, -50f, mTrophyScroll );

        if ( mGuildInfo != null ) {

            new UI_FriendsGuildQuestionButton( this, TextureMgr.AlignOPT.LEFT_MID, 185, 135, mGuildName );
        }
        else {

            // The scout button is offered only when the local player is a guild master. Its
            // argument string is the enum name, which routes its click to RunEvent.
            if (Singleton<GuildManager>.Instance.IsGuildMaster()) {

                new Gui2ImgBtn2(
                    this,
                    "ios_guild_data_btn_01",
                    "ios_guild_data_btn_01_on",
                    TextureMgr.AlignOPT.CENTER_MID,
                    0,
                    190,
                    UI_FriendsTrophyPage.eBtnArgs.GUILD_RECOMMEND.ToString(),
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2281"),
                    Color.black,
                    0.83f,
                    "font20"
                );
            }
        }
    }

    /// <summary>
    /// Draws the backgrounds and both section titles, then either the guild details or the no-guild
    /// message, then the children.
    /// </summary>
    public override void Draw(Material mat) {
     
            TextureMgr.Instance.DrawInfo( mContentBG , mRect.center, TextureMgr.AlignOPT.CENTER_MID );
            TextureMgr.Instance.DrawInfo( mScrollBG, new Vector2(mRect.center.x, mRect.y + 50f * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_TOP );

            TextureMgr.Instance.DrawInfo( mTitleBg, new Vector2(mRect.center.x, mRect.y + 12f * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_TOP );
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 20f * GuiControl.SCALE, mTitle, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP );

            TextureMgr.Instance.DrawInfo( mTitleBg, new Vector2(mRect.center.x, mRect.center.y + 65.0f * GuiControl.SCALE), TextureMgr.AlignOPT.CENTER_TOP );
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 72f * GuiControl.SCALE, mGuildTitle, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP );

            if ( mGuildInfo != null ) {
                DrawGuildInfo();
            }
            else {
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 135f * GuiControl.SCALE, mNoGuildMessage, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f );
            }

            base.Draw(mat);
    }
    /// <summary>
    /// Labels sit at -96 and +177 and values at +40 and +312, in two rows at +126 and +180. The
    /// emblem background is drawn before the mark at the same point and 0.45 scale, so the mark
    /// ends up on top.
    /// </summary>
    private void DrawGuildInfo() {

        TextureMgr.Instance.DrawInfo( mGuildBg, new Vector2( mRect.center.x, mRect.center.y + 106f * GuiControl.SCALE ), TextureMgr.AlignOPT.CENTER_TOP );

        TextureMgr.Instance.DrawFont("font20", mRect.center.x - 96f * GuiControl.SCALE,    mRect.center.y + 126f * GuiControl.SCALE, mGuildRank,           Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.85f );
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + 177f * GuiControl.SCALE,   mRect.center.y + 126f * GuiControl.SCALE, mGuildLangauge,       Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.85f );
        TextureMgr.Instance.DrawFont("font20", mRect.center.x - 96f * GuiControl.SCALE,    mRect.center.y + 180f * GuiControl.SCALE, mGuildMemberCount,    Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.85f );
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + 177f * GuiControl.SCALE,   mRect.center.y + 180f * GuiControl.SCALE, mGuildFame,           Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.85f );

        // x - -40 equals x + 40, so the values start right of their labels at -96.
        TextureMgr.Instance.DrawFont("font20", mRect.center.x -  -40f * GuiControl.SCALE,    mRect.center.y + 126f * GuiControl.SCALE, mGuildRankValue,           Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.85f );
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + 312f * GuiControl.SCALE,   mRect.center.y + 126f * GuiControl.SCALE, mGuildLangaugeValue,       Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.85f );
        TextureMgr.Instance.DrawFont("font20", mRect.center.x -  -40f * GuiControl.SCALE,    mRect.center.y + 180f * GuiControl.SCALE, mGuildMemberCountValue,    Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.85f );
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + 312f * GuiControl.SCALE,   mRect.center.y + 180f * GuiControl.SCALE, mGuildFameValue,           Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.85f );

        TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 123f * GuiControl.SCALE, mRect.center.y + 192f * GuiControl.SCALE, mGuildName, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP );

        TextureMgr.Instance.DrawInfo( mGuildMarkBg, new Vector2(mRect.x + 120 * GuiControl.SCALE, mRect.center.y + 147f * GuiControl.SCALE), new Vector2(0.45f, 0.45f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo( mGuildMark, new Vector2(mRect.x + 120 * GuiControl.SCALE, mRect.center.y + 147f * GuiControl.SCALE), new Vector2(0.45f, 0.45f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
    }

    public override bool onTouchUp_1(Vector2 position) {
        return true;
    }


    /// <summary>
    /// Enum.Parse throws ArgumentException for a string that names no member, so only enum names
    /// may reach here as arguments.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args) {

        UI_FriendsTrophyPage.eBtnArgs iArgs = (UI_FriendsTrophyPage.eBtnArgs)Enum.Parse(typeof(UI_FriendsTrophyPage.eBtnArgs), args);

        switch (iArgs) {
            case eBtnArgs.GUILD_RECOMMEND:

                // Asks the server to scout this friend, using the uid from the FriendData the page
                // was built with.
                Singleton<CNetwork>.Instance.GAME_REQ_GUILD_SCOUT(mData.uid);

                break;
            default:
                break;
        }

    }

}

/// <summary>
/// Left arrow. It calls RightPageMove, which raises mStartX toward 0 and so moves back toward the
/// first trophies.
/// </summary>
public class UI_FriendsTrophyLeftButton : Gui2ImgBtn {
    UI_FriendsTrophyScroll       mTrophyScroll;

    public UI_FriendsTrophyLeftButton(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, UI_FriendsTrophyScroll trophyScroll) : base(parent, "friend_info2_trophy_scroll_left_normal", "friend_info2_trophy_scroll_left_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.FRIENDSINFO) {

        mTrophyScroll = trophyScroll;
    }

    /// <summary>
    /// Does nothing when the strip is already at mStartX &gt;= 0.
    /// </summary>
    public override void ClickAction() {
        mTrophyScroll.RightPageMove();
    }
}

/// <summary>
/// Right arrow. It calls LeftPageMove, which lowers mStartX to reveal later trophies.
/// </summary>
public class UI_FriendsTrophyRightButton : Gui2ImgBtn {

    UI_FriendsTrophyScroll       mTrophyScroll;

    public UI_FriendsTrophyRightButton(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, UI_FriendsTrophyScroll trophyScroll) : base(parent, "friend_info2_trophy_scroll_right_normal", "friend_info2_trophy_scroll_right_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.FRIENDSINFO) {

        mTrophyScroll = trophyScroll;
    }

    /// <summary>
    /// Does nothing once mCurPage has reached the last full view of five.
    /// </summary>
    public override void ClickAction() {
        mTrophyScroll.LeftPageMove();
    }
}

/// <summary>
/// Horizontal trophy strip holding one child per active trophy, with paging clamped so a full view
/// of five stays filled.
/// </summary>
public class UI_FriendsTrophyScroll : GuiScrollX_EX2 {

    /// <summary>
    /// The number of trophies shown at once: 750 / 150 = 5. It is used as the last-page bound in
    /// LeftPageMove.
    /// </summary>
    protected int               mPageChildCount = 5;

    public UI_FriendsTrophyScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize, FriendData data) : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize, 0f) {

        int i = 0;
        // Turns on horizontal drag, so the strip can be swiped as well as stepped by the arrows.
        mUseDragGestureX = true;

        foreach (KeyValuePair<int, TrophyInfo> item in Singleton<FriendsInfoManager>.Instance.mDicTrophyInfo) {

            if ( item.Value.mActive ) {
                // Looks the trophy up by key again, which returns the same value as item.Value.
                // Each trophy child is 150×220.
                new UI_FriendsTrophy( this, 150, 220, Singleton<FriendsInfoManager>.Instance.mDicTrophyInfo[item.Key] );
            }
        }
    }

    /// <summary>
    /// Left empty, so this hook draws nothing for the trophy strip.
    /// </summary>
    public override void DrawPage() {
    }

    public bool LeftPageMove() {

        // With 8 trophies the last allowed page is 3, and at page 3 the call returns false. With
        // fewer than five trophies, any non-negative page stops it.
        if ( mCurPage >= mChildren.Count - mPageChildCount ) {
            return false;
        }

        // Sets the animation flags and records the start position. The 10-unit nudge moves mStartX
        // off its resting value in the leftward direction.
        mAniState = true;
        mIsOnePageMove = true;
        mIsRightMove = false;

        mPreStartX = mStartX;
        mStartX -= 10;

        // Target page is the negated StartX divided by the page size, truncated. For example,
        // StartX -310 with page 150 gives 2.
        mMovePage = (int)( -StartX / mPageSize );

        return true;
    }

    public bool RightPageMove() {

        // mStartX at or above 0 is the first-page position, so there is nothing further to move
        // right.
        if ( mStartX >= 0 ) {
            return false;
        }

        mAniState = true;
        mIsOnePageMove = true;
        mIsRightMove = true;

        // Mirror of LeftPageMove, with the nudge going +10 toward 0.
        mPreStartX = mStartX;
        mStartX += 10;

        mMovePage = (int)( -StartX / mPageSize );

        return true;
    }
}    
