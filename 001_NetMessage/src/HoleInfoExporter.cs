/*
 * Unity component whose Save finds scene objects named T1, T2, … and H1, H2, … up to the tee and
 * hole-cup limits. It writes their world positions as T and H elements under a HoleInfo root, into
 * a file named after the loaded level. A missing object is skipped, so gaps in the numbering
 * simply leave no element. Start only logs the target file name.
 */
using System.Xml;
using System.IO;

class HoleInfoExporter : UnityEngine.MonoBehaviour
{
	public HoleInfoExporter()
	{
	}

	#region Unity Callback
	public void OnLevelWasLoaded(int level)
	{
	}

	public void OnDestroy()
	{
	}

	public void Start()
	{
		Singleton<LogManager>.Instance.LogUnity("Save HoleInfo[" + UnityEngine.Application.loadedLevelName + ".xml]");
	}
	#endregion

	public void Save()
	{
		XmlDocument xmlDoc = new XmlDocument();
		XmlNode xn = xmlDoc.DocumentElement;

		XmlDeclaration xmldecl;
		xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
		xmlDoc.AppendChild(xmldecl);

		XmlElement root = xmlDoc.CreateElement("HoleInfo");
		xmlDoc.AppendChild(root);

		// Names and ids are 1-based: index 0 looks up "T1" and writes id="1".
		for(int i = 0; i < gs.CConst.MAX_TEE_COUNT; ++i)
		{
			UnityEngine.GameObject tee = UnityEngine.GameObject.Find("T" + (i+1).ToString());
			if(tee)
			{
				XmlElement t = xmlDoc.CreateElement("T");
				t.SetAttribute("id", (i+1).ToString());
				t.SetAttribute("pos", gs.XMLUtil.Vector3ToString(tee.transform.position));
				root.AppendChild(t);
			}
		}

		for(int i = 0; i < gs.CConst.MAX_HOLECUP_COUNT; ++i)
		{
			UnityEngine.GameObject hole = UnityEngine.GameObject.Find("H" + (i+1).ToString());
			if(hole)
			{
				XmlElement h = xmlDoc.CreateElement("H");
				h.SetAttribute("id", (i+1).ToString());
				h.SetAttribute("pos", gs.XMLUtil.Vector3ToString(hole.transform.position));
				root.AppendChild(h);
			}
		}

		// The path is relative, so the file lands in the current working directory, and
		// FileMode.Create overwrites any existing file of that name.
		FileStream fs = new FileStream(UnityEngine.Application.loadedLevelName + ".xml", FileMode.Create, FileAccess.Write);
		StreamWriter sw = new StreamWriter(fs);

		string s = UnityEngine.Application.loadedLevelName;
		StringWriter wr = new StringWriter();
		XmlTextWriter twr = new XmlTextWriter( wr );
		xmlDoc.Save(twr);

		sw.Write(wr.ToString());
		sw.Close();
		fs.Close();
	}
}
