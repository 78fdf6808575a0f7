/*
 * Counts one step per call. fValue is ignored and nothing is parsed.
 */
using UnityEngine;

public class ArchiveType_WinnerBreak : ArchiveType
{
	public override void CheckProgress(float fValue=0)
	{
		AddProgressCount(1);
	}
}
