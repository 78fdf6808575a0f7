/// <summary>
/// Builds the lobby panel inside the device safe area and passes the back key to the scene manager.
/// Child widgets are added in a fixed order: first the world-rank reward button and slots, for
/// world-rank rooms only, then the bottom bar, right border and top menu. The multi-lobby emotion
/// background is added last, only in multiplayer games that have an emotion entry.
/// </summary>
public class UI_Lobby : GuiControl
{
  public UI_Lobby(GuiControl parent)
  {
    Singleton<LogManager>.Instance.LogUnity("UI_Lobby");
    OriginalInfo info = TextureMgr.AdjRect(CUtil.Instance.GetSafeAreaRect());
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
    // Lobbies that are not multiplayer stop here, so they never get the emotion background.
    if (!Singleton<RoomManager>.Instance.IsMultiGame())
      return;
    EmotionPosInfo emotionInfo = Singleton<EmotionMgr>.Instance.GetEmotionInfo(EmotionPosInfo.EMTION_STATE.eMULTI_LOBBY);
    if (emotionInfo == null)
      return;
    Singleton<EmotionUIMgr>.Instance.CreateEmotion2Bg(emotionInfo);
  }

  public override bool OnKeyEvent(KeyEvent e)
  {
    // Only a back-key or gamepad-button-0 release becomes a BACK UI event; every other key is left
    // unhandled.
    if (e.keyType != KeyEventType.BackKey_Up && e.keyType != KeyEventType.GamepadButton0_Up)
      return false;
    CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.BACK, string.Empty);
    return true;
  }
}
