/*
 * Shows a centred banner announcing that a turn starts, with the current player's shot number
 * under it. The banner stays fully visible at first, then fades and removes itself.
 */
using gs;
using UnityEngine;
using UnityEngine.UI;

public class UI_MyTurnStart : GuiControl
{
	private TexInfo mBG;

	private float mAlpha;

	public UI_MyTurnStart()
	{
		base.Init(GuiManager.Instance.Canvas, OriginalInfo.zero);
		this.mBG = TaiManager.Instance.GetInfo("ios_img_ingame_myturn_match");
		// Alpha starts above 1 and falls by 0.001 per ms, so the banner stays fully opaque for 1.5
		// s, fades over the next second and is destroyed on the first update after the value goes
		// below zero, about 2.5 s in.
		this.mAlpha = 2.5f;
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		if (this.mAlpha < 0f)
		{
			base.Destroy(false);
		}
		this.mAlpha -= (float)timeElapsed * 0.001f;
	}

	public override void Draw(Material mat)
	{
		CPlayer player = CPlayerManager.CurPlayerInstance();
		// Clamped so the values above 1 during the hold phase draw as fully opaque.
		float alpha = Mathf.Min(this.mAlpha, 1f);
		TextureMgr.Instance.DrawInfo(this.mBG, new Vector2((float)(Screen.width / 2), (float)(Screen.height / 2)), new Vector2(1f, 1f), new Color(1f, 1f, 1f, alpha), TextureMgr.AlignOPT.CENTER_MID);
		if (player != null)
		{
			TextureMgr.Instance.DrawFont("font20", (float)(Screen.width / 2) - 14f * GuiControl.SCALE, (float)(Screen.height / 2) + 40f * GuiControl.SCALE, this.GetText(player.GetShotCount()), new Color(1f, 0.7f, 0f, alpha), TextureMgr.AlignOPT.CENTER_MID, 0, 1.08f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_CHINESE);
		}
		base.Draw(mat);
	}

	private string GetText(int shotCount)
	{
		// Counts 1 to 3 have their own text keys; any other count fills the shot number into the
		// "more_shot" format.
		if (shotCount == 1)
		{
			return Singleton<LocalizedMgr>.Instance.GetLocalText("1st_Shot", false);
		}
		if (shotCount == 2)
		{
			return Singleton<LocalizedMgr>.Instance.GetLocalText("2nd_Shot", false);
		}
		if (shotCount == 3)
		{
			return Singleton<LocalizedMgr>.Instance.GetLocalText("3rd_Shot", false);
		}
		return string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("more_shot", false), shotCount);
	}
}
