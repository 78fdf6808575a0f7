namespace gs
{
	/// <summary>
	/// Membership kinds, lowest first: a higher kind counts as every lower one (VIPManager compares
	/// with >=). The data names them MT_ + its Type; the other names are the spellings parts of the
	/// client use for the same kinds.
	/// </summary>
	public enum MEMBERSHIPTYPE
	{
		NONE = 0,
		MT_EXPERIENCE,
		MT_MATCH,
		MT_EVENT,
		MT_PERIOD,
		MT_REGULAR,
		MT_VIPONLY,
		MT_PREMIUM,
		MT_SPECIAL,
		MT_GUILD,
		MT_MAX,

		MT_NONE = NONE, RATINGMEMBER = NONE,
		VIPEXPERIENCE = MT_EXPERIENCE,
		VIP_EVENT = MT_EVENT,
		VIP_PERIOD = MT_PERIOD, VIP_PACAKGE = MT_PERIOD,
		REGULAR = MT_REGULAR, VIP_NORMAL = MT_REGULAR, VIP_MEMBER = MT_REGULAR, VIP_MEMBERSHIP = MT_REGULAR, MEMBERSHIPTYPE_VIP = MT_REGULAR,
		TYPE_VIP = MT_REGULAR, eMEMBERSHIPTYPE_B = MT_REGULAR,
		VIPONLY = MT_VIPONLY,
		PREMIUM = MT_PREMIUM, GOLD_MEMBER = MT_PREMIUM, PLATINUM = MT_PREMIUM, eMEMBERSHIPTYPE_P = MT_PREMIUM,
		VIP_SPECIAL = MT_SPECIAL,
		E_MEMBERSHIP_TYPE_GUILD = MT_GUILD,
		eMEMBERSHIPTYPE_MAX = MT_MAX,
	}
}
