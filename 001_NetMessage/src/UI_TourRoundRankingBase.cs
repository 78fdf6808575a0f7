/*
 * Draws one clickable row of a tournament ranking list, built from one of three data kinds (round
 * player, trial rank or monthly rank) that SetInfo turns into a single TourRoundPlayer held in
 * mData. Each constructor sizes the row, fixes the ranking mode, calls SetInfo, picks a background
 * by whether the row is the local player's, and then calls Init, which reads mData to load the
 * avatar, friend mark and equipped icon. Draw paints the background, rank, avatar and friend mark,
 * and hands the rest to DrawPanel, which lays out grade, level, flag, name and the columns of the
 * current mode. In trial mode DrawPanel also calls DrawReward, which places up to three reward
 * icons for the tier matched in the trial constructor. Clicking a row asks FriendsInfoManager for
 * that player's info.
 */
using UnityEngine;
using NetMessage;
using gs;


/// <summary>
/// A Gui2ImgBtn whose inherited mImageName and mDownImageName are replaced after the base
/// constructor runs, so one class can show up, stay, down or neutral backgrounds.
/// </summary>
public class UI_TourRoundRankingBase : Gui2ImgBtn
{


	/// <summary>
	/// Field initializers run before any constructor body, so this texture is ready when DrawReward
	/// meets a trophy reward.
	/// </summary>
	TexInfo    _texTrophy = TaiManager.Instance.GetInfo ("ios_img_tour_ranking_trophy"); 
	TexInfo    mScoreBG = TaiManager.Instance.GetInfo ("ios_img_main_ranking_list_pointbg"); 
    
    /// <summary>
    /// Plain photo frame drawn under the avatar on every row.
    /// </summary>
    TexInfo _texDefault;
    TexInfo _texProfile;
    /// <summary>
    /// Avatar fetched per uid in Init; the profile frame is drawn only when this is non-null.
    /// </summary>
    TexInfo _texAvatar;
    TexInfo _texNatinal;
    /// <summary>
    /// Loaded only when Init finds the row's player in the friend list.
    /// </summary>
    TexInfo _texFriendMark;


    TexInfo _texCourse;
    /// <summary>
    /// Both star textures load the same image and are told apart only by the scale DrawStar gives
    /// them.
    /// </summary>
    TexInfo _texStarS;
    TexInfo _texStarL;

    /// <summary>
    /// Set in Init to the trophy table length (3); Draw uses it to keep the rank index inside
    /// mTrophyInfo.
    /// </summary>
    int mTrophyMax = 0;
    /// <summary>
    /// Unscaled name width: 140 by default and 105 once an icon takes room; DrawPanel adds 40
    /// before scaling, so names are cut at 180 or 145 units.
    /// </summary>
    int MAX_NICK_NAME_WIDTH = 140;

	/// <summary>
	/// Shared trophy images for ranks 1 to 3, indexed by rank minus one.
	/// </summary>
	static TexInfo[] mTrophyInfo =
	{
		TaiManager.Instance.GetInfo( "ios_img_main_ranking_rank1" ),
		TaiManager.Instance.GetInfo( "ios_img_main_ranking_rank2" ),
		TaiManager.Instance.GetInfo( "ios_img_main_ranking_rank3" ),
	};

    /// <summary>
    /// Each constructor replaces this default, and DrawPanel's switch draws no mode columns while
    /// it stays RANKING_MAX.
    /// </summary>
    TourRankingMgr.eRankState m_rankState = TourRankingMgr.eRankState.RANKING_MAX;
    /// <summary>
    /// Common form of the row's data whatever its source, so drawing and click handling need only
    /// one type.
    /// </summary>
    TourRoundPlayer mData;
    /// <summary>
    /// Per-round results of this player, filled only in trial mode; a null entry means no record in
    /// that round.
    /// </summary>
    TourRoundPlayer[] mTrialPlayer = null;
    /// <summary>
    /// Indexed by casting TOUR_REWARD_TYPE to int; only slots 0 to 3 are filled, and only by the
    /// trial constructor.
    /// </summary>
    TexInfo[] REWARD_ICON = new TexInfo[ 9 ];
    GuiControl m_parent;
    /// <summary>
    /// Reward tier whose rank range holds this row's rank; stays null when no tier matches.
    /// </summary>
    TourReward mReward;
    /// <summary>
    /// Number of reward slots (0 to 3) whose type is not REWARD_TYPE_MAX; DrawReward picks its
    /// spacing from it.
    /// </summary>
    int iRewardCount = 0;
    bool mIsFriend = false;
    /// <summary>
    /// Icon texture for the equipped icon; it stays null if the icon data lookup fails even though
    /// mIsIconShow is true.
    /// </summary>
    TexInfo m_IconTex;
    bool mIsIconShow = false;

    /// <summary>
    /// The rect is sized from the default list2bg04 image, because AdjRect runs before the
    /// background is swapped below.
    /// </summary>
    public UI_TourRoundRankingBase( GuiControl parent, TourRoundPlayer data )
        : base( parent, "ios_img_tour_ranking_list2bg04", "ios_img_tour_ranking_list2bg04", TextureMgr.AlignOPT.LEFT_TOP, 0, 0, ConstEHeader.EHTYPE.EXTRA, 1.0f )
    {

        OriginalInfo MenuRt = TextureMgr.AdjRect( parent, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, mImageName.Width, mImageName.Height );
        Init( parent, MenuRt );

        m_rankState = TourRankingMgr.eRankState.RANKING_ROUND;
        SetInfo( data );

        // Only the local player's row shows its grade result: up gives bg01, stay gives bg02, down
        // and COUNT both give bg03; any other result keeps the base image.
        if( mData.m_UID == Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId )
        {
            switch( Singleton<TourManager>.Instance.GetMyGradeState( mData.m_eGrade, mData.m_iRank ) )
            {
            case TOUR_GRADE_RESULT.GRADE_RESULT_UP:

                mImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_list2bg01" );
                mDownImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_list2bg01" );

                break;

            case TOUR_GRADE_RESULT.GRADE_RESULT_STAY:

                mImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_list2bg02" );
                mDownImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_list2bg02" );

                break;

            case TOUR_GRADE_RESULT.GRADE_RESULT_DOWN:

                mImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_list2bg03" );
                mDownImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_list2bg03" );

                break;

            case TOUR_GRADE_RESULT.GRADE_RESULT_COUNT:

                mImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_list2bg03" );
                mDownImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_list2bg03" );

                break;
            }
        }
        else
        {
            mImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_list2bg04" );
            mDownImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_list2bg04" );
        }

        // Must come after SetInfo, since Init reads mData throughout.
        Init();
    }

    /// <summary>
    /// Trial rows use the listbg image family; unlike round rows, a COUNT result maps back to the
    /// neutral bg04 here.
    /// </summary>
    public UI_TourRoundRankingBase( GuiControl parent, TourTrialRank data )
        : base( parent, "ios_img_tour_ranking_listbg04", "ios_img_tour_ranking_listbg04", TextureMgr.AlignOPT.LEFT_TOP, 0, 0, ConstEHeader.EHTYPE.EXTRA, 1.0f )
    {
        OriginalInfo MenuRt = TextureMgr.AdjRect( parent, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, mImageName.Width, mImageName.Height );
        Init( parent, MenuRt );

        m_rankState = TourRankingMgr.eRankState.RANKING_TRIAL;

        SetInfo( data );

        if( mData.m_UID == Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId )
        {
            switch( Singleton<TourManager>.Instance.GetMyGradeState( mData.m_eGrade, mData.m_iRank ) )
            {
            case TOUR_GRADE_RESULT.GRADE_RESULT_UP:

                mImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_listbg01" );
                mDownImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_listbg01" );

                break;

            case TOUR_GRADE_RESULT.GRADE_RESULT_STAY:

                mImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_listbg02" );
                mDownImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_listbg02" );

                break;

            case TOUR_GRADE_RESULT.GRADE_RESULT_DOWN:

                mImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_listbg03" );
                mDownImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_listbg03" );

                break;

            case TOUR_GRADE_RESULT.GRADE_RESULT_COUNT:

                mImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_listbg04" );
                mDownImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_listbg04" );

                break;
            }
        }
        else
        {
            mImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_listbg04" );
            mDownImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_listbg04" );
        }

        // Only four reward icons are loaded, matching the star, GP, chip and heart branches of the
        // inner DrawReward.
        REWARD_ICON[0] = TaiManager.Instance.GetInfo( "ios_img_hubjoin_star" );
        REWARD_ICON[1] = TaiManager.Instance.GetInfo( "ios_img_hubjoin_gp" );
        REWARD_ICON[2] = TaiManager.Instance.GetInfo( "ios_img_hubjoin_chip" );
        REWARD_ICON[3] = TaiManager.Instance.GetInfo( "ios_img_hubjoin_heart" );

        // The loop never breaks, so when rank ranges overlap the last matching tier wins; rank 5
        // inside both 1–10 and 4–6 takes whichever tier is listed later.
        foreach( TourReward tr in Singleton<TourManager>.Instance.CurTourTrial.m_lstReward )
        {
            if( mData.m_iRank >= tr.m_iMinRank && mData.m_iRank <= tr.m_iMaxRank )
            {
                mReward = tr;
            }
        }
        // Counts the filled reward types so DrawReward can centre one, two or three icons.
        if( mReward != null )
        {
            if( mReward.m_eRewardType1 != TOUR_REWARD_TYPE.REWARD_TYPE_MAX )
            {
                ++iRewardCount;
            }
            if( mReward.m_eRewardType2 != TOUR_REWARD_TYPE.REWARD_TYPE_MAX )
            {
                ++iRewardCount;
            }
            if( mReward.m_eRewardType3 != TOUR_REWARD_TYPE.REWARD_TYPE_MAX )
            {
                ++iRewardCount;
            }
        }

        Init();
    }
    
    /// <summary>
    /// Monthly rows ignore grade results: only the local player's row is set apart, with listbg02.
    /// </summary>
    public UI_TourRoundRankingBase( GuiControl parent, TourMonthRank data )
        : base( parent, "ios_img_tour_ranking_listbg04", "ios_img_tour_ranking_listbg04", TextureMgr.AlignOPT.LEFT_TOP, 0, 0, ConstEHeader.EHTYPE.EXTRA, 1.0f )
    {
        OriginalInfo MenuRt = TextureMgr.AdjRect( parent, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, mImageName.Width, mImageName.Height );
        Init( parent, MenuRt );

        m_rankState = TourRankingMgr.eRankState.RANKING_MONTHLY;
        SetInfo( data );

        if( mData.m_UID == Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId )
        {
            mImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_listbg02" );
            mDownImageName = TaiManager.Instance.GetInfo( "ios_img_tour_ranking_listbg02" );
        }

        Init();
    }
    
    /// <summary>
    /// A player who is not a friend gets a FriendData built from the row with an empty
    /// FriendRankData; a friend is requested by uid alone.
    /// </summary>
    public override void ClickAction()
    {
        base.ClickAction();

        if( mData != null )
        {
            if( Singleton<FriendManager>.Instance.GetMyFriend( mData.m_UID ) == null )
            {
                FriendData fdata = new FriendData();
                fdata.uid = mData.m_UID;
                fdata.strUserNick = mData.m_strNick;
                fdata.strNatinalCode = mData.m_strNational;
                fdata.nUserLevel = mData.m_byLevel;
                fdata.eGrade = mData.m_eGrade;
                fdata.m_nIconId = mData.m_nIconId;
                fdata.rankInfo = new FriendRankData();
                
                Singleton<FriendsInfoManager>.Instance.RequestFriendInfo( fdata );
            }
            else
            {
                Singleton<FriendsInfoManager>.Instance.RequestFriendInfo( mData.m_UID );
            }
        }
    }
    
    /// <summary>
    /// Loads textures and icon state from mData, so SetInfo must already have run. Ownership here
    /// is checked against LoginData's uid.
    /// </summary>
    public void Init()
    {
        bool bMine = Singleton<LoginData>.Instance.uid == mData.m_UID;

        _texDefault = TaiManager.Instance.GetInfo( "ios_img_myinfo_photo" );

        _texProfile = TaiManager.Instance.GetInfo( "ios_img_myinfo_profile_photoW" );

        _texAvatar = HUB2.GetUserInfoFromWWW( mData.m_UID );


        // Both star fields point at the same image.
        _texStarS = TaiManager.Instance.GetInfo( "ios_img_quest_star_clear" );
        _texStarL = TaiManager.Instance.GetInfo( "ios_img_quest_star_clear" );

        if( mData != null )
        {
            mIsFriend = Singleton<FriendManager>.Instance.IsMyFriend( mData.m_UID );

            // For the local player the icon comes from IconManager's equipped data when that is
            // loaded, or else from RoomManager's equipIconId; other players use the id in mData.
            // An id of zero means no icon.
            if( bMine == true )
            {
                if( Singleton<IconManager>.Instance.m_EquipedIconData != null )
                {
                    mIsIconShow = Singleton<IconManager>.Instance.m_EquipedIconData.m_Index != 0;
                }
                else
                {
                    mIsIconShow = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipIconId != 0;
                }
            }
            else
            {
                mIsIconShow = mData.m_nIconId != 0;
            }
        }

        if( mIsFriend == true )
        {
            _texFriendMark = TaiManager.Instance.GetInfo( "friendmark" );
        }

        // Always 3, the number of trophy images.
        mTrophyMax = mTrophyInfo.Length;

        // Resolves the icon image the same way mIsIconShow was decided; a failed GetIconData
        // lookup leaves m_IconTex null.
        if( mIsIconShow )
        {
            if( bMine == true )
            {
                if( Singleton<IconManager>.Instance.m_EquipedIconData != null )
                {
                    m_IconTex = TaiManager.Instance.GetInfo( Singleton<IconManager>.Instance.m_EquipedIconData.m_strIconImg );
                }
                else if( Singleton<IconManager>.Instance.GetIconData(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipIconId) != null)
                {
                    m_IconTex = TaiManager.Instance.GetInfo( Singleton<IconManager>.Instance.GetIconData( Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipIconId ).m_strIconImg );
                }
            }
            else
            {
                if( Singleton<IconManager>.Instance.GetIconData( mData.m_nIconId ) != null )
                {
                    m_IconTex = TaiManager.Instance.GetInfo( Singleton<IconManager>.Instance.GetIconData( mData.m_nIconId ).m_strIconImg );
                }
            }

            // Narrows the name to leave room for the icon that DrawPanel draws in front of it.
            MAX_NICK_NAME_WIDTH = 105;
        }
    }
    
    /// <summary>
    /// Draw order sets the layering: background, rank, photo frame, profile frame, avatar, then the
    /// panel text, with the friend mark last so it sits on top.
    /// </summary>
    public override void Draw( Material mat )
    {
        TexInfo img = GetImgName();
        TextureMgr.Instance.DrawInfo( img, new Vector2( mRect.x, mRect.y ), new Vector2( mImgScale, mImgScale ), new Color( 1f, 1f, 1f, mAlpha ), TextureMgr.AlignOPT.LEFT_TOP );
        
        float scale = TextureMgr.Instance.SCALE;
        
        // Ranks above 3 are drawn as numbers and ranks 1 to 3 as trophies; a rank of 0 or below
        // draws nothing here.
        if( mData.m_iRank > 3 )
        {
            TextureMgr.Instance.DrawFont( "font55", mRect.x + 28 * scale, mRect.y + mRect.height * 0.5f, mData.m_iRank.ToString(), new Color32( 225, 225, 225, 225 ), TextureMgr.AlignOPT.CENTER_MID, -1, 0.7f );
        }
        else if( mData.m_iRank > 0 && mData.m_iRank <= mTrophyMax )
        {
            TextureMgr.Instance.DrawInfo( mTrophyInfo[ mData.m_iRank - 1 ], mRect.x + 29 * scale, mRect.y + mRect.height * 0.5f, TextureMgr.AlignOPT.CENTER_MID );
        }
        
        // Frame, profile overlay and avatar all share the centre 90 scaled units from the left
        // edge and the scale 0.6.
        TextureMgr.Instance.DrawInfo( _texDefault, new Vector2( mRect.x + 90 * scale, mRect.y + mRect.height * 0.5f ), new Vector2( 0.6f, 0.6f ), Color.white, TextureMgr.AlignOPT.CENTER_MID );
        if( _texAvatar != null )
            TextureMgr.Instance.DrawInfo( _texProfile, new Vector2( mRect.x + 90 * scale, mRect.y + mRect.height * 0.5f ), new Vector2( 0.6f, 0.6f ), Color.white, TextureMgr.AlignOPT.CENTER_MID );
        TextureMgr.Instance.DrawInfo( _texAvatar, new Vector2( mRect.x + 90 * scale, mRect.y + mRect.height * 0.5f ), new Vector2( 0.6f, 0.6f ), Color.white, TextureMgr.AlignOPT.CENTER_MID );
        DrawPanel();

        if( mIsFriend == true )
        {
            TextureMgr.Instance.DrawInfo( _texFriendMark, new Vector2( mRect.x + 100 * scale, mRect.y ), TextureMgr.AlignOPT.LEFT_TOP );
        }
    }

    /// <summary>
    /// Keeps the passed object by reference. On null it shows a message box, logs the error and
    /// leaves mData unchanged.
    /// </summary>
    public void SetInfo( TourRoundPlayer t_data )
    {
        if( t_data == null )
        {
            CUtil.Instance.CreateMessageBoxOK( "ERROR!! Data is null", ConstEHeader.EHTYPE.MESSAGEBOX, null );
            Singleton<LogManager>.Instance.LogError( "ERROR!! Data is null!!" );
            return;
        }
        
        mData = t_data;
    }

    /// <summary>
    /// Builds a TourRoundPlayer from the trial rank; the score is set to -1 and m_bPlay to false
    /// because a trial total has no single round score, and its TP becomes m_iPoint.
    /// </summary>
    public void SetInfo( TourTrialRank t_data )
    {
        if( t_data == null )
        {
            CUtil.Instance.CreateMessageBoxOK( "ERROR!! Data is null", ConstEHeader.EHTYPE.MESSAGEBOX, null );
            Singleton<LogManager>.Instance.LogError( "ERROR!! Data is null!!" );
            return;
        }

        mData = new TourRoundPlayer();
        mData.m_UID = t_data.m_UID;
        mData.m_strNick = t_data.m_strNick;
        mData.m_iScore = -1;
        mData.m_iRank = t_data.m_iRank;
        mData.m_iPoint = t_data.m_iTP;
        mData.m_eGrade = t_data.m_eGrade;
        mData.m_byLevel = t_data.m_byLevel;
        mData.m_bPlay = false;
        mData.m_strNational = t_data.m_strNational;
        mData.m_nIconId = t_data.m_nIconId;

        // One slot per round of the current tour, matched by uid, so DrawPanel can show this
        // player's score in each round.
        mTrialPlayer = new TourRoundPlayer[ Singleton<TourManager>.Instance.CurTour.m_lstRound.Count ];

        for( int i = 0; i < Singleton<TourManager>.Instance.CurTour.m_lstRound.Count; i++ )
        {
            TourRoundPlayer temp = Singleton<TourManager>.Instance.CurTour.m_lstRound[ i ].GetRoundPlayer( mData.m_UID );

            if( temp != null )
            {
                mTrialPlayer[ i ] = temp;
            }
            else
            {
                mTrialPlayer[ i ] = null;
            }
        }
    }

    /// <summary>
    /// Same conversion as the trial overload, but with no per-round lookup, since monthly rows show
    /// only the point total.
    /// </summary>
    public void SetInfo( TourMonthRank t_data )
    {
        if( t_data == null )
        {
            CUtil.Instance.CreateMessageBoxOK( "ERROR!! Data is null", ConstEHeader.EHTYPE.MESSAGEBOX, null );
            Singleton<LogManager>.Instance.LogError( "ERROR!! Data is null!!" );
            return;
        }

        mData = new TourRoundPlayer();
        mData.m_UID = t_data.m_UID;
        mData.m_strNick = t_data.m_strNick;
        mData.m_iScore = -1;
        mData.m_iRank = t_data.m_iRank;
        mData.m_iPoint = t_data.m_iTP;
        mData.m_eGrade = t_data.m_eGrade;
        mData.m_byLevel = t_data.m_byLevel;
        mData.m_bPlay = false;
        mData.m_strNational = t_data.m_strNational;
        mData.m_nIconId = t_data.m_nIconId;
    }
    
    /// <summary>
    /// Turns the grade into stars: it subtracts 4 from the enum value, clamps the result at 0, and
    /// gives one large star per 5 steps plus a small star for each step left over. An enum value of
    /// 16 gives iStep 12, so 2 large and 2 small stars.
    /// </summary>
    public void DrawStar( eCHAR_GRADE tGrade, Vector2 pos )
    {
        {
            int iStep = ( int )tGrade - 4;
            
            int temp1 = 0;
            int temp2 = 0;
            
            iStep = ( iStep > 0 ) ? iStep : 0;

            float gap = 0f;
            float mCellScale = TextureMgr.Instance.SCALE;
            
            temp2 = iStep / 5;
            temp1 = iStep - ( temp2 * 5 );
            
            for( int j = 0 ; j < temp2 ; j++ )
            {
                // Large stars overlap by 11 texture pixels each, scaled.
                gap = ( _texStarL.Width - 11 ) * mCellScale;
                TextureMgr.Instance.DrawInfo( _texStarL, new Vector2( pos.x + gap * j, pos.y ), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.CENTER_TOP );
            }
            
            // Small stars start just past the large ones, shifted 5 scaled units left; with no
            // large stars gap is still 0, so they start at pos.x minus 5.
            float offset_x = pos.x + gap * temp2 + ( -5f ) * mCellScale;
            
            for( int i = 0 ; i < temp1 ; i++ )
            {
                // Small stars are drawn at 0.6 scale and spaced at width minus 21, so they overlap
                // more than the large ones.
                gap = ( _texStarS.Width - 21 ) * mCellScale;
                TextureMgr.Instance.DrawInfo( _texStarS, new Vector2( offset_x + gap * i, pos.y + 4 * mCellScale ), new Vector2( 0.6f, 0.6f ), Color.white, TextureMgr.AlignOPT.CENTER_TOP );
            }
        }
    }
    
    

    /// <summary>
    /// Draws everything after the avatar: grade backing and level at x 60, the flag at 154, the
    /// mode's columns, and the name. All x values are unscaled and multiplied by SCALE.
    /// </summary>
    public void DrawPanel()
    {
        float mCellScale = TextureMgr.Instance.SCALE;
        
        TexInfo gradeBG = TextureMgr.Instance.GetGradeRankingBG( mData.m_eGrade );
        
        if( gradeBG != null )
        {
            TextureMgr.Instance.DrawInfo( gradeBG, new Vector2( mRect.x + 60 * mCellScale, mRect.y + mRect.height * 0.8f ), new Vector2( 1f, 1f ), Color.white, TextureMgr.AlignOPT.CENTER_MID );
        }
        
        TextureMgr.Instance.DrawFont( "font20OutLine", mRect.x + 60 * mCellScale, mRect.y + mRect.height * 0.8f, mData.m_byLevel.ToString(), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID );

        string natinalcode = null;
        // The local player's flag comes from RoomManager rather than the row data; a null code
        // falls back to "A1".
        if( Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId == mData.m_UID )
            natinalcode = Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode;
        else
            natinalcode = mData.m_strNational;

        if( natinalcode == null )
            natinalcode = "A1";

      
        // Its y is scaled by GuiControl.SCALE, unlike the TextureMgr SCALE used elsewhere in this
        // method.
        TextureMgr.Instance.DrawInfo( TaiManager.Instance.GetCountryFlag(natinalcode), new Vector2( mRect.x + 154 * mCellScale, mRect.y + 38 * GuiControl.SCALE ), new Vector2(0.395f, 0.395f), Color.white, TextureMgr.AlignOPT.CENTER_MID );
        

        string scoreS = string.Empty;
        string pointS = string.Empty;
        string rewardS = string.Empty;
        string rewardPointS = string.Empty;
        string name     = mData.m_strNick;
        // Trailing spaces are trimmed before the name is cut to fit MAX_NICK_NAME_WIDTH plus 40,
        // scaled.
        name            = CUtil.Instance.StringReduece( "font30_Main", name.TrimEnd(), ( MAX_NICK_NAME_WIDTH + 40 ) * mCellScale, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f );
        // Base point of the columns; each mode's columns are offsets from x 321 at row height 40.
        float positionX = 321;
		float positionY = 40;

        // A negative rank stops here, so grade, level and flag are drawn but the columns and name
        // are not.
        if( mData.m_iRank < 0 )
            return;

        switch( m_rankState )
        {
        case TourRankingMgr.eRankState.RANKING_ROUND:

            // Rows that did not play show "-" for score and points; a played score of exactly 0 is
            // swapped for localized text.
            if( mData.m_bPlay == true )
            {
                scoreS = mData.m_iScore.ToString();
                pointS = mData.m_iPoint.ToString();
            }
            else
            {
                scoreS = "-";
                pointS = "-";
            }

            if( scoreS == "0" )
                scoreS = Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_576", false );
            
            int iRankTP = 0;
            
            // The round number is 1-based, so round 1 reads m_lstTPRewardType[0]; the length check
            // skips rounds with no TP type, and any result of 0 shows as "-".
            if( mData.m_bPlay == true )
            {
                if( Singleton<TourManager>.Instance.CurTourTrial.m_lstTPRewardType.Length > ( Singleton<TourManager>.Instance.SelectRound.m_kRound.round - 1 ) )
                {
                    iRankTP = Singleton<TourManager>.Instance.GetRoundRankTP( mData.m_iRank, Singleton<TourManager>.Instance.CurTourTrial.m_lstTPRewardType[ Singleton<TourManager>.Instance.SelectRound.m_kRound.round - 1 ] );
                }
            }

            rewardPointS = ( iRankTP == 0 ) ? "-" : iRankTP.ToString();
            
            // Score at x 497, points at 657 and TP right-aligned at 878, all before scaling.
            TextureMgr.Instance.DrawFont( "font30_Main", mRect.x + ( positionX + 176 ) * mCellScale, mRect.y + ( positionY ) * mCellScale, scoreS, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID );
            TextureMgr.Instance.DrawFont( "font30_Main", mRect.x + ( positionX + 336 ) * mCellScale, mRect.y + ( positionY ) * mCellScale, pointS, new Color(1f, 0.92f, 0.72f), TextureMgr.AlignOPT.CENTER_MID );
            TextureMgr.Instance.DrawFont( "font30_Main", mRect.x + ( positionX + 557 ) * mCellScale, mRect.y + ( positionY ) * mCellScale, rewardPointS, Color.white, TextureMgr.AlignOPT.RIGHT_MID );

            break;
        // One score per tour round, starting at x 399 and 72 units apart; a null entry or an
        // unplayed round shows "-".
        case TourRankingMgr.eRankState.RANKING_TRIAL:
            {
                float point_sX = ( positionX + 78 ) * mCellScale;
                float gap = 72 * mCellScale;

                for( int i = 0; i < mTrialPlayer.Length; i++ )
                {
                    if( mTrialPlayer[ i ] == null )
                        scoreS = "-";
                    else if( mTrialPlayer[ i ].m_bPlay == true )
                    {
                        if( mTrialPlayer[ i ].m_iScore == 0 )
                            scoreS = Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_576", false );
                        else
                            scoreS = mTrialPlayer[ i ].m_iScore.ToString();
                    }
                    else
                    {
                        scoreS = "-";
                    }

                    TextureMgr.Instance.DrawFont( "font30", mRect.x + point_sX + gap * i, mRect.y + ( positionY ) * mCellScale, scoreS, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f );
                }

                // Any round count other than 4 puts a "-" in the fourth slot; with 3 rounds, slots
                // 0 to 2 hold scores and slot 3 shows "-".
                if( mTrialPlayer.Length != 4 )
                {
                    TextureMgr.Instance.DrawFont( "font30", mRect.x + point_sX + gap * 3, mRect.y + ( positionY ) * mCellScale, "-", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f );
                }
            }

            // The trial total TP sits at x 694, and the reward icons start at 735.
            rewardPointS = mData.m_iPoint.ToString();

            TextureMgr.Instance.DrawFont( "font30_Main", mRect.x + ( positionX + 373 ) * mCellScale, mRect.y + ( positionY ) * mCellScale, rewardPointS, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f );
            DrawReward( mData.m_iRank, new Vector2( mRect.x + ( positionX + 414 ) * mCellScale, mRect.y + ( positionY ) * mCellScale ) );


            break;
        case TourRankingMgr.eRankState.RANKING_MONTHLY:

            // Monthly rows show only the point total, right-aligned at x 665.
            rewardPointS = mData.m_iPoint.ToString();
            TextureMgr.Instance.DrawFont( "font30_Main", mRect.x + ( positionX + 344 ) * mCellScale, mRect.y + ( positionY ) * mCellScale, rewardPointS, Color.white, TextureMgr.AlignOPT.RIGHT_MID );

            break;
        }

        float nameX = 0;

        // With an icon, the icon goes at x 196, centred on the row, and the name moves 40 units
        // right to 221.
        if( mIsIconShow )
        {
            nameX = 40;
            TextureMgr.Instance.DrawInfo( m_IconTex, new Vector2( mRect.x + ( positionX - 125 ) * mCellScale, mRect.center.y ), new Vector2( 1.0f, 1.0f ), Color.white, TextureMgr.AlignOPT.CENTER_MID );
        }

        TextureMgr.Instance.DrawFont( "font30_Main", mRect.x + ( positionX - 140 + nameX ) * mCellScale, mRect.y + ( positionY ) * mCellScale, name, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f );
    }
    
    /// <summary>
    /// Picks offsets from iRewardCount: the first icon sits at gap1 and each next one gap2 further
    /// on. For three rewards at scale 1 the icons land at 24, 81 and 138; a single reward sits at
    /// 79, half of 158.
    /// </summary>
    public void DrawReward( int ranking, Vector2 Offset )
    {
        float mCellScale = TextureMgr.Instance.SCALE;
        float gap        = 158 * mCellScale;
        float gap1       = 0;
        float gap2       = 0;

        {
            if( iRewardCount == 1 )
            {
                gap1 = gap / 2;
            }
            else if( iRewardCount == 2 )
            {
                gap1 = 54 * mCellScale;
                gap2 = 63 * mCellScale;
            }
            else if( iRewardCount == 3 )
            {
                gap1 = 24 * mCellScale;
                gap2 = 57 * mCellScale;
            }
        }
        
        // The offsets are worked out before this check, but a row with no matching tier draws
        // nothing.
        if( mReward == null )
            return;
        
        // The first type is drawn even when it is REWARD_TYPE_MAX, in which case the inner
        // DrawReward draws nothing; drawing stops at the first later slot of type MAX.
        DrawReward( Offset.x + gap1, Offset.y, mReward.m_eRewardType1, mReward.m_iRewardValue1, mReward.m_iRewardCount1 );
        if( mReward.m_eRewardType2 == TOUR_REWARD_TYPE.REWARD_TYPE_MAX )
            return;
        DrawReward( Offset.x + gap1 + gap2, Offset.y, mReward.m_eRewardType2, mReward.m_iRewardValue2, mReward.m_iRewardCount2 );
        if( mReward.m_eRewardType3 == TOUR_REWARD_TYPE.REWARD_TYPE_MAX )
            return;
        DrawReward( Offset.x + gap1 + gap2 + gap2, Offset.y, mReward.m_eRewardType3, mReward.m_iRewardValue3, mReward.m_iRewardCount3 );
    }
    
    /// <summary>
    /// Draws one reward at (fX, fY) with an "x{count}" label under it; a count of zero or below
    /// leaves the label empty.
    /// </summary>
    void DrawReward( float fX, float fY, TOUR_REWARD_TYPE eType, int iValue, int iCount )
    {
        float mCellScale = TextureMgr.Instance.SCALE;
        string imgs = string.Empty;
        
        if( iCount <= 0 )
            imgs = string.Empty;
        else
            imgs = string.Format( "x{0}", iCount );
        
        // Star and heart icons use scale 0.52 and GP and chip use 0.7, each raised 11 scaled units
        // with the label 18 below.
        if( eType == TOUR_REWARD_TYPE.REWARD_TYPE_STAR || eType == TOUR_REWARD_TYPE.REWARD_TYPE_HEART )
        {
          
            TextureMgr.Instance.DrawInfo( REWARD_ICON[ ( int )eType ], fX, fY - 11 * mCellScale, Vector2.one * 0.52f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
            TextureMgr.Instance.DrawFont( "font20", fX, fY + 18 * mCellScale, imgs, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f );
        }
        else if( eType == TOUR_REWARD_TYPE.REWARD_TYPE_GP || eType == TOUR_REWARD_TYPE.REWARD_TYPE_CHIP )
        {

            TextureMgr.Instance.DrawInfo( REWARD_ICON[ ( int )eType ], fX, fY - 11 * mCellScale, Vector2.one * 0.7f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
            TextureMgr.Instance.DrawFont( "font20", fX, fY + 18 * mCellScale, imgs, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f );
        }
        else if( eType == TOUR_REWARD_TYPE.REWARD_TYPE_TROPHY )
        {

            TextureMgr.Instance.DrawInfo( _texTrophy, fX, fY, Vector2.one * 0.81f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
        }
        else if( eType != TOUR_REWARD_TYPE.REWARD_TYPE_MAX )
        {
            ItemBase itemData = Singleton<ItemManager>.Instance.GetItem( iValue );
            if( itemData == null )
                return;

            TexInfo itemIcon = TaiManager.Instance.GetTexInfo( itemData.m_strImageFile );
            TextureMgr.Instance.DrawInfo( itemIcon, fX, fY - 11 * mCellScale, Vector2.one * 0.56f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
            TextureMgr.Instance.DrawFont( "font20", fX, fY + 18 * mCellScale, imgs, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f );
        }
    }

}
