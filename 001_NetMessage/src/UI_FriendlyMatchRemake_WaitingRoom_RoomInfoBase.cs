/*
 * Draws one room tile in the friendly-match waiting room from a FriendlyMatchRemake_RoomInfo:
 * course and game-type images, room number, channel, player count, holes and tee, distance limit,
 * entry fee and rule icons. The constructor resolves the fee data from the game type and the
 * distance limit from the room's limit index. It sets m_bEnable from the manager's availability
 * check, or true while GallerySwitch is on. A private room the player may use gets a child enter
 * button, while an open one is joined by tapping the tile. Private or unusable tiles get a lock
 * overlay, which can show the distance range the player misses.
 */
using UnityEngine;
using gs;

public class UI_FriendlyMatchRemake_WaitingRoom_RoomInfoBase : GuiControl
{
    //하단 쪽 배경 이미지
    private TexInfo m_ImgBG = TaiManager.Instance.GetInfo("ios_friend_enter_room");

    //방 겉면 이미지
    private TexInfo m_ImgCourse;
    /// <summary>
    /// Null for game types other than stroke and team; see GetGameTypeImg.
    /// </summary>
    private TexInfo m_ImgGameType;
    private TexInfo m_ImgLock = TaiManager.Instance.GetInfo("ios_friend_enter_room_lock");
    private TexInfo m_ImgLockTextBG = TaiManager.Instance.GetInfo("ios_friend_enter_room_lock_back");
    private TexInfo m_ImgLocker = TaiManager.Instance.GetInfo("ios_img_shoppopup_lock");
    /// <summary>
    /// Currency icon chosen by GetStrFeetype in the constructor; drawn only when a fee row is
    /// shown.
    /// </summary>
    private TexInfo m_ImgFeeType;
    private TexInfo m_IconNoItem = TaiManager.Instance.GetInfo("ios_friend_enter_room_no_item");
    private TexInfo m_IconNoSkill = TaiManager.Instance.GetInfo("ios_friend_enter_room_no_skill");
    private TexInfo m_IconNoGallery = TaiManager.Instance.GetInfo("ios_friend_enter_room_no_view");

    private FriendlyMatchRemake_RoomInfo m_RoomInfo;
    private FriendlyMatchRemake_Distance.Distance_Limit m_Distance;
    /// <summary>
    /// Admission rules for the room's game type: FeeType picks the currency and FeeAmount the price
    /// that CheckEnter compares with the player's balance.
    /// </summary>
    private FriendlyMatchRemake_Admission m_eFeeData;
    /// <summary>
    /// Left unset when the room's CourseIndex is -1.
    /// </summary>
    private CCourseIndexEntity courseData;

    /// <summary>
    /// True for rooms whose Publish flag is false.
    /// </summary>
    bool m_bLock;
    /// <summary>
    /// Whether the player may use this room. Set once in the constructor and through Enable, never
    /// recomputed while drawing.
    /// </summary>
    bool m_bEnable;

    public UI_FriendlyMatchRemake_WaitingRoom_RoomInfoBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, FriendlyMatchRemake_RoomInfo roomInfo)
    {
        if (roomInfo == null)
        {
            // A null roomInfo returns before Init, so no rectangle, images or room data are set.
            return;
        }

        // The tile's rectangle is sized from the background image and placed by alignOpt and the
        // margins.
        OriginalInfo adjRect = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, m_ImgBG.Width, m_ImgBG.Height);
        this.Init(parent, adjRect);

        m_RoomInfo = roomInfo;

        m_ImgGameType = GetGameTypeImg(roomInfo.GameType);
        m_bLock = !(roomInfo.Publish);

        // GallerySwitch overrides the availability check, so every tile built with it on is
        // enabled.
        m_bEnable = Singleton<FriendlyMatchRemakeMgr>.Instance.CheckAvailableRoomInfo(roomInfo) || Singleton<FriendlyMatchRemakeMgr>.Instance.GallerySwitch;

        // This must run before GetStrFeetype on the next line, which reads m_eFeeData.FeeType.
        m_eFeeData = Singleton<FriendlyMatchRemakeMgr>.Instance.GetAdmission(roomInfo.GameType);
        m_ImgFeeType = TaiManager.Instance.GetInfo(GetStrFeetype());

        // CourseIndex -1 skips the course lookup and leaves m_ImgCourse null.
        if (roomInfo.CourseIndex == -1)
        {
            m_ImgCourse = null;
        }
        else
        {
            courseData = CCourseData.Instance.GetCourseIndexData(roomInfo.CourseIndex);
            m_ImgCourse = TaiManager.Instance.GetInfo(courseData.m_sCourseImage1);
        }
       
        // DistanceLimitIndex is cast to eFRIENDLY_DISTANCE and resolved for this game type. A null
        // result makes GetDistanceText return an empty string.
        m_Distance = Singleton<FriendlyMatchRemakeMgr>.Instance.GetLimitedDistance(roomInfo.GameType, (NetMessage.eFRIENDLY_DISTANCE)roomInfo.DistanceLimitIndex);

        // The enter button is built with this tile as its parent, at the bottom centre; open rooms
        // are entered by tapping the tile instead.
        if (m_bLock && m_bEnable)
        {
            UI_FriendlyMatchRemake_WaitingRoom_RoomInfoEnterBtn enterBtn = new UI_FriendlyMatchRemake_WaitingRoom_RoomInfoEnterBtn(this, TextureMgr.AlignOPT.CENTER_BOT, -6f, 15f, roomInfo.Index, roomInfo.ChennalIndex);
        }
    }

    /// <summary>
    /// Setting Enable only stores the flag; it neither adds nor removes the enter button built in
    /// the constructor.
    /// </summary>
    public bool Enable
    {
        get
        {
            return m_bEnable;
        }
        set
        {
            m_bEnable = value;
        }
    }

    //게임타입 이미지
    public TexInfo GetGameTypeImg(gs.FRIENDLY_MATCH_REMAKE_TYPE gametype)
    {
        // Only stroke and team have title images; any other type returns null.
        switch (gametype)
        {
            case gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE:
                return TaiManager.Instance.GetInfo("ios_friend_enter_room_title_02");
            case gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM:
                return TaiManager.Instance.GetInfo("ios_friend_enter_room_title_03");
        }

        return null;
    }

    //입장가능한지 체크
    public bool CheckEnter()
    {
        // GallerySwitch skips every fee check. Otherwise each currency compares the player's
        // balance with FeeAmount. Star and GP add the paid balance, so star 3 plus paidStar 2
        // gives 5, and a fee of 6 fails. Heart uses drink alone and chip uses coin alone. A fee
        // type with no branch here, such as item, always passes.
        if (Singleton<FriendlyMatchRemakeMgr>.Instance.GallerySwitch)
        {
            return true;
        }

        if (m_eFeeData.FeeType == gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_STAR && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar < m_eFeeData.FeeAmount)
        {
            return false;
        }
        else if (m_eFeeData.FeeType == gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_GP && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney < m_eFeeData.FeeAmount)
        {
            return false;
        }
        else if (m_eFeeData.FeeType == gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_HEART && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink < m_eFeeData.FeeAmount)
        {
            return false;
        }
        else if (m_eFeeData.FeeType == gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_CHIP && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin < m_eFeeData.FeeAmount)
        {
            return false;
        }

        return true;
    }

    //피타입에 따른 이미지
    public string GetStrFeetype()
    {
        // Maps the fee type to a currency icon name. Item and chip map to an empty name, and any
        // unlisted type gets the same name as star.
        switch (m_eFeeData.FeeType)
        {
            case gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_STAR:
                return "ios_friend_game_set_enter_03";
            case gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_GP:
                return "ios_friend_game_set_enter_02";
            case gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_HEART:
                return "ios_friend_game_set_enter_01";
            case gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_ITEM:
                return "";
            case gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_CHIP:
                return "";
        }
        return "ios_friend_game_set_enter_03";
    }

    override public void Draw(Material mat)
    {
        //배경
        TextureMgr.Instance.DrawInfo(m_ImgBG, mRect.center, Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // Course image at half scale. Every offset in this method is multiplied by SCALE.
        TextureMgr.Instance.DrawInfo(m_ImgCourse, new Vector2(mRect.center.x + -74f * SCALE, mRect.center.y + -93f * SCALE), Vector2.one * 0.5f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(m_ImgGameType, new Vector2(mRect.center.x + 19f * SCALE, mRect.center.y + -57f * SCALE), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        
        //방번호
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + -8f * SCALE, mRect.center.y + -113f * SCALE, m_RoomInfo.Index.ToString(), gs.gsColor.FadeBlack, TextureMgr.AlignOPT.LEFT_MID, 0, 0.83f);

        //채널
        string strChannel = (m_RoomInfo.ChennalIndex > 0) ? m_RoomInfo.ChennalIndex.ToString() : Singleton<LoginData>.Instance.channelIndex.ToString();
        // strChannel falls back to the player's own login channel when the room's ChennalIndex is
        // 0 or less.
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + -8f * SCALE, mRect.center.y + -127f * SCALE, strChannel, gs.gsColor.FadeBlack, TextureMgr.AlignOPT.LEFT_MID, 0, 0.83f);

        // Shown as current over maximum players, for example 3/4.
        string strPersonel = string.Format("{0}/{1}", m_RoomInfo.CurrPlayerCnt, m_RoomInfo.MaxPlayerCnt);
        Rect inPersonalRect = new Rect(mRect.center.x + 63f * SCALE, mRect.center.y + -114f * SCALE, 42f * SCALE, 0);
        TextureMgr.Instance.DrawFont("font20", inPersonalRect, strPersonel, gs.gsColor.Moss, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f);

        // True when no fee row is drawn, that is in gallery mode or for a fee of 0 or less. It
        // also picks the y positions of the hole and distance lines.
        bool bPayEnable = Singleton<FriendlyMatchRemakeMgr>.Instance.GallerySwitch || m_eFeeData.FeeAmount <= 0;

        //홀 정보
        string strHoleTee = string.Format("{0}H / {1}T", m_RoomInfo.HoleCount, m_RoomInfo.Tee);
        // Without a fee row the hole/tee line sits at a fixed 23; with one, its y comes from
        // ValueTester.GetValue(14, 10).
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + 93f * SCALE, mRect.center.y + (!bPayEnable ? ValueTester.GetValue(14, 10) : 23) * SCALE, strHoleTee, Color.black, TextureMgr.AlignOPT.RIGHT_MID, 0, 1.9f);

        //거리제한
        string strDistLimit = GetDistanceText();
        // The distance line moves the same way, between a fixed 56 and ValueTester.GetValue(15,
        // 40). It shows the range without arrows.
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + 93f * SCALE, mRect.center.y + (!bPayEnable ? ValueTester.GetValue(15, 40) : 56) * SCALE, strDistLimit, gs.gsColor.DarkRed, TextureMgr.AlignOPT.RIGHT_MID, 0, 1.1f);

        // Fee row: currency icon, the localized 'Fee' text and the amount, which turns SmoothRed
        // when CheckEnter fails.
        if (!bPayEnable)
        {
            //재화 종류
            TextureMgr.Instance.DrawInfo(m_ImgFeeType, new Vector2(mRect.center.x + ValueTester.GetValue(10, 52) * SCALE, mRect.center.y + ValueTester.GetValue(11, 68) * SCALE), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            //텍스트 'Fee'
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + ValueTester.GetValue(12) * SCALE, mRect.center.y + ValueTester.GetValue(11, 70) * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_38"), gs.gsColor.DarkRed, TextureMgr.AlignOPT.RIGHT_MID, 0, 0.83f);
            //비용
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + ValueTester.GetValue(13, 63) * SCALE, mRect.center.y + ValueTester.GetValue(11, 70) * SCALE, m_eFeeData.FeeAmount.ToString(), CheckEnter() ? Color.white : gs.gsColor.SmoothRed, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f);
        }

        
        // The three rule icons share one row at y offset 112 with fixed x slots, so a hidden icon
        // leaves a gap rather than shifting the others.
        float adjusty = 112 * SCALE;
        //아이템 사용 불가
        if (m_RoomInfo.NoItem)
        {
            TextureMgr.Instance.DrawInfo(m_IconNoItem, new Vector2(mRect.center.x + -79f * SCALE, mRect.center.y + adjusty), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }

        //기술 사용 불가
        if (m_RoomInfo.NoSkill)
        {
            TextureMgr.Instance.DrawInfo(m_IconNoSkill, new Vector2(mRect.center.x + -6f * SCALE, mRect.center.y + adjusty), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }

        //관전 허용 불가
        if (!m_RoomInfo.Gallery)
        {
            // This icon appears when Gallery is false, the opposite sense of the two flags above.
            TextureMgr.Instance.DrawInfo(m_IconNoGallery, new Vector2(mRect.center.x + 65f * SCALE, mRect.center.y + adjusty), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }

        // The overlay is drawn after all the details so it lies on top of them. It covers private
        // rooms and rooms the player cannot use.
        if (m_bLock || !m_bEnable)
        {
            DrawLock();
        }

        base.Draw(mat);
    }

    /// <summary>
    /// Builds the distance-limit text, treating 0 in Min or Max as no bound on that side. With
    /// disable true it compares the player's distance and appends ▲ above Max or ▼ below Min. For
    /// example, Min 0, Max 250 and distance 270 give '~ ' plus the formatted 250, then ▲.
    /// </summary>
    public string GetDistanceText(bool disable = false)
    {
        string strDistLimit = string.Empty;
        // These strings are built before the null check below, and stay empty when m_Distance is null.
        string strMaxDist = m_Distance != null ? Singleton<CUnitManager>.Instance.GetDistanceString(m_Distance.Max, "n1") : string.Empty;
        string strMinDist = m_Distance != null ? Singleton<CUnitManager>.Instance.GetDistanceString(m_Distance.Min, "n1") : string.Empty;

        //거리 제한 표시
        if (m_Distance != null && disable)
        {
            // The player's distance is needed only for the arrows, so it is fetched only in this
            // branch.
            float dist = Singleton<GambleMatchManager>.Instance.GetMyDistanceWithItem();

            // With both bounds 0 this branch gives '~ ' plus the formatted 0. The Max != 0 test
            // keeps the arrow off.
            if (m_Distance.Min == 0)
            {
                strDistLimit = string.Format("~ {0}", strMaxDist);
                if (m_Distance.Max < dist && m_Distance.Max != 0)
                {
                    strDistLimit += "▲";
                }
            }
            else if (m_Distance.Max == 0)
            {
                strDistLimit = string.Format("{0} ~", strMinDist);
                if (m_Distance.Min > dist && m_Distance.Min != 0)
                {
                    strDistLimit += "▼";
                }
            }
            else
            {
                // With both bounds set the over-Max test is checked first, so ▲ and ▼ are never
                // appended together.
                strDistLimit = string.Format("{0} ~ {1}", strMinDist, strMaxDist);
                if (m_Distance.Max < dist && m_Distance.Max != 0)
                {
                    strDistLimit += "▲";
                }
                else if (m_Distance.Min > dist && m_Distance.Min != 0)
                {
                    strDistLimit += "▼";
                }
            }
        }
        else if (m_Distance != null)
        {
            // Without arrows, two 0 bounds show the localized Buddy_Match_32 text instead of a
            // range.
            if (m_Distance.Min == 0 && m_Distance.Max == 0)
            {
                strDistLimit = Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_32");
            }
            else if (m_Distance.Min == 0)
            {
                strDistLimit = string.Format("~ {0}", strMaxDist);
            }
            else if (m_Distance.Max == 0)
            {
                strDistLimit = string.Format("{0} ~", strMinDist);
            }
            else
            {
                strDistLimit = string.Format("{0} ~ {1}", strMinDist, strMaxDist);
            }
        }
        return strDistLimit;
    }

    /// <summary>
    /// Draws the lock image and padlock, then text strips. A private room shows the Buddy_Match_28
    /// text at +2 and, if also unusable, the distance text with arrows at +47. An open but unusable
    /// room shows only the distance text, at +2.
    /// </summary>
    public void DrawLock()
    {
        TextureMgr.Instance.DrawInfo(m_ImgLock, mRect.center, Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(m_ImgLocker, new Vector2(mRect.center.x + -6 * SCALE, mRect.center.y + -71f * SCALE), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);

        if (m_bLock)
        {
            TextureMgr.Instance.DrawInfo(m_ImgLockTextBG, new Vector2(mRect.center.x + -6 * SCALE, mRect.center.y + 2f * SCALE), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + -6 * SCALE, mRect.center.y + 2f * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_28"), gs.gsColor.SmoothRed2, TextureMgr.AlignOPT.CENTER_MID, 0, 0.97f);

            if (!m_bEnable)
            {
                string strText = GetDistanceText(true);
                TextureMgr.Instance.DrawInfo(m_ImgLockTextBG, new Vector2(mRect.center.x + -6 * SCALE, mRect.center.y + 47f * SCALE), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
                TextureMgr.Instance.DrawFont("font20", mRect.center.x + -6 * SCALE, mRect.center.y + 47f * SCALE, strText, gs.gsColor.SmoothRed2, TextureMgr.AlignOPT.CENTER_MID, 0, 0.97f);
            }
        }
        else if (!m_bEnable)
        {
            string strText = GetDistanceText(true);
            TextureMgr.Instance.DrawInfo(m_ImgLockTextBG, new Vector2(mRect.center.x + -6 * SCALE, mRect.center.y + 2f * SCALE), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", mRect.center.x + -6 * SCALE, mRect.center.y + 2f * SCALE, strText, gs.gsColor.SmoothRed2, TextureMgr.AlignOPT.CENTER_MID, 0, 0.97f);
        }
    }

    /// <summary>
    /// Taps inside and outside the rectangle both fall through to base.onTouchUp_1; only an inside
    /// tap may first request entry.
    /// </summary>
    public override bool onTouchUp_1(Vector2 position)
    {
        if (!mRect.Contains(position))
        {
            return base.onTouchUp_1(position);
        }
        else
        {
            // A tap on an open room the player may enter joins it; a private room has its enter button.
            if (m_bEnable && !m_bLock)
                Singleton<FriendlyMatchRemakeMgr>.Instance.RequestEnterRoom(m_RoomInfo.Index, m_RoomInfo.ChennalIndex);
            return base.onTouchUp_1(position);
        }
    }
}
