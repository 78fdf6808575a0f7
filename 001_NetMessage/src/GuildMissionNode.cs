using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One node of the guild mission path: the mission group it shows and the nodes that open after
/// it. Its GuildMissionInfo child is the reward button.
/// </summary>
public class GuildMissionNode : MonoBehaviour
{
	public int m_nGroupIndex = 0;
	public GuildMissionNode[] m_ArrayChildGuildMissionNode = new GuildMissionNode[0];
	public GuildMissionData m_GuildMissionData = new GuildMissionData();

	public void SetMissionData( GuildMissionData aGuildMissionData )
	{
		m_GuildMissionData = aGuildMissionData;

		GuildMissionInfo info = GetComponentInChildren< GuildMissionInfo >();
		if( info == null )
			return;

		if( info.m_TextMissionTitle != null )
			info.m_TextMissionTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText( aGuildMissionData.m_strMissionTitle );
		if( info.m_TextMissionClearCount != null )
			info.m_TextMissionClearCount.text = string.Format( "{0}/{1}", aGuildMissionData.m_nMissionSuccessCount, aGuildMissionData.m_nMissionMaxSuccessCount );
		if( info.m_TextBestUser != null )
			info.m_TextBestUser.text = aGuildMissionData.m_strBestMemberLoginID;
		if( info.m_TextBestScore != null )
			info.m_TextBestScore.text = aGuildMissionData.m_nBestScore.ToString();
		if( info.m_ProgressSlider != null && aGuildMissionData.m_nMissionMaxSuccessCount > 0 )
			info.m_ProgressSlider.value = (float)aGuildMissionData.m_nMissionSuccessCount / aGuildMissionData.m_nMissionMaxSuccessCount;
	}

	/// <summary>
	/// Scrolls the mission path left until this node stands at the left edge of its view.
	/// </summary>
	public void LeftMoveNodePosition()
	{
		ScrollRect scroll = GetComponentInParent< ScrollRect >();
		if( scroll != null && scroll.content != null )
		{
			Vector3 pos = scroll.content.localPosition;
			pos.x = -transform.localPosition.x;
			scroll.content.localPosition = pos;
		}
	}
}
