/// <summary>
/// Draws the local player's info bar at the lobby's top left. It shows a background, a country
/// flag, an optional equipped icon, the name, an optional ladder-point line, the profile photo and,
/// while status tracking is active, a network-quality badge. The constructor sizes the control to
/// the background texture and registers it as LobbyActionMgr.Instance.LobbyBottom. It then loads
/// the photo, the ping textures and the equipped icon. The public setters change the flag, grade,
/// name and photo that Draw reads. Taps on the bar are consumed.
/// </summary>
public class UI_LobbyBottom : GuiControl
{
  private TexInfo _texMyInfosBg;
  private TexInfo _texCountryMark;
  private TexInfo _texGrade;
  private TexInfo _texGradeBg;
  private TexInfo _texPhoto;
  public int mLevel;
  public NetMessage.eCHAR_GRADE mGrade;
  /// <summary>
  /// When true, Draw adds a line with the localized label and the player's ladder points.
  /// </summary>
  public bool mDrawPVPRecord;
  public long mHubId;
  private TexInfo mIconTex;
  private TexInfo mPingCheckIConBack;
  private TexInfo[] mPingCheckICon;
  /// <summary>
  /// Starts empty, so no name is shown until SetName is called.
  /// </summary>
  public string mName = string.Empty;

  public UI_LobbyBottom(GuiControl parent)
  {
    this._texMyInfosBg = TaiManager.Instance.GetInfo("ios_img_main_underbar_name1");
    // The flag starts from the code "A1" until SetNation replaces it.
    this._texCountryMark = TaiManager.Instance.GetCountryFlag("A1");
    byte grade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
    this._texGradeBg = TaiManager.Instance.GetInfo(gs.gsString.GradeCircleImgName(grade));
    this._texGrade = TaiManager.Instance.GetInfo(gs.gsString.GradeIconImg(grade));
    // The bar is anchored at the parent's top left, 20 units down, and sized to the background
    // texture.
    OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, 0.0f, 20f, (float) this._texMyInfosBg.Width, (float) this._texMyInfosBg.Height);
    this.Init(parent, info);
    LobbyActionMgr.Instance.LobbyBottom = this;
    this.mHubId = Singleton<RoomManager>.Instance.MyPlayer.GetJoinInfo().hubUniqueId;
    this._texPhoto = HUB2.GetUserInfoFromWWW(this.mHubId);
    this.SetPingCheckUI();
    // The icon equipped in IconManager is preferred. Otherwise the bar falls back to the equip id
    // stored in the player's info.
    if (Singleton<IconManager>.Instance.m_EquipedIconData != null)
      this.SetIcons(Singleton<IconManager>.Instance.m_EquipedIconData.m_Index);
    else
      this.SetIcons((int) Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipIconId);
  }

  public void SetIcons(int aId)
  {
    IconData iconData = Singleton<IconManager>.Instance.GetIconData(aId);
    if (iconData != null)
      this.mIconTex = TaiManager.Instance.GetInfo(iconData.m_strIconImg);
    else
      this.mIconTex = (TexInfo) null;
  }

  public void SetPingCheckUI()
  {
    this.mPingCheckIConBack = TaiManager.Instance.GetInfo("ios_img_wait_ping");
    // One ping texture per status entry, indexed by grade in Draw.
    this.mPingCheckICon = new TexInfo[Singleton<NetworkStatusManager>.Instance.m_ListNetworkStatusData.Count];
    for (int index = 0; index < Singleton<NetworkStatusManager>.Instance.m_ListNetworkStatusData.Count; ++index)
    {
      string fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(Singleton<NetworkStatusManager>.Instance.m_ListNetworkStatusData[index].m_strImageFileName);
      this.mPingCheckICon[index] = TaiManager.Instance.GetTexInfo(fileNameWithoutExtension);
    }
  }

  public override void Draw(UnityEngine.Material mat)
  {
    float scale = TextureMgr.Instance.SCALE;
    float num1 = 1f;
    UnityEngine.Color color1 = new UnityEngine.Color(1f, 0.7f, 0.0f, num1);
    UnityEngine.Color color2 = new UnityEngine.Color(1f, 1f, 1f, num1);
    TextureMgr.Instance.DrawInfo(this._texMyInfosBg, new UnityEngine.Vector2((float) this.mRect.x, (float) this.mRect.y), new UnityEngine.Vector2(1f, 1f), new UnityEngine.Color(1f, 1f, 1f, num1), TextureMgr.AlignOPT.LEFT_TOP);
    // Horizontal shift for the name: 0 without an icon, 44 scaled units with one. For example, at
    // SCALE 1.5 with an icon the name starts at x + 66 + 193.5 = x + 259.5.
    float num2 = 0.0f;
    TextureMgr.Instance.DrawInfo(this._texCountryMark, new UnityEngine.Vector2(this.mRect.x + num2 + 82f * scale, this.mRect.y + 17f * scale), new UnityEngine.Vector2(0.4f, 0.4f), new UnityEngine.Color(1f, 1f, 1f, num1), TextureMgr.AlignOPT.LEFT_TOP);
    if (this.mIconTex != null)
    {
      num2 += 44f * scale;
      TextureMgr.Instance.DrawInfo(this.mIconTex, new UnityEngine.Vector2(this.mRect.x + num2 + 82f * scale, this.mRect.y + 12f * scale), new UnityEngine.Vector2(0.9f, 0.9f), UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_TOP);
    }
    TextureMgr.Instance.DrawFont("font30_Main", this.mRect.x + num2 + 129f * scale, this.mRect.y + 9f * scale, this.mName, color1, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.2f);
    if (this.mDrawPVPRecord)
    {
      // The localized label, a space, then the ladder points from the local player's join info.
      string msg = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2062", false) + " {0}", (object) Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.ladderPoint);
      TextureMgr.Instance.DrawFont("font20", this.mRect.x + 129f * scale, this.mRect.y + 47f * scale, msg, UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_TOP);
    }
    // A white square of 59.5 by 58.52 scaled units at (8, 10) sits behind the photo, which is
    // drawn on top at 0.59 scale.
    float left = this.mRect.x + 8f * TextureMgr.Instance.SCALE;
    float top = this.mRect.y + 10f * TextureMgr.Instance.SCALE;
    float right = left + 59.5f * TextureMgr.Instance.SCALE;
    float bottom = top + 58.52f * TextureMgr.Instance.SCALE;
    TextureMgr.Instance.DrawSolidRect(left, top, right, bottom, UnityEngine.Color.white);
    TextureMgr.Instance.DrawInfo(this._texPhoto, left, top, new UnityEngine.Vector2(0.59f, 0.59f), UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_TOP);
    if (Singleton<NetworkStatusManager>.Instance.m_bActive)
    {
      TextureMgr.Instance.DrawInfo(this.mPingCheckIConBack, left + 75f * GuiControl.SCALE, top + 35f * GuiControl.SCALE, new UnityEngine.Vector2(1f, 1f), UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_TOP);
      // The current status grade must be a valid index into the icon array. The icon is drawn 5
      // and 3 scaled units inside its background.
      TextureMgr.Instance.DrawInfo(this.mPingCheckICon[Singleton<NetworkStatusManager>.Instance.GetCurrentNetworkStatus().m_nGrade], left + 80f * GuiControl.SCALE, top + 38f * GuiControl.SCALE, new UnityEngine.Vector2(1f, 1f), UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_TOP);
    }
    // Child controls are drawn last, so they appear above the bar.
    base.Draw(mat);
  }

  public override bool onTap_1(UnityEngine.Vector2 position)
  {
    // Returning true consumes every tap on the bar.
    return true;
  }

  public virtual void SetNation(string strCode)
  {
    this._texCountryMark = TaiManager.Instance.GetCountryFlag(strCode);
  }

  /// <summary>
  /// The grade is stored, and both grade textures are reloaded from the grade's byte value.
  /// </summary>
  public virtual void SetGrade(NetMessage.eCHAR_GRADE charGrade)
  {
    this.mGrade = charGrade;
    byte num = (byte) charGrade;
    this._texGradeBg = TaiManager.Instance.GetInfo(gs.gsString.GradeCircleImgName(num));
    this._texGrade = TaiManager.Instance.GetInfo(gs.gsString.GradeIconImg(num));
  }

  public virtual void SetName(string sName)
  {
    this.mName = sName;
  }

  /// <summary>
  /// A new hub id also reloads the profile photo, so the bar shows the new player's picture.
  /// </summary>
  public virtual void SetHubId(long hubid)
  {
    this.mHubId = hubid;
    this._texPhoto = HUB2.GetUserInfoFromWWW(this.mHubId);
  }
}
