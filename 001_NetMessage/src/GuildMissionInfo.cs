/*
 * Reward button placed under a guild mission node. Start takes the GuildMissionNode from the
 * parent object. A click then asks the server for the reward of that node's mission group, or logs
 * an error when no node was found.
 */
using UnityEngine;
using UnityEngine.UI;

// 길드 미션 보상 버튼을 담당하는 스크립트
public class GuildMissionInfo : UIAutoLinkBase
{
	public Image m_ImageRewardIcon = null;
	public Text m_TextBestUser = null;
	public Text m_TextBestScore = null;
	public Text m_TextRewardCount = null;
	public Text m_TextMissionTitle = null;
	public Text m_TextMissionClearCount = null; 
	public Slider m_ProgressSlider = null;
	
	private GuildMissionNode m_CurrentGuildMissionNode = null;
	
	void Start()
	{	
		GameObject parent = transform.parent.gameObject;
		if( parent != null )
		{
			m_CurrentGuildMissionNode = parent.GetComponent< GuildMissionNode >();
		}
		else 
		{
			Singleton< LogManager >.Instance.LogError( "Can Not Found GuildMissionInfo's parents." );
			m_CurrentGuildMissionNode = null;
		}
	}
	
	public void OnButtonClick()
	{			
		if( m_CurrentGuildMissionNode != null )
		{
			Singleton< CNetwork >.Instance.GAME_REQ_GUILD_MISSION_REWARD( m_CurrentGuildMissionNode.m_GuildMissionData.m_nMissionGroup );
		}
		else
		{
			Singleton< LogManager >.Instance.LogError( "m_CurrentGuildMissionNode is null." );
		}
	}
}
