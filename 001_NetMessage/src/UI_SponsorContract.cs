using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Old GUI body of the contract window: the sponsor and its missions with their rewards. For a
/// sponsor not yet contracted it picks, for each mission slot (Contract_Number), the first active
/// mission of the sponsor whose rank and credit bounds the player meets, and keeps them in
/// SponsorManager.mContractMissionList for the contract request; the last mission that did not fit
/// is the one the lack popup tells of (mCurMissionID). For the running contract it shows the
/// contract's missions.
/// </summary>
public class UI_SponsorContract : GuiControl
{
	private TexInfo m_texBG;
	private int m_nSponsorID;
	private List<int> m_listMission = new List<int>();

	public UI_SponsorContract(GuiControl parent, NetMessage.SPONSOR2_LIST data)
	{
		InitBG(parent);
		m_nSponsorID = data.sponsor2ID;

		SponsorManager mgr = Singleton<SponsorManager>.Instance;
		int myRank = (int)Singleton<RoomManager>.Instance.MyPlayer.GetGrade();
		foreach (SponsorManager.ContractInfo info in mgr.mDicContractInfo.Values)
		{
			if (!info.mActive || info.mInfoSponsorIndex != data.sponsor2ID || mgr.mContractMissionList.ContainsKey(info.mInfoContractNumber))
				continue;

			bool fit = info.mInfoContractConditionRankFirst <= myRank && myRank <= info.mInfoContractConditionRankLast
				&& info.mInfoContractConditionCreditFirst <= data.grade && data.grade <= info.mInfoContractConditionCreditLast;
			if (fit)
				mgr.mContractMissionList.Add(info.mInfoContractNumber, info.mInfoIndex);
			else
				mgr.mCurMissionID = info.mInfoIndex;
		}
		m_listMission.AddRange(mgr.mContractMissionList.Values);
	}

	public UI_SponsorContract(GuiControl parent, NetMessage.SPONSOR2_INFO data)
	{
		InitBG(parent);
		m_nSponsorID = data.sponsor2ID;
		foreach (NetMessage.SPONSOR2_MISSION mission in data.missionInfo)
		{
			if (mission != null && mission.missionID != 0)
				m_listMission.Add(mission.missionID);
		}
	}

	private void InitBG(GuiControl parent)
	{
		m_texBG = TaiManager.Instance.GetTexInfo("ios_img_popup_result_bg");
		OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, m_texBG != null ? m_texBG.Width : 0f, m_texBG != null ? m_texBG.Height : 0f);
		Init(parent, info);
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		SponsorManager mgr = Singleton<SponsorManager>.Instance;
		LocalizedMgr local = Singleton<LocalizedMgr>.Instance;

		TextureMgr.Instance.DrawInfo(m_texBG, mRect.center, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 53f * scale, local.GetLocalText(mgr.getSponsorName(m_nSponsorID)), Color.white, TextureMgr.AlignOPT.CENTER_MID);

		float y = mRect.y + 140f * scale;
		if (m_listMission.Count == 0)
			TextureMgr.Instance.DrawFont("font20", mRect.center.x, y, local.GetLocalText("SOURCECODE_1794"), Color.white, TextureMgr.AlignOPT.CENTER_MID);

		foreach (int missionID in m_listMission)
		{
			SponsorManager.ContractInfo info;
			if (!mgr.mDicContractInfo.TryGetValue(missionID, out info))
				continue;

			string mission = string.Format(local.GetLocalText(info.mInfoContractTextKEY), info.mInfoContractCount);
			TextureMgr.Instance.DrawFont("font20", mRect.x + 60f * scale, y, mission, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f);
			TextureMgr.Instance.DrawFont("font20", mRect.xMax - 60f * scale, y, info.mInfoRewardType + " x" + info.mInfoRewardCount, gs.gsColor.Orange, TextureMgr.AlignOPT.RIGHT_MID, 0, 0.9f);
			y += 50f * scale;
		}

		base.Draw(mat);
	}
}
