/*
 * Fills one ranking row from a TEAM_EVENT_MISSION_RANK: a flag for the hub's country, the rank
 * number and the login name.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TeamEventRankCell : InfinityCell
{
	public Image mCountry;
	public UIText mRank;
	public UIText mName;

	public override void SetData(params object[] data)
	{
		base.SetData(data);

		// data[0] must be that type; the as cast gives null otherwise and the next line would
		// throw.
		NetMessage.TEAM_EVENT_MISSION_RANK info = data[0] as NetMessage.TEAM_EVENT_MISSION_RANK;

		string flag = Singleton<HubProfileTexMgr>.Instance.GetCountry(info.hubUniqueid);
		mCountry.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName(flag));
		mRank.text = info.rank.ToString();
		mName.text = CUtilPlugin.Instance.MakeString(info.loginId);
	}

}
