using UnityEngine;
using System.Xml;

public class ArchiveType_Score : ArchiveType
{
	public override bool Parse(XmlElement kElement)
	{
		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		// f 인 이유 : Evnet에 + -가 판별하여 사용할 수 있게 - 돌아온건 f 값으로 등록 할 수 있도록 
		if (fValue < 0)
		{
			AddProgressCount((int)(fValue * -1));
		}
	}
}
