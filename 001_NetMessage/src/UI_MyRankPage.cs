/*
 * Draws the local player's ranking card as an image button: photo, grade medal with level,
 * national flag, login ID and winning-streak text. The constructor fetches the photo textures
 * once. Draw renders the base button and then layers each element at offsets from mRect, scaled by
 * TextureMgr.SCALE. Any exception during drawing is logged, not rethrown. The medal comes from the
 * static mGradeIcon table, indexed by the player's grade value.
 */
using UnityEngine;

///<summary>
/// 내 대전 페이지
///</summary>
public class UI_MyRankPage : Gui2ImgBtn
{

    #region 생성자.
    private TexInfo _texDefault;    // 기본사진
    private TexInfo _texProfile;    // 프로필 포토
    private TexInfo _texAvatar;     // 아바타 포토.

    private TexInfo _texNatinal;    // 국기 타입

    /// <summary>
    /// The base button uses the same texture name for both of its image arguments.
    /// </summary>
    public UI_MyRankPage(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent , "ios_btn_main_ranking_list_user", "ios_btn_main_ranking_list_user",  alignOpt, marginx, marginy, ConstEHeader.EHTYPE.HTYPE_ETC_UI_RANKING, 1f)
    {
        _texDefault = TaiManager.Instance.GetInfo("ios_img_myinfo_photo");
        _texProfile = TaiManager.Instance.GetInfo("ios_img_myinfo_profile_photoW");
        // The avatar texture is requested with the logged-in uid. A null result later decides
        // whether the profile frame is drawn.
        _texAvatar  = HUB2.GetUserInfoFromWWW(Singleton<LoginData>.Instance.uid);
        //유저 국가 아이콘 세팅...
        _texNatinal = TaiManager.Instance.GetCountryFlag(Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode);
    }
    #endregion

    #region 그리기.

    /// <summary>
    /// 그리기.
    /// </summary>
    /// <param name="mat"></param>
    public override void Draw(Material mat)
    {
        // Offsets below are written in unscaled pixels and multiplied by a. px shifts the
        // left-hand items left by 25, so with a = 1 the photo centre sits at mRect.x + 65.
        float a = TextureMgr.Instance.SCALE;
        // The base button is drawn first, so every element below appears on top of it.
        base.Draw(mat);
        // 본문내용.
        float px = 25f;
        
        // Draw order sets layering: default photo, then the profile frame only when an avatar
        // exists, then the avatar itself on top.
        try
        {
            //기본.
            TextureMgr.Instance.DrawInfo(_texDefault, new Vector2(mRect.x + (90f - px) * a, mRect.y + mRect.height * 0.5f),
                                         new Vector2(0.68f, 0.68f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            //프로필 포토 2드로잉.      //사진이 있으면.
            if (null != _texAvatar)
                TextureMgr.Instance.DrawInfo(_texProfile, new Vector2(mRect.x + (90f - px) * a, mRect.y + mRect.height * 0.5f),
                                         new Vector2(0.68f, 0.68f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            //프로필 포토 0드로잉.
            TextureMgr.Instance.DrawInfo(_texAvatar, new Vector2(mRect.x + (90f - px) * a, mRect.y + mRect.height * 0.5f),
                                         new Vector2(0.68f, 0.68f), Color.white, TextureMgr.AlignOPT.CENTER_MID);


            //계급 메달.
            TexInfo texGradeMedal = GetGradeMedal(
                                                  (NetMessage.eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade
                                                 );

            // GetGradeMedal returns null for a grade outside the table, and then no medal is
            // drawn. The level number is still drawn at the same spot.
            if (null != texGradeMedal)
            {
                // The medal is centred 35 scaled pixels from the left and 80% down the button, and
                // the level text is centred on it.
                TextureMgr.Instance.DrawInfo(texGradeMedal, new Vector2(mRect.x + (60f - px) * a, mRect.y + mRect.height * 0.8f),
                                             new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            }

            //렙업.
            TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + (60f - px) * a, mRect.y + mRect.height * 0.8f,
                                         Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level.ToString(), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);

            //국가 언급 대신 국기.
            TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetCountryFlag(Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode), new Vector2(mRect.x + (155f - px) * a, mRect.y + mRect.height * 0.25f - 2f * a),
                                         new Vector2(0.395f, 0.395f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

            //아이디.
            string loginID = Singleton<RoomManager>.Instance.MyPlayer.LoginID;
            // The login ID is left-aligned at 157 scaled pixels, on the same row as the flag,
            // which is centred at 130.
            TextureMgr.Instance.DrawFont("font30_Main", mRect.x + (182f - px) * a, mRect.y + mRect.height * 0.25f - 2f * a,
                                         loginID, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);
            //연승.
            string countWin = string.Format(
                                            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_741") ,
                                            Singleton<RoomManager>.Instance.MyPlayer.m_PvPInfo.currentWinningStreak);

            // The localized format text receives currentWinningStreak as its first argument. The
            // result is right-aligned 10 scaled pixels from the right edge and 10 below the
            // vertical middle.
            TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width - 10f * a, mRect.y + mRect.height / 2f + 10f * a,
                                         countWin, Color.white, TextureMgr.AlignOPT.RIGHT_MID);
        }
        catch(System.Exception ex)
        {
            // Logs the exception and skips the remaining elements for this call.
            Debug.LogError("[ERROR] : " + ex.ToString() + ex.Message);
        }
    }

    #endregion

    #region 계급.
    /// <summary>
    /// 계급 메달.
    /// </summary>
    /// <param name="grade"></param>
    /// <returns></returns>
    private TexInfo GetGradeMedal(NetMessage.eCHAR_GRADE grade)
    {
        // mGradeIcon has 12 entries, and indexes 0 and 1 share the beginner image. A grade value
        // of 12 or more, or below 0, yields null.
        int temp = (int) grade;
        if(temp < 0 || temp >= mGradeIcon.Length )
        {
            return null;
        }

        // The table is static and is filled through TaiManager when the class is first used, so
        // TaiManager must be ready by then.
        return mGradeIcon[(int) grade];
    }
    #endregion
    #region 정보.
    //계급 메달.
    private static TexInfo[] mGradeIcon = new TexInfo[]
    {
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_beginner"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_beginner"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_junior"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_amateur"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_semipro"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_pro"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_tourpro"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_nationalman"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_worldclass"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_masterpro"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_honorpro"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_legend"),
    };

    #endregion
}
