/*
 * A full-screen progress control that picks install textures on the first run after install and
 * loading textures otherwise. It also sets the localization language from the device.
 */
using UnityEngine;

public class UI_LoadingProgress : GuiControl
{
    public UI_LoadingProgress()
    {
        OriginalInfo info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, info);

        // The message key and the gauge art both follow the first-run check for the install
        // checkpoint.
        if (Singleton<FirstRunMgr>.Instance.IsFirstRun(FirstRunMgr.eCheckPoint.Install) == true)
        {
            _texInstallbg = TaiManager.Instance.GetInfo("ios_img_intro_install");
            _texInstallgauge = TaiManager.Instance.GetInfo("ios_img_intro_install_gauge");
            strProgressMsg = "Install";
        }
        else
        {
            _texInstallbg = TaiManager.Instance.GetInfo("ios_img_intro_loading");
            _texInstallgauge = TaiManager.Instance.GetInfo("ios_img_intro_loading_gauge");
            strProgressMsg = "Loading";
        }

        _texInstallText = TaiManager.Instance.GetInfo("ios_img_intro_loadingtxtbg");

        Singleton<LocalizedMgr>.Instance.LocalIndex = (int)CUtil.Instance.GetDeviceLanguage();
    }

    TexInfo _texInstallbg = null;
    TexInfo _texInstallgauge = null;
    TexInfo _texInstallText = null;
    int testYpos = 90; 
    string strProgressMsg = string.Empty;
    /// <summary>
    /// Draw and onDestroy only defer to the base control.
    /// </summary>
    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }

    public override void onDestroy()
    {
        base.onDestroy();
    }
}
