using UnityEngine;

/// <summary>
/// The wind on the round's screen: its direction against the camera's heading and its speed.
/// A refresh request makes the vane read the course's wind again.
/// </summary>
public class UI_WindInfo : GuiControl
{
	public static UI_WindInfo Instance = null;

	public bool mRefresh = true;

	public UI_WindInfo(GuiControl parent)
	{
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 10f, 10f, 120f, 80f));
		Instance = this;
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		if (mRefresh)
		{
			mRefresh = false;
			WindInfoRawImg.Instance.SetDir((int)CTerrain.Instance().m_fCurWindAngle);
			WindInfoRawImg.Instance.SetSpeed((int)CTerrain.Instance().m_fCurWindSpeed);
		}
	}

	public override void onDestroy()
	{
		base.onDestroy();
		if (Instance == this)
			Instance = null;
	}

	public override void Draw(Material mat)
	{
		CPlayer curPlayer = CPlayerManager.CurPlayerInstance();
		if (curPlayer == null || !curPlayer.IsShowGameUI())
			return;

		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 20f * scale, string.Format("{0:0}°", CTerrain.Instance().m_fCurWindAngle), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 56f * scale, string.Format("{0:0.0}m/s", CTerrain.Instance().m_fCurWindSpeed), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}
}
