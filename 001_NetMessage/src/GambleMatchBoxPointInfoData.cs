/*
 * Reads win, lose and draw point values from one XML element. ParseData returns true whenever it
 * finishes; a missing or non-numeric attribute throws from int.Parse.
 */
using UnityEngine;
using System.Xml;

public class GambleMatchBoxPointInfoData
{
	public int mWinPoint = 0;
	public int mLosePoint = 0;
	public int mDrawPoint = 0;

	public GambleMatchBoxPointInfoData()
	{
		
	}
	public bool ParseData(XmlElement xe)
	{		
		mWinPoint = int.Parse(xe.Attributes["Win_Point"].Value);
		mLosePoint = int.Parse(xe.Attributes["Lose_Point"].Value);
		mDrawPoint = int.Parse(xe.Attributes["Draw_Point"].Value);		

		return true;
	}
}
