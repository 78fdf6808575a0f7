/// <summary>
/// Button on the countdown overlay that asks the server to start the room and then disables itself,
/// so a second click sends no further request. Its localized caption is drawn in black, centred on
/// the button image.
/// </summary>
public class UI_Lobby10PStartBtn : Gui2ImgBtn
{
  private string _btnText;

  public UI_Lobby10PStartBtn(GuiControl parent, int iX, int iY)
    : base(parent, "ios_btn_04_normal", "ios_btn_04_click", TextureMgr.AlignOPT.CENTER_MID, (float) iX, (float) iY, ConstEHeader.EHTYPE.SELECT_TEX, 1f)
  {
    this._btnText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_718", false);
    this.mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_04_non");
    // The base call anchors the button at middle-centre, but BtnInit re-anchors it to the parent's
    // bottom centre with the same offsets, so iY counts up from the bottom.
    this.BtnInit(parent, TextureMgr.AlignOPT.CENTER_BOT, (float) iX, (float) iY);
  }

  public override void Draw(UnityEngine.Material mat)
  {
    base.Draw(mat);
    TextureMgr.Instance.DrawFont("font30", this.mRect.x + this.mRect.width / 2f, this.mRect.y + this.mRect.height / 2f, this._btnText, UnityEngine.Color.black, TextureMgr.AlignOPT.CENTER_MID);
  }

  public override void ClickAction()
  {
    Singleton<CNetwork>.Instance.GAME_REQ_ROOM_START();
    // Disabling the button right after the request makes the button show its disabled image, if
    // one was found.
    this.Enable = false;
  }
}
