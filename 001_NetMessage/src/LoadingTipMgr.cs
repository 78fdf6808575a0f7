/*
 * Loads the active loading tips from GAMEDATA/LoadingTipScript when the singleton is built and
 * keys them by tip index. Each GetLoadingTipText call refills the shared list of tips that fit the
 * player's current level and tournament, then returns the localized text of one tip picked at
 * random from it, or an empty string when none fit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class LoadingTipMgr : Singleton<LoadingTipMgr> 
{
	protected XMLDoc xml;
	protected Dictionary<int, LoadingTipData> _dicLoadingTip;
	protected List<int> _enableLoadingTip = new List<int>();
	
	public LoadingTipMgr()
    {
		Load("GAMEDATA/LoadingTipScript");
    }
	
	public void Load(string filename)
    {
        xml = new XMLDoc(filename);
        Parse();
    }

    public void Parse()
    {
		_dicLoadingTip = new Dictionary<int, LoadingTipData>();
        XmlNodeList xnList = xml.SelectNodes("/db/LoadingTip_Set/LoadingTip_Info");
        foreach (XmlNode xn in xnList)
        {
			LoadingTipData info = new LoadingTipData();
			if(info.Parse(xn))
            {
				if(info.active == true)
				{
					// Inactive tips are dropped here, and a repeated index among active tips makes
					// Add throw.
					_dicLoadingTip.Add(info.index, info);
				}
            }
        }
    }

	public string GetLoadingTipText()
	{
		SetEnableLoadingTipText();
		if(_enableLoadingTip.Count == 0)
		{
			return string.Empty;
		}
		
		// The integer upper bound of Range is exclusive, so every list position can be picked and
		// none past the end.
		int random = UnityEngine.Random.Range(0, _enableLoadingTip.Count);
		Singleton<LogManager>.Instance.LogUnity("Random Value : " + random);
		
		int tip_index = _enableLoadingTip[random];
		
		return Singleton<LocalizedMgr>.Instance.GetLocalText(_dicLoadingTip[tip_index].tipKey);
	}
	
	private void SetEnableLoadingTipText()
	{
		if(_enableLoadingTip.Count > 0)
		{
			_enableLoadingTip.Clear();
		}
		Dictionary<int, LoadingTipData>.Enumerator itr = _dicLoadingTip.GetEnumerator();
		int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		// Both level bounds are inclusive: minLevel 5 and maxLevel 20 admit levels 5 through 20.
		while(itr.MoveNext())
		{
			//레벨 조건 맞으면 표출
			if(itr.Current.Value.minLevel <= level &&
				itr.Current.Value.maxLevel >= level)
			{
				// 대회 인덱스 조건이 없거나(-1) 대회 인덱스 조건이 맞으면 표출
				if(itr.Current.Value.tournament_index != -1 &&
					(Singleton<RoomManager>.Instance.CurTournament == null ||
					(Singleton<RoomManager>.Instance.CurTournament != null && itr.Current.Value.tournament_index != Singleton<RoomManager>.Instance.CurTournament.ID)))
				{
					// Reached for a tournament tip when no tournament is current or the IDs
					// differ, e.g. a tip for tournament 3 while tournament 5 runs.
					continue;
				}
				_enableLoadingTip.Add(itr.Current.Value.index);
			}
		}
	}
}
