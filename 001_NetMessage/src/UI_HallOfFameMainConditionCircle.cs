/*
 * Draws one hall-of-fame condition as a ring: a base circle, up to ten segment sprites filled in
 * proportion to progress, a count or percent label, and a localized title. The constructor reads
 * this condition's clear count from HallOfFameManager.m_HallOfFameClearData and passes it to
 * ResetUI. ResetUI fills the strings, the percent and the sprites, and Draw only reads that state.
 * The control is then sized from the circle sprite that ResetUI chose.
 */
using UnityEngine;

public class UI_HallOfFameMainConditionCircle : GuiControl
{
	private const int CONST_MAX_SECT = 10;

	private TexInfo mCircle;

	private TexInfo mCirclePerfect;

	/// <summary>
	/// One sprite per tenth of progress; Draw shows only the first percent/10 of them.
	/// </summary>
	private TexInfo[] mCircleSect = new TexInfo[10];

	private bool m_bClear;

	private NetMessage.eHOLE_OF_FAME mHoleOfFameMainCondition;

	private int m_nConditionCount;

	private int m_nConditionFullCount;

	private float m_fPercent;

	private string m_strConditionTitle = string.Empty;

	private string m_strConditionData = string.Empty;

	private Color m_ColorConditionTitle = new Color(0.96862745f, 1f, 0.4509804f);

	public UI_HallOfFameMainConditionCircle(GuiControl parent, float aX, float aY, NetMessage.eHOLE_OF_FAME aHoleOfFameMainCondition)
	{
		this.mHoleOfFameMainCondition = aHoleOfFameMainCondition;
		// ResetUI must run before AdjRect, because the rect size is read from mCircle, which
		// ResetUI loads and which is null before that.
		this.ResetUI(Singleton<HallOfFameManager>.Instance.m_HallOfFameClearData[(int)aHoleOfFameMainCondition]);
		OriginalInfo aInfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, aX, aY, (float)this.mCircle.Width, (float)this.mCircle.Height);
		this.Init(parent, aInfo);
	}

	public void ResetUI(int aConditionCount)
	{
		this.m_strConditionTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<HallOfFameManager>.Instance.m_ListHallOfFameMainData[(int)this.mHoleOfFameMainCondition].m_strFameTypeKey, false);
		this.m_nConditionFullCount = Singleton<HallOfFameManager>.Instance.m_ListHallOfFameMainData[(int)this.mHoleOfFameMainCondition].m_nClearValue;
		this.m_nConditionCount = aConditionCount;
		// Example: a count of 3 against a clear value of 12 gives 25 percent.
		this.m_fPercent = (float)this.m_nConditionCount / (float)this.m_nConditionFullCount * 100f;
		if (this.mHoleOfFameMainCondition == NetMessage.eHOLE_OF_FAME.MAXSCORE)
		{
			// MAXSCORE shows the floored percent, so 99.7 becomes "99%"; the other conditions show
			// the raw count through a localized format.
			this.m_strConditionData = string.Format("{0}{1}", Mathf.FloorToInt(this.m_fPercent), "%");
		}
		else if (this.mHoleOfFameMainCondition == NetMessage.eHOLE_OF_FAME.GP)
		{
			this.m_strConditionData = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Fame_Info_Count2", false), aConditionCount);
		}
		else
		{
			this.m_strConditionData = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Fame_Info_Count", false), aConditionCount);
		}
		// A count at or above the clear value marks the condition as cleared and swaps in the lit
		// circle sprite.
		if (this.m_fPercent >= 100f)
		{
			this.mCircle = TaiManager.Instance.GetInfo("ios_fame_mission_on");
			this.m_bClear = true;
		}
		else
		{
			this.mCircle = TaiManager.Instance.GetInfo("ios_fame_mission");
			this.m_bClear = false;
		}
		for (int i = 0; i < 10; i++)
		{
			// The "00" format pads the number to two digits: i = 0 gives ios_fame_mission_g_01 and
			// i = 9 gives ios_fame_mission_g_10.
			string aSpriteName = string.Format("{0}{1:00}", "ios_fame_mission_g_", i + 1);
			this.mCircleSect[i] = TaiManager.Instance.GetInfo(aSpriteName);
		}
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(this.mCircle, new Vector2(this.mRect.center.x, this.mRect.center.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		// The segment count is the percent divided by 10, truncated and then clamped to 0..10; 57
		// percent gives 5 segments and 150 percent gives 10.
		int num = (int)(this.m_fPercent / 10f);
		if (num > 10)
		{
			num = 10;
		}
		else if (num < 0)
		{
			num = 0;
		}
		for (int i = 0; i < num; i++)
		{
			if (this.mCircleSect != null && this.mCircleSect[i] != null)
			{
				TextureMgr.Instance.DrawInfo(this.mCircleSect[i], new Vector2(this.mRect.center.x, this.mRect.center.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			}
		}
		// A cleared condition shows fixed localized text in white in place of the orange count
		// label.
		if (this.m_bClear)
		{
			TextureMgr.Instance.DrawFont("font30", this.mRect.center.x, this.mRect.center.y + 32f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1876", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE._11);
		}
		else
		{
			TextureMgr.Instance.DrawFont("font30", this.mRect.center.x, this.mRect.center.y + 32f * GuiControl.SCALE, this.m_strConditionData, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE._11);
		}
		// The title sits above the center at a scaled offset of -25, and the label sits below it
		// at +32.
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.center.y + -25f * GuiControl.SCALE, this.m_strConditionTitle, this.m_ColorConditionTitle, TextureMgr.AlignOPT.CENTER_MID, 0, 0.76f, true, -1, true, false, NetMessage.eLANGUAGE_CODE._11);
		base.Draw(mat);
	}
}
