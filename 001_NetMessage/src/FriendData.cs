/*
 * Holds one friend's profile, ranking record and congratulation counters. The constructor fills
 * placeholder defaults. Clone copies identity, level, grade, counters and rank fields into a new
 * instance that has its own dictionary and rank record.
 */
using System;
using System.Collections.Generic;


public class FriendData
{

	public long					uid;
	public string				strUserNick;
	public string				strNatinalCode;
	public int					nUserLevel;
	public NetMessage.eCHAR_GRADE	eGrade;
	public int					nStatSum;	// 총통타수
	public DateTime				LastConnectTime;
	public int					nArchivePoint;				// 친선도
	public int					nRecvCongratulate;			// 친구가 나에게 축하 보낸 카운트
	public Dictionary<int, int>	dicSendCongratulate;        //<count, limttime> 내가 친구에 보낸 축하 카운트        
	public FriendRankData		rankInfo;
	public int					rank;						// 랭킹

	public bool checkCongratulateLimit;	// 톡축하/기프트보내기 제한 체크
	public string				mFbuID;
	public int					m_nIconId;

	public NetAIPlayer			m_sNetAIPlayer = new NetAIPlayer();

	public byte relationState;
	public DateTime friendRegDate;
	public DateTime sendGiftDate;
	public bool connected;
	public int friendCnt;
	public byte channelIndex;

	public gs.FRIENDSINVITESTATE invitestate;

	public FriendData()
	{
		uid			= 0;
		// The placeholder stays unless overwritten, e.g. DeletedFriendMgr entries for uids outside
		// the friend list.
		strUserNick		= "Test Nick Name";
		strNatinalCode	= "A1";
		nUserLevel	= 1;
		eGrade		= NetMessage.eCHAR_GRADE.COMMON;
		nStatSum	= 0;
		mFbuID		= string.Empty;
		// Tick 0 is DateTime.MinValue, used here as "no connection time".
		LastConnectTime = new DateTime(0);

		nRecvCongratulate	= 0;
		dicSendCongratulate = new Dictionary<int, int>();
		// A new FriendRankData starts with courseIndex 255, which ExistRecordData reads as no
		// record.
		rankInfo = new FriendRankData();
	}

	public FriendData Clone()
	{
		FriendData data		= new FriendData();
		data.uid			= uid;
		data.strUserNick	= strUserNick;
		data.strNatinalCode = strNatinalCode;
		data.nUserLevel		= nUserLevel;
		data.eGrade			= eGrade;
		data.nStatSum		= nStatSum;
		data.LastConnectTime= LastConnectTime;
		data.nArchivePoint	= nArchivePoint;
		data.nRecvCongratulate = nRecvCongratulate;
		data.mFbuID			= mFbuID;

		// Entries are copied one by one, so the clone's dictionary is separate from this one.
		Dictionary<int, int>.Enumerator it = dicSendCongratulate.GetEnumerator();
		while (it.MoveNext())
			data.dicSendCongratulate.Add(it.Current.Key, it.Current.Value);

		// Copied field by field into the clone's own rankInfo instead of sharing the reference.
		data.rankInfo.uId	= rankInfo.uId;
		data.rankInfo.courseIndex	= rankInfo.courseIndex;
		data.rankInfo.point = rankInfo.point;
		data.rankInfo.score	= rankInfo.score;
		data.rankInfo.teePos = rankInfo.teePos;

		data.rank = rank;

		return data;
	}
}
