/*
 * Fills a vertical scroll list with one UI_EventViewSell cell per reward of the EventViewData
 * stored under the given key, reading exactly EventViewData.ListCount entries from mRewards.
 */
using UnityEngine;

public class UI_EventView : GuiScrollY_EX2
{
	public UI_EventView(GuiControl parent, EventViewData.eEVENTVIEW_KEY eventKey,
		TextureMgr.AlignOPT alignOpt,
		float marginx, float marginy, float sizex, float sizey, float pageSize)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
	{
		EventViewData data = Singleton<EventViewMgr>.Instance.GetEventViewData(eventKey);


		for (int i = 0; i < EventViewData.ListCount; ++i)
		{
			new UI_EventViewSell(this, data.mRewards[i], TextureMgr.AlignOPT.LEFT_TOP, 0, 0);
		}
		
	}
}
