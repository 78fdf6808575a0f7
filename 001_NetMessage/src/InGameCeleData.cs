/*
 * Holds one in-game celebration entry read from an XML element. The entry records whether it is
 * on, which score triggers it, the reward currency and amount, a button text key and a list of
 * celebration text keys. Parse fills every field, matching the condition and reward strings to
 * enums case-insensitively.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using NetMessage;


public class InGameCeleData
{
	public bool _bActive;
	public eSCORE _eScore;
	public eMONEY_TYPE _eMoneyType;
	public int _nRewardValue;
	public string _strBtnTextKey;
	public List<string> _listCeleTextKey = new List<string>();

	public InGameCeleData()
	{
	}

	public bool Parse( XmlNode xn)
	{
		XmlElement kElement = xn as XmlElement;
		int nActive;
		// A missing or non-numeric Active leaves nActive at 0, so the entry reads as inactive; any
		// nonzero number reads as active.
		int.TryParse( kElement.GetAttribute( "Active"), out nActive);
		_bActive = Convert.ToBoolean( nActive);

		_eScore = GetCondition( kElement.GetAttribute( "Condition"));

		_eMoneyType = GetMoneyType( kElement.GetAttribute("reward_type"));
		int.TryParse( kElement.GetAttribute( "value"), out _nRewardValue);

		_strBtnTextKey = kElement.GetAttribute("button_text_key");

		_listCeleTextKey.Clear();
		string strCeleTextKeyList = kElement.GetAttribute( "Cele_text_key");
		// An empty attribute still yields one empty key, and spaces after commas stay part of the
		// keys.
		string[] arrStrCeleTextKey = strCeleTextKeyList.Split(',');
		for ( int i = 0; i < arrStrCeleTextKey.Length; ++ i)
		{
			_listCeleTextKey.Add( arrStrCeleTextKey[i]);
		}

		return true;
	}

	private eMONEY_TYPE GetMoneyType( string strMoneyType)
	{
		if ( strMoneyType.ToUpper().Equals( "GP"))
		{
			return eMONEY_TYPE.MONEY_TYPE_GP;
		}
		else if ( strMoneyType.ToUpper().Equals( "SP"))
		{
			return eMONEY_TYPE.MONEY_TYPE_SP;
		}
		else if ( strMoneyType.ToUpper().Equals( "HEART"))
		{
			return eMONEY_TYPE.MONEY_TYPE_HEART;
		}
		else if ( strMoneyType.ToUpper().Equals( "CHIP"))
		{
			return eMONEY_TYPE.MONEY_TYPE_CHIP;
		}

		// Unknown or empty reward types fall back to GP.
		return eMONEY_TYPE.MONEY_TYPE_GP;
	}

	private eSCORE GetCondition( string strCondition)
	{
		if ( strCondition.ToUpper().Equals( "HOLE_IN")) return eSCORE.SCORE_HOLEINONE;
		else if ( strCondition.ToUpper().Equals( "ALBARTROSS")) return eSCORE.SCORE_ALBATROSS;
		else if ( strCondition.ToUpper().Equals( "EAGLE")) return eSCORE.SCORE_EAGLE;
		else if ( strCondition.ToUpper().Equals( "BIRDIE")) return eSCORE.SCORE_BIRDIE;
		else if ( strCondition.ToUpper().Equals( "PAR")) return eSCORE.SCORE_PAR;

		// Any condition text not matched above, including an empty one, gives SCORE_NONE.
		return eSCORE.SCORE_NONE;
	}
}
