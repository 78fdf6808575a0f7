using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The friend info popup: asks the server for a player's details, opens the popup when they come,
/// and keeps what the popup pages show (abilities, guild, course records, trophies).
/// </summary>
public class FriendsInfoManager : Singleton<FriendsInfoManager>
{
	/// <summary>
	/// The player's ability totals the popup draws.
	/// </summary>
	public class FriendAbilityInfo
	{
		public short abtPower;
		public short abtControl;
		public short abtImpact;
		public short abtStamina;
	}

	public UI_FriendsInfoBG mFriendsInfoBG = null;
	public Rect mTrophyClipRect;

	public FriendAbilityInfo FriendDetailInfo = new FriendAbilityInfo();
	public NetMessage.FRIENDGUILDINFO FriendGuildInfo = null;
	public Dictionary<int, RecordInfo> mDicRecordInfo = new Dictionary<int, RecordInfo>();
	public Dictionary<int, TrophyInfo> mDicTrophyInfo = new Dictionary<int, TrophyInfo>();

	private Dictionary<int, NetMessage.FRIEND_COURSE_RECORD> m_dicCourseRecord = new Dictionary<int, NetMessage.FRIEND_COURSE_RECORD>();
	private FriendData m_RequestData = null;

	public void RequestFriendInfo(long uid)
	{
		FriendData data = Singleton<FriendManager>.Instance.GetMyFriend(uid);
		if (data == null)
		{
			data = new FriendData();
			data.uid = uid;
		}
		RequestFriendInfo(data);
	}

	public void RequestFriendInfo(FriendData data)
	{
		m_RequestData = data;
		Singleton<CNetwork>.Instance.GAME_REQ_FRIEND_DETAIL_INFO(data.uid);
	}

	/// <summary>
	/// The details of the player asked for came: the popup opens on them, with a row for every
	/// course.
	/// </summary>
	public void OnFriendDetailInfo(NetMessage.FRIEND_DETAIL_INFO info)
	{
		if (m_RequestData == null || m_RequestData.uid != info.uId)
			return;

		ResetFriendsInfo();
		m_RequestData.nStatSum = info.statSum;
		m_RequestData.nArchivePoint = info.achieveScore;

		CCourseIndexEntity course = CCourseData.Instance.GetFirstCourseIndexData();
		while (course != null)
		{
			mDicRecordInfo[course.m_nCourseIndex] = new RecordInfo(course.m_nCourseIndex, true);
			course = CCourseData.Instance.GetNextCourseIndexData();
		}

		new UI_FriendsInfoBG(m_RequestData);
	}

	/// <summary>
	/// The friend's record on a course; a course the friend has not played gives an empty record.
	/// </summary>
	public NetMessage.FRIEND_COURSE_RECORD GetFriendCourseRecord(int courseIndex)
	{
		NetMessage.FRIEND_COURSE_RECORD record;
		if (m_dicCourseRecord.TryGetValue(courseIndex, out record))
			return record;
		return new NetMessage.FRIEND_COURSE_RECORD();
	}

	public void ResetFriendsInfo()
	{
		FriendDetailInfo = new FriendAbilityInfo();
		FriendGuildInfo = null;
		mDicRecordInfo.Clear();
		mDicTrophyInfo.Clear();
		m_dicCourseRecord.Clear();
	}

	public void CloseFriendInfo()
	{
		if (mFriendsInfoBG != null)
		{
			mFriendsInfoBG.Destroy();
		}
	}
}
