/*
 * Top menu for the PVP tournament lobby. It adds a back button with the UI_BT_Back event, a
 * tournament tab set created with eTap.MAX, and a ticket box anchored at the top right.
 */
using UnityEngine;

public class UI_PVPTournamentLobbyTop : UI_MenuTop
{
    public UI_PVPTournamentLobbyTop(GuiControl parent, UI_PVPTournamentMainMenuTopBtnSet.eTap p_tap)
        : base(parent)
    {
        new UI_MainMenuTopBackBtn(this, "SOURCECODE_234", ConstEHeader.EHTYPE.UI_BT_Back);
        new UI_PVPTournamentMainMenuTopBtnSet(this, UI_PVPTournamentMainMenuTopBtnSet.eTap.MAX);
        new UI_PVPTournamentTicketBox(this, TextureMgr.AlignOPT.RIGHT_TOP, 198f, 40f);
    }
}
