using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pages of a help menu side by side, paged one at a time: the pages of the player's language
/// and those for every language (Korean_KorRep).
/// </summary>
public class UI_HelpPageScroll : GuiScrollX_EX1
{
	private HelpStruct.HELP_BTN_INDEX m_eIndex;

	public UI_HelpPageScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize, HelpStruct.HELP_BTN_INDEX eIndex)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
	{
		m_eIndex = eIndex;

		List<HelpPageData> pageData = Singleton<HelpManager>.Instance.GetPageData(eIndex);
		if (pageData == null)
			return;

		NetMessage.eLANGUAGE_CODE language = Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale;
		foreach (HelpPageData kData in pageData)
		{
			if (kData.m_eLanguage == NetMessage.eLANGUAGE_CODE.Korean_KorRep || kData.m_eLanguage == language)
				new UI_HelpPage(this, kData);
		}
		ResetScrolledControl();
	}

	public HelpStruct.HELP_BTN_INDEX HelpIndex
	{
		get { return m_eIndex; }
	}
}
