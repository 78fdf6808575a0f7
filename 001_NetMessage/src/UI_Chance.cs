/*
 * Builds the full-screen chance menu. It frees loaded textures, adds a border and a top menu bar
 * that it registers on ChanceMgr2, and asks the server about the last VIP box only for VIP
 * members.
 */
using UnityEngine;

public class UI_Chance : GuiControl
{
    public UI_Chance(GuiControl parent)
    {
        TextureMgr.Instance.TextureRelease();
        OriginalInfo rect = TextureMgr.AdjRect(new Rect(0.0f, 0.0f, Screen.width, Screen.height));
        this.Init(parent, rect);
        new UI_Chance2Border((GuiControl) this, TextureMgr.AlignOPT.CENTER_TOP, 60f, 87f, 130);
        Singleton<ChanceMgr2>.Instance._menuTop = new UI_ChanceMenuTop((GuiControl) this, UI_MainMenuTopBtnSet.eMENU_TOP_TYPE.eMENU_TOP_TYPE_MAX);
        if (Singleton<VIPManager>.Instance.IsVipMember(false, false))
            Singleton<CNetwork>.Instance.GAME_REQ_CHANCESHOP_WHEN_LAST_VIPBOX_US();
    }

    /// <summary>
    /// Releasing the back key or gamepad button 0 returns to multi select and counts as handled;
    /// any other key returns false.
    /// </summary>
    public override bool OnKeyEvent(KeyEvent e)
    {
        if (e.keyType != KeyEventType.BackKey_Up && e.keyType != KeyEventType.GamepadButton0_Up)
            return false;
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_MULTI_SELECT, string.Empty);
        return true;
    }
}
