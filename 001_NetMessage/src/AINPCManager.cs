using UnityEngine;
using System.Xml; 
using System.Collections.Generic;


public class AINPCManager : Singleton<AINPCManager>
{
	private Dictionary<int, NetAIPlayer> m_dicNPC = new Dictionary<int, NetAIPlayer>();

	// The NPCs are read when the manager is first used.
	public AINPCManager()
	{
		Parse("GAMEDATA/AIPlayerScript");
	}

	public bool Parse(string strFile)
	{
		XMLDoc xmlDoc = new XMLDoc(strFile, false);

		XmlNodeList nodeList = xmlDoc.SelectNodes("/db/aiPlayer/player");	//<int, aiPlayer>

		foreach(XmlNode xmlNode in nodeList)
		{
			XmlElement xElement = xmlNode as XmlElement;

			int iIndex = 0;
			// Elements whose index is missing or not numeric are skipped without logging.
			if(false == int.TryParse(xElement.GetAttribute("index"), out iIndex))	continue;


			NetAIPlayer pNPC = new NetAIPlayer();
			if(false == pNPC.Parse(xElement))	continue;

			// On a duplicate index the first entry is kept, and later ones are logged and dropped.
			if(m_dicNPC.ContainsKey(iIndex) == false)
				m_dicNPC.Add(iIndex, pNPC);
			else
				Debug.LogError("m_dicNpc Index already exist [" + iIndex + "]");
		}

		return true;
	}

	/// <summary>
	/// Gets the NPC.
	/// </summary>
	/// <returns>The NPC.</returns>
	/// <param name="iID">Index</param>
	public NetAIPlayer GetNPC(int iID)
	{
		if(m_dicNPC.ContainsKey(iID) == false)	return null;

		// Hands out a clone, never the stored instance.
		return (NetAIPlayer)m_dicNPC[iID].Clone();
	}

	public NetAIPlayer GetDefaultNPC()
	{
		Dictionary<int, NetAIPlayer>.Enumerator itmtp = m_dicNPC.GetEnumerator();

		// Null when nothing was parsed. Otherwise the first entry in Dictionary enumeration order,
		// which is not sorted by index.
		if(itmtp.MoveNext() == false)	return null;

		return (NetAIPlayer)itmtp.Current.Value.Clone();
	}
}
