using UnityEngine;
using System.Xml;

public class ArchiveType_Playtime : ArchiveType
{
	private float mPlayTime;
	private float mTime;

	public override bool Parse(XmlElement kElement)
	{
		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		mPlayTime += fValue;
		mTime += fValue;

		// Each full second adds one and the leftover carries over: 0.7 plus 0.5 adds one and keeps
		// 0.2.
		if(mPlayTime >= 1)
		{
			AddProgressCount(1);
			mPlayTime -= 1;
		}

		// 60초 체크 후 리셋하기 전에 출석체크를 하기 위해서
		Singleton<PlayBonusManager>.Instance.m_nSecCounting = (int)mTime;
	}

	protected override void OnChangeProgressCount()
	{
		// 60초가 채워지면 Clear를 돌려준다.
		if(mTime >= 60)
		{
			// 완료될때까지 돌려줌
			Singleton<ArchiveManager>.Instance.CheckClear(m_eType);

			Singleton<PlayBonusManager>.Instance.CheckClear();

			mTime = 0;
		}
	}
}
