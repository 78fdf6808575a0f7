/*
 * Builds and draws one row of the sponsor list for a single SPONSOR2_LIST entry, using
 * SponsorManager's tables to decide whether the player may take that sponsor. The constructor
 * looks the sponsor up, picks the grade badge and the icon, and runs two tests: the player's grade
 * against the sponsor's rank range, and the count of qualifying held sponsors against the credit
 * requirement. If either test fails, it swaps in the second bar image. It then sizes itself from
 * the chosen image and adds a contract button that receives both lack flags. Clicking opens the
 * info popup.
 */
using UnityEngine;
using NetMessage;

/// <summary>
/// UI show contract.
/// </summary>
public class UI_MainSponsor_Sponsor_Info_Base : Gui2ImgBtn
{
    public SPONSOR2_LIST mInfo = null;

    TexInfo _texConfidence = null;
    TexInfo _texDefault;
    TexInfo _texIcon;

    /// <summary>
    /// The lack flags are set only when the sponsor exists in mDicSponsorInfo, which lets Draw
    /// index that dictionary inside the warning branches.
    /// </summary>
    bool mIsLackGrade = false;
    bool mIsLackCredit = false;
    bool mIsAvailable = true;

    public UI_MainSponsor_Sponsor_Info_Base(GuiControl parent, SPONSOR2_LIST data)
        : base(parent, "sponsor_menu_bar_1", "sponsor_menu_bar_1", TextureMgr.AlignOPT.LEFT_TOP, 0, 0, ConstEHeader.EHTYPE.UI_MESSAGEBOX, 1f)
	{
        mInfo = data;

        int playerGrade = (int)Singleton<RoomManager>.Instance.MyPlayer.GetGrade();

        //InfoData
        if (Singleton<SponsorManager>.Instance.mDicSponsorInfo.ContainsKey((int)mInfo.sponsor2ID))
        {
            // The badge texture name is built from the grade letter, so an unknown grade uses the
            // "D" fallback badge.
            _texConfidence = TaiManager.Instance.GetInfo("ios_img_result_rank_" + Singleton<SponsorManager>.Instance.GetSponsorGrade(mInfo.grade));
            _texIcon = TaiManager.Instance.GetInfo(Singleton<SponsorManager>.Instance.mDicSponsorInfo[(int)mInfo.sponsor2ID].mInfoSponsorIcon);
            
            // The rank range is inclusive: with RankFirst 2 and RankLast 5, grades 2 through 5
            // pass and 1 or 6 fail.
            if (playerGrade < Singleton<SponsorManager>.Instance.mDicSponsorInfo[(int)mInfo.sponsor2ID].mInfoConditionRankFirst ||
                playerGrade > Singleton<SponsorManager>.Instance.mDicSponsorInfo[(int)mInfo.sponsor2ID].mInfoConditionRankLast)
            {
                mIsLackGrade = true;
                mIsAvailable = false;
                mImageName = TaiManager.Instance.GetInfo("sponsor_menu_bar_2");
                mDownImageName = TaiManager.Instance.GetInfo("sponsor_menu_bar_2");

            }
            // Credit test: with CreditGrade 3, CreditCount 2 and held grades 4 and 2, only one
            // sponsor qualifies, and 1 < 2 marks the row as lacking credit.
            if(Singleton<SponsorManager>.Instance.GetAllSponsorConditionCreditCount((byte)Singleton<SponsorManager>.Instance.mDicSponsorInfo[(int)mInfo.sponsor2ID].mInfoConditionCreditGrade)
                < Singleton<SponsorManager>.Instance.mDicSponsorInfo[(int)mInfo.sponsor2ID].mInfoConditionCreditCount)
            {
                mIsLackCredit = true;
                mIsAvailable = false;
                mImageName = TaiManager.Instance.GetInfo("sponsor_menu_bar_2");
                mDownImageName = TaiManager.Instance.GetInfo("sponsor_menu_bar_2");
            }
        }
        else
        {
            Debug.LogError("invaiid SponsorId");
            // For an unknown sponsor ID, the constructor leaves before Init and before the
            // contract button is created.
            return;
        }

        // Sizing uses mImageName after the checks, so a locked row takes the size of the second
        // bar image.
        OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, mImageName.Width, mImageName.Height);

        Init(parent, info);

        new UI_SponsorContractInfoBtn(this, data, mIsLackGrade, mIsLackCredit,  TextureMgr.AlignOPT.LEFT_TOP, 802, 13);
    }

    // Click
    public override void ClickAction()
    {
        base.ClickAction();
        if (mInfo != null)
        {
            // The info popup closes any earlier instance itself, so repeated clicks leave one
            // popup.
            new UI_SponsorInfoBG(mInfo);
        }
    }

    // Draw
    public override void Draw(Material mat)
    {
        TexInfo imgName = GetImgName();
        TextureMgr.Instance.DrawInfo(imgName, new Vector2(mRect.x, mRect.y),
            new Vector2(mImgScale, mImgScale), new Color(1f, 1f, 1f, mAlpha), TextureMgr.AlignOPT.LEFT_TOP);

        float scale = TextureMgr.Instance.SCALE;
        float Xpos = mRect.x + 146.0f * scale;
        float Ypos = mRect.y + 26 * scale;
        
        TextureMgr.Instance.DrawFont("font30",
            Xpos - 30 * scale, Ypos - 4 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<SponsorManager>.Instance.getSponsorName(mInfo.sponsor2ID)), 
        Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f , true);

        TextureMgr.Instance.DrawInfo(_texConfidence, new Vector2(mRect.x + 680.0f * scale, mRect.y + mRect.height * 0.5f), new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(_texIcon, new Vector2(mRect.x + 53.5f * scale, mRect.center.y - 0.5f * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // When both tests fail, only the credit requirement is shown, because it is checked first.
        if (mIsLackCredit)
        {
            TextureMgr.Instance.DrawFont("font20",
                  Xpos - 20 * scale, Ypos +35 * scale, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1785"), string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Sponsor_Condition_Credit"), Singleton<SponsorManager>.Instance.GetSponsorGrade((byte)Singleton<SponsorManager>.Instance.mDicSponsorInfo[(int)mInfo.sponsor2ID].mInfoConditionCreditGrade), Singleton<SponsorManager>.Instance.mDicSponsorInfo[(int)mInfo.sponsor2ID].mInfoConditionCreditCount)),
                         new Color32(255,100,100,255), TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, true);
        }
        else if (mIsLackGrade)
        {
            TextureMgr.Instance.DrawFont("font20",
                     Xpos - 20 * scale, Ypos + 35 * scale, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1785"), string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Sponsor_Condition_Rank"), Singleton<SponsorManager>.Instance.getUserGrade(Singleton<SponsorManager>.Instance.mDicSponsorInfo[(int)mInfo.sponsor2ID].mInfoConditionRankFirst))),
                             new Color32(255, 100, 100, 255), TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, true);
        }

        // Children, including the contract button, are drawn last so they sit on top of the row's
        // image and text.
        for (int i = 0; i < mChildren.Count; i++)
            mChildren[i].DrawControl (mat);
    }
}
