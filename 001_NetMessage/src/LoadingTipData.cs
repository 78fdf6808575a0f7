/*
 * Reads one loading-tip record from an XML node's attributes into public fields; a missing
 * attribute or an unparsable number throws rather than making Parse return false.
 */
using System;
using UnityEngine;
using System.Xml;

public class LoadingTipData
{
	public int index;
	public bool active;
	public string tipKey;
	public string mode;
	public int tournament_index;
	public int minLevel;
	public int maxLevel;

	public LoadingTipData()
    {
    }

	public bool Parse(XmlNode xn)
    {
		index = int.Parse(xn.Attributes["LoadingTip_Index"].Value);
		string str = xn.Attributes["Active"].Value;
		// Any letter case of "true" enables the tip; every other value disables it.
		if(str.ToUpper().Equals("TRUE"))
		{
			active = true;
		}
		else
		{
			active = false;
		}
		tipKey = xn.Attributes["LoadingTip_Text_KEY"].Value;
		mode = xn.Attributes["Mode"].Value;
		tournament_index = int.Parse(xn.Attributes["Tournament_Index"].Value);
		str = xn.Attributes["UserLevel"].Value;
		// UserLevel is "min,max", so "5,20" gives minLevel 5 and maxLevel 20.
		string[] levelSplit = str.Split(new char[]{','});
		minLevel = Convert.ToInt32(levelSplit[0]);
		maxLevel = Convert.ToInt32(levelSplit[1]);
		return true;
    }
}
