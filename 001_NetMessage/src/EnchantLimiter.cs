using System;

/// <summary>
/// Item growth limits of the countries that have them: the growth request waits in mBase while
/// the server's limit check (GAME_REQ_ITEM_GROW_LIMIT_CHECK) answers how many growths are left
/// and when the count resets.
/// </summary>
public class EnchantLimiter : Singleton<EnchantLimiter>
{
	/// <summary>
	/// The growth kind a plain (material) enchant sends in the limit check.
	/// </summary>
	public enum enchantRequestType
	{
		NONE = NetMessage.ITEM_GROW_TYPE.ITEM_GROW_ENCHANT,
	}

	public GrowTypeBase mBase = null;
	public NetMessage.ITEM_GROW_TYPE mGrowType;

	// When the remaining growth count is reset.
	private DateTime m_ResetTime;

	public DateTime ResetTime
	{
		get { return m_ResetTime; }
	}

	/// <summary>
	/// Growth limits apply to the China store (LeBi).
	/// </summary>
	public bool IsLimitedCountry()
	{
		return Singleton<InAppManager>.Instance.IsLebiTarget();
	}

	/// <summary>
	/// remainSeconds: seconds until the remaining count resets.
	/// </summary>
	public void SetResetTime(int remainSeconds)
	{
		m_ResetTime = DateTime.Now.AddSeconds(remainSeconds);
	}
}
