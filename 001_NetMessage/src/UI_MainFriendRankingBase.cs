/*
 * Draws one row of the friend ranking: rank, avatar, grade, level, flag, best record and nickname,
 * then the row's child controls. The constructor caches the textures and the FriendData once. Draw
 * lays everything out each frame as offsets from mRect multiplied by TextureMgr.SCALE. Subclasses
 * reuse this drawing and change the background, buttons or click behavior.
 */
using UnityEngine;
using System;
using NetMessage;

public class UI_MainFriendRankingBase : Gui2ImgBtn{
    private const int MAX_NICK_NAME_WIDTH = 165;

    /// <summary>
    /// Static, so it is filled once when the class is first used, and TaiManager.Instance must be
    /// ready by then; the index is rank minus one.
    /// </summary>
    private static TexInfo[] mTrophyInfo = new TexInfo[3]{
        TaiManager.Instance.GetInfo("ios_img_main_ranking_rank1"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_rank2"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_rank3")};

    private TexInfo _texDefault;
    private TexInfo _texProfile;

    private TexInfo _texAvatar;
    private TexInfo _texNatinal;
    private TexInfo _texCourse;
    private TexInfo mScoreBG;

    private int mRank;
    private int mTrophyMax;
    private FriendData mData;

	public UI_MainFriendRankingBase(GuiControl parent, FriendData data):base(parent, "ios_btn_main_ranking_list_normal", "ios_btn_main_ranking_list_click" ,TextureMgr.AlignOPT.LEFT_TOP, 0 ,0, ConstEHeader.EHTYPE.E_LobbyChatPopUi, 1.0f)
	{
        mScoreBG = TaiManager.Instance.GetInfo("ios_img_main_ranking_list_pointbg");
        // Sizes the row to its background image, placed at the parent's top-left.
        OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, (float)mImageName.Width, (float)mImageName.Height);
        Init(parent, info);
        
        _texDefault = TaiManager.Instance.GetInfo("ios_img_myinfo_photo");
        _texProfile = TaiManager.Instance.GetInfo("ios_img_myinfo_profile_photoW");
        
        _texAvatar = HUB2.GetUserInfoFromWWW(data.uid);
        
        _texNatinal = TaiManager.Instance.GetCountryFlag(data.strNatinalCode);
        mRank = data.rank;
        mData = data;

        // The course icon is loaded only when course data exists for the record's course index;
        // otherwise _texCourse stays null and Draw skips it.
        CCourseIndexEntity sCourseIndex = CCourseData.Instance.GetCourseIndexData(mData.rankInfo.courseIndex);
        if (sCourseIndex != null)
        {
            _texCourse = TaiManager.Instance.GetTexInfo(sCourseIndex.m_sCourseRankingIcon);
        }

        mTrophyMax = mTrophyInfo.Length;
	}

    public override void Draw (Material mat)
    {
        TexInfo bgInfo = GetImgName();
        // Background is the image GetImgName returns, drawn with mImgScale and mAlpha.
        TextureMgr.Instance.DrawInfo(bgInfo, new Vector2(mRect.x, mRect.y), new Vector2(mImgScale, mImgScale), new Color(1f, 1f, 1f, mAlpha));

        // Ranks above 3 are drawn as a number, and ranks 1 to 3 as a trophy (rank 2 draws
        // mTrophyInfo[1]); a rank of 0 or below draws nothing.
        float scale = TextureMgr.Instance.SCALE;

        //순위
        if (mRank > 3)
        {
            TextureMgr.Instance.DrawFont("font55", mRect.x + 28f * scale, mRect.y + mRect.height * 0.5f, mRank.ToString(), new Color32(225, 225, 225, 225), TextureMgr.AlignOPT.CENTER_MID, -1, 0.7f);
        }
        else if (mRank > 0 && mRank <= mTrophyMax)
        {
            TextureMgr.Instance.DrawInfo(mTrophyInfo[mRank - 1], mRect.x + 29f * scale, mRect.y + mRect.height * 0.5f, TextureMgr.AlignOPT.CENTER_MID);
        }

        // 디폴트 아바타
        TextureMgr.Instance.DrawInfo(_texDefault, new Vector2(mRect.x + 90f * scale, mRect.y + mRect.height * 0.5f), new Vector2(0.68f,0.68f), Color.white);
        // 아바타 발판
        if (_texAvatar != null)
        {
            // The frame is drawn only when an avatar texture was obtained; the default photo is
            // drawn underneath in every case.
            TextureMgr.Instance.DrawInfo(_texProfile, new Vector2(mRect.x + 90f * scale, mRect.y + mRect.height * 0.5f), new Vector2(0.68f, 0.68f), Color.white);
        }
        // 아바타 이미지
        TextureMgr.Instance.DrawInfo(_texAvatar, new Vector2(mRect.x + 90f * scale, mRect.y + mRect.height * 0.5f), new Vector2(0.68f, 0.68f), Color.white);

        // 계급 배경
        TexInfo gradeBg = TextureMgr.Instance.GetGradeRankingBG(mData.eGrade);
        // The grade background appears only when TextureMgr has one for mData.eGrade; the level
        // number is drawn at the same point either way.
        if (gradeBg != null)
        {
            TextureMgr.Instance.DrawInfo(gradeBg, new Vector2(mRect.x + 60f * scale, mRect.y + mRect.height * 0.8f), new Vector2(1f, 1f), Color.white);
        }

        // 계급
        TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + 60f * scale, mRect.y + mRect.height * 0.8f, mData.nUserLevel.ToString(), gs.gsColor.Orange);

        // 국가 이미지
        TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetCountryFlag(mData.strNatinalCode), new Vector2(mRect.x + 155f * scale, mRect.y + mRect.height * 0.35f - 2f * scale), new Vector2(0.395f, 0.395f), Color.white);
        

        // 유저 닉네임
        string score = string.Empty;
        string point = string.Empty;
        string rank = string.Empty;

        // The nickname stays as stored unless a tee label is drawn.
        string userNick = mData.strUserNick;

         // Score, point and tee label are drawn only when the record holds data; otherwise the row
         // shows just the nickname.
         if (mData.rankInfo.ExistRecordData() == true)
        {
            score = mData.rankInfo.score.ToString(); // 점수
            point = mData.rankInfo.point.ToString() ; // 포인트

            // A score of 0 is replaced by a localized placeholder text.
            if (score == "0")
            {
                score = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_576"); // -- 처럼 보이게..
            }

            // teePos values 1 to 5 each pick a localized label; any other value leaves rank empty,
            // so no course icon or label is drawn and the nickname is not shortened.
            switch (mData.rankInfo.teePos)
            {
                case 1: rank = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_559"); break;
                case 2: rank = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_560"); break;
                case 3: rank = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_561"); break;
                case 4: rank = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_562"); break;
                case 5: rank = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_563"); break;
            }

            // 점수
            TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 172f * scale, mRect.y + mRect.height * 0.75f - 3f * scale, score, gs.gsColor.Orange, TextureMgr.AlignOPT.RIGHT_MID);
            // 포인트
            TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 182f * scale, mRect.y + mRect.height * 0.75f + 12f * scale, point, new Color(1f, 0.92f, 0.72f), TextureMgr.AlignOPT.LEFT_BOT, 0, 1.2f);

            if (rank != string.Empty)
            {
                if (_texCourse != null)
                {
                    TextureMgr.Instance.DrawInfo(_texCourse, new Vector2(mRect.x + 370f * scale, mRect.y + mRect.height * 0.5f), new Vector2(1f, 1f), Color.white);
                }

                TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + 390f * scale, mRect.y + mRect.height * 0.8f, rank, Color.white);
                // The trailing-trimmed nickname goes through CUtil.StringReduece with a 165*scale
                // width, the same font and the same 0.8 scale as the nickname draw below.
                userNick = CUtil.Instance.StringReduece("font30_Main", mData.strUserNick.TrimEnd(), 165 * scale, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);
            }
        }
        // 닉네임
        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 182f * scale, mRect.y + mRect.height * 0.35f - 2f * scale, userNick, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);

        // Child controls, such as the buttons UI_MainFriendRanking adds, are drawn last so they
        // sit over the row.
        for (int i = 0; i < mChildren.Count; i++)
        {
            mChildren[i].DrawControl(mat);
        }
    }
}
