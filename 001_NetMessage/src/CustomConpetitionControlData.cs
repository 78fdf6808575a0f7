/*
 * Reads the competition limits from one XML element's MaxEnter and MaxGallery attributes. Until
 * ParseData succeeds, the read-only properties give 1 and 4.
 */
using System;
using System.Xml;
using UnityEngine;

/// <summary>
/// The common limits of custom competitions: how many a player may enter, how many watch a room.
/// </summary>
public class CustomConpetitionControlData
{
	private int													m_iMaxEnterConpetition				= 1;
	private int													m_iMaxGallaryConpetition			= 4;

	public int													MAX_ENTER_CONPETITION												{ get { return m_iMaxEnterConpetition;			} }
	public int													MAX_GALLARY_CONPETITION												{ get { return m_iMaxGallaryConpetition;		} }

	public bool ParseData( XmlElement xe )
	{
		if( xe == null )																				return false;
		// A failed TryParse writes 0 into its field, so after a false return that limit reads 0,
		// not its default. A MaxEnter failure returns before MaxGallery is read.
		if( !int.TryParse( xe.GetAttribute( "MaxEnter" ), out m_iMaxEnterConpetition ) )				{ Singleton<LogManager>.Instance.LogError( "CustomConpetitionControlData - MaxEnter : " + xe.GetAttribute( "MaxEnter" ) ); return false; }
		if( !int.TryParse( xe.GetAttribute( "MaxGallery" ), out m_iMaxGallaryConpetition ) )			{ Singleton<LogManager>.Instance.LogError( "CustomConpetitionControlData - MaxGallery : " + xe.GetAttribute( "MaxGallery" ) ); return false; }
		return true;
	}
}
