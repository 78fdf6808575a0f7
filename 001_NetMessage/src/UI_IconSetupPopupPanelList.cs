/*
 * A scrollable list holding one panel entry for each icon in IconManager, skipping null data and
 * index 0.
 */
using UnityEngine;

public class UI_IconSetupPopupPanelList : GuiScrollY_EX2
{
	Rect mClipRect;

	public UI_IconSetupPopupPanelList(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize) : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
	{
		mHeightOffset = 5;

		for (int i = 0; i < Singleton<IconManager>.Instance.m_ListIconData.Count; i++)
		{
			if(Singleton<IconManager>.Instance.m_ListIconData[i] != null && Singleton<IconManager>.Instance.m_ListIconData[i].m_Index != 0)
			{
				AddChild(new UI_IconSetupPopupPanelElemental(this, Singleton<IconManager>.Instance.m_ListIconData[i]));
			}
		}

		// This runs once, after every entry has been added, so it sees the complete list.
		ResetScrolledControl();
	}

	public override void Draw(Material mat)
	{
		base.Draw( mat );
	}
}
