/// <summary>
/// Scrollable room-list button that draws one joined player's entry: portrait, name, optional icon,
/// country flag and, for ready players, a network-quality badge. The constructor stores the join
/// info and the local-player flag, then prepares the shortened name, icon and ping textures. Update
/// attaches an emotion receiver once. GetImgName shows the ready image for ready players and the
/// room master. Draw works out the nation code from room, gallery or profile data, then uses
/// DrawJoinPlayer, which adds the ping badge, or DrawOutPlayer, which does not.
/// </summary>
public class UI_LobbyBaseBtn : Gui2ImgScrollBtn
{
  protected int mLevel;
  protected string mName;
  protected string mPrintName;
  protected int mGrade;
  protected TexInfo mPhotoBGTex;
  protected TexInfo mPhotoFrameTex;
  protected TexInfo mPhotoTex;
  protected bool mIsFriend = true;
  protected bool mIsPlayer;
  protected bool mIsMyPlayer;
  /// <summary>
  /// Source of the ready, room-master, icon and ping values that the drawing and image choice read.
  /// </summary>
  public NetMessage.JOIN_INFO mJoinInfo;
  public ushort mUniqueId;
  public long mHubID;
  /// <summary>
  /// Starts true and is cleared after the first Update, so the emotion receiver is attached only
  /// once.
  /// </summary>
  protected bool mCreateEmotion = true;
  protected TexInfo mReadyTex;
  protected bool mIsMultiGame;
  /// <summary>
  /// Nation code passed in. Draw uses it only as the last fallback when no other lookup yields a
  /// code.
  /// </summary>
  protected string mNationCode;
  protected TexInfo mIconTex;
  protected TexInfo mPingCheckIConBack;
  /// <summary>
  /// One texture per network status entry, indexed by grade.
  /// </summary>
  protected TexInfo[] mPingCheckICon;
  /// <summary>
  /// True when the join info carries a nonzero icon id. The name is then cut shorter to leave room
  /// for the icon.
  /// </summary>
  protected bool mIsIconShow;

  public UI_LobbyBaseBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, int nIndex, string name, int level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
    : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType, nIndex)
  {
    this.mReadyTex = TaiManager.Instance.GetInfo("ios_btn_game_roomlist_ready");
    this.mPhotoBGTex = TaiManager.Instance.GetInfo("ios_img_game_roomlist_photo");
    // The portrait is loaded from the hubid argument, while mHubID below is taken from the join
    // info.
    this.mPhotoTex = HUB2.GetUserInfoFromWWW(hubid);
    this.mPhotoFrameTex = TaiManager.Instance.GetInfo("ios_img_myinfo_profile_photoW");
    this.mNationCode = natinalcode;
    this.mJoinInfo = kInfo;
    this.mUniqueId = kInfo.uniqueId;
    this.mHubID = kInfo.hubUniqueId;
    this.mName = name;
    // Matching the local player's id decides the orange name colour and whether the ping badge
    // shows the live measured status.
    this.mIsMyPlayer = Singleton<RoomManager>.Instance.MyPlayer.UniqueID == (ushort) kInfo.uniqueId;
    this.mLevel = level;
    this.mGrade = grade;
    this.mIsPlayer = true;
    this.mIsMultiGame = Singleton<RoomManager>.Instance.IsMultiGame();
    // InitIcon reads mJoinInfo and mName, so it must run after they are assigned.
    this.InitIcon();
    this.SetPingCheckUI();
  }

  public void InitIcon()
  {
    this.mIsIconShow = (int) this.mJoinInfo.iconId != 0;
    if (this.mIsIconShow)
    {
      // With an icon, the name is cut to 140 scaled units, because the icon sits at +35 and the
      // name at +70. Without one, the name gets 170 units.
      this.mPrintName = CUtil.Instance.StringReduece("font20_Main", this.mName, 140f * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_BOT, 0, 1.5f);
      // When the icon id has no data, the method returns with mIconTex null while mIsIconShow
      // stays true, so the name keeps the shorter width.
      if (Singleton<IconManager>.Instance.GetIconData((int) this.mJoinInfo.iconId) == null)
        return;
      this.mIconTex = TaiManager.Instance.GetInfo(Singleton<IconManager>.Instance.GetIconData((int) this.mJoinInfo.iconId).m_strIconImg);
    }
    else
      this.mPrintName = CUtil.Instance.StringReduece("font20_Main", this.mName, 170f * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_BOT, 0, 1.5f);
  }

  public void SetPingCheckUI()
  {
    this.mPingCheckIConBack = TaiManager.Instance.GetInfo("ios_img_wait_ping");
    // The array has one slot per status entry, so a grade is a valid index only below that count.
    // For example, with 4 entries the valid grades are 0 to 3.
    this.mPingCheckICon = new TexInfo[Singleton<NetworkStatusManager>.Instance.m_ListNetworkStatusData.Count];
    for (int index = 0; index < Singleton<NetworkStatusManager>.Instance.m_ListNetworkStatusData.Count; ++index)
    {
      // The directory and extension are removed from the configured file name, so for example
      // "status/ping_good.png" becomes the texture name "ping_good".
      string fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(Singleton<NetworkStatusManager>.Instance.m_ListNetworkStatusData[index].m_strImageFileName);
      this.mPingCheckICon[index] = TaiManager.Instance.GetTexInfo(fileNameWithoutExtension);
    }
  }

  public void DrawPingCheck(float aX, float aY, TextureMgr.AlignOPT aAlignOPT, int aGrade, float aOffsetStatusIconX = 5f, float aOffsetStatusIconY = 1.5f)
  {
    // Nothing is drawn until SetPingCheckUI has filled both textures.
    if (this.mPingCheckIConBack == null || this.mPingCheckICon == null)
      return;
    TextureMgr.Instance.DrawInfo(this.mPingCheckIConBack, new UnityEngine.Vector2(aX, aY), new UnityEngine.Vector2(1f, 1f), UnityEngine.Color.white, aAlignOPT);
    // The background is still drawn when the grade has no texture. aGrade must lie inside the
    // array, or the index throws.
    if (this.mPingCheckICon[aGrade] == null)
      return;
    // The status icon sits at a scaled offset from the background. For example, the default 5 and
    // 1.5 at SCALE 2 put it 10 px right and 3 px down.
    TextureMgr.Instance.DrawInfo(this.mPingCheckICon[aGrade], new UnityEngine.Vector2(aX + aOffsetStatusIconX * GuiControl.SCALE, aY + aOffsetStatusIconY * GuiControl.SCALE), new UnityEngine.Vector2(1f, 1f), UnityEngine.Color.white, aAlignOPT);
  }

  public override void Update(int timeElapsed)
  {
    base.Update(timeElapsed);
    if (!this.mCreateEmotion)
      return;
    // The receiver is placed 65 scaled units right and 37 up from this button's top-left, and it
    // points left.
    Singleton<EmotionMgr>.Instance.AddRecvEmotion((GuiControl) this, (ushort) this.mUniqueId, -1, 65f, -37f, UI_EmotionRecvBtn.eEMORION_DIR.LEFT, TextureMgr.AlignOPT.LEFT_TOP, 1f);
    this.mCreateEmotion = false;
  }

  protected override TexInfo GetImgName()
  {
    // Precedence: the disabled image first, then the clicked image, then the pressed image, then
    // the ready image for ready players or the master, then the normal image.
    if (!this.mEnable && this.mDisableImageName != null)
      return this.mDisableImageName;
    // For example, an enabled entry with ready 1 that is not pressed shows mReadyTex. The same
    // entry while pressed shows the down image.
    bool flag = this.mJoinInfo != null && ((int) this.mJoinInfo.ready == 1 || (int) this.mJoinInfo.roomMaster == 1);
    TexInfo imageName = !flag ? this.mImageName : this.mReadyTex;
    TexInfo texInfo = !this.mMouseDown ? imageName : this.mDownImageName;
    if (this.mClicked)
      texInfo = this.mDownImageName;
    return texInfo;
  }

  public override void Draw(UnityEngine.Material mat)
  {
    base.Draw(mat);
    // In gamble match mode only the base button image is drawn, with no portrait, name or flag.
    if (Singleton<RoomManager>.Instance.IsGambleMatchMode())
      return;
    // Name, flag and ping positions are offsets from x, which is 79 scaled units right of the
    // button's left edge.
    float x = this.mRect.x + 79f * GuiControl.SCALE;
    float y = this.mRect.y + 48f * GuiControl.SCALE;
    bool flag1 = this.mJoinInfo != null && (int) this.mJoinInfo.roomMaster == 1;
    bool flag2 = this.mJoinInfo != null && (int) this.mJoinInfo.ready == 1;
    y = this.mRect.y + 39f * GuiControl.SCALE;
    string strNation = this.mNationCode;
    // Nation lookup order: the room player, then the gallery entry, then the hub profile country,
    // and last the constructor's code if the result is still empty. A room player's code is used
    // as-is.
    NetPlayerBase playerByUniqueId = (NetPlayerBase) Singleton<RoomManager>.Instance.GetPlayerByUniqueId(this.mJoinInfo.uniqueId);
    if (playerByUniqueId != null)
    {
      strNation = playerByUniqueId.m_strNatinalCode;
    }
    else
    {
      playerByUniqueId = (NetPlayerBase) Singleton<RealRoomManager>.Instance.GetGalleryByUniqueId(this.mJoinInfo.uniqueId);
      if (playerByUniqueId != null)
        strNation = playerByUniqueId.m_strNatinalCode;
      else
        strNation = Singleton<HubProfileTexMgr>.Instance.GetCountry(this.mJoinInfo.hubUniqueId);
      if (string.IsNullOrEmpty(strNation))
        strNation = this.mNationCode;
    }
    TextureMgr.Instance.DrawInfo(this.mPhotoBGTex, new UnityEngine.Vector2(this.mRect.x + 12f * GuiControl.SCALE, this.mRect.y + this.mRect.height / 2f), new UnityEngine.Vector2(1f, 1f), UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_MID);
    // The frame is drawn only when a portrait texture exists. The portrait itself is drawn at half
    // scale behind nothing else.
    if (this.mPhotoTex != null)
      TextureMgr.Instance.DrawInfo(this.mPhotoFrameTex, new UnityEngine.Vector2(this.mRect.x + 15f * TextureMgr.Instance.SCALE, this.mRect.y + this.mRect.height / 2f), new UnityEngine.Vector2(0.5f, 0.5f), UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_MID);
    TextureMgr.Instance.DrawInfo(this.mPhotoTex, new UnityEngine.Vector2(this.mRect.x + 15f * TextureMgr.Instance.SCALE, this.mRect.y + this.mRect.height / 2f), new UnityEngine.Vector2(0.5f, 0.5f), UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_MID);
    // The ping badge path needs active status tracking, a ready or master entry, and a player
    // found in either the room or the gallery.
    if (Singleton<NetworkStatusManager>.Instance.m_bActive && (flag2 || flag1) && (playerByUniqueId != null && this.mJoinInfo != null))
    {
      // The local player always takes the badge path once the conditions above hold. Other players
      // take it only when the found player's id matches this entry.
      if ((int) playerByUniqueId.GetJoinInfo().uniqueId == (int) this.mJoinInfo.uniqueId || this.mIsMyPlayer)
        this.DrawJoinPlayer(x, y, strNation);
      else
        this.DrawOutPlayer(x, y, strNation);
    }
    else
      this.DrawOutPlayer(x, y, strNation);
  }

  public void DrawJoinPlayer(float fX, float fY, string strNation)
  {
    // The text is black while clicked, orange for the local player and white for everyone else.
    UnityEngine.Color color = this.mClicked ? UnityEngine.Color.black : (this.mIsMyPlayer ? gs.gsColor.Orange : UnityEngine.Color.white);
    if (this.mIsIconShow)
    {
      TextureMgr.Instance.DrawInfo(this.mIconTex, new UnityEngine.Vector2(fX + 35f * GuiControl.SCALE, fY), new UnityEngine.Vector2(0.9f, 0.9f), UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_BOT);
      TextureMgr.Instance.DrawFont("font20", fX + 70f * GuiControl.SCALE, fY, this.mPrintName, color, TextureMgr.AlignOPT.LEFT_BOT, 0, 1.5f);
    }
    else
      TextureMgr.Instance.DrawFont("font20", fX + 35f * GuiControl.SCALE, fY, this.mPrintName, color, TextureMgr.AlignOPT.LEFT_BOT, 0, 1.5f);
    // The ping badge and flag sit at num minus 45, which is fX minus 6 scaled units. At SCALE 1
    // that is the button's x plus 73.
    float num = fX + 39f * GuiControl.SCALE;
    // The local player's grade comes from the currently measured status. Other players' grades are
    // worked out from the networkStatusMs value in their join info.
    if (this.mIsMyPlayer)
      this.DrawPingCheck(num + -45f * GuiControl.SCALE, fY + -1f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP, (int) Singleton<NetworkStatusManager>.Instance.GetCurrentNetworkStatus().m_nGrade, 5f, 1.5f);
    else
      this.DrawPingCheck(num + -45f * GuiControl.SCALE, fY + -1f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP, (int) Singleton<NetworkStatusManager>.Instance.GetGrade(this.mJoinInfo.networkStatusMs), 5f, 1.5f);
    // The flag is drawn at 0.36 scale, with its bottom 10 scaled units above the text baseline.
    TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetCountryFlag(strNation), new UnityEngine.Vector2(num + -45f * GuiControl.SCALE, fY + -10f * GuiControl.SCALE), new UnityEngine.Vector2(0.36f, 0.36f), UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_BOT);
  }

  /// <summary>
  /// Same name and flag layout as DrawJoinPlayer, without the ping badge.
  /// </summary>
  public void DrawOutPlayer(float fX, float fY, string strNation)
  {
    UnityEngine.Color color = this.mClicked ? UnityEngine.Color.black : (this.mIsMyPlayer ? gs.gsColor.Orange : UnityEngine.Color.white);
    if (this.mIsIconShow)
    {
      TextureMgr.Instance.DrawInfo(this.mIconTex, new UnityEngine.Vector2(fX + 35f * GuiControl.SCALE, fY), new UnityEngine.Vector2(0.9f, 0.9f), UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_BOT);
      TextureMgr.Instance.DrawFont("font20", fX + 70f * GuiControl.SCALE, fY, this.mPrintName, color, TextureMgr.AlignOPT.LEFT_BOT, 0, 1.5f);
    }
    else
      TextureMgr.Instance.DrawFont("font20", fX + 35f * GuiControl.SCALE, fY, this.mPrintName, color, TextureMgr.AlignOPT.LEFT_BOT, 0, 1.5f);
    float num = fX + 39f * GuiControl.SCALE;
    TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetCountryFlag(strNation), new UnityEngine.Vector2(num + -45f * GuiControl.SCALE, fY + -10f * GuiControl.SCALE), new UnityEngine.Vector2(0.36f, 0.36f), UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_BOT);
  }

  public string Nick
  {
    get
    {
      return this.mName;
    }
  }

  public NetMessage.JOIN_INFO JoinInfo
  {
    get
    {
      return this.mJoinInfo;
    }
  }
}
