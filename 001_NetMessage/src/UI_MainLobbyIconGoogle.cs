/*
 * A lobby icon button that uses the same image for its normal and clicked states, with its label
 * drawn below the image.
 */
using UnityEngine;

public class UI_MainLobbyIconGoogle : UI_MainLobbyIconBase2
{
    public UI_MainLobbyIconGoogle(GuiControl parent, string IconText, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_lobby_new_google", "ios_lobby_new_google", IconText, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.MainRank2)
    {
    }
}
