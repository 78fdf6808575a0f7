
/// <summary>
/// Full-screen modal that shows the chance rules. The constructor fits the control to the screen,
/// attaches it to the GUI canvas and loads the background. It also caches four localized rate
/// strings in the order Ultimate, Legend, Unique, Rare, and adds a centered OK/close child at
/// offsets 0 and 150. Draw dims the screen with 85% black, centers the background and draws the
/// children. It then writes the strings in a column 95 scaled units right of center, 35 apart,
/// starting 70 above center, so at scale 1 the last row sits 35 below center.
/// </summary>
public class UI_Chance2RulePopup : GuiControl
{
	private TexInfo m_BG;

	private const int MAX_Probability = 4;

	private string[] m_strProbability = new string[MAX_Probability];

	public UI_Chance2RulePopup()
	{
		OriginalInfo scr = TextureMgr.AdjRect(new UnityEngine.Rect(0f, 0f, UnityEngine.Screen.width, UnityEngine.Screen.height));
		base.Init(GuiManager.Instance.Canvas, scr);
		m_BG = TaiManager.Instance.GetInfo("ios_chance_guide_bg");
		m_strProbability[0] = LocalizedMgr.Instance.GetLocalText("Ultimate_Percent", false);
		m_strProbability[1] = LocalizedMgr.Instance.GetLocalText("Legend_Percent", false);
		m_strProbability[2] = LocalizedMgr.Instance.GetLocalText("Unique_Percent", false);
		m_strProbability[3] = LocalizedMgr.Instance.GetLocalText("Rare_Percent", false);
		new UI_Chance2RuleOKClose(this, TextureMgr.AlignOPT.CENTER_MID, 0f, 150f);
	}

	public override void Draw(UnityEngine.Material mat)
	{
		TextureMgr.Instance.DrawSolidRect(0f, 0f, UnityEngine.Screen.width, UnityEngine.Screen.height, new UnityEngine.Color(0f, 0f, 0f, 0.85f));
		TextureMgr.Instance.DrawInfo(m_BG, mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);

		float scale = TextureMgr.Instance.SCALE;
		for (int i = 0; i < m_strProbability.Length; i++)
		{
			TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f + 95f * scale, mRect.y + mRect.height * 0.5f - 70f * scale + 35 * i * scale, m_strProbability[i], UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.KOREAN);
		}
	}
}
