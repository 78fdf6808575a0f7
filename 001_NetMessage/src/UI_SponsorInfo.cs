/// <summary>
/// Panel that draws one sponsor's summary from a SPONSOR2_LIST: a background, the sponsor icon, a
/// name plate, a rank image chosen by grade, localized titles and a confidence gauge. The
/// constructor loads the textures and sizes the control to the background image. Draw recomputes
/// the gauge fill every frame from the stored data and SponsorManager.GetNeedSponsorCondition. It
/// labels the gauge either MAX or confidence over requirement.
/// </summary>
public class UI_SponsorInfo : GuiControl
{
    TexInfo mSponsorIcon;
    TexInfo mSponsorNameBgImg;
    TexInfo mTexSponsorInfoBgImg;
    TexInfo mTexConfidence;
    int mConfidence;
    TexInfo mMasterGauge;
    TexInfo mLockGauge;

    UI_ResultGaugeNew mGauge1;
    NetMessage.SPONSOR2_LIST mInfo;

    public UI_SponsorInfo(GuiControl parent, NetMessage.SPONSOR2_LIST data)
    {
        mConfidence = data.confidence;

        mTexSponsorInfoBgImg = TaiManager.Instance.GetTexInfo("ios_img_popup_result_bg");
        // The rank image name is the fixed prefix plus whatever GetSponsorGrade returns for
        // data.grade.
        mTexConfidence = TaiManager.Instance.GetInfo("ios_img_result_rank_" + Singleton<SponsorManager>.Instance.GetSponsorGrade(data.grade));
        mSponsorNameBgImg = TaiManager.Instance.GetTexInfo("sponsor_name_bg");
        float width = mTexSponsorInfoBgImg.Width;
        float height = mTexSponsorInfoBgImg.Height;

        // The icon is loaded only for known sponsor IDs; otherwise mSponsorIcon keeps its default.
        if (Singleton<SponsorManager>.Instance.mDicSponsorInfo.ContainsKey(data.sponsor2ID))
        {
            mSponsorIcon = TaiManager.Instance.GetInfo(Singleton<SponsorManager>.Instance.mDicSponsorInfo[data.sponsor2ID].mInfoSponsorIcon);
        }

        mInfo = data;

        mLockGauge = TaiManager.Instance.GetInfo("sponsor_bar_lock_cover");

        OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, width, height);
        Init(parent, info);

        // Child gauge at (110, 284) from the panel's top-left, overlapping the lock cover that
        // Draw places at (112, 284).
        mGauge1 = new UI_ResultGaugeNew(this, TextureMgr.AlignOPT.LEFT_TOP, 110, 284, 287, null, "skillful_bar_mid", null);
    }

    public override void Draw(UnityEngine.Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;
        float x = mRect.x + 190 * scale;
        // y is the panel top plus 37 scaled units, and the title and text rows below are offsets
        // from it.
        float y = mRect.y + 37 * scale;

        TextureMgr.Instance.DrawInfo(mTexSponsorInfoBgImg, mRect.center, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mSponsorIcon, new UnityEngine.Vector2(mRect.center.x, mRect.center.y - 74 * scale), TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(mSponsorNameBgImg, new UnityEngine.Vector2(mRect.center.x, mRect.center.y - 2 * scale), TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font30", mRect.center.x, y + 16 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1879"), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, y + 180 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<SponsorManager>.Instance.getSponsorName(mInfo.sponsor2ID)), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, y + 224 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1924"), UnityEngine.Color.white);
        TextureMgr.Instance.DrawInfo(mTexConfidence, new UnityEngine.Vector2(mRect.center.x + 50 * scale, mRect.center.y - 56 * scale), new UnityEngine.Vector2(0.4f, 0.4f), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawInfo(mLockGauge, mRect.x + 112 * SCALE, mRect.y + 284 * SCALE, TextureMgr.AlignOPT.LEFT_TOP);
        // A negative requirement is treated as the top level: the gauge is set full here and the
        // MAX label is drawn below.
        if (Singleton<SponsorManager>.Instance.GetNeedSponsorCondition(mInfo.grade) < 0)
        {
            mGauge1.SetStart(1f);
        }
        else
        {
            // confidence is cast to float before dividing, so the ratio is not cut to a whole
            // number by integer division. For example, 30 over 120 gives 0.25, and a confidence
            // above the requirement gives a value over 1.
            mGauge1.SetStart((float)mInfo.confidence / Singleton<SponsorManager>.Instance.GetNeedSponsorCondition(mInfo.grade));
        }

        // The value label comes after base.Draw, repeating the same requirement check, so its text
        // is drawn after whatever base draws.
        base.Draw(mat);

        if (Singleton<SponsorManager>.Instance.GetNeedSponsorCondition(mInfo.grade) < 0)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + 262 * SCALE, mRect.y + 298 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_MAX", true), UnityEngine.Color.white);
        }
        else
        {
            // Example: confidence 30 with requirement 120 shows "30 / 120".
            TextureMgr.Instance.DrawFont("font20", mRect.x + 264 * SCALE, mRect.y + 298 * SCALE, mInfo.confidence.ToString() + " / " + Singleton<SponsorManager>.Instance.GetNeedSponsorCondition(mInfo.grade).ToString(), UnityEngine.Color.white);
        }
    }
}
