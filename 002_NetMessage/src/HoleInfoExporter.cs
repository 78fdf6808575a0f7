/*
 * Records the world positions of the current scene's tee and hole-cup objects in an XML file named
 * after the loaded level. Start only logs that file name. Save finds each object by name and
 * writes one element per object it finds.
 */
using UnityEngine;

using System.Xml;
using System.IO;
using gs;

class HoleInfoExporter : MonoBehaviour
{
	public void OnDestroy()
	{
	}


	public void OnLevelWasLoaded(int level)
	{		
	}
	public void Start()
	{
		Singleton<LogManager>.Instance.LogUnity("Save HoleInfo[" + Application.loadedLevelName + ".xml]");
	}
	public void Save()		
	{		
		XmlDocument doc = new XmlDocument();
		XmlNode docNode = doc.DocumentElement;

		XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
		doc.AppendChild(xmldecl);

		XmlElement root = doc.CreateElement("HoleInfo");
		doc.AppendChild(root);

		// Tees are looked up as T1, T2 and so on up to CConst.MAX_TEE_COUNT. A missing name is
		// skipped and the loop goes on, so ids can have gaps: T1 and T3 give ids 1 and 3.
		for(int i = 0; CConst.MAX_TEE_COUNT > i; ++i)
		{
			GameObject tee = GameObject.Find("T" + (i + 1));
			if(tee)
			{
				XmlElement desc = doc.CreateElement("T");
				desc.SetAttribute("id", (i + 1).ToString());
				desc.SetAttribute("pos", XMLUtil.Vector3ToString(tee.transform.position));				
				root.AppendChild(desc);
			}
		}

		for(int i = 0; CConst.MAX_HOLECUP_COUNT > i; ++i)
		{
			GameObject tee = GameObject.Find("H" + (i + 1));
			if(tee)
			{
				XmlElement desc = doc.CreateElement("H");
				desc.SetAttribute("id", (i + 1).ToString());
				desc.SetAttribute("pos", XMLUtil.Vector3ToString(tee.transform.position));				
				root.AppendChild(desc);
			}
		}

		// FileMode.Create replaces any file of the same name already in the working directory.
		FileStream file = new FileStream(Application.loadedLevelName + ".xml", FileMode.Create, FileAccess.Write);

		StreamWriter sw = new StreamWriter(file);		
		
		string path = Application.loadedLevelName;	
		
	StringWriter wr = new StringWriter();
		XmlTextWriter writer = new XmlTextWriter(wr);
		doc.Save(writer);
		sw.Write(wr.ToString());
			
		sw.Close();
		file.Close();
	}
}
