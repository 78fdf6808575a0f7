/*
 * Builds a vertical scroll list with one UI_CommunitySell cell per active invite reward tier, from
 * the CommunityMgr entry for the given key and the reward list that matches the current platform.
 * Drawing adds a platform-specific localized header above the list unless the friend popup invite
 * type is eETC.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Community : GuiScrollY_EX2
{
	public UI_Community(GuiControl parent, CommunityData.eEVENTVIEW_KEY eventKey,
			TextureMgr.AlignOPT alignOpt,
			float marginx, float marginy, float sizex, float sizey, float pageSize)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
	{
		mHeightOffset = -33 * TextureMgr.Instance.SCALE;

		// The entry must exist for eventKey, because it is dereferenced without a check.
		CommunityData data = Singleton<CommunityMgr>.Instance.GetCommunityData(eventKey);

		List<CommunityData.sRewardContainer> reward = data.Rewards;
		List<CommunityData.sRewardContainer> fbReward = data.FBRewards;

		Singleton<LogManager>.Instance.LogUnity("[dbg] UI_Community >> CommunityData cnt : " + reward.Count);
		Singleton<LogManager>.Instance.LogUnity("CommunityMgr.Instance.BasicInviteCnt : " + Singleton<CommunityMgr>.Instance.BasicInviteCnt);

		// Only FACEBOOK and BASIC build cells, so any other platform type leaves the list empty.
		// Each cell receives its tier's position in the full list, so skipped inactive tiers leave
		// gaps in those indices.
		if (Singleton<CommunityMgr>.Instance.PlatformType == gs.eFRIEND_PLAFORM_TYPE.FACEBOOK)
		{
			for (int i = 0; i < fbReward.Count; ++i)
			{
				if (fbReward[i].bActive == true)
				{
					new UI_CommunitySell(this, data.FBRewards[i], TextureMgr.AlignOPT.LEFT_TOP, 0, 0, i);
				}
			}
		}
		else if (Singleton<CommunityMgr>.Instance.PlatformType == gs.eFRIEND_PLAFORM_TYPE.BASIC)
		{
			for (int i = 0; i < reward.Count; ++i)
			{
				if (reward[i].bActive == true)
				{
					new UI_CommunitySell(this, reward[i], TextureMgr.AlignOPT.LEFT_TOP, 0, 0, i);
				}
			}
		}
	}

	/// <summary>
	/// The header is drawn before base.DrawIgnoreClip, so the list content is drawn after it.
	/// </summary>
	public override void DrawIgnoreClip()
	{
		float SCALE = TextureMgr.Instance.SCALE;

		string message = (Singleton<CommunityMgr>.Instance.PlatformType == gs.eFRIEND_PLAFORM_TYPE.FACEBOOK) ?
			Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1717", true) : Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1718", true);
		if (Singleton<FriendUIManager>.Instance.InviteType != FriendUIManager.eFRIEND_POPUP_INVITE_TYPE.eETC)
		{
			TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + ValueTester.GetValue(30, -30) * SCALE, message, Color.white, TextureMgr.AlignOPT.CENTER_TOP,
				0, 1f, true, NetMessage.MessageInfo.ALL_LANGUAGE, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_MAX);
		}
		base.DrawIgnoreClip();
	}

	/// <summary>
	/// Returns false for every key event, so this control handles none of them.
	/// </summary>
	public override bool OnKeyEvent(KeyEvent e)
	{
		return false;
	}
}
