/*
 * Builds a notice page in two passes over the page data. The first pass makes one scroll area for
 * each distinct scroll index. The second makes one control for each entry, and puts it in its
 * scroll area or on the page itself.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One page of a notice: its texts, timed texts and images, each at its rect; the entries marked
/// to scroll go into the page's scroll areas (by scroll index).
/// </summary>
public class UI_NoticePage : GuiControl
{
	private NoticePage m_pPage;

	public UI_NoticePage(GuiControl parent, float marginx, float marginy, float sizex, float sizey, NoticePage pPage)
	{
		OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, sizex, sizey);
		Init(parent, info);

		m_pPage = pPage;

		// Keyed by scroll index. The first scroll data met for an index sets that area's rect, and
		// later data with the same index is skipped.
		Dictionary<int, UI_NoticeScroll> dicScroll = new Dictionary<int, UI_NoticeScroll>();
		NoticeScrollData scrollData = m_pPage.GetFirstScrollData();
		while (scrollData != null)
		{
			if (!dicScroll.ContainsKey(scrollData.m_nIndex))
			{
				Rect rt = scrollData.m_rectPos;
				dicScroll.Add(scrollData.m_nIndex, new UI_NoticeScroll(this, TextureMgr.AlignOPT.LEFT_TOP, rt.x, rt.y, rt.width, rt.height, rt.height));
			}
			scrollData = m_pPage.GetNextScrollData();
		}

		NoticeData data = m_pPage.GetFirstNoticeData();
		while (data != null)
		{
			GuiControl owner = this;
			UI_NoticeScroll scroll;
			// An entry marked to scroll whose index has no scroll area falls back to the page as
			// its owner.
			if (data.m_bUseScroll && dicScroll.TryGetValue(data.m_nScrollIndex, out scroll))
				owner = scroll;

			// Entry types other than these three create no control.
			switch (data.m_eType)
			{
				case NoticeStruct.NOTICE_TYPE.eNOTICE_TEXT:
					new UI_Notice_Text(owner, data);
					break;
				case NoticeStruct.NOTICE_TYPE.eNOTICE_TEXT_TIME:
					new UI_Notice_CheckTime(owner, data);
					break;
				case NoticeStruct.NOTICE_TYPE.eNOTICE_IMAGE:
					new UI_Notice_Image(owner, data);
					break;
			}
			data = m_pPage.GetNextNoticeData();
		}

		// This runs only after the entry loop, once every scroll area holds all of its entries.
		foreach (UI_NoticeScroll scroll in dicScroll.Values)
			scroll.ResetScrolledControl();
	}
}
