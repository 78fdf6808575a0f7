/*
 * Holds guild war course selection state: the chosen course entity, scroll view and page, a lock
 * flag, and the selected course index and tee.
 */
using UnityEngine;

public class GuildWarRoundingActionMgr
{
	#region variables
	public GuildWarRoundingScript mGuildWarRoundingScript = new GuildWarRoundingScript();
	public CCourseIndexEntity mSelectCourseEntity			= null;
	public UI_GuildWarScrollXBase mGuildWarScrollX			= null;
	public int mScrollPage									= 0;
	public bool mLockedCourse								= false;
	/// <summary>
	/// Both indices start at -1, before anything is chosen.
	/// </summary>
	public int mSelectedCourseIndex							= -1;
	public int mSelectedTee									= -1;
	#endregion
}
