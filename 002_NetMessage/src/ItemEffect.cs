/*
 * Loads one item effect definition from an XML element, building enum names from its TYPE, BUFF
 * and COVER text. ItemBase looks these objects up by ID and indexes them by effect type.
 */
using UnityEngine;
using NetMessage;
using System;
using System.Xml;

public class ItemEffect
{
	public int m_nEffectID;

	public eITEM_EFFECT_TYPE m_eEffectType;

	public eITEM_EFFECT_BUFF m_eEffectBuff;

	private int _m_nEffect;

	/// <summary>
	/// Stored XORed with int.MaxValue and flipped back on read: setting 10 stores 2147483637, and
	/// reading returns 10.
	/// </summary>
	public int m_nEffect {
		get { return _m_nEffect ^ int.MaxValue; }
		set { _m_nEffect = value ^ int.MaxValue; }
	}

	public int m_nPercent;

	public eITEM_EFFECT_COVER m_eEffectCover;

	public int m_nPriority = 0;
	
	/// <summary>
	/// Only ACTIVE equal to 1 loads.
	/// </summary>
	public bool Parse(XmlElement kElement)
	{
		int nActive = System.Convert.ToInt32(kElement.GetAttribute("ACTIVE"));
		
		if (nActive != 1)
		{
			return false;
		}

		m_nEffectID = System.Convert.ToInt32(kElement.GetAttribute("EFFECTID"));
		string strResult = kElement.GetAttribute("TYPE");
		strResult = strResult.ToUpper();
		gs.XMLUtil.StringToEnum("e" + strResult, ref m_eEffectType);
		strResult = kElement.GetAttribute("BUFF");
		strResult = strResult.ToUpper();
		gs.XMLUtil.StringToEnum("e" + strResult, ref m_eEffectBuff);
		m_nEffect = System.Convert.ToInt32(kElement.GetAttribute("EFFECT"));
		m_nPercent = System.Convert.ToInt32(kElement.GetAttribute("PERCENT"));
		strResult = kElement.GetAttribute("COVER");
		strResult = strResult.ToUpper();
		gs.XMLUtil.StringToEnum("e" + strResult + "_COVER", ref m_eEffectCover);
		m_nPriority = System.Convert.ToInt32(kElement.GetAttribute("PRIORITY"));

		return true;
	}
}
