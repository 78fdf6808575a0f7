using UnityEngine;

/// <summary>
/// Old GUI mark of one event bonus kind on the round result: its icon and percent.
/// </summary>
public class UI_EventBuffSimple : GuiControl
{
	private TexInfo m_texIcon;
	private int m_nValue;

	public UI_EventBuffSimple(GuiControl parent, float marginx, float marginy, int main, int sub, int minValue, int buffType)
	{
		m_texIcon = TaiManager.Instance.GetInfo(buffType == (int)ConstE.EventBonusType.PowerUp ? "ios_btn_main_ranking_gamemode_event_gp" : "ios_btn_main_ranking_gamemode_event_exp");
		OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, m_texIcon != null ? m_texIcon.Width : 0f, m_texIcon != null ? m_texIcon.Height : 0f);
		Init(parent, info);

		EventBuffTimer timer = new EventBuffTimer(Singleton<TimeManager>.Instance.GetCurrentTime(), Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, main, sub, minValue, buffType);
		m_nValue = timer.GetBuffValue(buffType);
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawInfo(m_texIcon, new Vector2(mRect.x, mRect.y), Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawFont("font30_Main", mRect.x + mRect.width + 10f * scale, mRect.y + mRect.height * 0.5f, "+" + m_nValue.ToString() + "%", gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 1, 0.8f, true);
		base.Draw(mat);
	}
}
