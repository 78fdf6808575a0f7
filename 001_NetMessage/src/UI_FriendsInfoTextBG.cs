/*
 * Vertical scroll for friend detail text that keeps the FriendData it was built with. Its helpers
 * compute the friend's total abilities, adding club option, ball and pin bonuses to the base
 * values. They also compute the drive distance in meters from those abilities plus ball and pin
 * distance effects.
 */
using System.Collections.Generic;

public class UI_FriendsInfoTextBG : GuiScrollY_EX2
{
	private FriendData mData;

	private string mValue;

	private short[] mFriendAbt;

	public UI_FriendsInfoTextBG(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize, FriendData data)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
	{
		mData = data;
		mValue = string.Empty;
	}

	public int GetMaxDriveDistance(ref short[] friendAbt, FriendData data, NetMessage.FRIEND_DETAIL_INFO_NEW data_new)
	{
		// Base meters come from the ability array and the user level. Distance effects for the
		// ball and the pin are added only when each item resolves.
		float num = CStatData.Instance.GetAbilityDriverDistanceMeter(friendAbt, data.nUserLevel);
		ItemBase itemBase = Singleton<ItemManager>.Instance.GetItem(data_new.equipBallId);
		ItemBase itemBase2 = Singleton<ItemManager>.Instance.GetItem(data_new.equipPinId);
		if (itemBase != null)
		{
			num += Singleton<PlayShopMgr>.Instance.GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePlayShopEffect_ADDER_ABT_DISTANCE, itemBase.m_iID);
		}
		if (itemBase2 != null)
		{
			num += Singleton<PlayShopMgr>.Instance.GetEffectValue(PlayShopDataEffect.ePlayShopEffect.ePlayShopEffect_ADDER_ABT_DISTANCE, itemBase2.m_iID);
		}
		// Adding 0.5 before truncating rounds halves up: 245.5 gives 246, and 245.4 gives 245.
		return (int)(num + 0.5f);
	}

	private void SetToalAbility(ref short[] friendAbt, NetMessage.FRIEND_DETAIL_INFO_NEW data)
	{
		// Base values are read from FriendsInfoManager.FriendDetailInfo, not from the data
		// argument. The slots are 0 power, 1 control, 2 impact and 3 stamina, matching the
		// ability-type casts in the loop.
		friendAbt[0] = Singleton<FriendsInfoManager>.Instance.FriendDetailInfo.abtPower;
		friendAbt[2] = Singleton<FriendsInfoManager>.Instance.FriendDetailInfo.abtImpact;
		friendAbt[1] = Singleton<FriendsInfoManager>.Instance.FriendDetailInfo.abtControl;
		friendAbt[3] = Singleton<FriendsInfoManager>.Instance.FriendDetailInfo.abtStamina;
		CClubOptionTypeGroup cClubOptionTypeGroup = new CClubOptionTypeGroup();
		cClubOptionTypeGroup.m_sClubOptionType.Clear();
		List<CClubOptionTypeEntity> list = new List<CClubOptionTypeEntity>();
		List<CClubOptionTypeEntity> list2 = new List<CClubOptionTypeEntity>();
		List<CClubOptionTypeEntity> list3 = new List<CClubOptionTypeEntity>();
		list.Clear();
		list2.Clear();
		list3.Clear();
		ItemBase item = Singleton<ItemManager>.Instance.GetItem(data.equipBallId);
		ItemBase item2 = Singleton<ItemManager>.Instance.GetItem(data.equipPinId);
		for (int i = 0; i < 4; i++)
		{
			friendAbt[i] += cClubOptionTypeGroup.GetClubOptionStatCount((NetMessage.eABILITY_TYPE)i);
			// The ratio applies to the value after the flat club bonus, so 100 plus 10 with ratio
			// 0.1 gives 110 + 11 = 121. Each sum is narrowed back to short.
			friendAbt[i] += (short)((float)(int)friendAbt[i] * cClubOptionTypeGroup.GetClubOptionStatRatio((NetMessage.eABILITY_TYPE)i));
			if (item != null)
			{
				friendAbt[i] += (short)item.m_iABT_Value[i];
			}
			if (item2 != null)
			{
				friendAbt[i] += (short)item2.m_iABT_Value[i];
			}
		}
	}
}
