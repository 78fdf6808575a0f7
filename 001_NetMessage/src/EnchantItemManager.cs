using UnityEngine;

using NetMessage;

/// <summary>
/// Holds enchant prices, rates and the latest result, filled in elsewhere.
/// </summary>
public class EnchantItemManager : Singleton<EnchantItemManager> {
	public int[] m_EnchantPrice;
    public int[] m_PreEnchantPrice;
	
	public eMONEY_TYPE[] m_EnchantPriceType;
	
	public byte[] m_EnchantRate;
    public byte[] m_PreEnchantRate;

    public byte m_nEnchantResult = 0;
    public ENCHANTINFO m_EnchantInfo = null;

    public string m_sCheckErrorMsg = string.Empty;

    public EnchantItemManager()
	{
	}

    public bool CheckTry()
    {
        return CheckTry(m_EnchantInfo);
    }

    /// <summary>
    /// Clears the error text first; a null info fails and anything else passes.
    /// </summary>
    public bool CheckTry(ENCHANTINFO enchantInfo)
    {
        m_sCheckErrorMsg = string.Empty;

        if (enchantInfo == null)
            return false;

        bool success = true;

        return success;
    }
}
