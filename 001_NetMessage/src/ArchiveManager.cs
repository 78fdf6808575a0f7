using System.Collections.Generic;
using System.Text;
using System.Xml;
using UnityEngine;

/// <summary>
/// Achievements: the progress counters of GAMEDATA/AchieveScript (one ArchiveType per CountIndex),
/// the achievements that read them, what the player has cleared and taken (the server's completed
/// bits), and the clear messages waiting to be shown. Progress is kept on the device.
/// </summary>
public class ArchiveManager : Singleton<ArchiveManager>
{
	public bool m_bChangData = false;
	public sbyte[] m_CompletedList = new sbyte[NetMessage.GLOBAL_CONST.ACHIEVEMENT_STATE_INFO_SIZE];
	// achievements cleared and not yet taken
	public int m_nNewMark = 0;
	// the player's row of the last hole result and the last round result
	public NetMessage.sGAME_NOT_GAME_HOLE_RESULT._DATA m_HoleResultData = new NetMessage.sGAME_NOT_GAME_HOLE_RESULT._DATA();
	public NetMessage.sGAME_NOT_GAME_RESULT m_GameResultData = null;
	// the achievement whose reward was asked for

	private Dictionary<int, ArchiveType> m_dicCountData = new Dictionary<int, ArchiveType>();
	private Dictionary<int, ArchiveData> m_dicArchiveData = new Dictionary<int, ArchiveData>();
	private Dictionary<int, ArchiveData> m_dicClearArchive = new Dictionary<int, ArchiveData>();
	private List<ArchiveData> m_listClearMsg = new List<ArchiveData>();
	private float m_fSaveTime = 0f;

	private const string LOCAL_SAVE_KEY = "ArchiveProgress";
	private const float LOCAL_SAVE_INTERVAL = 10f;

	public Dictionary<int, ArchiveData> ClearArchiveInfos { get { return m_dicClearArchive; } }

	private bool m_bLoaded = false;

	// The script is read on first use, not in the constructor: each achievement looks its counter up
	// through ArchiveManager.Instance while it is read, and the instance exists only once built.
	private void Load()
	{
		if (m_bLoaded)
			return;
		m_bLoaded = true;
		Parse("GAMEDATA/AchieveScript");
		LoadLocal();
	}

	private Dictionary<int, ArchiveType> CountDatas { get { Load(); return m_dicCountData; } }
	private Dictionary<int, ArchiveData> ArchiveDatas { get { Load(); return m_dicArchiveData; } }

	public bool Parse(string strFile)
	{
		XMLDoc kXMLDoc = new XMLDoc(strFile, false);
		if (kXMLDoc.FileNotFount)
			return false;

		// the counters come first: each achievement looks its counter up while it is read
		foreach (XmlNode node in kXMLDoc.SelectNodes("/db/Achieve_Count_Set/Count_Info"))
		{
			XmlElement kElement = node as XmlElement;
			ArchiveStruct.eArchiveType eType = ArchiveStruct.eArchiveType.eArchiveType_NONE;
			gs.XMLUtil.StringToEnum<ArchiveStruct.eArchiveType>("e" + kElement.GetAttribute("Type"), ref eType);
			ArchiveType kType = Singleton<ArchiveTypeFactory>.Instance.MakeType(eType);
			if (kType.Parse(kElement) && !m_dicCountData.ContainsKey(kType.m_nTypeIndex))
				m_dicCountData.Add(kType.m_nTypeIndex, kType);
		}

		foreach (XmlNode node in kXMLDoc.SelectNodes("/db/Achieve_Set/Achieve_Info"))
		{
			ArchiveData kData = new ArchiveData();
			if (kData.Parse(node as XmlElement) && !m_dicArchiveData.ContainsKey(kData.m_nDataIndex))
				m_dicArchiveData.Add(kData.m_nDataIndex, kData);
		}
		return true;
	}

	public ArchiveType GetCountData(int nCountIndex)
	{
		ArchiveType kType;
		CountDatas.TryGetValue(nCountIndex, out kType);
		return kType;
	}

	public ArchiveData GetArchiveData(int nDataIndex)
	{
		ArchiveData kData;
		ArchiveDatas.TryGetValue(nDataIndex, out kData);
		return kData;
	}

	#region Progress
	/// <summary>
	/// Feeds a value to every counter of the kind. bLocalSave keeps the progress on the device at
	/// once; bDrawMsg shows the clear message at once, otherwise it waits for DrawClearMsgBox.
	/// </summary>
	public void CheckProgressByType(ArchiveStruct.eArchiveType eType, float fValue = 0f, bool bLocalSave = true, bool bDrawMsg = true)
	{
		m_bChangData = false;
		foreach (ArchiveType kType in CountDatas.Values)
		{
			if (kType.m_eType == eType)
				kType.CheckProgress(fValue);
		}

		if (m_bChangData && bLocalSave)
			SaveLocal();
		if (bDrawMsg)
			DrawClearMsgBox();
	}

	/// <summary>
	/// The player's row of a hole result: the hole's score against par and its shot count.
	/// </summary>
	public void CheckProgressGameHoleResult(NetMessage.sGAME_NOT_GAME_HOLE_RESULT data)
	{
		if (data == null || data.data == null)
			return;

		string strLoginID = Singleton<RoomManager>.Instance.MyPlayer.LoginID;
		NetMessage.sGAME_NOT_GAME_HOLE_RESULT._DATA record = null;
		for (int i = 0; i < data.data.Length; i++)
		{
			if (data.data[i] != null && CUtilPlugin.Instance.MakeString(data.data[i].loginId) == strLoginID)
			{
				record = data.data[i];
				break;
			}
		}
		if (record == null)
			return;

		m_HoleResultData = record;
		CheckProgressByType(ArchiveStruct.eArchiveType.eHoleout, record.score, false, false);
		if (record.shot == 1)
			CheckProgressByType(ArchiveStruct.eArchiveType.eHoleInOne, record.score, false, false);
		CheckProgressByType(ArchiveStruct.eArchiveType.eGrandSlam, record.score, false, false);
		CheckProgressByType(ArchiveStruct.eArchiveType.eScore, record.score, false, false);
		if (record.isHoleIn != 0)
			CheckProgressByType(ArchiveStruct.eArchiveType.eHoleIn, 0f, false, false);
		SaveLocal();
	}

	/// <summary>
	/// The end of a round: the whole-round kinds and the player's rank.
	/// </summary>
	public void CheckProgressGameResult(NetMessage.sGAME_NOT_GAME_RESULT data)
	{
		if (data == null)
			return;

		m_GameResultData = data;
		CheckProgressByType(ArchiveStruct.eArchiveType.eAllHoleout, 0f, false, false);
		CheckProgressByType(ArchiveStruct.eArchiveType.eRound, 0f, false, false);
		if (data.data != null)
			CheckProgressByType(ArchiveStruct.eArchiveType.eRank, data.data.rank, false, false);
		CheckProgressByType(ArchiveStruct.eArchiveType.eDivision, 0f, false, false);
		CheckProgressByType(ArchiveStruct.eArchiveType.eFreeroundStar, 0f, false, false);

		foreach (ArchiveType kType in CountDatas.Values)
			kType.InitValue();
		SaveLocal();
	}

	/// <summary>
	/// A shot the player made: the impact zone and the skill used.
	/// </summary>
	public void CheckProgressGameShotResult(NetMessage.sGAME_REQ_GAME_SHOT_EX2 data)
	{
		if (data == null || data.shotInfo == null)
			return;

		NetMessage.SHOT_INFO2 kShot = (NetMessage.SHOT_INFO2)data.shotInfo;
		CheckProgressByType(ArchiveStruct.eArchiveType.eShot, (int)kShot.gaugeCatchzoneType, false, false);
		CheckProgressByType(ArchiveStruct.eArchiveType.eSkill, (int)kShot.skillInfo.skillId, false, false);
	}

	/// <summary>
	/// Play time, counted every frame of a round; the progress is saved every few seconds.
	/// </summary>
	public void UpdateForLocalSave(float deltatime)
	{
		CheckProgressByType(ArchiveStruct.eArchiveType.ePlaytime, deltatime, false, false);

		m_fSaveTime += deltatime;
		if (m_fSaveTime >= LOCAL_SAVE_INTERVAL)
		{
			m_fSaveTime = 0f;
			SaveLocal();
		}
	}
	#endregion

	#region Clear
	/// <summary>
	/// Marks the achievements of the kind that have just been cleared and queues their message.
	/// </summary>
	public void CheckClear(ArchiveStruct.eArchiveType eType)
	{
		foreach (ArchiveData kData in ArchiveDatas.Values)
		{
			if (kData.m_pCountInfo == null || kData.m_pCountInfo.m_eType != eType)
				continue;

			bool bWasClear = kData.m_bClear;
			if (kData.CheckClear() && !bWasClear)
			{
				m_dicClearArchive[kData.m_nDataIndex] = kData;
				if (!m_listClearMsg.Contains(kData))
					m_listClearMsg.Add(kData);
			}
		}
		SetNewMark();
	}

	/// <summary>
	/// Shows the messages of the achievements cleared since the last call, one box each.
	/// </summary>
	public void DrawClearMsgBox()
	{
		if (m_listClearMsg.Count == 0)
			return;

		for (int i = 0; i < m_listClearMsg.Count; i++)
		{
			string strTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(m_listClearMsg[i].m_sTitle, true);
			string strMsg = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Archive_Clear_Msg"), strTitle);
			CUtil.Instance.CreateMessageBoxOK(strMsg, ConstEHeader.EHTYPE.UI_S_BASIC, null);
		}
		m_listClearMsg.Clear();
	}

	/// <summary>
	/// Counts the achievements cleared and not yet taken.
	/// </summary>
	public void SetNewMark()
	{
		m_nNewMark = 0;
		foreach (ArchiveData kData in ArchiveDatas.Values)
		{
			if (kData.m_bClear && !kData.IsGainItem())
				m_nNewMark++;
		}
	}

	public eRecvRewardState GetArchiveCurrentState(ArchiveData kData)
	{
		if (kData == null)
			return eRecvRewardState.Hold;

		if (kData.m_bClear)
			return kData.IsGainItem() ? eRecvRewardState.CompleteRecv : eRecvRewardState.Complete;

		if (kData.m_pCountInfo != null && kData.m_pCountInfo.GetProgressCount() > 0)
			return eRecvRewardState.Start;
		return eRecvRewardState.Hold;
	}

	/// <summary>
	/// The achievements to list, in showing order: taken ones (bComplete) by index; otherwise the
	/// ones to take first, then those in progress by how far they are, then the untouched.
	/// </summary>
	public gs.MultiSortedDictionary<int, ArchiveData> GetArchiveList(bool bComplete)
	{
		gs.MultiSortedDictionary<int, ArchiveData> kList = new gs.MultiSortedDictionary<int, ArchiveData>();
		foreach (ArchiveData kData in ArchiveDatas.Values)
		{
			kData.CheckClear();
			eRecvRewardState eState = GetArchiveCurrentState(kData);
			if (bComplete)
			{
				if (eState == eRecvRewardState.CompleteRecv)
					kList.Add(kData.m_nDataIndex, kData);
				continue;
			}

			switch (eState)
			{
				case eRecvRewardState.Complete:
					kList.Add(-101, kData);
					break;
				case eRecvRewardState.Start:
					kList.Add(-kData.GetPercent(), kData);
					break;
				case eRecvRewardState.Hold:
					kList.Add(1, kData);
					break;
			}
		}
		return kList;
	}

	/// <summary>
	/// The server has given the reward of the asked achievement: its completed bit is set.
	/// </summary>
	public void SetCompleted(int nDataIndex)
	{
		int nArrayIndex = nDataIndex / 8;
		if (nArrayIndex < 0 || nArrayIndex >= m_CompletedList.Length)
			return;
		m_CompletedList[nArrayIndex] = (sbyte)(m_CompletedList[nArrayIndex] | (1 << (nDataIndex % 8)));
		SetNewMark();
	}

	public void SetCompletedList(sbyte[] completedList)
	{
		if (completedList == null)
			return;
		System.Array.Copy(completedList, m_CompletedList, Mathf.Min(completedList.Length, m_CompletedList.Length));
		foreach (ArchiveData kData in ArchiveDatas.Values)
		{
			if (kData.CheckClear())
				m_dicClearArchive[kData.m_nDataIndex] = kData;
		}
		SetNewMark();
	}
	#endregion

	#region Local save
	/// <summary>
	/// The counters as "index:count" pairs.
	/// </summary>
	public void SaveLocal()
	{
		StringBuilder kBuilder = new StringBuilder();
		foreach (KeyValuePair<int, ArchiveType> kPair in CountDatas)
		{
			if (kBuilder.Length > 0)
				kBuilder.Append(',');
			kBuilder.Append(kPair.Key).Append(':').Append(kPair.Value.GetProgressCount());
		}
		PlayerPrefs.SetString(LOCAL_SAVE_KEY, kBuilder.ToString());
		PlayerPrefs.Save();
	}

	public void LoadLocal()
	{
		string strSave = PlayerPrefs.GetString(LOCAL_SAVE_KEY, string.Empty);
		if (string.IsNullOrEmpty(strSave))
			return;

		foreach (string strPair in strSave.Split(','))
		{
			string[] strValue = strPair.Split(':');
			int nIndex, nCount;
			if (strValue.Length != 2 || !int.TryParse(strValue[0], out nIndex) || !int.TryParse(strValue[1], out nCount))
				continue;
			ArchiveType kType = GetCountData(nIndex);
			if (kType != null)
				kType.SetProgressCount(nCount);
		}
	}
	#endregion
}
