/// <summary>
/// Builds a full-screen lobby panel and passes the back key to the scene manager. The constructor
/// sizes the panel to the whole screen. It adds the world-rank reward button and the pin and ball
/// slots only when the room is a world-rank room. It then adds the bottom bar, the right border and
/// the top menu. Last, it creates the multi-lobby emotion background when the emotion manager
/// returns an entry for that state.
/// </summary>
public class UI_GuildMatchLobby : GuiControl
{
  public UI_GuildMatchLobby(GuiControl parent)
  {
    Singleton<LogManager>.Instance.LogUnity("UI_GuildMatchLobby");
    OriginalInfo info = TextureMgr.AdjRect(new UnityEngine.Rect(0.0f, 0.0f, (float) UnityEngine.Screen.width, (float) UnityEngine.Screen.height));
    this.Init(parent, info);
    if (Singleton<RoomManager>.Instance.IsWorldRank())
    {
      new UI_LobbyWorldRankRewardBtn(this, TextureMgr.AlignOPT.CENTER_TOP, -80f, 88f);
      new UI_PVP_PinSlot(this, TextureMgr.AlignOPT.LEFT_TOP, 0.0f, 133f);
      new UI_PVP_BallSlot(this, TextureMgr.AlignOPT.LEFT_TOP, 0.0f, 236f);
    }
    new UI_LobbyBottom(this);
    new UI_LobbyRightBorder(this, TextureMgr.AlignOPT.CENTER_TOP, 224f, 87f, 47);
    new UI_LobbyMenuTop(this);
    EmotionPosInfo emotionInfo = Singleton<EmotionMgr>.Instance.GetEmotionInfo(EmotionPosInfo.EMTION_STATE.eMULTI_LOBBY);
    if (emotionInfo == null)
      return;
    Singleton<EmotionUIMgr>.Instance.CreateEmotion2Bg(emotionInfo);
  }

  public override bool OnKeyEvent(KeyEvent e)
  {
    // Only the release of the back key or gamepad button 0 is handled. Any other key returns false
    // so that other controls can still receive it.
    if (e.keyType != KeyEventType.BackKey_Up && e.keyType != KeyEventType.GamepadButton0_Up)
      return false;
    // The BACK event with an empty argument lets the scene manager decide where back leads;
    // returning true marks the key as consumed.
    CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.BACK, string.Empty);
    return true;
  }
}
