using UnityEngine;

/// <summary>
/// Old GUI row of one quest's progress in a round: its title and count. The tail popup (bAutoClose)
/// shows for a few seconds when the progress changes and then goes; the rows of the progress list
/// stay with their list.
/// </summary>
public class UI_QuestInGameProgress : GuiControl
{
	private const int SHOW_TIME = 3000;

	private TexInfo m_texBg;
	private int m_nQuestIdx;
	private bool m_bAutoClose;
	private int m_nElapsed;

	public UI_QuestInGameProgress(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int questIdx, bool bAutoClose)
	{
		m_texBg = TaiManager.Instance.GetInfo("ios_img_questtalk_bg2");
		OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, m_texBg != null ? m_texBg.Width : 0f, m_texBg != null ? m_texBg.Height : 0f);
		Init(parent, info);

		m_nQuestIdx = questIdx;
		m_bAutoClose = bAutoClose;
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		if (!m_bAutoClose)
			return;

		m_nElapsed += timeElapsed;
		if (m_nElapsed >= SHOW_TIME)
			Singleton<QuestManager>.Instance.DestoryInGameProgressUI();
	}

	public override void Draw(Material mat)
	{
		QuestData data = Singleton<QuestManager>.Instance.GetDataIndex(m_nQuestIdx);
		if (data == null)
			return;

		int count = data._questProgress != null ? Mathf.Min(data._questProgress.ProgressCount, data._count) : 0;
		string text = string.Format("{0}({1}/{2})", Singleton<LocalizedMgr>.Instance.GetLocalText(data._questTextKey), count, data._count);

		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawInfo(m_texBg, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 20f * scale, mRect.y + mRect.height / 2, text, data._clearQuest != 0 ? gs.gsColor.Orange : Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f);
		base.Draw(mat);
	}
}
