public class ConstEHeader
{
	/// <summary>
	/// Values count up from 0 in declaration order, so inserting a member shifts every later value.
	/// </summary>
	public enum EHTYPE
	{
		// gs
		EH_GAUGECHANGE  = 0,
		EH_SWINGJUDGE_END,
		EH_HOLEJUDGE_END,
		EH_SHOT_REPLAY, 
		EH_BACK_FROM_SHOP,
		EH_MVOE_MAIN,
		EH_MVOE_CAREER,
		EH_MVOE_CHALLENGE,
		EH_MVOE_SELECTGAME,				// 멀티 게임 모드 선택창 이벤트 핸들러
		EH_MVOE_LOBBY,
		EH_ROOM_LEAVE,
		EH_ROOM_LEAVE_CONFIRM,

		// popup
		EH_MOVE_GOLFSHOP,				// 상점 (홈 -> 거래소 -> 상점 & 로비 -> 상점 공통 사용)
		EH_MOVE_LOCKER,					// 보관함 (홈 -> 거래소 -> 상점 -> 보관함 & 로비 -> 상점 -> 보관함 공통사용)
		EH_MOVE_SKILLSHOP,
		EH_MOVE_ENCHANT,				// 강화 버튼 클릭시 호출
		EH_MOVE_CHANCE,
		EH_MOVE_CHANCE_ITEMTYPE,
		EH_REMOVE_MESSAGEBOX,
		EH_MOVE_MYINFO,					// myinfo 팝업 호출
		EH_MOVE_MYINFO_PROFILE,			// myinfo 팝업 팝업 호출 후 초기 상태
		EH_MOVE_MYINFO_STAT,			// myinfo 팝업 팝업 호출 후 스텟 상태
		EH_MOVE_MYINFO_PERSONAL_RECORD,	// myinfo 팝업 팝업 호출 후 개인기록 상태
		EH_MOVE_MYINFO_COURSE_RECORD,	// myinfo 팝업 팝업 호출 후 코스별 기록 상태
		EH_MOVE_RECORD,
		EH_MOVE_ARCHIVE,
		EH_MOVE_ARCHIVE_PROGRESS,
		EH_MOVE_ARCHIVE_CLEAR,
		EH_MOVE_ARCHIVE_FRIEND,
		EH_HUB_LOGINWINDOW_OPEN,
		EH_LOGIN_WINDOW_SHOW,
		EH_HUB_WINDOW_OPEN,				// 호출 이벤트
		EH_HUB_MOREGAME_WINDOW_OPEN,	// 호출 이벤트
		EH_POSTBOX_OPEN,
		EH_SEND_PRESENT,
		EH_MOVE_FREEROUNDING,
		EH_CLICK_FIRST_FREEROUNDINGMSG,
		EH_BACK_FROM_FREEROUNDING,
		EH_MOVE_CREATE_CHARACTER,
		EH_CREATE_CHARACTER_OK,
		EH_CREATE_CHARACTER_CANCEL,
		EH_RECONNECT_GAMESERVER,		// 게임서버 재접속
		EH_RECONNECT_AUTHSERVER,		// 인증서버 재접속
		EH_ENDGAME,						// '게임 중지' 버튼
		EH_REQ_SINGLE_RESULT,			// '결과화면으로 이동' 버튼 (싱글 다음라운드가 있을 경우)
		EH_FAILED_CONTINUE_SINGLE,		// 추가게임 FAIL
		EH_CONTINUE_SINGLE,				// 디폴트 내가 선택 '이어하기' 버튼
		EH_CANCEL_SINGLE,				// 디폴트 내가 선택 '건너뛰기' 버튼
		EH_CONTINUE_SINGLE_RESULT,		// 추가게임 결과 모두 선택, 건너뛰기 선택시 결과값이 넘어옴.
		EH_CONTINUE_SINGLE_SKIP_RESULT,	// 추가게임 건너뛰기시 나의 진행값이 리셋된다.
		EH_CONTINUE_MULTI_RESULT,
		EH_CONTINUE_MULTI_SKIP_RESULT,
		EH_CONTINUE_MULTI_GAME,
		EH_RESET_NEWGAME,
		EH_INAPP_SP,
		EH_INAPP_GP,        
		EH_INAPP_DRINK,
		EH_MOVE_HELP,
		EH_MOVE_OPTION,
		EH_FRIEND_LOGIN,
		EH_FRIEND_REGISTER,
		EH_FRIEND,
		EH_FRIEND_FRIEND,
		EH_FRIEND_RECOMMEND,
		EH_FRIEND_FRIEND_RECV,
		EH_FRIEND_ADD,
		EH_GUEST_LOGIN,
		EH_GUEST_REGISTER,
		
		//게스트 계정 처리 변경
		EH_GUEST_REGISTER_CHOICE,
		EH_GUEST_REGISTER_OLD,
		EH_GUEST_REGISTER_NEW,
		EH_GUEST_REGISTER_OLD_CONFIRM,
		EH_GUEST_REGISTER_NEW_CONFIRM,
		EH_GUEST_REGISTER_QA,
		//게스트 계정 처리 변경 끝
		
		EH_ROOM_LEAVE_MAIN,				// 메인으로 나가기 눌렀을때
		EH_ROOM_LEAVE_10P_TIMEOVER,		// 10p카운트 타임오버되면 방에서 나감
		EH_OPEN_DOWNLOAD_URL,			// 다운로드 URL을 새창으로 띄어줌
		EH_QUIT_APPLICATION,			// ToastMesage 실행시 강제 Destroy를 방지하기 위하여 Quit으로 대체
		EH_LOGIN_PROC,					// 로그인 창 띄우기
		
		// Event
		EH_ROOM_START_10PCOUNT,			// 방 입장시 EH_NTF_START를 받으면 wait 팝업에 있는 start 버튼 이벤트를 10p 카운트로 교체함
		
		// Inbox
		EH_INVITEMATCH_RECEIVE_OK,
		EH_HELP_POPUP_OPEN,
		
		/// <summary>
		/// EH_UNKNOWN and EH_COUNT stay last; EH_COUNT equals the number of real handlers plus
		/// EH_UNKNOWN.
		/// </summary>
		EH_UNKNOWN,						// 비정상 종료시 강제 리턴 part 작동을 위해 코드 재정렬
		EH_COUNT
	}
	
	/// <summary>
	/// Also ordered from 0; GAMESTATE_COUNT must remain last to give the state count.
	/// </summary>
	public enum eGAMESTATE
	{
		GAMESTATE_MAINMENU = 0,
		GAMESTATE_CAREER,
		GAMESTATE_CHALLENGE,
		GAMESTATE_GOLFSHOP,
		GAMESTATE_LOCKER,
		GAMESTATE_SKILLSHOP,
		GAMESTATE_MYINFO,
		GAMESTATE_CHANCE,
		GAMESTATE_RECORD,
		GAMESTATE_ARCHIVE,
		GAMESTATE_FREEROUND,
		GAMESTATE_CREATECHAR,
		GAMESTATE_HELP,
		GAMESTATE_OPTION,
		GAMESTATE_RESULT,
		GAMESTATE_ROOM,
		GAMESTATE_INGAME,
		GAMESTATE_COUNT
	};
}
