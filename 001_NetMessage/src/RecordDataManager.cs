/*
 * Keeps the local player's golf play records and turns them into the statistics the record screens
 * read. XML script tables are parsed into lookups keyed by grade, course and total category.
 * During a round, AccrueRecordData adds up each shot into the temporary records
 * mTempMyPersonalRecord and mTempMyCourseRecord. SettingRecordData then folds those temporary
 * records into the cumulative mPersonalRecord and mCourseRecord, clears them, and writes the
 * derived ratios and averages into mMyPersonalRecord and mMyCourseRecord. SaveData reloads the
 * saved XML and sends each record to the server, and the acknowledgement callbacks set a per-login
 * PlayerPrefs flag once the personal update and every course update are confirmed.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using System.Xml;

using NetMessage;

public class RecordDataManager : Singleton<RecordDataManager>
{
	// 계산된 스코어는 이곳에 가지고 있는다.
	public PersonalRecord mTempMyPersonalRecord;
	/// <summary>
	/// Both temporary records stay null until the first counted shot in AccrueRecordData;
	/// SetMyPersonalData and SetMyCourseData set them back to null after merging them.
	/// </summary>
	public CourseRecord mTempMyCourseRecord;

	// Script Data Record
	public Dictionary<eCHAR_GRADE, PersonalRecordScriptData> mPersonalRecordScriptData = new Dictionary<eCHAR_GRADE, PersonalRecordScriptData>();
	/// <summary>
	/// The array has 12 slots indexed by (int)eCHAR_GRADE, and each slot stays null until Parse
	/// meets a CourseRecord_Info row for that grade, so any grade used to index it must cast to a
	/// value below 12.
	/// </summary>
	public Dictionary<int, CourseRecordScriptData>[] mCourseRecordScriptData = new Dictionary<int, CourseRecordScriptData>[12];
	/// <summary>
	/// The array has 6 slots indexed by (int)RecordDataStruct.eTotalRecord, and each slot holds one
	/// entry per score grade, each with a Min/Max range that GetTotalScriptDataByScore searches.
	/// </summary>
	public Dictionary<RecordDataStruct.eRecordScore, TotalRecordScriptData>[] mTotalRecordScriptdata = new Dictionary<RecordDataStruct.eRecordScore, TotalRecordScriptData>[6];

	// 내 개인 기록정보
	private Dictionary<RecordDataStruct.ePersonalRecord, float> mMyPersonalRecord = new Dictionary<RecordDataStruct.ePersonalRecord, float>(); // 내 개인 기록 정보
	/// <summary>
	/// Derived values per course index, written only through SetMyCourseData(int, eCourseRecord,
	/// float), which creates the MyCourseRecord entry on first use.
	/// </summary>
	public Dictionary<int, MyCourseRecord> mMyCourseRecord = new Dictionary<int, MyCourseRecord>(); // 내 코스별 개인 기록 정보

	// 서버로부터 받은 개인 기록정보
	public PersonalRecord mPersonalRecord = new PersonalRecord();
	// 서버로부터 받은 코스 기록 정보
	public Dictionary<int, CourseRecord> mCourseRecord = new Dictionary<int, CourseRecord>();
	// 서버로부터 받은 코스 기록 정보 Iterator
	public Dictionary<int, CourseRecord>.Enumerator mCourseRecordIter;

	//-------------------------------------------------------------------------
	public RecordDataManager()
	{
		// InitData reads CCourseData here, so the course index data must already be loaded when
		// the singleton is first built.
		InitData();
	}

	//-------------------------------------------------------------------------
	private bool mSavePersonalDataOK;
	/// <summary>
	/// Incremented once for each course update sent by SaveData and decremented by each
	/// SaveCourseDataOK, so it reaches zero only after every sent course has been acknowledged.
	/// </summary>
	private int mSaveCourseCount;
	/// <summary>
	/// Whichever acknowledgement arrives last triggers the save flag; with no course updates
	/// pending, the personal acknowledgement alone is enough.
	/// </summary>
	public void SavePersonalDataOK()
	{
		mSavePersonalDataOK = true;
		if (mSavePersonalDataOK && mSaveCourseCount == 0)
		{
			ServerSaveOK();
		}
	}
	public void SaveCourseDataOK()
	{
		mSaveCourseCount--;
		if (mSavePersonalDataOK && mSaveCourseCount == 0)
		{
			ServerSaveOK();
		}
	}
	/// <summary>
	/// Writing 1 under this per-login key makes later SaveData calls skip sending, because SaveData
	/// sends only while the stored value is 0.
	/// </summary>
	private void ServerSaveOK()
	{
		string key = "RecordData_Server_Save_OK_" + Singleton<LoginData>.Instance.GetLoginID();
		PlayerPrefs.SetInt(key, 1);
	}

	//-------------------------------------------------------------------------
	public void InitData()
	{
		// Pending per-game results are dropped, so a reset between a game and SettingRecordData
		// loses that game's totals.
		mTempMyPersonalRecord = null;
		mTempMyCourseRecord = null;

		mPersonalRecord = new PersonalRecord();
		mCourseRecord.Clear();
		// Rebuilds mCourseRecord with one entry for every course known to CCourseData;
		// LoadCourseRecordData and SetMyCourseData ignore any index that is not one of these keys.
		CCourseIndexEntity entity = CCourseData.Instance.GetFirstCourseIndexData();
		while (entity != null)
		{
			CourseRecord courseRecord = new CourseRecord();
			courseRecord.courseIndex = (ushort)entity.m_nCourseIndex;
			// Lower scores count as better throughout (SetMyCourseData keeps the smaller value),
			// so 100 works as the starting best for a course never played.
			courseRecord.bestScore = 100;
			mCourseRecord.Add(courseRecord.courseIndex, courseRecord); // 전체 코스를 넣어준다.

			entity = CCourseData.Instance.GetNextCourseIndexData();
		}

		mMyPersonalRecord.Clear();
		mMyCourseRecord.Clear();
	}



	//-------------------------------------------------------------------------
	// 다음 계급 레벨의 스크립트 정보 가져오기
	public PersonalRecordScriptData GetPersonalScriptData(eCHAR_GRADE grade)
	{
		// Returns null for a grade with no PersonalRecord_Info row, so callers must check the
		// result.
		if (mPersonalRecordScriptData.ContainsKey(grade)==false)
		{
			return null;
		}

		return mPersonalRecordScriptData[grade];
	}

	//-------------------------------------------------------------------------
	public CourseRecordScriptData GetCourseScriptData(eCHAR_GRADE grade, int nCourseIndex)
	{
		// Both a grade slot that Parse never filled and a course missing from that grade give null
		// rather than an exception.
		if (mCourseRecordScriptData[(int)grade] == null)
		{
			return null;
		}

		if (mCourseRecordScriptData[(int)grade].ContainsKey(nCourseIndex) == false)
		{
			return null;
		}

		return mCourseRecordScriptData[(int)grade][nCourseIndex];
	}


	//-------------------------------------------------------------------------
	public TotalRecordScriptData GetTotalScriptData(RecordDataStruct.eTotalRecord totalRecord, RecordDataStruct.eRecordScore score)
	{
		// Same null rules as GetCourseScriptData, here keyed by total category and then score
		// grade.
		if (mTotalRecordScriptdata[(int)totalRecord] == null)
		{
			return null;
		}

		if (mTotalRecordScriptdata[(int)totalRecord].ContainsKey(score) == false)
		{
			return null;
		}

		return mTotalRecordScriptdata[(int)totalRecord][score];
	}

	//-------------------------------------------------------------------------
	public TotalRecordScriptData GetTotalScriptDataByScore(RecordDataStruct.eTotalRecord totalRecord, float fScore)
	{
		if (mTotalRecordScriptdata[(int)totalRecord] == null)
		{
			Debug.Log("NULL :: " + totalRecord.ToString() + "  " + fScore);
			return null;
		}

		// Returns the first entry whose inclusive range [Min, Max] contains fScore, in the
		// dictionary's enumeration order; a score that falls in a gap between ranges returns null.
		// For example, with ranges 0–10 and 11–20, a score of 10.5 matches neither.
		Dictionary<RecordDataStruct.eRecordScore, TotalRecordScriptData>.Enumerator iter = mTotalRecordScriptdata[(int)totalRecord].GetEnumerator();
		while (iter.MoveNext())
		{
			TotalRecordScriptData scriptScoreData = iter.Current.Value;
			
			float fMin = scriptScoreData.Min;
			float fMax = scriptScoreData.Max;

			if (fMin <= fScore && fMax >= fScore)
			{
				return scriptScoreData;
			}
		}

		return null;
	}

	//-------------------------------------------------------------------------
	public bool Parse(string strScriptFile)
	{
		// All three sections go into dictionaries with Add, so a repeated key inside one section
		// throws an ArgumentException. Rows whose own Parse returns false are skipped, and the
		// method returns true whatever was read.
		XMLDoc xmlScriptDoc = new XMLDoc(strScriptFile); //.xml파일 로드.
		XmlNodeList kNodeList;

		kNodeList = xmlScriptDoc.SelectNodes("/db/PersonalRecord_Set/PersonalRecord_Info");
		foreach (XmlNode node in kNodeList)
		{
			XmlElement element = node as XmlElement;

			PersonalRecordScriptData scriptData = new PersonalRecordScriptData();
			if (scriptData.Parse(element) == true)
			{
				eCHAR_GRADE grade = eCHAR_GRADE.MAX;
				string strtmp = element.GetAttribute("UserGrade");
				// The UserGrade attribute is upper-cased and prefixed with "CHAR_" to form the
				// enum name; if the conversion does not set grade, the MAX value it was seeded
				// with is used as the key.
				gs.XMLUtil.StringToEnum<eCHAR_GRADE>("CHAR_" + strtmp.ToUpper(), ref grade);
				mPersonalRecordScriptData.Add(grade, scriptData);
			}
		}

		kNodeList = xmlScriptDoc.SelectNodes("/db/CourseRecord_Set/CourseRecord_Info");
		foreach (XmlNode node in kNodeList)
		{
			XmlElement element = node as XmlElement;

			eCHAR_GRADE grade = eCHAR_GRADE.MAX;
			string strtmp = element.GetAttribute("UserGrade");
			gs.XMLUtil.StringToEnum<eCHAR_GRADE>("CHAR_" + strtmp.ToUpper(), ref grade);
			// The dictionary for a grade is created before the row is parsed, so a grade whose
			// rows all fail to parse still ends up with an empty, non-null dictionary.
			if (mCourseRecordScriptData[(int)grade] == null)
			{
				mCourseRecordScriptData[(int)grade] = new Dictionary<int, CourseRecordScriptData>();
			}

			CourseRecordScriptData scriptData = new CourseRecordScriptData();
			if (scriptData.Parse(element) == true)
			{
				// Convert.ToInt32 throws on a Course_Index that is not numeric, and an empty
				// attribute converts to 0.
				int nCourseIndex = Convert.ToInt32(element.GetAttribute("Course_Index"));
				mCourseRecordScriptData[(int)grade].Add(nCourseIndex, scriptData);
			}
		}

		kNodeList = xmlScriptDoc.SelectNodes("/db/TotalRecord_Set/TotalRecord_Info");
		foreach (XmlNode node in kNodeList)
		{
			XmlElement element = node as XmlElement;

			RecordDataStruct.eTotalRecord totalRecord = RecordDataStruct.eTotalRecord.eTotalRecord_MAX;
			string strtmp = element.GetAttribute("Title");
			gs.XMLUtil.StringToEnum<RecordDataStruct.eTotalRecord>(strtmp, ref totalRecord);
			// The Title attribute must match an eTotalRecord name exactly with no prefix, while
			// Grade below gets "eRecordScore_" put in front of it.
			if (mTotalRecordScriptdata[(int)totalRecord] == null)
			{
				mTotalRecordScriptdata[(int)totalRecord] = new Dictionary<RecordDataStruct.eRecordScore, TotalRecordScriptData>();
			}

			TotalRecordScriptData scriptData = new TotalRecordScriptData();
			if (scriptData.Parse(element) == true)
			{
				RecordDataStruct.eRecordScore grade = RecordDataStruct.eRecordScore.eRecordScore_MAX;
				strtmp = element.GetAttribute("Grade");
				gs.XMLUtil.StringToEnum<RecordDataStruct.eRecordScore>("eRecordScore_" + strtmp, ref grade);
				// The resolved grade is also stored on the script data, so a row returned by range
				// lookup still carries its grade key.
				scriptData.ScoreGrade = grade;

				mTotalRecordScriptdata[(int)totalRecord].Add(grade, scriptData);
			}
		}

		return true;
	}


	//-------------------------------------------------------------------------
	/// <summary>
	/// 내기록 데이터를 세팅한다.
	/// </summary>
	public void SettingRecordData(int courseIndex = -1)
	{
		// A courseIndex of -1 (the default) means every course in mCourseRecord is refreshed; any
		// other value refreshes only that course.
		bool bAllSeting = (courseIndex == -1 ? true : false);
		
		// 개인 정보 기록을 세팅
		SetMyPersonalData();

		// 코스 정보 기록을 세팅
		if (mTempMyCourseRecord != null)
		{
			// Long-putting and near-pin games store the result's totalScore in one best field
			// only; other games fill the stroke-play fields from ResultViewData.
			if (Singleton<ResultViewData>.Instance.mTour.IsLongputtingGame())
			{
				mTempMyCourseRecord.bestLongPuttingTime = Singleton<ResultData>.Instance.kResultData.data.totalScore;
			}
			else if (Singleton<ResultViewData>.Instance.mTour.IsNearPinGame())
			{
				mTempMyCourseRecord.bestNearPinHoleDist = Singleton<ResultData>.Instance.kResultData.data.totalScore;
			}
			else
			{
				mTempMyCourseRecord.courseIndex = (ushort)courseIndex;
				mTempMyCourseRecord.bestScore = (short)Singleton<ResultViewData>.Instance.TotalScore;
				mTempMyCourseRecord.hole = Singleton<ResultViewData>.Instance.HoleCount;
				// Scales the round's total to a nine-hole figure: for example, a total of 80 over
				// 18 holes gives 80 * 9 / 18 = 40, and zero holes give 0 so there is no division
				// by zero.
				mTempMyCourseRecord.holePar = mTempMyCourseRecord.hole > 0 ? Singleton<ResultViewData>.Instance.TotalScore * 9 / mTempMyCourseRecord.hole : 0;
				mTempMyCourseRecord.GIR = Singleton<ResultViewData>.Instance.ParOn_sum;
				mTempMyCourseRecord.par3Hole = Singleton<ResultViewData>.Instance.Par3Hole;
				mTempMyCourseRecord.playCount = 1;
			}
		}

		// The personal merge above has already run, so the personal totals are up to date before
		// any course values are derived.
		if (bAllSeting == true)
		{	// 전체 코스에 대한 정보를 설정
			mCourseRecordIter = mCourseRecord.GetEnumerator();
			while (mCourseRecordIter.MoveNext())
			{
				CourseRecord kCourseRecord = mCourseRecordIter.Current.Value;
				if (kCourseRecord == null)
				{	// 기록이 없는 경우 그냥 다음으로 넘어간다.
					continue;
				}

				// SetMyCourseData looks the index up again in mCourseRecord and merges the pending
				// temporary course record into the course it reaches.
				SetMyCourseData(kCourseRecord.courseIndex);
			}
		}
		else
		{	// 특정 코스에 대한 정보만 설정
			SetMyCourseData(courseIndex);
		}
	}


	
	//-------------------------------------------------------------------------
	// 내 개인 기록정보 세팅
	public void SetMyPersonalData()
	{
		// Counts are added, while the three distances keep only the larger of the stored and new
		// values, so a new game can raise a maximum but never lower it.
		if (mTempMyPersonalRecord != null)
		{
			mPersonalRecord.shot += mTempMyPersonalRecord.shot;
			mPersonalRecord.perfectShot += mTempMyPersonalRecord.perfectShot;
			mPersonalRecord.holeinOneCount += mTempMyPersonalRecord.holeinOneCount;
			mPersonalRecord.albatrossCount += mTempMyPersonalRecord.albatrossCount;
			mPersonalRecord.eagleCount += mTempMyPersonalRecord.eagleCount;
			mPersonalRecord.birdieCount += mTempMyPersonalRecord.birdieCount;

			if (mPersonalRecord.maxDriveDist < mTempMyPersonalRecord.maxDriveDist)
			{
				mPersonalRecord.maxDriveDist = mTempMyPersonalRecord.maxDriveDist;
			}
			if (mPersonalRecord.maxDistancePutting < mTempMyPersonalRecord.maxDistancePutting)
			{
				mPersonalRecord.maxDistancePutting = mTempMyPersonalRecord.maxDistancePutting;
			}
			if (mPersonalRecord.maxDistanceChipIn < mTempMyPersonalRecord.maxDistanceChipIn)
			{
				mPersonalRecord.maxDistanceChipIn = mTempMyPersonalRecord.maxDistanceChipIn;
			}

			// Clearing the temporary record stops a second call from adding the same game twice.
			mTempMyPersonalRecord = null;
		}

		// Perfect-shot rate is the ratio of perfect to counted shots: for example, 30 perfect of
		// 120 shots stores 0.25, and zero shots store 0 instead of dividing by zero.
		SetMyPersonalData(RecordDataStruct.ePersonalRecord.PerfectShot, (mPersonalRecord.shot > 0 ? (float)mPersonalRecord.perfectShot / mPersonalRecord.shot : 0.0f));
		SetMyPersonalData(RecordDataStruct.ePersonalRecord.HoleInOneCount, (int)mPersonalRecord.holeinOneCount);
		SetMyPersonalData(RecordDataStruct.ePersonalRecord.AlbatrossCount, (int)mPersonalRecord.albatrossCount);
		SetMyPersonalData(RecordDataStruct.ePersonalRecord.EagleCount, (int)mPersonalRecord.eagleCount);
		SetMyPersonalData(RecordDataStruct.ePersonalRecord.BirdieCount, (int)mPersonalRecord.birdieCount);
		SetMyPersonalData(RecordDataStruct.ePersonalRecord.MaxDistanceDriving, (float)mPersonalRecord.maxDriveDist);
		SetMyPersonalData(RecordDataStruct.ePersonalRecord.MaxDistanceChipIn, (float)mPersonalRecord.maxDistanceChipIn);
		SetMyPersonalData(RecordDataStruct.ePersonalRecord.MaxDistancePutting, (float)mPersonalRecord.maxDistancePutting);
	}

	// 내 개인 기록정보 초기화
	public void ClearMyPersonalData()
	{
		// Only the derived values are zeroed; the cumulative mPersonalRecord totals are left as
		// they are, so the next SetMyPersonalData brings them back.
		SetMyPersonalData(RecordDataStruct.ePersonalRecord.PerfectShot, 0);
		SetMyPersonalData(RecordDataStruct.ePersonalRecord.HoleInOneCount, 0);
		SetMyPersonalData(RecordDataStruct.ePersonalRecord.AlbatrossCount, 0);
		SetMyPersonalData(RecordDataStruct.ePersonalRecord.EagleCount, 0);
		SetMyPersonalData(RecordDataStruct.ePersonalRecord.BirdieCount, 0);
		SetMyPersonalData(RecordDataStruct.ePersonalRecord.MaxDistanceDriving, 0);
		SetMyPersonalData(RecordDataStruct.ePersonalRecord.MaxDistanceChipIn, 0);
		SetMyPersonalData(RecordDataStruct.ePersonalRecord.MaxDistancePutting, 0);
	}

	// 내 코스 기록정보의 초기화
	public void ClearMyCourseData()
	{
		// Each MyCourseRecord clears its own values; the course entries stay in the dictionary.
		foreach (var courseRecord in mMyCourseRecord)
		{
			courseRecord.Value.ClearRecord();
		}
	}

	//-------------------------------------------------------------------------
	// 내 코스 기록 정보의 세팅
	public void SetMyCourseData(int courseIndex)
	{
		// An index that is not in mCourseRecord returns at once, and in that case a pending
		// temporary course record is not merged or cleared.
		CourseRecord kCourseRecord = null;

		if (mCourseRecord.ContainsKey(courseIndex) == true)
		{
			kCourseRecord = mCourseRecord[courseIndex];
		}

		if (kCourseRecord == null)
		{
			return;
		}

		// 게임 플레이 후 계산된 기록이 있는 경우 서버에 기록되어있는 정보를 비교해가면서 업데이트한다.
		if (mTempMyCourseRecord != null)
		{
			// For long putting and near pin the smaller time or distance wins, just as for
			// bestScore, and no hole counts are added in those modes.
			if (Singleton<ResultViewData>.Instance.mTour.IsLongputtingGame()) 
			{
				if (kCourseRecord.bestLongPuttingTime > mTempMyCourseRecord.bestLongPuttingTime)
				{
					kCourseRecord.bestLongPuttingTime = mTempMyCourseRecord.bestLongPuttingTime;
				}
			}
			else if (Singleton<ResultViewData>.Instance.mTour.IsNearPinGame())
			{
				if (kCourseRecord.bestNearPinHoleDist > mTempMyCourseRecord.bestNearPinHoleDist)
				{
					kCourseRecord.bestNearPinHoleDist = mTempMyCourseRecord.bestNearPinHoleDist;
				}
			}
			else
			{
				if (kCourseRecord.bestScore > mTempMyCourseRecord.bestScore)
				{
					kCourseRecord.bestScore = mTempMyCourseRecord.bestScore;
				}

				// Stroke-play counters are added up across games so that the averages below cover
				// every recorded round.
				kCourseRecord.hole += mTempMyCourseRecord.hole;
				kCourseRecord.holePar += mTempMyCourseRecord.holePar;
				kCourseRecord.fairway += mTempMyCourseRecord.fairway;
				kCourseRecord.GIR += mTempMyCourseRecord.GIR;
				kCourseRecord.putting += mTempMyCourseRecord.putting;
				kCourseRecord.nearPin += mTempMyCourseRecord.nearPin;
				kCourseRecord.nearPinDist += mTempMyCourseRecord.nearPinDist;
				kCourseRecord.par3Hole += mTempMyCourseRecord.par3Hole;
				kCourseRecord.playCount += mTempMyCourseRecord.playCount;
			}

			mTempMyCourseRecord = null;
		}

		// 계산식을 보고 내기록 데이터를 넣어준다.
		float fHole = kCourseRecord.hole;
		// Par-3 holes are taken out of the fairway denominator because AccrueRecordData counts
		// fairway hits only on holes with a par above 3.
		float fParHole = fHole - kCourseRecord.par3Hole;
		float fNearPin = kCourseRecord.nearPin;

		float fBestScore = kCourseRecord.bestScore;
		// Average of the nine-hole scaled scores: for example, holePar totals of 40 and 44 over a
		// playCount of 2 give 42.
		float fHolePar = kCourseRecord.playCount <= 0 ? 0.0f : kCourseRecord.holePar / (kCourseRecord.playCount); // 파 3홀 제외 보여줬던 스코어 평균으로 변경
		// Fairway rate, for example 10 fairway hits over 18 holes with 4 par-3s gives 10 / 14 ≈
		// 0.71; no qualifying holes gives 0.
		float fFairway = fParHole <= 0.0f ? 0.0f : kCourseRecord.fairway / fParHole;
		// Average remaining distance for shots that reached the green from off it, for example 30
		// total over 5 such shots gives 6.
		float fNearPinDist = (float)fNearPin <= 0.0f ? 0.0f : kCourseRecord.nearPinDist / fNearPin;

		// GIR and putting are both per hole over all holes: for example, 30 putts over 18 holes
		// gives about 1.67.
		float fGIR = fHole == 0.0f ? 0.0f : kCourseRecord.GIR / fHole;
		float fPutting = fHole <= 0.0f ? 0.0f : kCourseRecord.putting / fHole;
		float fLongPutting = kCourseRecord.bestLongPuttingTime;
		float fNearPinDistance = kCourseRecord.bestNearPinHoleDist;  

		SetMyCourseData(kCourseRecord.courseIndex, RecordDataStruct.eCourseRecord.BestScore, fBestScore); // 최고 스코어를 기준으로 한다.
		SetMyCourseData(kCourseRecord.courseIndex, RecordDataStruct.eCourseRecord.ScoringAverage, fHolePar); // 스코어 평균를 기준으로 한다.
		SetMyCourseData(kCourseRecord.courseIndex, RecordDataStruct.eCourseRecord.FairwayHitInRegulation, fFairway);
		SetMyCourseData(kCourseRecord.courseIndex, RecordDataStruct.eCourseRecord.NearPinAverage, fNearPinDist);
		SetMyCourseData(kCourseRecord.courseIndex, RecordDataStruct.eCourseRecord.GIR, fGIR);
		SetMyCourseData(kCourseRecord.courseIndex, RecordDataStruct.eCourseRecord.PuttingAverage, fPutting);
		SetMyCourseData(kCourseRecord.courseIndex, RecordDataStruct.eCourseRecord.BestLongPuttingTime, fLongPutting);
		SetMyCourseData(kCourseRecord.courseIndex, RecordDataStruct.eCourseRecord.BestNearPinDistance, fNearPinDistance);
	}

	//-------------------------------------------------------------------------
	public void SetMyPersonalData(RecordDataStruct.ePersonalRecord eType, float fData)
	{
		// Inserts or overwrites, so repeated calls simply keep the latest value for each type.
		if (mMyPersonalRecord.ContainsKey(eType) == true)
		{
			mMyPersonalRecord[eType] = fData;
		}
		else
		{
			mMyPersonalRecord.Add(eType, fData);
		}
	}

	//-------------------------------------------------------------------------
	public void SetMyCourseData(int nCourseIndex, RecordDataStruct.eCourseRecord eType, float fData)
	{
		// Creates the course's MyCourseRecord on first write, so reading a course or type that was
		// never written gets the 0 default from GetMyCourseData.
		if (mMyCourseRecord.ContainsKey(nCourseIndex) == true)
		{
			if (mMyCourseRecord[nCourseIndex].mCourseRecord.ContainsKey(eType) == true)
			{
				mMyCourseRecord[nCourseIndex].mCourseRecord[eType] = fData;
			}
			else
			{
				mMyCourseRecord[nCourseIndex].mCourseRecord.Add(eType, fData);
			}
		}
		else
		{
			MyCourseRecord kNew = new MyCourseRecord();
			kNew.mCourseRecord.Add(eType, fData);
			mMyCourseRecord.Add(nCourseIndex, kNew);
		}
	}

	//-------------------------------------------------------------------------
	public float GetMyPersonalData(RecordDataStruct.ePersonalRecord eType)
	{
		// A type that was never set reads as 0, the same as a stored zero.
		if (mMyPersonalRecord.ContainsKey(eType) == true)
		{
			return mMyPersonalRecord[eType];
		}
		else
		{
			return 0.0f;
		}
	}

	//-------------------------------------------------------------------------
	public float GetMyCourseData(int nCourseIndex, RecordDataStruct.eCourseRecord eType)
	{
		// Returns 0 both for an unknown course and for an unknown type, so a missing value cannot
		// be told apart from a real zero here.
		if (mMyCourseRecord.ContainsKey(nCourseIndex) == true)
		{
			if (mMyCourseRecord[nCourseIndex].mCourseRecord.ContainsKey(eType) == true)
			{
				return mMyCourseRecord[nCourseIndex].mCourseRecord[eType];
			}

			return 0.0f;
		}
		else
		{
			return 0.0f;
		}
	}

	/// <summary>
	/// Returns the smallest stored value of the type across all courses, or NaN when no course has
	/// that type.
	/// </summary>
	public float GetMyBestCourseData( RecordDataStruct.eCourseRecord type )
	{
		// Starting at 100 means the result never goes above 100: for example, if every course's
		// value for the type were 120, 100 would be returned.
		float best = 100f;
		int length = 0;
		float tmp = 0f;
		foreach( KeyValuePair<int, MyCourseRecord> currentData in mMyCourseRecord )
		{
			if( !currentData.Value.mCourseRecord.ContainsKey( type ) )
			{
				continue;
			}

			tmp = currentData.Value.mCourseRecord[type];

			if( best > tmp )
			{
				best = tmp;	
			}

			++length;
		}

		// NaN lets callers tell "no course has this value" apart from a real minimum.
		if( length == 0 )
		{
			return float.NaN;
		}

		return best;
	}

	//serverbug : 친구 기록이 서버에 기록 후에 잠깐 수치가 틀리므로 친구 기록 확인 때만
	//위 GetMyBestCourseData( type )을 쓰지 않고 아래 함수를 사용하도록 한다.
	//UIRecord_FriendInfo_Item::OnFriendInfoResPacket에서 사용 중임.
	public float GetMyCourseDataToFriendInfo( int nCourseIndex, RecordDataStruct.eCourseRecord eType)
	{
		// Same lookup as GetMyCourseData, except that a missing course or type gives NaN instead
		// of 0.
		if( mMyCourseRecord.ContainsKey( nCourseIndex ) == true )
		{
			if( mMyCourseRecord[nCourseIndex].mCourseRecord.ContainsKey( eType ) == true )
			{ 
				return mMyCourseRecord[ nCourseIndex ].mCourseRecord[eType];
			}

			return float.NaN;
		}
		else
		{	
			return float.NaN;
		}
	}

	//-------------------------------------------------------------------------
	// 데이터 적산
	public void AccrueRecordData(SHOT_INFO_EX pShotInfo)
	{
		// Null shots, free practice and long-putting or near-pin rooms add nothing, and in those
		// cases the temporary records are not created.
		if (pShotInfo == null)
		{
			return;
		}

		if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.FreePractice)
		{
			return;
		}

		if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule()) // 장타와 니어핀은 기록하지 않는다.
		{
			return;
		}

		int nGameMode = Singleton<RoomManager>.Instance.RoomInfo.mode;

		// 계산된 정보를 넣을 곳이 없다면 만들어준다.
		if (mTempMyPersonalRecord == null)
		{
			// The temporary records are created lazily, so they stay non-null from the first
			// counted shot until SettingRecordData merges them.
			mTempMyPersonalRecord = new PersonalRecord();
		}
		if (mTempMyCourseRecord == null)
		{
			mTempMyCourseRecord = new CourseRecord();
		}

		// The par of the current hole, used to exclude par-3 holes from fairway hits.
		int playHole = CTerrain.Instance().GetParNumber();

		// The shot info carries the server's club type (CUtil.GetServerClubType).
		bool isPutting = (pShotInfo.clubType == (int)eCLUB_TYPE.CLUB_PTL)
						|| (pShotInfo.clubType == (int)eCLUB_TYPE.CLUB_PTM)
						|| (pShotInfo.clubType == (int)eCLUB_TYPE.CLUB_PTS);

		// The shot's gauge zone value is compared with IZ_PERFECT plus one, so the two numberings
		// are offset by one.
		bool isPerfect = (pShotInfo.gaugeCatchzoneType == (int)gs.IMPACTZONE.IZ_PERFECT + 1);

		bool isHoleout = (pShotInfo.endAreaType == (byte)gs.TERRAINTYPE.TT_HOLE);

		if (isPutting)
		{
			// Only putts struck from the green add to the putting count, and only holed ones can
			// raise the longest-putt record.
			if (pShotInfo.startAreaType == (byte)gs.TERRAINTYPE.TT_GREEN)
			{
				mTempMyCourseRecord.putting++;

				if ((pShotInfo.endAreaType == (byte)gs.TERRAINTYPE.TT_HOLE)
					&& (mTempMyPersonalRecord.maxDistancePutting < pShotInfo.distance))
				{
					mTempMyPersonalRecord.maxDistancePutting = pShotInfo.distance;
				}
			}
		}
		else
		{
			// 나의 개인 기록 (shot)
			mTempMyPersonalRecord.shot++;
			if (isPerfect) // 퍼펙트샷 (perfectShot)
			{
				mTempMyPersonalRecord.perfectShot++;
			}
			// Every non-putt shot can raise maxDriveDist, not just shots from the tee.
			if (mTempMyPersonalRecord.maxDriveDist < pShotInfo.distance) // 드라이브 샷 거리 (maxDriveDist)
			{
				mTempMyPersonalRecord.maxDriveDist = pShotInfo.distance;
			}
			// A non-putt shot that ends in the hole can raise the chip-in record; holed putts go
			// to maxDistancePutting above instead.
			if (isHoleout && (mTempMyPersonalRecord.maxDistanceChipIn < pShotInfo.distance))
			{
				mTempMyPersonalRecord.maxDistanceChipIn = pShotInfo.distance;
			}
			
			// A shot from off the green that stops on it adds one approach and its remaining
			// distance, which SetMyCourseData later averages.
			if ((pShotInfo.startAreaType != (byte)gs.TERRAINTYPE.TT_GREEN)
				&& (pShotInfo.endAreaType == (int)gs.TERRAINTYPE.TT_GREEN))
			{	// 그린 밖에서 친 샷이 그린에 떨어지면 니어핀으로 적산
				mTempMyCourseRecord.nearPin++;
				mTempMyCourseRecord.nearPinDist += pShotInfo.remainDistance; // 명세서에 명중거리가 남은거리값으로 되어있어, remainDistance로 빼서 처리.
			}

			// FIR = Fairway Shot 의 # / ( Para Hole #  - Par 3  Hole # ), PAR3 Hole의 드라이브 샷은 제외
			if (pShotInfo.startAreaType == (byte)gs.TERRAINTYPE.TT_TGREEN) // 드라이브샷일 경우.
			{
				if ((pShotInfo.endAreaType == (byte)gs.TERRAINTYPE.TT_FAIRWAY)
					|| (pShotInfo.endAreaType == (byte)gs.TERRAINTYPE.TT_GREEN))
				{	// 파 4홀, 파 5홀에서 그린이나 페어웨이에 떨어지는 드라이브샷
					
					// Tee shots landing on fairway or green count as fairway hits only when the
					// hole's par is above 3.
					if (playHole > 3)
					{
						mTempMyCourseRecord.fairway++; // 드라이브 샷이 페어웨이에 떨어질 경우	
					}
				}
			}
		}
		
		if (isHoleout)
		{
			// 홀아웃을 했으면
			if (pShotInfo.startAreaType == (byte)gs.TERRAINTYPE.TT_TGREEN)
			{	// 드라이버샷이 홀아웃
				// A holed shot that started from TT_TGREEN counts as a hole in one and is not also
				// checked for albatross, eagle or birdie.
				mTempMyPersonalRecord.holeinOneCount++;
			}
			else
			{
				CPlayer pHolePlayer = CPlayerManager.GetRoomPlayerByUniqueId(Singleton<RoomManager>.Instance.MyPlayer.UniqueID);
				if (pHolePlayer != null)
				{
					// Strokes minus par decide the count: for example, holing out in 2 on a par 5
					// gives -3 and adds an albatross; other results add nothing.
					int holeScore = pHolePlayer.GetShotCount() - CTerrain.Instance().GetParNumber();
					switch (holeScore)
					{
					case -3:
						mTempMyPersonalRecord.albatrossCount++;
						break;
					case -2:
						mTempMyPersonalRecord.eagleCount++;
						break;
					case -1:
						mTempMyPersonalRecord.birdieCount++;
						break;
					}
				}
			}
		}

	}



	//-------------------------------------------------------------------------
	private void SavePersonalRecordData(XmlElement element)
	{
		// Writes the cumulative personal totals as string attributes whose names match those
		// LoadPersonalRecordData reads.
		if (element == null)
		{
			return;
		}

		element.SetAttribute("Shot", mPersonalRecord.shot.ToString());
		element.SetAttribute("PerfectShot", mPersonalRecord.perfectShot.ToString());
		element.SetAttribute("HoleinOneCount", mPersonalRecord.holeinOneCount.ToString());
		element.SetAttribute("AlbatrossCount", mPersonalRecord.albatrossCount.ToString());
		element.SetAttribute("EagleCount", mPersonalRecord.eagleCount.ToString());
		element.SetAttribute("BirdieCount", mPersonalRecord.birdieCount.ToString());
		element.SetAttribute("MaxDriveDist", mPersonalRecord.maxDriveDist.ToString());
		element.SetAttribute("MaxDistancePutting", mPersonalRecord.maxDistancePutting.ToString());
		element.SetAttribute("MaxDistanceChipIn", mPersonalRecord.maxDistanceChipIn.ToString());
	}
	/// <summary>
	/// Writes one course's counters and bests under the attribute names LoadCourseRecordData reads,
	/// and skips a null element or record.
	/// </summary>
	private void SaveCourseRecordData(XmlElement element, CourseRecord courseRecord)
	{
		if (element == null || courseRecord == null)
		{
			return;
		}

		element.SetAttribute("CourseIndex", courseRecord.courseIndex.ToString());
		element.SetAttribute("BestScore", courseRecord.bestScore.ToString());
		element.SetAttribute("BestLongPuttingTime", courseRecord.bestLongPuttingTime.ToString());
		element.SetAttribute("BestNearPinDistance", courseRecord.bestNearPinHoleDist.ToString());
		element.SetAttribute("HolePar", courseRecord.holePar.ToString());
		element.SetAttribute("Hole", courseRecord.hole.ToString());
		element.SetAttribute("Par3Hole", courseRecord.par3Hole.ToString());
		element.SetAttribute("PlayCount", courseRecord.playCount.ToString());
		element.SetAttribute("Fairway", courseRecord.fairway.ToString());
		element.SetAttribute("GIR", courseRecord.GIR.ToString());
		element.SetAttribute("NearPin", courseRecord.nearPin.ToString());
		element.SetAttribute("NearPinDist", courseRecord.nearPinDist.ToString());
		element.SetAttribute("Putting", courseRecord.putting.ToString());
	}

	//-------------------------------------------------------------------------
	// 저장해야할 게임 플레이 기록 정보를 서버로 보냄.
	public void SaveData()
	{
		// The stored RecordData XML is loaded into mPersonalRecord and mCourseRecord first, and
		// nothing is sent if it is missing or cannot be parsed.
		if (LoadRecordData() == true)
		{
			// 게임 종료 후 기록정보가 서버에검색되어있는 저장되어있으면 패킷을 보내지 않는다. (최종 업데이트시 체크)
			string strkey = "RecordData_Server_Save_OK_" + Singleton<LoginData>.Instance.GetLoginID();
			// The flag is set only by ServerSaveOK, so it stays 0 until one full set of server
			// acknowledgements has arrived for this login.
			int nData = PlayerPrefs.GetInt(strkey, 0); //객체에 저장되어있는 점수정보가 0일 경우 처음 가져온 것이다.
			if (nData == 0)
			{
				// One course update is sent for every entry in mCourseRecord, including courses
				// never played, and each adds one pending acknowledgement.
				foreach (KeyValuePair<int, CourseRecord> element in mCourseRecord)
				{	// mCourseRecord = 유저 기록을 기억하는 곳.
					Singleton<CNetwork>.Instance.GAME_REQ_GAME_RECORD_COURSE_UPDATE(element.Value);
					mSaveCourseCount++;
				}

					// The personal update goes last; its acknowledgement sets mSavePersonalDataOK,
					// and the flag is written once the course count also reaches zero.
					Singleton<CNetwork>.Instance.GAME_REQ_GAME_RECORD_UPDATE();
			}
		}
	}



	public bool LoadRecordData()
	{
		// Returns false on malformed XML or a missing RecordData root, and true otherwise, even
		// when neither section is present.
		XmlDocument kXmlDocument = new XmlDocument();

		try
		{
			// When nothing is saved the empty default fails to parse, and the XmlException gives a
			// false return.
			kXmlDocument.LoadXml(SaveManager.GetString(Singleton<SaveManager>.Instance.MakeSaveKey("RecordData"), string.Empty));
		}
		catch (XmlException)
		{
			return false;
		}

		// Only the first PersonalRecord element and the first CourseRecord element are read, and
		// any later ones are ignored.
		XmlNode kNode = kXmlDocument.SelectSingleNode("RecordData");
		if (kNode == null)
		{
			return false;
		}

		// Load Personal Record Data
		XmlNodeList kNodeList;
		kNodeList = kNode.SelectNodes("PersonalRecord");

		if (kNodeList.Count > 0)
		{
			LoadPersonalRecordData(kNodeList[0] as XmlElement);
		}

		// Load Course Record Data
		kNodeList = kNode.SelectNodes("CourseRecord");
		if (kNodeList.Count > 0)
		{
			XmlNode kCourseRecordData = kNodeList[0] as XmlElement;
			if (kCourseRecordData != null)
			{
				kNodeList = kCourseRecordData.SelectNodes("Course");
				foreach (XmlNode element in kNodeList)
				{
					// Each Course child updates the matching entry that InitData created; a null
					// cast result is skipped by LoadCourseRecordData.
					LoadCourseRecordData(element as XmlElement);
				}
			}
		}

		return true;
	}

	//-------------------------------------------------------------------------
	private void LoadPersonalRecordData(XmlElement element)
	{
		// Each missing attribute comes back as an empty string and leaves its field unchanged,
		// while a non-numeric value makes Convert throw a FormatException that is not caught here.
		if (element == null)
		{
			return;
		}

		string strData;

		strData = element.GetAttribute("Shot");
		if (strData != string.Empty)
		{
			mPersonalRecord.shot = Convert.ToInt32(strData);
		}

		strData = element.GetAttribute("PerfectShot");
		if (strData != string.Empty)
		{
			mPersonalRecord.perfectShot = Convert.ToInt32(strData);
		}

		strData = element.GetAttribute("HoleinOneCount");
		if (strData != string.Empty)
		{
			mPersonalRecord.holeinOneCount = Convert.ToInt32(strData);
		}

		strData = element.GetAttribute("AlbatrossCount");
		if (strData != string.Empty)
		{
			mPersonalRecord.albatrossCount = Convert.ToInt32(strData);
		}

		strData = element.GetAttribute("EagleCount");
		if (strData != string.Empty)
		{
			mPersonalRecord.eagleCount = Convert.ToInt32(strData);
		}

		strData = element.GetAttribute("BirdieCount");
		if (strData != string.Empty)
		{
			mPersonalRecord.birdieCount = Convert.ToInt32(strData);
		}

		strData = element.GetAttribute("MaxDriveDist");
		if (strData != string.Empty)
		{
			mPersonalRecord.maxDriveDist = Convert.ToSingle(strData);
		}

		strData = element.GetAttribute("MaxDistancePutting");
		if (strData != string.Empty)
		{
			mPersonalRecord.maxDistancePutting = Convert.ToSingle(strData);
		}

		strData = element.GetAttribute("MaxDistanceChipIn");
		if (strData != string.Empty)
		{
			mPersonalRecord.maxDistanceChipIn = Convert.ToSingle(strData);
		}
	}
	//-------------------------------------------------------------------------
	private void LoadCourseRecordData(XmlElement element)
	{
		if (element == null)
		{
			return;
		}

		int nCourseIndex = 0;
		string strData = element.GetAttribute("CourseIndex");
		if (strData != string.Empty)
		{
			nCourseIndex = Convert.ToInt32(strData);
		}

		// A course index not created by InitData is ignored, and a missing CourseIndex attribute
		// becomes 0, which is looked up like any other key.
		if (mCourseRecord.ContainsKey(nCourseIndex) == false)
		{
			return;
		}

		// 내 코스 기록 정보 가져오기
		CourseRecord kCourseRecord = mCourseRecord[nCourseIndex];

		// The record is taken by reference from mCourseRecord, so each assignment below changes
		// the stored course entry directly.
		strData = element.GetAttribute("BestScore");
		if (strData != string.Empty)
		{
			kCourseRecord.bestScore = Convert.ToInt16(strData);
		}

		strData = element.GetAttribute("BestLongPuttingTime");
		if (strData != string.Empty)
		{
			kCourseRecord.bestLongPuttingTime = Convert.ToInt32(strData);
		}

		strData = element.GetAttribute("BestNearPinDistance");
		if (strData != string.Empty)
		{
			kCourseRecord.bestNearPinHoleDist = Convert.ToInt32(strData);
		}

		strData = element.GetAttribute("HolePar");
		if (strData != string.Empty)
		{
			kCourseRecord.holePar = Convert.ToInt32(strData);
		}

		strData = element.GetAttribute("Hole");
		if (strData != string.Empty)
		{
			kCourseRecord.hole = Convert.ToInt32(strData);
		}

		strData = element.GetAttribute("Par3Hole");
		if (strData != string.Empty)
		{
			kCourseRecord.par3Hole = Convert.ToInt32(strData);
		}

		strData = element.GetAttribute("PlayCount");
		if (strData != string.Empty)
		{
			kCourseRecord.playCount = Convert.ToInt32(strData);
		}

		strData = element.GetAttribute("Fairway");
		if (strData != string.Empty)
		{
			kCourseRecord.fairway = Convert.ToInt32(strData);
		}

		strData = element.GetAttribute("GIR");
		if (strData != string.Empty)
		{
			kCourseRecord.GIR = Convert.ToInt32(strData);
		}

		strData = element.GetAttribute("NearPin");
		if (strData != string.Empty)
		{
			kCourseRecord.nearPin = Convert.ToInt32(strData);
		}

		strData = element.GetAttribute("NearPinDist");
		if (strData != string.Empty)
		{
			kCourseRecord.nearPinDist = Convert.ToSingle(strData);
		}

		strData = element.GetAttribute("Putting");
		if (strData != string.Empty)
		{
			kCourseRecord.putting = Convert.ToInt32(strData);
		}
	}


}
