using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The practice round's record (older practice): each shot's club and distance,
/// newest last; a change of practice mode clears it.
/// </summary>
public class UI_FreeRecord : GuiControl
{
	private const int MAX_RECORD = 5;

	public static UI_FreeRecord Instance = null;

	private class Record
	{
		public gs.CLUBTYPE mClub;
		public float mTotal;
	}

	private List<Record> mRecords = new List<Record>();

	public UI_FreeRecord(GuiControl parent)
	{
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_MID, 10f, 0f, 260f, 200f));
		Instance = this;
	}

	/// <summary>
	/// Takes the last shot, when there was one, at the start of the next turn.
	/// </summary>
	public void AddInfo()
	{
		CShotInfo shot = CPhysics.Instance.m_CShotInfo;
		float total = CUtilPlugin.Instance.GetDistXZ(shot.m_sShotStartPos, shot.m_sShotStopPos);
		if (total <= 0f)
			return;

		Record record = new Record();
		record.mClub = shot.m_eShotClubType;
		record.mTotal = total;
		mRecords.Add(record);
		if (mRecords.Count > MAX_RECORD)
			mRecords.RemoveAt(0);
	}

	public void Reset()
	{
		mRecords.Clear();
	}

	public override void onDestroy()
	{
		base.onDestroy();
		if (Instance == this)
			Instance = null;
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		float y = mRect.y;
		foreach (Record record in mRecords)
		{
			TextureMgr.Instance.DrawFont("font20", mRect.x, y, string.Format("{0}  {1:0.0}", gs.CConst.CLUBTYPESHORTSTRING[(int)record.mClub],
				Singleton<CUnitManager>.Instance.GetDistanceValue(record.mTotal)),
				Color.white, TextureMgr.AlignOPT.LEFT_TOP);
			y += 36f * scale;
		}
		base.Draw(mat);
	}
}
