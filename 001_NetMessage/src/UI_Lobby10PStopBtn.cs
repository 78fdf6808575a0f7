/// <summary>
/// Button on the countdown overlay that closes the overlay by destroying its parent control, then
/// disables itself. It takes the same placement and centred black caption as the start button, with
/// its own images and text.
/// </summary>
public class UI_Lobby10PStopBtn : Gui2ImgBtn
{
  private string _btnText;

  public UI_Lobby10PStopBtn(GuiControl parent, int iX, int iY)
    : base(parent, "ios_btn_02_normal", "ios_btn_02_click", TextureMgr.AlignOPT.CENTER_MID, (float) iX, (float) iY, ConstEHeader.EHTYPE.SELECT_TEX, 1f)
  {
    this._btnText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_719", false);
    this.mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_02_non");
    // BtnInit replaces the base call's middle-centre anchor with bottom-centre placement, so iY is
    // measured up from the parent's bottom.
    this.BtnInit(parent, TextureMgr.AlignOPT.CENTER_BOT, (float) iX, (float) iY);
  }

  public override void Draw(UnityEngine.Material mat)
  {
    base.Draw(mat);
    TextureMgr.Instance.DrawFont("font30", this.mRect.x + this.mRect.width / 2f, this.mRect.y + this.mRect.height / 2f, this._btnText, UnityEngine.Color.black, TextureMgr.AlignOPT.CENTER_MID);
  }

  public override void ClickAction()
  {
    // Destroys the parent overlay rather than only this button, so the start button and countdown
    // are closed with it.
    this.Parent.Destroy(false);
    this.Enable = false;
  }
}
