/*
 * Counts one step per call. fValue is ignored and nothing is parsed.
 */
using UnityEngine;

public class ArchiveType_TourComplete : ArchiveType
{
	public override void CheckProgress(float fValue=0)
	{
		AddProgressCount(1);
	}
}
