/*
 * Vertical scroll holding a single reward description, which the constructor creates and keeps in
 * a field.
 */
using UnityEngine;

public class UI_PVPTournamentRoundBoardDescScrollY : GuiScrollY_EX2
{
	private UI_PVPTournamentRoundBoardRewardDesc m_UI_PVPTournamentRoundBoardRewardDesc = null;

	public UI_PVPTournamentRoundBoardDescScrollY(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, 150)
    {
		m_UI_PVPTournamentRoundBoardRewardDesc = new UI_PVPTournamentRoundBoardRewardDesc(this);
	}
}
