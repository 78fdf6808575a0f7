using UnityEngine;

/// <summary>
/// The event mark beside a reward on the result board: the running bonus of that kind, in
/// percent.
/// </summary>
public class UI_EventBuffSimple : UI_EventBuff
{
	private int mBuffType;

	public UI_EventBuffSimple(GuiControl parent, float marginx, float marginy, int mainGameType, int subGameType, int count, int buffType)
		: base(parent, marginx, marginy, mainGameType, subGameType, count, buffType)
	{
		mBuffType = buffType;
	}

	public override void Draw(Material mat)
	{
		if (!mTimer.IsOnEvent())
			return;

		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, string.Format("+{0}%", mTimer.GetBuffValue(mBuffType)),
			gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);
	}
}
