/// <summary>
/// Popup body whose content depends on a SponsorPopupType. The SPONSOR2_LIST constructor stores the
/// lack flags and, for SponsorManager's current mission, works out which rank and credit bounds the
/// player falls outside and which localized keys describe them. The SPONSOR2_INFO constructor sums
/// the fail penalties of the current contract's missions. Draw paints the background and then a
/// header image or title chosen by type. It then draws the body text for that type from these
/// precomputed values, using mDicSponsorInfo lookups for the sponsor-condition case.
/// </summary>
public class UI_SponsorPopup : GuiControl
{
    TexInfo mLackImg;
    TexInfo mTexConditionInfoBgImg;

    bool mIsLackGrade;
    bool mIsLackCredit;
    SponsorPopupType mPopupType;
    /// <summary>
    /// Running total of mInfoFailCondition over the current contract's missions. Only the
    /// SPONSOR2_INFO constructor adds to it, and Draw shows its absolute value.
    /// </summary>
    int mMinusConfidence = 0;

    /// <summary>
    /// Localized key and argument pairs, set only when a bound is crossed: missionConditionRank
    /// goes with userGrade and missionConditionCredit goes with sponsorGrade.
    /// </summary>
    string missionConditionCredit;
    string missionConditionRank;
    string sponsorGrade;
    string userGrade;
    int myRank;
    int myCredit;
    byte mSponsorID;

    public UI_SponsorPopup(GuiControl parent, NetMessage.SPONSOR2_LIST data, bool isLackGrade, bool isLackCredit, SponsorPopupType popupType)
    {
        mTexConditionInfoBgImg = TaiManager.Instance.GetTexInfo("ios_img_popup_01");
        mLackImg = TaiManager.Instance.GetTexInfo("sponsor_lack_img");
        float width = mTexConditionInfoBgImg.Width;
        float height = mTexConditionInfoBgImg.Height;

        // Rank comes from the room's own player, while the credit figure is the grade of
        // SponsorManager.mCurInfo, which the info button sets before this popup opens.
        myRank = (int)Singleton<RoomManager>.Instance.MyPlayer.GetGrade();
        myCredit = Singleton<SponsorManager>.Instance.mCurInfo.grade;
        // Bounds are read only when mCurMissionID has an entry; otherwise all four condition
        // strings keep their defaults.
        if (Singleton<SponsorManager>.Instance.mDicContractInfo.ContainsKey(Singleton<SponsorManager>.Instance.mCurMissionID))
        {
            // A rank below RankFirst reports RankFirst with the first key, and a rank above
            // RankLast reports RankLast with the _2 key. With bounds 3 to 7, rank 2 picks 3, rank
            // 9 picks 7, and rank 5 sets nothing.
            if (myRank < Singleton<SponsorManager>.Instance.mDicContractInfo[Singleton<SponsorManager>.Instance.mCurMissionID].mInfoContractConditionRankFirst)
            {
                userGrade = Singleton<SponsorManager>.Instance.getUserGrade(Singleton<SponsorManager>.Instance.mDicContractInfo[Singleton<SponsorManager>.Instance.mCurMissionID].mInfoContractConditionRankFirst);
                missionConditionRank = "Contract_Condition_Rank";
            }
            else if (myRank > Singleton<SponsorManager>.Instance.mDicContractInfo[Singleton<SponsorManager>.Instance.mCurMissionID].mInfoContractConditionRankLast)
            {
                userGrade = Singleton<SponsorManager>.Instance.getUserGrade(Singleton<SponsorManager>.Instance.mDicContractInfo[Singleton<SponsorManager>.Instance.mCurMissionID].mInfoContractConditionRankLast);
                missionConditionRank = "Contract_Condition_Rank_2";
            }

            // Credit follows the same scheme against CreditFirst and CreditLast, with the chosen
            // bound cast to byte for GetSponsorGrade.
            if (myCredit < Singleton<SponsorManager>.Instance.mDicContractInfo[Singleton<SponsorManager>.Instance.mCurMissionID].mInfoContractConditionCreditFirst)
            {
                sponsorGrade = Singleton<SponsorManager>.Instance.GetSponsorGrade((byte)Singleton<SponsorManager>.Instance.mDicContractInfo[Singleton<SponsorManager>.Instance.mCurMissionID].mInfoContractConditionCreditFirst);
                missionConditionCredit = "Contract_Condition_Credit";
            }
            else if (myCredit > Singleton<SponsorManager>.Instance.mDicContractInfo[Singleton<SponsorManager>.Instance.mCurMissionID].mInfoContractConditionCreditLast)
            {
                sponsorGrade = Singleton<SponsorManager>.Instance.GetSponsorGrade((byte)Singleton<SponsorManager>.Instance.mDicContractInfo[Singleton<SponsorManager>.Instance.mCurMissionID].mInfoContractConditionCreditLast);
                missionConditionCredit = "Contract_Condition_Credit_2";
            }
        }

        mSponsorID = data.sponsor2ID;

        mIsLackGrade = isLackGrade;
        mIsLackCredit = isLackCredit;
        mPopupType = popupType;

        OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, width, height);
        Init(parent, info);
    }

    public UI_SponsorPopup(GuiControl parent, NetMessage.SPONSOR2_INFO data, SponsorPopupType popupType)
    {
        // This variant uses the result background and the cancel image in place of the popup
        // background and lack image.
        mTexConditionInfoBgImg = TaiManager.Instance.GetTexInfo("ios_img_popup_result_bg");
        mLackImg = TaiManager.Instance.GetTexInfo("sponsor_cancel_img");
        float width = mTexConditionInfoBgImg.Width;
        float height = mTexConditionInfoBgImg.Height;

        // sponsor2ID is narrowed to byte to fit mSponsorID, the key used for mDicSponsorInfo
        // lookups.
        mSponsorID = (byte)data.sponsor2ID;

        mPopupType = popupType;

        OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, width, height);
        Init(parent, info);

        // Missions missing from mDicContractInfo are skipped. For example, fail conditions of -5
        // and -10 total -15, which Draw shows as 15.
        for (int i = 0; i < Singleton<SponsorManager>.Instance.mCurContractInfo.missionInfo.Length; i++)
        {
            if (Singleton<SponsorManager>.Instance.mDicContractInfo.ContainsKey(Singleton<SponsorManager>.Instance.mCurContractInfo.missionInfo[i].missionID))
            {
                mMinusConfidence += Singleton<SponsorManager>.Instance.mDicContractInfo[Singleton<SponsorManager>.Instance.mCurContractInfo.missionInfo[i].missionID].mInfoFailCondition;
            }
        }
    }

    public override void Draw(UnityEngine.Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;
        float x = mRect.x + 190 * scale;
        // Text rows are placed as offsets from y, which is the top plus 37 scaled units.
        float y = mRect.y + 37 * scale;

        TextureMgr.Instance.DrawInfo(mTexConditionInfoBgImg, mRect.center, TextureMgr.AlignOPT.CENTER_MID);

        // In the header, cancel puts its image 88 units above center, while success and confirm
        // draw text instead. Every other type, including both lack types and MISSION_NONE, falls
        // to the last branch and shows mLackImg 110 units above center.
        if (mPopupType == SponsorPopupType.SPONSOR_POPUP_CONTRACT_CANCEL)
        {
            TextureMgr.Instance.DrawInfo(mLackImg, new UnityEngine.Vector2(mRect.center.x, mRect.center.y - 88 * scale), TextureMgr.AlignOPT.CENTER_MID);
        }
        else if (mPopupType == SponsorPopupType.SPONSOR_POPUP_CONTRACT_SUCCESS)
        {
            TextureMgr.Instance.DrawFont("font30", mRect.center.x, y + 16 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1800"), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
        else if (mPopupType == SponsorPopupType.SPONSOR_POPUP_CONTRACT_CONFIRM)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, y + 106 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1888"), UnityEngine.Color.white);
        }
        else
        {
            TextureMgr.Instance.DrawInfo(mLackImg, new UnityEngine.Vector2(mRect.center.x, mRect.center.y - 110 * scale), TextureMgr.AlignOPT.CENTER_MID);
        }

        // The sponsor-condition lack case reads its requirements straight from
        // mDicSponsorInfo[mSponsorID]. With both flags set, the credit and rank sentences are
        // joined by "#$#$" into one argument of the outer text and drawn 4 units lower than a
        // single sentence.
        if (mPopupType == SponsorPopupType.SPONSOR_POPUP_SPONSOR_CONDITION_LACK)
        {
            if (mIsLackGrade && mIsLackCredit)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, y + 144 * scale, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1922"), string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Sponsor_Condition_Credit"), Singleton<SponsorManager>.Instance.GetSponsorGrade((byte)Singleton<SponsorManager>.Instance.mDicSponsorInfo[mSponsorID].mInfoConditionCreditGrade), Singleton<SponsorManager>.Instance.mDicSponsorInfo[mSponsorID].mInfoConditionCreditCount) +
                    "#$#$" + string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Sponsor_Condition_Rank"), Singleton<SponsorManager>.Instance.getUserGrade(Singleton<SponsorManager>.Instance.mDicSponsorInfo[mSponsorID].mInfoConditionRankFirst))), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
            }
            else if (mIsLackCredit)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, y + 140 * scale, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1922"),
                    string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Sponsor_Condition_Credit"), Singleton<SponsorManager>.Instance.GetSponsorGrade((byte)Singleton<SponsorManager>.Instance.mDicSponsorInfo[mSponsorID].mInfoConditionCreditGrade), Singleton<SponsorManager>.Instance.mDicSponsorInfo[mSponsorID].mInfoConditionCreditCount)),
                    UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
            }
            else if (mIsLackGrade)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, y + 140 * scale, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1922"),
                    string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Sponsor_Condition_Rank"), Singleton<SponsorManager>.Instance.getUserGrade(Singleton<SponsorManager>.Instance.mDicSponsorInfo[mSponsorID].mInfoConditionRankFirst))),
                    UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
            }
        }
        else if (mPopupType == SponsorPopupType.SPONSOR_POPUP_MISSION_CONDITION_LACK)
        {
            // The mission-condition lack case uses the key and argument strings prepared in the
            // SPONSOR2_LIST constructor instead of dictionary lookups, joined in the same way.
            if (mIsLackGrade && mIsLackCredit)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, y + 144 * scale, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1793"), string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(missionConditionCredit), sponsorGrade) + "#$#$" + string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(missionConditionRank), userGrade)), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
            }
            else if (mIsLackCredit)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, y + 140 * scale, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1793"), string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(missionConditionCredit), sponsorGrade)), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
            }
            else if (mIsLackGrade)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, y + 140 * scale, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1793"), string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(missionConditionRank), userGrade)), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
            }
        }
        else if (mPopupType == SponsorPopupType.SPONSOR_POPUP_MISSION_NONE)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, y + 144 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1794"), UnityEngine.Color.white);
        }
        else if (mPopupType == SponsorPopupType.SPONSOR_POPUP_CONTRACT_CANCEL)
        {
            TextureMgr.Instance.DrawFont("font30", mRect.center.x, y + 16 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1797"), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID);
            // Abs turns the summed penalty into a positive number for the text.
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, y + 210 * scale, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1798"), UnityEngine.Mathf.Abs(mMinusConfidence)), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
        else if (mPopupType == SponsorPopupType.SPONSOR_POPUP_CONTRACT_SUCCESS)
        {
            // The sponsor name comes from mCurContractInfo rather than from this popup's own
            // mSponsorID.
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, y + 170 * scale, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1885"), Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<SponsorManager>.Instance.getSponsorName(Singleton<SponsorManager>.Instance.mCurContractInfo.sponsor2ID))), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID, 0);
        }
        
        // base.Draw runs last, after all the text above.
        base.Draw(mat);
    }
}
