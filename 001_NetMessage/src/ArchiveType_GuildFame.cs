using UnityEngine;

public class ArchiveType_GuildFame : ArchiveType
{
	public override void CheckProgress(float fValue=0)
	{
		int nCurProgressCount = (int)fValue; // f 인 이유 : Json type에 맞추어서 변환
		int nProgressCount = GetProgressCount();
		
		// Progress only rises, to the reported fame value.
		if (nCurProgressCount > nProgressCount)
		{
			SetProgressCount(nCurProgressCount);
			AddProgressCount(0);
		}
	}
}
