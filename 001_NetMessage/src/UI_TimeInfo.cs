using UnityEngine;

/// <summary>
/// The hole's remaining time in a multiplayer round, as minutes and seconds at the top of the
/// screen, until it is hidden.
/// </summary>
public class UI_TimeInfo : GuiControl
{
	private bool mHideTime = false;

	public UI_TimeInfo(GuiControl parent)
	{
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_TOP, 0f, 10f, 120f, 40f));
	}

	public void HideTime()
	{
		mHideTime = true;
	}

	public void ShowTime()
	{
		mHideTime = false;
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		SceneMainGame scene = CSceneMgr.Instance.CurrentScene as SceneMainGame;
		if (mHideTime || scene == null || !CEngine.Instance.IsHoleStart())
			return;

		int remain = (int)scene.GetHoleRemainTime();
		TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y, string.Format("{0:00} : {1:00}", remain / 60, remain % 60),
			remain <= 10 ? Color.red : Color.white, TextureMgr.AlignOPT.CENTER_MID);
	}
}
