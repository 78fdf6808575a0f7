/*
 * An empty seat in the gamble lobby. It is a disabled button built with dummy player data that
 * draws its background and a localized label.
 */
using UnityEngine;
using DG.Tweening;
using NetMessage;
using UnityEngine.UI;

public class UI_LobbyGambleDefaultBtn : UI_LobbyBaseBtn
{
    public UI_LobbyGambleDefaultBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) :
            base(parent, "ios_gamble_wait_list_02", "ios_gamble_wait_list_02", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UIFRIENLYMATCH_ROOM, 0,
                    "DummyUser", 0, 0, 0, 0, "", new JOIN_INFO())
    {
        Enable = false;
    }

    public override void Draw(Material mat)
    {
        TexInfo bgTex = GetImgName();

        // Drawn directly at the top-left corner at image scale, with the label centred at (128,
        // 91) scaled units; base.Draw is not called.
        TextureMgr.Instance.DrawInfo(bgTex, new Vector2(mRect.x, mRect.y), new Vector2(mImgScale, mImgScale), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 128 * GuiControl.SCALE, mRect.y + 91 * GuiControl.SCALE,
                                        Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2164"), Color.white,
                                        TextureMgr.AlignOPT.CENTER_MID, 0, 1.00f, true, -1, true, false);
    }
}
