/// <summary>
/// Shows a full-screen countdown overlay with start and stop buttons, and a static reference keeps
/// at most one overlay alive. The constructor destroys any earlier overlay before it registers
/// itself. Update advances the countdown animation. When the animation ends, Update closes the
/// overlay once, and if the local player is the room master it also sends a room-leave request and
/// sets the main menu's leave type. Draw dims the screen, then draws the child buttons, the running
/// countdown and a centred caption.
/// </summary>
public class UI_Lobby10PStart : GuiControl
{
  /// <summary>
  /// The overlay that is currently showing. A new instance replaces it, and the instance clears it
  /// when its countdown finishes.
  /// </summary>
  private static UI_Lobby10PStart ms_Start = (UI_Lobby10PStart) null;
  private IKAniState m_kCountDown;
  /// <summary>
  /// Guards the end-of-countdown work so that it runs only once, even though Update keeps being
  /// called.
  /// </summary>
  private bool m_bSendStart;

  public UI_Lobby10PStart()
  {
    OriginalInfo info = TextureMgr.AdjRect(new UnityEngine.Rect(0.0f, 0.0f, (float) UnityEngine.Screen.width, (float) UnityEngine.Screen.height));
    this.Init(GuiManager.Instance.Canvas, info);
    this.m_kCountDown = new IKAniState("TinyAni/vs_count", false);
    this.m_kCountDown.SetAlign(TextureMgr.AlignOPT.CENTER_BOT);
    this.m_kCountDown.StepBegin();
    new UI_Lobby10PStartBtn(this, 0, 80);
    new UI_Lobby10PStopBtn(this, 0, 10);
    if (UI_Lobby10PStart.ms_Start != null)
      UI_Lobby10PStart.ms_Start.Destroy(false);
    UI_Lobby10PStart.ms_Start = this;
  }

  public override void Update(int timeElapsed)
  {
    base.Update(timeElapsed);
    // The animation step is scaled with integer division. For example, 16 ms gives 1600 / 80 = 20,
    // and 10 ms gives 1000 / 80 = 12, because the 12.5 is truncated.
    this.m_kCountDown.ToNext(100 * timeElapsed / 80);
    if (!this.m_kCountDown.IsEnd() || this.m_bSendStart)
      return;
    this.m_bSendStart = true;
    this.Destroy(false);
    UI_Lobby10PStart.ms_Start = (UI_Lobby10PStart) null;
    // Players who are not the room master only close the overlay. Only the master asks to leave
    // the room and tags the leave with LOBBY_ADDINFO_LOGO_GO.
    if (!Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
      return;
    Singleton<CNetwork>.Instance.GAME_REQ_ROOM_LEAVE();
    SceneMainMenu currentScene = CSceneMgr.Instance.CurrentScene as SceneMainMenu;
    if (currentScene != null)
      currentScene.SetMultiRoomLeaveType(ConstEHeader.EHTYPE.LOBBY_ADDINFO_LOGO_GO);
    Singleton<LogManager>.Instance.Log("Req Room Leave");
  }

  public override void Draw(UnityEngine.Material mat)
  {
    float scale = TextureMgr.Instance.SCALE;
    TextureMgr.Instance.DrawSolidRect(this.mRect, gs.gsColor.FadeBlack);
    base.Draw(mat);
    // The countdown is drawn only while it runs, centred horizontally and 270 scaled units above
    // the parent's bottom edge.
    if (!this.m_kCountDown.IsEnd() && !this.m_bSendStart)
      this.m_kCountDown.Draw(this.Parent.ControlRt.center.x, this.Parent.ControlRt.bottom - 270f * TextureMgr.Instance.SCALE);
    TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.center.y + 70f * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_717", false), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID);
  }
}
