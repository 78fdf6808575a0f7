/*
 * Loads device models with width and height from the ModelList XML when constructed, then matches
 * them against the running device's model name. Both lookups upper-case the stored name and
 * compare it to the upper-cased SystemInfo.deviceModel, so matching ignores case. isLowPower is
 * true exactly when getModelInfo would find a model, and getModelInfo returns null when none
 * matches.
 */
using UnityEngine;
using System.Collections.Generic;

public class stModel
{
	public string ModelName;
	public int Width;
	public int Height;
}

public class DeviceModelMgr : Singleton<DeviceModelMgr> 
{
	List<stModel> mModelList = new List<stModel>();

	public DeviceModelMgr()
	{
		//android
		Parse("GAMEDATA/ModelList");
	}
	
	public bool Parse(string strFile)
	{
		XMLDoc doc = new XMLDoc(strFile, false);
		System.Xml.XmlNodeList nList = doc.SelectNodes("/db/AndroidModel_Set/Device_Info");
		
		foreach (System.Xml.XmlNode _node in nList)
		{
			stModel temp = new stModel();
			System.Xml.XmlElement elem = _node as System.Xml.XmlElement;
			
			temp.ModelName = elem.GetAttribute ("Name");
			int.TryParse(elem.GetAttribute ("Width"), out temp.Width);
			int.TryParse(elem.GetAttribute ("Height"), out temp.Height);
			
			this.mModelList.Add(temp);
		}
		
		return true;
	}
	
	public bool isLowPower()
	{
		foreach (stModel tmp in mModelList)
		{
			if ( tmp.ModelName.ToUpper() == GetDeviceModel() )
			{
				return true;
			}
		}
		
		return false;
	}
	
	public stModel getModelInfo()
	{
		foreach (stModel tmp in mModelList)
		{
			if ( tmp.ModelName.ToUpper() == GetDeviceModel() )
			{
				return tmp;
			}
		}
		
		return null;
	}
	
	public string GetDeviceModel()
	{
		return UnityEngine.SystemInfo.deviceModel.ToUpper();
	}
}
