/*
 * A start button that begins the start countdown when the room holds at least the minimum number
 * of players. Otherwise it shows a message box tied to the back-to-lobby event. The base click
 * handling runs in both cases.
 */
using UnityEngine;
using NetMessage;

public class UI_LobbyGambleMatchStartBtn : Gui2ImgBtn
{
    public UI_LobbyGambleMatchStartBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "combine_btn_normal", "combine_btn_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UIFRIENLYMATCH_ROOM, 1.00f)
    {
    }

    public override void ClickAction()
    {
        int nowUser = Singleton<RoomManager>.Instance.GetPlayerCount();
        int mMinUser = Singleton<GambleMatchManager>.Instance.MIN_PLAYER;

        if (nowUser >= mMinUser)
        {
            new UI_GambleMatchTeamStartcount();
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2165"), ConstEHeader.EHTYPE.EVT_BACK_LOBBY);
        }

        base.ClickAction();
    }
}
