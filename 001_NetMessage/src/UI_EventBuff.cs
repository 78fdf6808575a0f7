using UnityEngine;

/// <summary>
/// Old GUI mark of the event bonus running for a mode: its icon (GP, EXP or both), its percent and
/// the time left; it hides when the bonus ends.
/// </summary>
public class UI_EventBuff : GuiControl
{
	protected EventBuffTimer m_buffTimer;
	protected TexInfo m_texIcon;
	protected int m_nValue;

	public UI_EventBuff(GuiControl parent, float marginx, float marginy, int main, int sub, int minValue, int buffType)
	{
		TexInfo bg = TaiManager.Instance.GetInfo("ios_btn_main_ranking_gamemode_event_gpexp");
		OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, bg != null ? bg.Width : 0f, bg != null ? bg.Height : 0f);
		Init(parent, info);

		m_buffTimer = new EventBuffTimer(Singleton<TimeManager>.Instance.GetCurrentTime(), Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, main, sub, minValue, buffType);

		int exp = m_buffTimer.GetBuffValue((int)ConstE.EventBonusType.HoleCounteUpdate);
		int gp = m_buffTimer.GetBuffValue((int)ConstE.EventBonusType.PowerUp);
		if (gp > 0 && exp > 0)
			m_texIcon = bg;
		else if (gp > 0)
			m_texIcon = TaiManager.Instance.GetInfo("ios_btn_main_ranking_gamemode_event_gp");
		else if (exp > 0)
			m_texIcon = TaiManager.Instance.GetInfo("ios_btn_main_ranking_gamemode_event_exp");
		m_nValue = gp > 0 ? gp : exp;
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		m_buffTimer.Update(timeElapsed);
		if (m_buffTimer.IsOnEvent() == false)
			Hide();
	}

	public override void Draw(Material mat)
	{
		if (m_buffTimer.IsOnEvent() == false)
			return;

		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawInfo(m_texIcon, new Vector2(mRect.x, mRect.y), Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);

		System.TimeSpan remain = m_buffTimer.m_reaminEventBuffTime;
		string strTime = string.Format("{0:00}:{1:00}:{2:00}", remain.Hours + (remain.Days * 24), remain.Minutes, remain.Seconds);
		TextureMgr.Instance.DrawFont("font30_Main", mRect.x + mRect.width + 10f * scale, mRect.y + 12f * scale, m_nValue.ToString() + "%", gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 1, 0.8f, true);
		TextureMgr.Instance.DrawFont("font20_Main", mRect.x + mRect.width + 10f * scale, mRect.y + 40f * scale, strTime, Color.white, TextureMgr.AlignOPT.LEFT_MID, 1, 0.95f, true);

		base.Draw(mat);
	}
}
