/*
 * Draws one row of the hall-of-fame list for a single HallOfFameRecord. The row holds a background
 * (highlighted when the record's m_bSelected is set), avatar, country flag, record name, login ID,
 * and the formatted record value with an optional distance unit. To the right of the row sits a
 * panel with the local player's own value for the same record type. The constructor loads
 * textures, picks the unit, sizes the row to the background image and calls ResetUI, which caches
 * the strings and adds a "Reward" button; RunEvent turns that button's event into a reward popup.
 * Touching a row of a past month marks it selected in HallOfFameManager's shared list and asks the
 * server for that member's details.
 */
using System;
using UnityEngine;

public class UI_HallOfFameElemental : GuiControl
{
    /// <summary>
    /// Own-record background used when the player has a value and this row belongs to someone else.
    /// </summary>
    private TexInfo mMyInfoRecord;
    /// <summary>
    /// Own-record image drawn alone when the player's stored value equals -2000000f.
    /// </summary>
    private TexInfo mMyInfoRecordSuccess;
    /// <summary>
    /// Own-record background used when this row's login ID is the logged-in player's.
    /// </summary>
    private TexInfo mMyInfoRecordSuccessBG;
    private TexInfo mTexAvatar;
    private TexInfo mTexAvatarDefault;
    private TexInfo mTexNational;

    private TexInfo mBGImg;
    private TexInfo mBGImgSelected;

    private HallOfFameRecord mHallOfFameRecord;

    private String mRecordName = string.Empty;
    private String mLoginName = string.Empty;
    private String mRecordValue = string.Empty;
    private String mMyRecordValue = string.Empty;
    /// <summary>
    /// Colour of this row's value and unit text; the shown code only sets it here, to white.
    /// </summary>
    private Color lRecordTextColor = Color.white;

    /// <summary>
    /// Stays empty unless the record type uses a unit, so Draw can always pass it to DrawFont.
    /// </summary>
    private String mDistanceUnit = string.Empty;

    public UI_HallOfFameElemental(GuiControl parent, HallOfFameRecord aHallOfFameRecord, int aIndex)
    {
        mBGImg = TaiManager.Instance.GetInfo("ios_record_list");
        mBGImgSelected = TaiManager.Instance.GetInfo("ios_record_list_on");

        // The same IsGetRecordStringUnit test decides whether a unit is shown here and, in
        // ResetUI, whether values get one decimal.
        if (Singleton<HallOfFameManager>.Instance.IsGetRecordStringUnit(aHallOfFameRecord.m_eRecordType))
        {
            mDistanceUnit = Singleton<CUnitManager>.Instance.GetDistanceUnitString();
        }
        else
        {
            mDistanceUnit = string.Empty;
        }
        mHallOfFameRecord = aHallOfFameRecord;
        // Row size comes from the unselected background image, and both backgrounds are drawn at
        // this rect's top-left.
        OriginalInfo rect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_TOP, 0f, 0f, mBGImg.Width, mBGImg.Height);
        Init(parent, rect );

        // ResetUI reads mHallOfFameRecord, so this call must stay after the assignment above.
        ResetUI();
    }

    public override void Update(int timeElapsed)
    {
        if (mHallOfFameRecord != null)
        {
            // The flag is fetched again every frame rather than only in ResetUI, so Draw always
            // uses what GetCountryFlag returns now; a null record skips the refresh.
            mTexNational = TaiManager.Instance.GetCountryFlag(mHallOfFameRecord.m_strNatinalCode);
        }
        base.Update(timeElapsed);

    }

    /// <summary>
    /// Copies display strings from the record and takes the player's own value from
    /// m_MyHoleOfRecord.recordData, indexed by the record type's integer value, so that array needs
    /// an entry for every type shown.
    /// </summary>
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
            // Unit records show one decimal, so 12.345 becomes "12.3"; other records use default
            // formatting.
            mRecordValue = string.Format("{0:F1}", mHallOfFameRecord.m_fRecord);
        }
        else
        {
            mRecordValue = string.Format("{0}", mHallOfFameRecord.m_fRecord);
        }
        if (Singleton<HallOfFameManager>.Instance.IsGetRecordStringUnit(mHallOfFameRecord.m_eRecordType))
        {

            mMyRecordValue = string.Format("{0:F1}", Singleton<HallOfFameManager>.Instance.m_MyHoleOfRecord.recordData[(int)mHallOfFameRecord.m_eRecordType]);
        }
        else
        {
            mMyRecordValue = string.Format("{0}", Singleton<HallOfFameManager>.Instance.m_MyHoleOfRecord.recordData[(int)mHallOfFameRecord.m_eRecordType]);
        }
        // RunEvent matches this button's event string "Reward" to open the reward popup.
        new UI_TextBtn(this, "ios_img_record_list_info", "ios_img_record_list_info", string.Empty, "Reward", TextureMgr.AlignOPT.RIGHT_TOP, -7f, 0f, false);
    }

    public override void Draw(Material mat)
    {
        // The default photo is drawn first so the downloaded avatar covers it at the same centre
        // and scale.
        TextureMgr.Instance.DrawInfo(mTexAvatarDefault, new Vector2(mRect.x + 59f * SCALE, mRect.y + 60f * SCALE), new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawInfo(mTexAvatar, new Vector2(mRect.x + 59f * SCALE, mRect.y + 60f * SCALE), new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // Selection state lives on the shared record object and is set by onTouchUp_1 of whichever
        // row was touched.
        if (mHallOfFameRecord.m_bSelected)
        {
            TextureMgr.Instance.DrawInfo(mBGImgSelected, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        else
        {
            TextureMgr.Instance.DrawInfo(mBGImg, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        
        TextureMgr.Instance.DrawInfo(mTexNational, new Vector2(mRect.x + 120f * SCALE, mRect.y + 76f * SCALE), new Vector2(0.35f, 0.35f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 120f * SCALE, mRect.y + 35f * SCALE, mRecordName, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.87f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NORMAL);
        TextureMgr.Instance.DrawFont("font30", mRect.x + 165f * SCALE, mRect.y + 75f * SCALE, mLoginName, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.75f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NORMAL);
        // The value is right-aligned at x 465, and the unit at x 482 sits just past its end.
        TextureMgr.Instance.DrawFont("font30", mRect.x + 465f * SCALE, mRect.y + 27f * SCALE, mRecordValue, lRecordTextColor, TextureMgr.AlignOPT.RIGHT_TOP, 0, 1.1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NORMAL);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 482f * SCALE, mRect.y + 40f * SCALE, mDistanceUnit, lRecordTextColor, TextureMgr.AlignOPT.RIGHT_TOP, 0, 0.83f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NORMAL);
        // The own-record panel is drawn before base.Draw, so child controls such as the Reward
        // button appear on top of it.
        DrawMyRecord();
        base.Draw(mat);
    }

    public void DrawMyRecord()
    {
        // The own record is shown only when the selected month is the current month or later; for
        // earlier months nothing is drawn.
        if (Singleton<HallOfFameManager>.Instance.m_nSelectedRecordMonth < Singleton<HallOfFameManager>.Instance.m_nNowRecordMonth)
        {
            return;
        }
        // Any stored value other than -2000000f draws the number and its unit; exactly -2000000f
        // draws only the mMyInfoRecordSuccess image.
        if (Singleton<HallOfFameManager>.Instance.m_MyHoleOfRecord.recordData[(int)mHallOfFameRecord.m_eRecordType] != -2000000f)
        {
            // A matching login ID means this row is the logged-in player's, which picks the other
            // background.
            if (mHallOfFameRecord.m_strLoginId.Equals(Singleton<LoginData>.Instance.GetLoginID()))
            {

                TextureMgr.Instance.DrawInfo(mMyInfoRecordSuccessBG, new Vector2(mRect.xMax + 135f * SCALE, mRect.y + 5f * SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
            }
            else
            {
                TextureMgr.Instance.DrawInfo(mMyInfoRecord, new Vector2(mRect.xMax + 135f * SCALE, mRect.y + 5f * SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
            }

            TextureMgr.Instance.DrawFont("font30", mRect.xMax + 105f * SCALE, mRect.y + 27f * SCALE, mMyRecordValue, Color.black, TextureMgr.AlignOPT.RIGHT_TOP, 0, 1.1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NORMAL);
            TextureMgr.Instance.DrawFont("font20", mRect.xMax + 119f * SCALE, mRect.y + 40f * SCALE, mDistanceUnit, Color.black, TextureMgr.AlignOPT.RIGHT_TOP, 0, 0.83f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NORMAL);
        }
        else if (Singleton<HallOfFameManager>.Instance.m_MyHoleOfRecord.recordData[(int)mHallOfFameRecord.m_eRecordType] == -2000000f)
        {
            TextureMgr.Instance.DrawInfo(mMyInfoRecordSuccess, new Vector2(mRect.xMax + 135f * SCALE, mRect.y + 5f * SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.RIGHT_TOP);

        }
    }

    /// <summary>
    /// Only rows of a past month react; in the current month the touch returns false at once.
    /// </summary>
    public override bool onTouchUp_1(Vector2 position)
    {

        if (Singleton<HallOfFameManager>.Instance.m_nNowRecordMonth == Singleton<HallOfFameManager>.Instance.m_nSelectedRecordMonth)
        {
            return false;
        }
        // A zero hub ID skips the selection and the request, but the touch is still passed to the
        // base handler.
        if (mHallOfFameRecord.m_nHubUniqueId != 0)
        {
            for (int i = 0; i < Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecord.Count; i++)
            {
                // Selection matches by record type, not by object, so every record of the touched
                // row's type becomes selected and all others are cleared.
                if (mHallOfFameRecord.m_eRecordType == Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecord[i].m_eRecordType)
                {
                    Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecord[i].m_bSelected = true;
                }
                else
                {
                    Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecord[i].m_bSelected = false;
                }
            }
            // This is stored before the request because UI_HallOfFameRightBottomInfo.ResetUI reads
            // its login ID when the detail is shown.
            Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameRecord = mHallOfFameRecord;
            Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_RECORD_MEMBER_DETAIL();
        }
        return base.onTouchUp_1(position);
    }

    protected override void RunEvent(GuiControl sender, String args)
    {
        // Each Reward press creates a new popup on the canvas for this row's record type.
        if (args == "Reward")
        {
            new UI_HallOfFameRewardView(GuiManager.Instance.Canvas, mHallOfFameRecord.m_eRecordType);
        }
    }
}
