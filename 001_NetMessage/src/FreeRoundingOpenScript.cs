using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The practice courses' opening rules (GAMEDATA/FreeRoundingOpenScript): for each course, the
/// grade its tees open at and the weekdays it is open to everyone.
/// </summary>
public class FreeRoundingOpenScript
{
	private Dictionary<int, FreeRoundingOpenScriptData> mDicOpenData = new Dictionary<int, FreeRoundingOpenScriptData>();

	public bool Parse(string strFile)
	{
		XMLDoc kDoc = new XMLDoc(strFile);
		if (kDoc.FileNotFount)
			return false;

		foreach (XmlNode node in kDoc.SelectNodes("/db/Open_Set/Open_Info"))
		{
			FreeRoundingOpenScriptData data = new FreeRoundingOpenScriptData();
			if (data.Parse(node as XmlElement))
				mDicOpenData[data.mCourseIndex] = data;
		}
		return true;
	}

	public FreeRoundingOpenScriptData GetFreeRoundingScriptOpenData(int nCourseIndex)
	{
		FreeRoundingOpenScriptData data;
		return mDicOpenData.TryGetValue(nCourseIndex, out data) ? data : null;
	}
}
