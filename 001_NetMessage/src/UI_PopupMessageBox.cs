using UnityEngine;

/// <summary>
/// Message box that waits in the popup queue and is shown when PopUpQueMgr runs Excute. Its OK
/// button confirms and closes it.
/// </summary>
public class UI_PopupMessageBox : PopupBase
{
    protected string mMsg;
    protected TexInfo mTexMsgBoxBase;

    public UI_PopupMessageBox(string msg)
    {
        mMsg = msg;
        mTexMsgBoxBase = TaiManager.Instance.GetInfo("ios_img_popup_01");
    }

    public override void Excute()
    {
        base.Excute();

        mUseGesture = true;

        // Subclasses lay out buttons of their own.
        if (GetType() == typeof(UI_PopupMessageBox))
        {
            new UI_TextBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "OK",
                TextureMgr.AlignOPT.CENTER_MID, 0, 100f);
        }
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "OK")
        {
            Confirm();
            Destroy(false);
            return;
        }
        base.RunEvent(sender, args);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
        TextureMgr.Instance.DrawInfo(mTexMsgBoxBase, mRect.x + mRect.width / 2, mRect.y + mRect.height / 2, TextureMgr.AlignOPT.CENTER_MID);

        if (!string.IsNullOrEmpty(mMsg))
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 - 30f * SCALE, mMsg, Color.white,
                TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);
        }

        base.Draw(mat);
    }
}
