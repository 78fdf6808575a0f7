using UnityEngine;
using NetMessage;

/// <summary>
/// Announcement banner of the old GUI (the uGUI twin is UI_AlarmBase_UGUI). It slides in from the
/// screen edge, stays mViewTime milliseconds, slides back and destroys itself. While it is up it
/// is the alarm manager's UIControl, which holds back the next alarm. OK runs OKClicked and closes
/// it. The big window (the invites) has its own buttons and draws them itself, so it gets no OK
/// button; nor does the player's own announcement.
/// </summary>
public class UI_AlarmBase : GuiControl
{
    protected TexInfo mBGImg;
    protected ANNOUNCE_INFO mAnnounceInfo;
    protected bool mMyInfo;
    protected AlarmData mAlarmData;

    /// Hold time in milliseconds, read when the slide-in ends (subclasses may set it in their
    /// constructors).
    protected int mViewTime;
    protected string mNick;
    protected int mLevel;
    // the subclass's text, right of the nickname
    protected string mAlarmText = string.Empty;

    private float mStartYPos;
    private float mMoveDist;
    private int mState;
    private Rect mSafeAreaRect;

    public UI_AlarmBase(GuiControl parent, ANNOUNCE_INFO announceinfo, bool myinfo, bool bigwindow)
    {
        mBGImg = TaiManager.Instance.GetInfo(bigwindow ? "ios_img_top_popupbg2" : "ios_img_top_popupbg");
        mSafeAreaRect = CUtil.Instance.GetSafeAreaRect_UGUI();
        float height = (mBGImg != null ? mBGImg.Height : 100f) * TextureMgr.Instance.SCALE + mSafeAreaRect.y;
        float width = mBGImg != null ? mBGImg.Width : 960f;
        OriginalInfo rect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_BOT, 0, -height, width, height);
        Init(parent, rect);

        mAnnounceInfo = announceinfo;
        mMyInfo = myinfo;
        mNick = CUtilPlugin.Instance.MakeString(announceinfo.loginId);
        mLevel = announceinfo.level;

        mAlarmData = ServerAlarmMgr.Instance.GetData((eSUCCESS_CATEGORY)announceinfo.type);
        mViewTime = mAlarmData != null ? mAlarmData.viewTime * 1000 : 5000;

        SetData();

        mStartYPos = mRect.y;
        mMoveDist = Screen.height - height;
        mState = 0;

        if (!myinfo && !bigwindow)
        {
            string title = (mAlarmData != null && mAlarmData.guideActive)
                ? LocalizedMgr.Instance.GetLocalText(mAlarmData.btnText)
                : LocalizedMgr.Instance.GetLocalText("SOURCECODE_1324");
            new UI_TextBtn(this, "ios_btn_toppush_normal", "ios_btn_toppush_click", title, "OK",
                TextureMgr.AlignOPT.RIGHT_TOP, 20.0f, 15.0f, false, 1.0f);
        }

        ServerAlarmMgr.Instance.UIControl = this;
        GuiManager.Instance.Canvas.SetLayerSort();
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (mState == 0 && mMoveDist <= mRect.y)
        {
            float y = mRect.y - 0.3f * timeElapsed;
            if (y <= mMoveDist)
            {
                y = mMoveDist;
                mState = 1;
                ScheduleMgr.Instance.AddFunc(ReserveState, mViewTime, false);
            }
            ResetPosition(new Vector2(mRect.x, y));
        }
        if (mState == 2 && mStartYPos >= mRect.y)
        {
            float y = mRect.y + 0.3f * timeElapsed;
            if (y >= mStartYPos)
            {
                y = mStartYPos;
                Destroy(false);
            }
            ResetPosition(new Vector2(mRect.x, y));
        }
    }

    private void ReserveState()
    {
        mState = 2;
    }

    /// Background, then the announcer's level and nickname at the left; the text goes right of
    /// them, and the subclass's text right of those.
    public override void Draw(Material mat)
    {
        if (mBGImg != null)
            TextureMgr.Instance.DrawInfo(mBGImg, new Vector2(mRect.x, mRect.y),
                new Rect(0.0f, 0.0f, mBGImg.Width, mBGImg.Height + mSafeAreaRect.y),
                Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        float sc = TextureMgr.Instance.SCALE;
        TextureMgr.Instance.DrawFont("font20", mRect.x + 20.0f * sc, mRect.y + 30.0f * sc,
            string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2406"), mLevel),
            Color.white, TextureMgr.AlignOPT.LEFT_MID);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 20.0f * sc, mRect.y + 55.0f * sc,
            mNick, Color.white, TextureMgr.AlignOPT.LEFT_MID);

        base.Draw(mat);
        if (mAlarmText.Length > 0)
            TextureMgr.Instance.DrawFont("font20", mRect.x + 220.0f * sc, mRect.y + 40.0f * sc, mAlarmText, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f);
    }

    // the category's first or second text
    protected string AlarmText(int idx)
    {
        if (mAlarmData == null)
            return string.Empty;
        return LocalizedMgr.Instance.GetLocalText(idx == 1 ? mAlarmData.text1 : mAlarmData.text2);
    }

    protected string ItemName(int itemId)
    {
        ItemBase item = Singleton<ItemManager>.Instance.GetItem(itemId);
        return item != null ? LocalizedMgr.Instance.GetLocalText(item.m_strName) : string.Empty;
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "OK")
        {
            OKClicked();
            Destroy(false);
        }
    }

    /// Fills the subclass's text from mAnnounceInfo; runs at the end of the constructor's set-up,
    /// before the slide starts.
    protected virtual void SetData()
    {
    }

    protected virtual void OKClicked()
    {
    }

    public override void onDestroy()
    {
        if (ServerAlarmMgr.Instance.UIControl == this)
            ServerAlarmMgr.Instance.UIControl = null;
        base.onDestroy();
    }
}
