/*
 * Confirm button on the tournament result board: its label is a localized string chosen by whether
 * the hole result is RESULT_FINISH, and clicking it closes the parent board.
 */
using UnityEngine;

public class UI_PVPTournamentResultBtn : Gui2ImgBtn
{
	private NetMessage.eHOLE_RESULT m_result = NetMessage.eHOLE_RESULT.RESULT_NONE;

	public UI_PVPTournamentResultBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, NetMessage.eHOLE_RESULT result )
		: base(parent, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_NONE, 1.0f)
	{
		m_result = result;
	}
	
	public override void Draw(Material mat)
	{
		base.Draw(mat);

		// Only RESULT_FINISH shows the reward-button text; every other result, including the
		// default RESULT_NONE, shows the other key.
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, LocalizedMgr.Instance.GetLocalText(m_result ==  NetMessage.eHOLE_RESULT.RESULT_FINISH ? "Tournament_Reward_Button" : "SOURCECODE_72"), Color.black, TextureMgr.AlignOPT.CENTER_MID);
    }
	
	public override void ClickAction()
	{
		UI_PVPTournamentResult result = Parent as UI_PVPTournamentResult;
		if(result != null)
		{
			result.CloseBoarder();
		}
	}
}
