/*
 * Copies the number of unlocked fashion sets into the progress count. This happens only while the
 * player's character type matches the type named by Value1, which is built as CHAR_TYPE_ plus the
 * upper-cased text.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_Collect : ArchiveType
{
	/// <summary>
	/// 캐릭 타입 <-> Collect Enum
	/// </summary>
	CreateChar2Mgr.eArrayChar m_eCharType;

	public override bool Parse(XmlElement kElement)
	{
		string sStr = kElement.GetAttribute("Value1");
		sStr = sStr.ToUpper();
		gs.XMLUtil.StringToEnum<CreateChar2Mgr.eArrayChar>("CHAR_TYPE_" + sStr, ref m_eCharType);

		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		// 내가 조건에 있는 캐릭이 아니면 리턴
		if((int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType != (int)m_eCharType)
			return;

		int nCurSetCount = Singleton<FashionSetManager>.Instance.GetUnlockSetCount();
		int nProgressCount = GetProgressCount();

		// Progress is written only when the counts differ, so repeated checks with no new unlocks
		// leave it as it is.
		if (nCurSetCount != nProgressCount)
		{
			SetProgressCount(nCurSetCount);
			AddProgressCount(0);
		}
	}
}
