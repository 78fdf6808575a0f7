/*
 * Full-screen help popup that lists five localized item-skill explanations, each next to the
 * matching value from EnchantManager.ItemSkillPoint; a tap anywhere closes it.
 */
using gs;
using UnityEngine;
using UnityEngine.UI;

public class UI_ItemSkillDetailTotalPoint : GuiControl
{
	TexInfo						m_BG;
	string[]					m_strExplanation	= new string[5];
	public UI_ItemSkillDetailTotalPoint(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		// Sized to the whole screen with zero margins, so any tap lands on it.
		OriginalInfo ti2 = TextureMgr.AdjRect(parent, alignOpt, 0, 0, Screen.width, Screen.height);
		Init(parent, ti2);

        m_BG = TaiManager.Instance.GetInfo("ios_itemskill_help_popup");

		m_strExplanation[0] = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2179");
		m_strExplanation[1] = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2180");
		m_strExplanation[2] = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2181");
		m_strExplanation[3] = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2182");
		m_strExplanation[4] = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2183");
	}
	public override void Draw(Material mat)
	{
		base.Draw(mat);

		TextureMgr.Instance.DrawInfo(m_BG, mRect.center.x, mRect.center.y, new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		// Row i puts its label at y = -79 + 40i and its value at y = -84 + 41i from the center.
		// For i = 4 that gives 81 and 80, so the columns stay about level. ItemSkillPoint needs at
		// least five entries.
		for (int i = 0; i < 5; ++i)
		{
			TextureMgr.Instance.DrawFont("font20",
										mRect.center.x + (-303f * GuiControl.SCALE), 
										mRect.center.y + ((-79 + (40 * i)) * GuiControl.SCALE), 
										m_strExplanation[i], 
										Color.white, 
										TextureMgr.AlignOPT.LEFT_MID, 0, 0.83f);

			TextureMgr.Instance.DrawFont("font30",
										mRect.center.x + (226f * GuiControl.SCALE), 
										mRect.center.y + ((-84 + (41 * i)) * GuiControl.SCALE), 
										Singleton<EnchantManager>.Instance.ItemSkillPoint[i].ToString(), 
										gsColor.Orange, 
										TextureMgr.AlignOPT.LEFT_MID, 0, 0.75f);
			
		}
	}
	public override bool onTap_1(Vector2 position)
	{
		// Destroys the popup before passing the tap on to the base handler.
		Destroy(false);
		return base.onTap_1(position);
	}
}
