namespace NetMessage {
	/// <summary>
	/// Values are grouped in ranges, with uses from 10 and gains from 20, so the range shows
	/// whether a log entry spent or gained hearts.
	/// </summary>
	public enum eHEART_LOG_HISTORY {
		// 사용처 (음수)
		HEART_USE_ETC = 0,         // 남은 시간
		HEART_USE_INGAME = 10,     // 게임 플레이
		HEART_USE_CHANCE_SHOP = 11,// 찬스 메달 상점
		HEART_USE_TOUR_PLAY = 12,  // 골프 투어 플레이
		HEART_USE_WORLDRANK = 13,  // 세계 대회

		// 획득처 (양수)
		HEART_GAIN_TIME = 20,      // 시간
		HEART_GAIN_CREATE = 21,    // 계정생성
		HEART_GAIN_ACHIEVE = 22,   // 최초 업적
		HEART_GAIN_INAPP = 23,     // 과금 회복(신용카드 구매/무료충전)
		HEART_GAIN_FREEROUNDING = 24,// 자유라운딩 플레이
		HEART_GAIN_FRIEND_AI = 25, // AI 친구 해제
		HEART_GAIN_MAIL = 26,      // 우편함
		HEART_GAIN_EVENT = 27,     // 이벤트 보상
		HEART_GAIN_QUEST = 28,     // 퀘스트

		// 어뷰징 방지
		HEART_GAIN_BOAST_INVITATION = 29,// 초대 코드
		HEART_GAIN_BOAST_HOLINONE = 30,// 홀인원 새소식
		HEART_GAIN_BOAST_GRADE = 31,// 그레이드 새소식
		HEART_GAIN_BOAST_NEWRECORD = 32,// 신기록 새소식
		HEART_GAIN_CHANCE_DROP = 33,// 찬스 응모권
		HEART_GAIN_TROPHY = 34,// 트로피
		HEART_GAIN_MISSION_FREE_REWARD = 35,// 미션 무료 보상
	};
};
