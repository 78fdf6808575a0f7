/*
 * Holds game-record reference ranges read from XML. Each parsed entry becomes a Min/Avg/Max triple
 * keyed by a personal or course record enum, and the entries are then walked through a stored
 * enumerator cursor. TotalRecordScriptData reads one score band with its localized descriptions
 * and a description type. MyCourseRecord keeps per-course float values that can be emptied.
 */
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

public class RecordScriptData
{
	public float Min;

	public float Avg;

	public float Max;
}
public class PersonalRecordScriptData
{
	public Dictionary<RecordDataStruct.ePersonalRecord, RecordScriptData> mPersonalData = new Dictionary<RecordDataStruct.ePersonalRecord, RecordScriptData>();

	/// <summary>
	/// Cursor shared by GetFirstData and GetNextData; adding to mPersonalData after GetFirstData
	/// makes the next MoveNext throw.
	/// </summary>
	private Dictionary<RecordDataStruct.ePersonalRecord, RecordScriptData>.Enumerator mIterData;

	public bool Parse(XmlElement kElement)
	{
		int num = 0;
		// Reads the first eight enum values; for a name such as X it reads X_Min, X_Ave and X_Max,
		// and a missing or non-numeric attribute makes Convert.ToSingle throw.
		while (num < 8)
		{
			string text = System.Enum.GetName(typeof(RecordDataStruct.ePersonalRecord), num);
			RecordScriptData recordScriptData = new RecordScriptData();
			recordScriptData.Min = System.Convert.ToSingle(kElement.GetAttribute(text + "_Min"), CultureInfo.InvariantCulture);
			recordScriptData.Avg = System.Convert.ToSingle(kElement.GetAttribute(text + "_Ave"), CultureInfo.InvariantCulture);
			recordScriptData.Max = System.Convert.ToSingle(kElement.GetAttribute(text + "_Max"), CultureInfo.InvariantCulture);
			// Add throws on an existing key, so a second Parse on the same object fails on its
			// first value.
			mPersonalData.Add((RecordDataStruct.ePersonalRecord)num, recordScriptData);
			num++;
		}
		return true;
	}

	/// <summary>
	/// Restarts the cursor and returns the first range, or null when nothing has been parsed;
	/// GetNextData continues from here and returns null past the end.
	/// </summary>
	public RecordScriptData GetFirstData()
	{
		mIterData = mPersonalData.GetEnumerator();
		if (!mIterData.MoveNext())
		{
			return null;
		}
		return mIterData.Current.Value;
	}

	public RecordScriptData GetNextData()
	{
		if (!mIterData.MoveNext())
		{
			return null;
		}
		return mIterData.Current.Value;
	}
}
/// <summary>
/// Same parsing and cursor as PersonalRecordScriptData, keyed by course record.
/// </summary>
public class CourseRecordScriptData
{
	public Dictionary<RecordDataStruct.eCourseRecord, RecordScriptData> mCourseRecordEntity = new Dictionary<RecordDataStruct.eCourseRecord, RecordScriptData>();

	private Dictionary<RecordDataStruct.eCourseRecord, RecordScriptData>.Enumerator mIterData;

	public bool Parse(XmlElement kElement)
	{
		int num = 0;
		while (num < 8)
		{
			string text = System.Enum.GetName(typeof(RecordDataStruct.eCourseRecord), num);
			RecordScriptData recordScriptData = new RecordScriptData();
			recordScriptData.Min = System.Convert.ToSingle(kElement.GetAttribute(text + "_Min"), CultureInfo.InvariantCulture);
			recordScriptData.Avg = System.Convert.ToSingle(kElement.GetAttribute(text + "_Ave"), CultureInfo.InvariantCulture);
			recordScriptData.Max = System.Convert.ToSingle(kElement.GetAttribute(text + "_Max"), CultureInfo.InvariantCulture);
			mCourseRecordEntity.Add((RecordDataStruct.eCourseRecord)num, recordScriptData);
			num++;
		}
		return true;
	}

	public RecordScriptData GetFirstData()
	{
		mIterData = mCourseRecordEntity.GetEnumerator();
		if (!mIterData.MoveNext())
		{
			return null;
		}
		return mIterData.Current.Value;
	}

	public RecordScriptData GetNextData()
	{
		if (!mIterData.MoveNext())
		{
			return null;
		}
		return mIterData.Current.Value;
	}
}
public class TotalRecordScriptData
{
	public RecordDataStruct.eRecordScore ScoreGrade;

	public float Min;

	public float Max;

	public List<string> DescList = new List<string>();

	public RecordDataStruct.eTotalRecordDescType DescType;

	public bool Parse(XmlElement kElement)
	{
		// Score holds "min,max", e.g. "60,80" gives Min 60 and Max 80; a value without a comma
		// makes array[1] throw.
		string attribute = kElement.GetAttribute("Score");
		string[] array = attribute.Split(',');
		Min = System.Convert.ToSingle(array[0], CultureInfo.InvariantCulture);
		Max = System.Convert.ToSingle(array[1], CultureInfo.InvariantCulture);
		// Descriptions are stored already localized, in the order Desc1, Desc2, Desc3.
		string attribute2 = kElement.GetAttribute("Desc1_KEY");
		DescList.Add(Singleton<LocalizedMgr>.Instance.GetLocalText(attribute2, false));
		attribute2 = kElement.GetAttribute("Desc2_KEY");
		DescList.Add(Singleton<LocalizedMgr>.Instance.GetLocalText(attribute2, false));
		attribute2 = kElement.GetAttribute("Desc3_KEY");
		DescList.Add(Singleton<LocalizedMgr>.Instance.GetLocalText(attribute2, false));
		// DescType starts at the _MAX value before the lookup; Course_Select is upper-cased and
		// prefixed, so "abc" is looked up as eTotalRecordDescType_ABC.
		DescType = RecordDataStruct.eTotalRecordDescType.eTotalRecordDescType_MAX;
		string attribute3 = kElement.GetAttribute("Course_Select");
		gs.XMLUtil.StringToEnum("eTotalRecordDescType_" + attribute3.ToUpper(), ref DescType);
		return true;
	}
}
public class MyCourseRecord
{
	public Dictionary<RecordDataStruct.eCourseRecord, float> mCourseRecord = new Dictionary<RecordDataStruct.eCourseRecord, float>();

	public void ClearRecord()
	{
		mCourseRecord.Clear();
	}
}
