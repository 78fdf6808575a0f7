/*
 * Start button tied to the mode button passed at construction. Each draw it labels itself with
 * that mode's subtitle, and a click runs the base action and then forwards the click to the mode
 * button.
 */
using UnityEngine;

public class UI_QuickStartWithSelectedGameMode : Gui2ImgTextBtn
{
	private string m_strSubText = null;
	private float m_scale = 0;

	/// <summary>
	/// May be null; then no subtitle is chosen and clicks stop after the base action.
	/// </summary>
	private UI_SelectGameModeBtn m_selectedBtn = null;

	public UI_QuickStartWithSelectedGameMode(
		GuiControl parent,
		string btnText,
		string fontName,
		Color color,
		TextureMgr.AlignOPT alignOpt, 
		float marginx,
		float marginy,
		ConstEHeader.EHTYPE eType,
		UI_SelectGameModeBtn selectedBtn)
		: base(parent, "ios_btn_main_ranking_start_normal", "ios_btn_main_ranking_start_click", btnText, fontName, color, alignOpt, marginx, marginy, eType, 0.8f)
	{
		m_scale = TextureMgr.Instance.SCALE;
		m_selectedBtn = selectedBtn;
	}

	protected override void DrawText()
	{
		if (null != m_selectedBtn)
		{
			// Modes outside these five cases keep the subtitle from an earlier draw, or null if
			// none was ever set.
			switch (m_selectedBtn.m_eGameMode)
			{
				case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER:
                    m_strSubText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_554");
                    break;
              	case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVP:
                    m_strSubText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_555");
                    break;
              	case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_10P:
                    m_strSubText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_556");
                    break;
              	case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIEND:
                    m_strSubText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_557");
                    break;
              	case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND:
                    m_strSubText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_558");
                    break;
			}
		}

		// Title line in black font30 at 20% of the button height; the subtitle follows at 60%.
		TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.2f - 1 * TextureMgr.Instance.SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_553"),
            Color.black, TextureMgr.AlignOPT.CENTER_TOP, 1, 1);
		
		TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.6f - 1 * TextureMgr.Instance.SCALE,
            m_strSubText,
            Color.white, TextureMgr.AlignOPT.CENTER_TOP, 1, 0.95f);
	}

	public override void ClickAction()
	{
		base.ClickAction();

		if (null != m_selectedBtn)
		{
			// Forwarding makes this button act exactly like pressing the selected mode's own
			// button.
			m_selectedBtn.ClickAction();
		}
	}
}
