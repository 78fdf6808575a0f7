/*
 * Builds one text line per reward row: the rank range followed by up to four rewards. The lines
 * are built once in the constructor, the control is sized to LINE_HEIGHT per line, and Draw stacks
 * the lines top-down.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Old GUI: the rewards of one guild match league: a line per rank band with its rewards.
/// </summary>
public class GuildMatchRewardListDesc : GuiControl
{
	private const float LINE_HEIGHT = 30f;

	private List<string> mLines = new List<string>();

	public GuildMatchRewardListDesc(GuiControl parent, List<GuildMatchRewardData> rewards, int leagueId)
	{
		foreach (GuildMatchRewardData reward in rewards)
		{
			StringBuilder line = new StringBuilder(string.Format("{0}-{1}", reward.mS_Rank, reward.mE_Rank));
			AddReward(line, reward.mReward_Type_1, reward.mReward_Value_1, reward.mReward_Count_1);
			AddReward(line, reward.mReward_Type_2, reward.mReward_Value_2, reward.mReward_Count_2);
			AddReward(line, reward.mReward_Type_3, reward.mReward_Value_3, reward.mReward_Count_3);
			AddReward(line, reward.mReward_Type_4, reward.mReward_Value_4, reward.mReward_Count_4);
			mLines.Add(line.ToString());
		}
		// Init comes after the lines are built because the height depends on their count: 5 rows
		// give 5 * 30 = 150 design units.
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, parent.ControlRt.width, LINE_HEIGHT * mLines.Count));
	}

	private static void AddReward(StringBuilder line, gs.GUILDMATCH_REWARD_TYPE type, int value, int count)
	{
		// A slot of type REWARD_TYPE_MAX, or with a count of 0 or less, adds nothing, so a row
		// with no valid slots is just "1-10".
		if (type == gs.GUILDMATCH_REWARD_TYPE.REWARD_TYPE_MAX || count <= 0)
			return;
		line.AppendFormat("  {0} {1} x{2}", type, value, count);
	}

	public override void Draw(Material mat)
	{
		for (int i = 0; i < mLines.Count; i++)
		{
			// Each line sits LINE_HEIGHT design units, scaled by SCALE, below the one before it.
			TextureMgr.Instance.DrawFont("font20", mRect.x, mRect.y + i * LINE_HEIGHT * SCALE, mLines[i], Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f);
		}
		base.Draw(mat);
	}
}
