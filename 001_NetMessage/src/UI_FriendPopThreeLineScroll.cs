/*
 * A scroll list for the friend popup that shows cells in rows of up to three. Refresh deletes the
 * current rows and rebuilds them according to FriendUIManager.PopupType: recommended friends,
 * received requests, invite candidates or deleted friends. Each Add method collects items into
 * groups of mDataSetSize and creates one UI_FriendPopupThreeLineScrollBGSet row per group, plus
 * one more row for any remainder. Invite candidates are added a page at a time.
 * FriendUIManager.InviteFriendCount holds the next index to read and InviteUpdateCount caps the
 * page size. A "more" button is appended while entries remain.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_FriendPopThreeLineScroll : GuiScrollY_EX2
{
	private UI_FriendMore2 				moreBtn = null;
	/// <summary>
	/// The "more friends" button added after an invite page. It is destroyed before each invite
	/// rebuild so only one exists at a time.
	/// </summary>
	private UI_FriendPopupThreeLineScrollSpecialBtn 			moreBtn2 = null;

	/// <summary>
	/// Cleared at the start of Refresh and filled only for the invitation-code popup type.
	/// </summary>
	private List<FriendHubData> 		mInviteFriendList = null;
	private List<FriendData> 			mRecvRequestFriendList = null;

	/// <summary>
	/// Cells per row. For example, 7 items give rows of 3, 3 and 1.
	/// </summary>
	const int mDataSetSize = 3;

	public UI_FriendPopThreeLineScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pagesize) 
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, pagesize)
	{
		mHeightOffset = -(9f) * TextureMgr.Instance.SCALE;
	}

	/// <summary>
	/// Old rows are removed first and base.Refresh runs last, after the new rows have been added as
	/// children.
	/// </summary>
	public override void Refresh( )
	{
		DelChild();
		mInviteFriendList = null;

		if( Singleton<FriendUIManager>.Instance.PopupType == FriendUIManager.eFRIEND_POPUP_TYPE.RECOMMEND )
		{
			AddRecommendFriendsInfo();
		}
		else if( Singleton<FriendUIManager>.Instance.PopupType == FriendUIManager.eFRIEND_POPUP_TYPE.RECV_REQUEST )
		{	// 친구신청 받은목록

			// The received list is rebuilt from the dictionary on every refresh, in enumeration
			// order.
			Singleton<FriendUIManager>.Instance.RecvRequestFriendCount = 0;
			mRecvRequestFriendList = new List<FriendData>();
			mRecvRequestFriendList.Clear();
			Dictionary<long, FriendData>.Enumerator iter = Singleton<FriendManager>.Instance.GetRecvFriends.GetEnumerator();
			while (iter.MoveNext ()) {
				mRecvRequestFriendList.Add (iter.Current.Value);
			}

			AddRecvRequestFriendsInfo();
		}
		else if( Singleton<FriendUIManager>.Instance.PopupType == FriendUIManager.eFRIEND_POPUP_TYPE.INVITATION_CODE )
		{	// 친구초대

			// The paging index is reset so the invite list is read again from index 0. Any invite
			// type other than Facebook or hub gets an empty list.
			Singleton<FriendUIManager>.Instance.InviteFriendCount = 0;
			if( Singleton<FriendUIManager>.Instance.InviteType == FriendUIManager.eFRIEND_POPUP_INVITE_TYPE.eFACEBOOK )
			{
				mInviteFriendList = Singleton<FriendManager>.Instance.GetHubFriendList(FriendHubData.TYPE_FRIEND.FRIEND_TYPE_FACEBOOK);
			}
			else if( Singleton<FriendUIManager>.Instance.InviteType == FriendUIManager.eFRIEND_POPUP_INVITE_TYPE.eHUB )
			{
				mInviteFriendList = Singleton<FriendManager>.Instance.GetHubFriendList(FriendHubData.TYPE_FRIEND.FRIEND_TYPE_HUB );			
			}
			else
			{
				mInviteFriendList = new List<FriendHubData>();
			}

			AddInviteFriendsInfo();
		}
		else if( Singleton<FriendUIManager>.Instance.PopupType == FriendUIManager.eFRIEND_POPUP_TYPE.DELETE_LIST )
		{
			AddDeletedFriendsInfo();
		}
		base.Refresh( );
	}

	/// <summary>
	/// 더미로 사용할 버튼 리스트  생성
	/// </summary>
	public void SetDummyBtnList()
	{
		List<FriendHubData> listBtnDummyData = new List<FriendHubData>();
		List<eFriendListBtnType> listBtnType = new List<eFriendListBtnType>();

		if(Singleton<SMSScriptMgr>.Instance.IsActive(SMSOnOffInfo.OnOffType.SMS)) 
		{
			listBtnDummyData.Add( new FriendHubData() );
			listBtnType.Add( eFriendListBtnType.eBtnType_SendSMS );
		}

		if(Singleton<SMSScriptMgr>.Instance.IsActive(SMSOnOffInfo.OnOffType.E_MAIL)) 
		{
			listBtnDummyData.Add( new FriendHubData() );
			listBtnType.Add( eFriendListBtnType.eBtnType_SendEMail );
		}

		if(Singleton<SMSScriptMgr>.Instance.IsActive(SMSOnOffInfo.OnOffType.KAKAO)) 
		{
			listBtnDummyData.Add( new FriendHubData() );
			listBtnType.Add( eFriendListBtnType.eBtnType_SendKakao );
		}

		// 연동하기 버튼관련
		List<FriendHubData> facebookList = Singleton<FriendManager>.Instance.GetHubFriendList(FriendHubData.TYPE_FRIEND.FRIEND_TYPE_FACEBOOK);
		if(BuildInfo.IsFaceBookGame()) 
		{
			if(facebookList == null || facebookList.Count == 0) 
			{	// 연동 버튼 띄워주기
				listBtnDummyData.Add( new FriendHubData() );
				listBtnType.Add( eFriendListBtnType.eBtnType_Linkage );
			}
		}

		List<FriendHubData> dummyDataList = new List<FriendHubData>();
		List<eFriendListBtnType> dummyBtnType = new List<eFriendListBtnType>();

		// Items are added to a row until it holds three. For example, 4 buttons give a full row,
		// then a row of 1 from the remainder step below.
		for( int i = 0; i < listBtnDummyData.Count; ++i ) 
		{
			dummyDataList.Add( listBtnDummyData[i] );
			dummyBtnType.Add( listBtnType[i] );

			if( dummyDataList.Count == mDataSetSize ) 
			{
				new UI_FriendPopupThreeLineScrollBGSet( this, dummyDataList, dummyBtnType, TextureMgr.AlignOPT.LEFT_TOP, 0 , 0);
				
				dummyDataList.Clear();
				dummyBtnType.Clear();
			}
		}

		// 부족한 개수 한 줄 더 생성
		if( dummyDataList.Count != 0 ) 
		{
			new UI_FriendPopupThreeLineScrollBGSet( this, dummyDataList, dummyBtnType, TextureMgr.AlignOPT.LEFT_TOP, 0 , 0);

			dummyDataList.Clear();
			dummyBtnType.Clear();
		}
	}

	/// <summary>
	/// The same list object is reused and cleared after each row. The row constructor creates its
	/// cells from the list before it returns.
	/// </summary>
	public void AddRecommendFriendsInfo()
	{
		List<FriendData> friendList = new List<FriendData>();
		Dictionary<long, FriendData>.Enumerator	iter = Singleton<FriendManager>.Instance.GetRecommendFriends.GetEnumerator();
		while(iter.MoveNext())
		{
			friendList.Add(iter.Current.Value);
			
			if( friendList.Count == mDataSetSize ) 
			{
				new UI_FriendPopupThreeLineScrollBGSet( this, friendList, TextureMgr.AlignOPT.LEFT_TOP, 0 , 0);
				
				friendList.Clear();
			}
		}
		
		// 부족한 개수 한 줄 더 생성
		if( friendList.Count != 0 ) 
		{
			new UI_FriendPopupThreeLineScrollBGSet( this, friendList, TextureMgr.AlignOPT.LEFT_TOP, 0 , 0);
			
			friendList.Clear();
		}
	}
	

	public void AddInviteFriendsInfo()
	{
		if( moreBtn != null )
		{
			moreBtn.DestroyCtrl( false );
		}
		
		if(moreBtn2!=null)
		{
			moreBtn2.DestroyCtrl(false);
		}

		int nDefault = 0;
		List<FriendHubData> listBtnDummyData = new List<FriendHubData>();
		List<eFriendListBtnType> listBtnType = new List<eFriendListBtnType>();
		// For eETC only the enabled channel buttons are shown. The candidate list is emptied and
		// the paging index reset, so the loop below adds no friends. nDefault counts these
		// buttons.
		if( Singleton<FriendUIManager>.Instance.InviteType == FriendUIManager.eFRIEND_POPUP_INVITE_TYPE.eETC )
		{
			if(Singleton<SMSScriptMgr>.Instance.IsActive(SMSOnOffInfo.OnOffType.SMS)) 
			{
				nDefault++;
				listBtnDummyData.Add( new FriendHubData() );
				listBtnType.Add( eFriendListBtnType.eBtnType_SendSMS );
			}

			if(Singleton<SMSScriptMgr>.Instance.IsActive(SMSOnOffInfo.OnOffType.E_MAIL)) 
			{
				nDefault++;
				listBtnDummyData.Add( new FriendHubData() );
				listBtnType.Add( eFriendListBtnType.eBtnType_SendEMail );
			}

			if(Singleton<SMSScriptMgr>.Instance.IsActive(SMSOnOffInfo.OnOffType.KAKAO)) 
			{
				nDefault++;
				listBtnDummyData.Add( new FriendHubData() );
				listBtnType.Add( eFriendListBtnType.eBtnType_SendKakao );
			}

			mInviteFriendList.Clear();
			Singleton<FriendUIManager>.Instance.InviteFriendCount = 0;
		}

		int nDataSetCnt	= 0;
		int eLimi = 0;
		// The loop resumes at InviteFriendCount. On the first page only, the channel buttons count
		// toward the page size. Candidates already marked as game users are skipped. For example,
		// InviteUpdateCount 9 with no channel buttons adds up to 9 non-users, and eLimi records
		// the last index taken.
		for( int nOffset = ((Singleton<FriendUIManager>.Instance.InviteFriendCount == 0) ? nDefault : 0), i = Singleton<FriendUIManager>.Instance.InviteFriendCount ; i < mInviteFriendList.Count && (nDataSetCnt+nOffset) < Singleton<FriendUIManager>.Instance.InviteUpdateCount ; ++i )
		{//GC 한번에 너무 많이 게임에 사용중인 친구를 가져오면 발생함, 실행중 호출
			if( !mInviteFriendList[ i ].bGolfstarUser)
			{
				nDataSetCnt++;
				eLimi = i;
				listBtnDummyData.Add( mInviteFriendList[ i ] );
				listBtnType.Add( eFriendListBtnType.eBtnType_Friend);
			}
		}

		List<FriendHubData> dummyDataList = new List<FriendHubData>();
		List<eFriendListBtnType> dummyBtnType = new List<eFriendListBtnType>();

		for( int i = 0; i < listBtnDummyData.Count; ++i ) 
		{
			dummyDataList.Add( listBtnDummyData[i] );
			dummyBtnType.Add( listBtnType[i] );

			if( dummyDataList.Count == mDataSetSize ) 
			{
				new UI_FriendPopupThreeLineScrollBGSet( this, dummyDataList, dummyBtnType, TextureMgr.AlignOPT.LEFT_TOP, 0 , 0);
				
				dummyDataList.Clear();
				dummyBtnType.Clear();
			}
		}

		// 부족한 개수 한 줄 더 생성
		if( dummyDataList.Count != 0 ) 
		{
			new UI_FriendPopupThreeLineScrollBGSet( this, dummyDataList, dummyBtnType, TextureMgr.AlignOPT.LEFT_TOP, 0 , 0);

			dummyDataList.Clear();
			dummyBtnType.Clear();
		}

		// 다음 참조해야하는 리스트의 인덱스를 설정
		if( Singleton<FriendUIManager>.Instance.InviteFriendCount < ( eLimi + 1 ) ) 
		{
			Singleton<FriendUIManager>.Instance.InviteFriendCount = ( eLimi + 1 );
		}

		// The more button appears only when list entries remain past the stored index and the type
		// is not eETC.
		if(mInviteFriendList.Count > Singleton<FriendUIManager>.Instance.InviteFriendCount)
		{
			if(Singleton<FriendUIManager>.Instance.InviteType != FriendUIManager.eFRIEND_POPUP_INVITE_TYPE.eETC)
			{
				moreBtn2 = new UI_FriendPopupThreeLineScrollSpecialBtn(this, "ios_img_friend_invitelistplus", "ios_img_friend_invitelistplus_click", eFriendListBtnType.eBtnType_MoreFriend, TextureMgr.AlignOPT.LEFT_TOP, 0, 0);
			}
		}
	}


	/// <summary>
	/// Lays out every received request, three per row. It returns without rows when the list has
	/// not been built.
	/// </summary>
	public void AddRecvRequestFriendsInfo()
	{
		if( moreBtn != null )
		{
			moreBtn.DestroyCtrl( false );
		}

		if( mRecvRequestFriendList == null ) 
		{
			return;
		}

		int nDataSetCnt = Singleton<FriendUIManager>.Instance.RecvRequestFriendCount + Singleton<FriendUIManager>.Instance.RecvRequestUpdateCount;
		if( nDataSetCnt > mRecvRequestFriendList.Count )
		{
			nDataSetCnt = mRecvRequestFriendList.Count;
		}

		List<FriendData> dummyDataList = new List<FriendData>();

		for( int i = 0 ; i < mRecvRequestFriendList.Count ; ++i )
		{
			dummyDataList.Add( mRecvRequestFriendList[ i ] );


			if( dummyDataList.Count == mDataSetSize ) 
			{
				new UI_FriendPopupThreeLineScrollBGSet( this, dummyDataList, TextureMgr.AlignOPT.LEFT_TOP, 0 , 0);
				
				dummyDataList.Clear();
			}
		}
		

		// 부족한 개수 한 줄 더 생성
		if( dummyDataList.Count != 0 ) 
		{
			new UI_FriendPopupThreeLineScrollBGSet( this, dummyDataList, TextureMgr.AlignOPT.LEFT_TOP, 0 , 0);
			
			dummyDataList.Clear();
		}
	}

	/// <summary>
	/// Returns early with no rows when there are no deleted friends. Null entries are left out, but
	/// the row-full check still runs for each entry.
	/// </summary>
	public void AddDeletedFriendsInfo()
	{
		if( Singleton<DeletedFriendMgr>.Instance.DeletedFriends == null || Singleton<DeletedFriendMgr>.Instance.DeletedFriends.Count == 0 )
		{
			return;
		}
		
		List<FriendData> dummyDataList = new List<FriendData>();
		
		foreach( KeyValuePair<long, FriendData> insta in Singleton<DeletedFriendMgr>.Instance.DeletedFriends)
		{
			FriendData friend = insta.Value;
			if( friend != null )
				dummyDataList.Add( friend);			
			
			if( dummyDataList.Count == mDataSetSize ) 
			{
				new UI_FriendPopupThreeLineScrollBGSet( this, dummyDataList, TextureMgr.AlignOPT.LEFT_TOP, 0 , 0);
				
				dummyDataList.Clear();
			}
		}
		
		// 부족한 개수 한 줄 더 생성
		if( dummyDataList.Count != 0 ) 
		{
			new UI_FriendPopupThreeLineScrollBGSet( this, dummyDataList, TextureMgr.AlignOPT.LEFT_TOP, 0 , 0);
			
			dummyDataList.Clear();
		}
	}
}
