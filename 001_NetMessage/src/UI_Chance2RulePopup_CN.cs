
/// <summary>
/// Shows the same dimmed, full-screen, centered-background layout using the zhcn background, with
/// no rate text. A text button with separate normal and pressed images raises the "close" argument.
/// RunEvent destroys the popup only for that argument and ignores every other event.
/// </summary>
public class UI_Chance2RulePopup_CN : GuiControl
{
	private TexInfo m_BG;

	public UI_Chance2RulePopup_CN()
	{
		OriginalInfo scr = TextureMgr.AdjRect(new UnityEngine.Rect(0f, 0f, UnityEngine.Screen.width, UnityEngine.Screen.height));
		base.Init(GuiManager.Instance.Canvas, scr);
		m_BG = TaiManager.Instance.GetInfo("ios_chance_guide_bg_zhcn");
		UI_TextBtn closeButton = new UI_TextBtn(this, "ios_chance_guide_bg_btn_zhcn", "ios_chance_guide_bg_btn_on_zhcn", string.Empty, "close", TextureMgr.AlignOPT.CENTER_MID, 0f, 150f, false, 1f);
	}

	public override void Draw(UnityEngine.Material mat)
	{
		TextureMgr.Instance.DrawSolidRect(0f, 0f, UnityEngine.Screen.width, UnityEngine.Screen.height, new UnityEngine.Color(0f, 0f, 0f, 0.85f));
		TextureMgr.Instance.DrawInfo(m_BG, mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "close")
		{
			Destroy(false);
		}
	}
}
