/*
 * Reads one payment limit, an amount and its currency, from an XML element.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;


public class PaymentLimitData
{
    public enum eCASH_TYPE
    {
        DOLLAR = 0,

        CASH_TYPE_MAX
    };

	#region 차단방지용 변수 정보
	float						mCashValue;		
	eCASH_TYPE					mCashType;
	#endregion

	#region Get & Set 함수
	public float MaxCashValue
	{
		get { return mCashValue; }
		set { mCashValue = value; }
	}
	
	public eCASH_TYPE CashType
	{
		get { return mCashType; }
		set { mCashType = value; }
	}
	#endregion
	
	public bool Parse(XmlNode xn) 
	{
		XmlElement xe = xn as XmlElement;
		
		// Invariant culture with thousands separators: "1,000.5" gives 1000.5; a missing or bad
		// value leaves 0 and is not reported.
		float.TryParse(xe.GetAttribute("Cash_Value"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out mCashValue);
		
		string strCashType = xe.GetAttribute("Cash_Type");
		if(false == SetCashType(strCashType))
			return false;
		
		return true;
	}
	
	
	bool SetCashType(string cashType)
	{
    // The match is exact and case-sensitive; anything but "dollar", including "Dollar", sets
    // CASH_TYPE_MAX and makes Parse return false.
    if ("dollar" == cashType)
			mCashType = eCASH_TYPE.DOLLAR;
		else
		{
			mCashType = eCASH_TYPE.CASH_TYPE_MAX;
			return false;
		}
		
		return true;
	}
}
