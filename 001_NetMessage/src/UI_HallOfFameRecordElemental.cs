/*
 * Draws one hall-of-fame row for a HallOfFameRecordMemberListdata entry and, in the same file, the
 * reward popup that the row's info button opens. ResetUI copies the entry's name, login id,
 * formatted record value and icon, and Update refreshes the country flag every frame. Draw then
 * layers avatar, background, flag, texts and the player's own record for that record type. A touch
 * on a row, while a month other than the current record month is selected, marks the selection in
 * HallOfFameManager's shared list and sends a member detail request. The popup looks up reward
 * data for the record type, counts usable entries and picks offsets for one, two or three rewards.
 */
using UnityEngine;
using System;
using gs;

public class UI_HallOfFameRecordElemental : GuiControl
{
    private TexInfo mMyInfoRecord;

    private TexInfo mMyInfoRecordSuccess;

    private TexInfo mMyInfoRecordSuccessBG;

    private TexInfo mTexAvatar;

    private TexInfo mTexAvatarDefault;

    private TexInfo mTexNational;

    private TexInfo mBGImg;

    private TexInfo mBGImgSelected;

    private TexInfo mIconTex;

    /// <summary>
    /// The entry this row shows; Draw reads its m_bSelected flag, which onTouchUp_1 sets through
    /// the manager's list.
    /// </summary>
    private HallOfFameRecordMemberListdata mHallOfFameRecord;

    private string mRecordName = string.Empty;

    private string mLoginName = string.Empty;

    private string mRecordValue = string.Empty;

    private string mMyRecordValue = string.Empty;

    private Color lRecordTextColor = Color.white;

    /// <summary>
    /// Unit suffix drawn after both record values; it is empty for record types that
    /// IsGetRecordStringUnit rejects.
    /// </summary>
    private string mDistanceUnit = string.Empty;

    public UI_HallOfFameRecordElemental(GuiControl parent, HallOfFameRecordMemberListdata aHallOfFameRecord, int aIndex)
    {
        mBGImg = TaiManager.Instance.GetInfo("ios_record_list");
        mBGImgSelected = TaiManager.Instance.GetInfo("ios_record_list_on");
        if (Singleton<HallOfFameManager>.Instance.IsGetRecordStringUnit(aHallOfFameRecord.m_eRecordType))
        {
            mDistanceUnit = Singleton<CUnitManager>.Instance.GetDistanceUnitString();
        }
        else
        {
            mDistanceUnit = string.Empty;
        }
        // The entry must be stored before ResetUI, which reads it throughout.
        mHallOfFameRecord = aHallOfFameRecord;
        // The row takes the size of the unselected row image, at zero offset inside its parent.
        OriginalInfo a = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_TOP, 0f, 0f, (float)mBGImg.Width, (float)mBGImg.Height);
        Init(parent, a);
        ResetUI();
    }

    public override void Update(int timeElapsed)
    {
        if (mHallOfFameRecord != null)
        {
            // The flag is looked up again every frame from the national code, not only in ResetUI.
            mTexNational = TaiManager.Instance.GetCountryFlag(mHallOfFameRecord.m_strNatinalCode);
        }
        base.Update(timeElapsed);
    }

    public void ResetUI()
    {
        mRecordName = mHallOfFameRecord.m_strRecordName;
        mLoginName = mHallOfFameRecord.m_strLoginId;
        mMyInfoRecord = TaiManager.Instance.GetInfo("ios_record_user_info_02");
        mMyInfoRecordSuccess = TaiManager.Instance.GetInfo("ios_record_user_info_01");
        mMyInfoRecordSuccessBG = TaiManager.Instance.GetInfo("ios_record_user_info_03");
        mTexAvatarDefault = TaiManager.Instance.GetInfo("ios_img_myinfo_photo");
        mTexAvatar = HUB2.GetUserInfoFromWWW(mHallOfFameRecord.m_nHubUniqueId);
        mTexNational = TaiManager.Instance.GetCountryFlag(mHallOfFameRecord.m_strNatinalCode);
        if (Singleton<HallOfFameManager>.Instance.IsGetRecordStringUnit(mHallOfFameRecord.m_eRecordType))
        {
            // Distance-type records go through the unit conversion and show one decimal, so a
            // converted 12.34 becomes "12.3". Other types use the float's default format.
            float a = Singleton<CUnitManager>.Instance.GetDistanceValue(mHallOfFameRecord.m_fRecord);
            mRecordValue = string.Format("{0:F1}", a);
        }
        else
        {
            mRecordValue = string.Format("{0}", mHallOfFameRecord.m_fRecord);
        }
        if (Singleton<HallOfFameManager>.Instance.IsGetRecordStringUnit(mHallOfFameRecord.m_eRecordType))
        {
            // The player's own value for this row's record type is read from recordData at the
            // enum's integer value and is formatted the same way as the row's value.
            float b = Singleton<CUnitManager>.Instance.GetDistanceValue(Singleton<HallOfFameManager>.Instance.m_MyHoleOfRecord.recordData[(int)mHallOfFameRecord.m_eRecordType]);
            mMyRecordValue = string.Format("{0:F1}", b);
        }
        else
        {
            mMyRecordValue = string.Format("{0}", Singleton<HallOfFameManager>.Instance.m_MyHoleOfRecord.recordData[(int)mHallOfFameRecord.m_eRecordType]);
        }
        // The info button raises the "Reward" event, which RunEvent turns into the reward popup.
        new UI_TextBtn(this, "ios_img_record_list_info", "ios_img_record_list_info", string.Empty, "Reward", TextureMgr.AlignOPT.RIGHT_TOP, -7f, 0f);
        // A zero icon id clears the icon. A nonzero id whose icon data is missing leaves mIconTex
        // as it was, which is null on a fresh row.
        if (mHallOfFameRecord.m_nIconId != 0)
        {
            if (Singleton<IconManager>.Instance.GetIconData(mHallOfFameRecord.m_nIconId) != null)
            {
                mIconTex = Singleton<IconManager>.Instance.GetIconData(mHallOfFameRecord.m_nIconId).m_IconImg;
            }
        }
        else
        {
            mIconTex = null;
        }
    }

    public override void Draw(Material mat)
    {
        // The default photo is drawn first and the fetched avatar over it at the same point and
        // 0.6 scale. The row background comes after both, so it is layered above them.
        TextureMgr.Instance.DrawInfo(mTexAvatarDefault, new Vector2(mRect.x + 59f * GuiControl.SCALE, mRect.y + 60f * GuiControl.SCALE), new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mTexAvatar, new Vector2(mRect.x + 59f * GuiControl.SCALE, mRect.y + 60f * GuiControl.SCALE), new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        // m_bSelected is set by onTouchUp_1 across the manager's list.
        if (mHallOfFameRecord.m_bSelected)
        {
            TextureMgr.Instance.DrawInfo(mBGImgSelected, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        else
        {
            TextureMgr.Instance.DrawInfo(mBGImg, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        TextureMgr.Instance.DrawInfo(mTexNational, new Vector2(mRect.x + 120f * GuiControl.SCALE, mRect.y + 76f * GuiControl.SCALE), new Vector2(0.35f, 0.35f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 120f * GuiControl.SCALE, mRect.y + 35f * GuiControl.SCALE, mRecordName, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.87f, true, -1, true, false);
        // With an icon, the icon takes x 160 and the login name moves from x 165 to x 195 to make
        // room.
        if (mIconTex != null)
        {
            TextureMgr.Instance.DrawFont("font30", mRect.x + 195f * GuiControl.SCALE, mRect.y + 75f * GuiControl.SCALE, mLoginName, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.75f, true, -1, true, false);
            TextureMgr.Instance.DrawInfo(mIconTex, new Vector2(mRect.x + 160f * GuiControl.SCALE, mRect.y + 76f * GuiControl.SCALE), new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font30", mRect.x + 165f * GuiControl.SCALE, mRect.y + 75f * GuiControl.SCALE, mLoginName, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.75f, true, -1, true, false);
        }
        // Value and unit are right-aligned at x 465 and x 482, so the unit follows the number
        // whatever its length.
        TextureMgr.Instance.DrawFont("font30", mRect.x + 465f * GuiControl.SCALE, mRect.y + 27f * GuiControl.SCALE, mRecordValue, lRecordTextColor, TextureMgr.AlignOPT.RIGHT_TOP, 0, 1.1f, true, -1, true, false);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 482f * GuiControl.SCALE, mRect.y + 40f * GuiControl.SCALE, mDistanceUnit, lRecordTextColor, TextureMgr.AlignOPT.RIGHT_TOP, 0, 0.83f, true, -1, true, false);
        DrawMyRecord();
        base.Draw(mat);
    }

    /// <summary>
    /// Draws the player's own record for this row's type in a box to the right of the row, at xMax
    /// plus 105 to 135 scaled pixels. Nothing is drawn when a month before the current record month
    /// is selected.
    /// </summary>
    public void DrawMyRecord()
    {
        if (Singleton<HallOfFameManager>.Instance.m_nSelectedRecordMonth < Singleton<HallOfFameManager>.Instance.m_nNowRecordMonth)
        {
            return;
        }
        // Any stored value other than -2000000f draws the value and unit in black over one of two
        // boxes. Exactly -2000000f draws only the mMyInfoRecordSuccess image, with no number.
        if (Singleton<HallOfFameManager>.Instance.m_MyHoleOfRecord.recordData[(int)mHallOfFameRecord.m_eRecordType] != -2000000f)
        {
            // The box differs when this row's login id equals the current player's login id.
            if (mHallOfFameRecord.m_strLoginId.Equals(Singleton<LoginData>.Instance.GetLoginID()))
            {
                TextureMgr.Instance.DrawInfo(mMyInfoRecordSuccessBG, new Vector2(mRect.xMax + 135f * GuiControl.SCALE, mRect.y + 5f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
            }
            else
            {
                TextureMgr.Instance.DrawInfo(mMyInfoRecord, new Vector2(mRect.xMax + 135f * GuiControl.SCALE, mRect.y + 5f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
            }
            TextureMgr.Instance.DrawFont("font30", mRect.xMax + 105f * GuiControl.SCALE, mRect.y + 27f * GuiControl.SCALE, mMyRecordValue, Color.black, TextureMgr.AlignOPT.RIGHT_TOP, 0, 1.1f, true, -1, true, false);
            TextureMgr.Instance.DrawFont("font20", mRect.xMax + 119f * GuiControl.SCALE, mRect.y + 40f * GuiControl.SCALE, mDistanceUnit, Color.black, TextureMgr.AlignOPT.RIGHT_TOP, 0, 0.83f, true, -1, true, false);
        }
        else if (Singleton<HallOfFameManager>.Instance.m_MyHoleOfRecord.recordData[(int)mHallOfFameRecord.m_eRecordType] == -2000000f)
        {
            TextureMgr.Instance.DrawInfo(mMyInfoRecordSuccess, new Vector2(mRect.xMax + 135f * GuiControl.SCALE, mRect.y + 5f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
        }
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        // Rows of the current record month take no selection and report the touch as unhandled.
        if (Singleton<HallOfFameManager>.Instance.m_nNowRecordMonth == Singleton<HallOfFameManager>.Instance.m_nSelectedRecordMonth)
        {
            return false;
        }
        // Entries with a zero hub id are not selected; the touch passes straight to the base
        // handler.
        if (mHallOfFameRecord.m_nHubUniqueId != 0L)
        {
            // Selection is by record type: every list entry with this row's type is marked and all
            // others are cleared, so Draw highlights one type at a time.
            for (int i = 0; i < Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecordMemberListdata.Count; i++)
            {
                if (mHallOfFameRecord.m_eRecordType == Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecordMemberListdata[i].m_eRecordType)
                {
                    Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecordMemberListdata[i].m_bSelected = true;
                }
                else
                {
                    Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecordMemberListdata[i].m_bSelected = false;
                }
            }
            // The record is stored before the request is sent, because
            // UI_HallOfFameRecordRightBottomInfo.ResetUI reads its login id when given a member
            // detail.
            Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameRecord = mHallOfFameRecord;
            Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_RECORD_MEMBER_DETAIL();
        }
        return base.onTouchUp_1(position);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "Reward")
        {
            new UI_HallOfFameRecordRewardView(GuiManager.Instance.Canvas, mHallOfFameRecord.m_eRecordType);
        }
    }
}

    /// <summary>
    /// Popup that lists the rewards for one record type over a dimmed screen. It closes on its OK
    /// button, on the back key or on gamepad button 0.
    /// </summary>
    public class UI_HallOfFameRecordRewardView : GuiControl
    {
        private TexInfo mSubBG;

        private TexInfo mBG;

        private string mStrTitle;

        private string mStrDetail;

        private string mReward;

        private int mMaxReward;

        /// <summary>
        /// Null when the manager has no reward data for the type; Draw then shows only the texts.
        /// </summary>
        private HallOfFameRecordRewardData mHallOfFameRecordRewardData;

        private NetMessage.eHALL_OF_RECORD mHoleOfRecord;

        public UI_HallOfFameRecordRewardView(GuiControl parent, NetMessage.eHALL_OF_RECORD aHoleOfRecord)
        {
            mHoleOfRecord = aHoleOfRecord;
            mBG = TaiManager.Instance.GetInfo("ios_img_popup_complete");
            mSubBG = TaiManager.Instance.GetInfo("ios_record_popup_reward");
            OriginalInfo a = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, (float)mBG.Width, (float)mBG.Height);
            Init(parent, a);
            // Title and detail text keys are built from the enum name plus "_TITLE" or "_DETAIL".
            mStrTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(aHoleOfRecord.ToString() + "_TITLE", false);
            mStrDetail = Singleton<LocalizedMgr>.Instance.GetLocalText(aHoleOfRecord.ToString() + "_DETAIL", false);
            mReward = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2100", false);
            UI_TextBtn a2 = new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72", false), "ok", TextureMgr.AlignOPT.CENTER_BOT, 0f, 30f);
            mHallOfFameRecordRewardData = Singleton<HallOfFameManager>.Instance.GetHallOfFameRecordRewardData(mHoleOfRecord);
            if (mHallOfFameRecordRewardData != null)
            {
                // mMaxReward counts entries whose type is neither 0 nor MAX; Draw uses it to pick
                // the layout.
                for (int i = 0; i < mHallOfFameRecordRewardData.m_ArryRecordReward.Length; i++)
                {
                    if (mHallOfFameRecordRewardData.m_ArryRecordReward[i].m_eRewardType != HOLE_OF_FAME_REWARD_TYPE.MAX && mHallOfFameRecordRewardData.m_ArryRecordReward[i].m_eRewardType != 0)
                    {
                        mMaxReward++;
                    }
                }
            }
        }

        public override void Draw(Material mat)
        {
            // A black rectangle at 30% alpha covers the whole screen behind the popup.
            TextureMgr.Instance.DrawSolidRect(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), new Color(0f, 0f, 0f, 0.3f));
            TextureMgr.Instance.DrawInfo(mBG, new Vector2(mRect.center.x, mRect.center.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawInfo(mSubBG, new Vector2(mRect.center.x, mRect.center.y + 60f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 55f * GuiControl.SCALE, mStrTitle, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.75f, true, -1, true, false);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + -115f * GuiControl.SCALE, mStrDetail, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true, -1, true, false);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, mReward, gs.gsColor.Gold, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f, true, -1, true, false);
            if (mHallOfFameRecordRewardData != null)
            {
                // The loop visits indices 0 to mMaxReward - 1 and re-checks each type before
                // drawing.
                for (int i = 0; i < mMaxReward; i++)
                {
                    if (mHallOfFameRecordRewardData.m_ArryRecordReward[i].m_eRewardType != HOLE_OF_FAME_REWARD_TYPE.MAX && mHallOfFameRecordRewardData.m_ArryRecordReward[i].m_eRewardType != 0)
                    {
                        // Horizontal offsets depend on the count: one reward gets 0, two get 70
                        // and -70, and three get 80, 0 and -80. With four or more, every x stays
                        // 0.
                        float x = 0f;
                        if (mMaxReward == 1)
                        {
                            x = 0f;
                        }
                        else if (mMaxReward == 2)
                        {
                            if (i == 0)
                            {
                                x = 70f;
                            }
                            else if (i == 1)
                            {
                                x = -70f;
                            }
                        }
                        else if (mMaxReward == 3)
                        {
                            if (i == 0)
                            {
                                x = 80f;
                            }
                            else if (i == 1)
                            {
                                x = 0f;
                            }
                            else if (i == 2)
                            {
                                x = -80f;
                            }
                        }
                        // The manager draws the reward at the chosen x and a fixed 300, relative
                        // to the popup's rect and scale.
                        Singleton<HallOfFameManager>.Instance.DrawRecordReward(mHallOfFameRecordRewardData.m_ArryRecordReward[i], x, 300f, mRect, GuiControl.SCALE, false);
                    }
                }
            }
            base.Draw(mat);
        }

        public override bool OnKeyEvent(KeyEvent e)
        {
            if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
            {
                Destroy(false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every position counts as inside the popup, whatever its rect.
        /// </summary>
        public override bool IsContains(Vector2 pos)
        {
            return true;
        }

        protected override void RunEvent(GuiControl sender, string args)
        {
            if (args == "ok")
            {
                Destroy(false);
            }
        }
    }
