//////////////////////////////////////////////////////////////////////////
//
// -*- coding: iso-8859-1; tab-width: 4 -*-
//
//////////////////////////////////////////////////////////////////////////

using System;

using Interface;

namespace NetMessage
{
	#region 패킷 기본 자료구조
	/// <summary>
	/// Byte or count limits for the Kakao-related packet fields.
	/// </summary>
	public class SIZE_DEFINE_KAKAO
	{
		public const int MAX_ACCESSTOKEN_SIZE	= 128;
		public const int MAX_SDK_VER_SIZE		= 8;

		public const int MAX_PICTUREURL_SIZE	= 128;
		public const int MAX_KAKAO_FRIEND_COUNT = 100;
		public const int MAX_KAKAO_FRIEND_DEVIDED_COUNT = 30;
	}
	
	/// <summary>
	/// Fixed field sizes and counts shared by client and server packet layouts; changing a value
	/// shifts every later field in any packet that uses it.
	/// </summary>
	public class SIZE_DEFINE
	{
		/// <summary>
		/// Every outgoing stream and CPacket buffer is allocated at this size, so no packet can be
		/// larger than 10240 bytes.
		/// </summary>
		public const int MAX_PACKET_SIZE			= 10240;		// max size of packet
		public const int MAX_HEADER_SIZE			=     4; 		// header size of C-S, S-C socket packet
		public const int MAX_SEQUENCE_SIZE			=	  2;
		public const int MAX_MD5HASH_SIZE			=	32;

		/// <summary>
		/// 65535 is the largest value that fits in an unsigned 16-bit length.
		/// </summary>
		public const int MAX_BUF_SIZE				= 65535; 		// max size of buffer
		public const int MAX_ID_SIZE				=	32;

		/// <summary>
		/// The size is in bytes, so 30 bytes hold 15 two-byte characters.
		/// </summary>
		public const int MAX_NICKNAME				=	30;		// max size of nickname(unicode 15)
		public const int MAX_GUILD_NAME				=	30;
		/// <summary>
		/// The same 30-byte, 15-character rule applies to room names.
		/// </summary>
		public const int MAX_ROOM_NAME				=	30;		// max size of room name(unicode 15)
		public const int MAX_ROOM_PASSWORD			=	 4;
		public const int MAX_ROOMLIST_SLOT			=		10;

		public const int MAX_PLAYERS				=	 10;
		public const int MAX_AI_PLAYERS				=	  9;
		public const int MAX_OBSERVERS				=	 10;
				
		
		public const int MAX_SHOT_X					=	10;
		public const int MAX_SHOT_XYZ				=	 3;
		public const int MAX_SHOT_TIME				=	10;

		public const int MAX_FASHION_SLOT_COUNT		=	 5;		// fashion_slot table column count
		/// <summary>
		/// 250 fashion entries across 5 slot columns, which is 50 per column.
		/// </summary>
		public const int MAX_FASHION_COUNT			=	250;		// fashion_slot table has this MAX_FASHION_COUNT

		public const int MAX_CLUB_COUNT				=	80;		// max count of user club
		public const int MAX_USE_COUNT				=	60;		// max count of use items
		public const int MAX_USE_FUNCTION_COUNT		=	10;		// max count of use items function
		public const int MAX_GOLFBAG_COUNT			=	30;
		public const int MAX_ETC_COUNT				=	60;

		public const int MAX_ITEM_OPTION_COUNT		=    3;		// max count of item option


		public const int MAX_LOGINID_SIZE			=   32;		
		public const int MAX_AUTH_SIZE				=   32;		
		public const int MAX_SESSIONKEY_SIZE		=   64;		
		public const int MAX_APPID_SIZE				=	64;		



		public const int MAX_PERIOD_QUEST_SLOT_COUNT = 20;		// period_quest table column count
		public const int MAX_COURSE_COUNT = 15;
		public const int MAX_HOLE_COUNT = 18;
		public const int MAX_PVP_ROUND_CNT = 3;

		public const int MAX_NOTICE_SIZE = 512;

		public const int MAX_QUEST_BINARY_SIZE	= 125;

		public const int MAX_PACKAGE_COUNT	= 10;

		public const int MAX_MASTER_SKILL	= 50;


			
		//캐릭터 보유값 제한
		public const int MAX_GP				= 999999999;
		/// <summary>
		/// The client caps held currency at these values; GP uses the nine-digit maximum.
		/// </summary>
		public const int MAX_STAR			= 999999;
		public const int MAX_HEART			= 9999;

		public const int MAX_SINGLE_GAME_KEY_LEN = 64;

			
		
		//업적데이터
		public const int MAX_ACHIEVE_COMPLETE_BINARY_SIZE = 16;
		/// <summary>
		/// A variable-size block of up to 500 bytes covering 16 achievements in progress.
		/// </summary>
		public const int MAX_ACHIEVE_PROGRESS_BINARY_SIZE = 500;		// 업적 가변 사이즈(16개 진행)
		
		public const int MAX_COURCE_INDEX_SIZE = 20;		// 코스 갯수
		public const int MAX_TEE_INDEX_SIZE = 5;			// 티 갯수
		public const int MAX_HOLECOMPLETE_SIZE = 3;			// 플레이 기록 갯수
		public const int MAX_COURCE_INDEX_VARIABLE_SIZE = 1;
		public const int MAX_TEE_INDEX_VARIABLE_SIZE = 1;
		public const int MAX_HOLECOMPLETE_VARIABLE_SIZE = 5;
		public const int MAX_FREE_ROUNDING_ONE_SIZE = 31;
		/// <summary>
		/// 624 is a whole multiple of the 31-byte single entry (31 * 20 = 620 plus 4), so check the
		/// layout before changing either value.
		/// </summary>
		public const int MAX_FREE_ROUNDING_BINARY_SIZE = 624;
			
		// 친구
		public const int MAX_FRIEND_COUNT				= 49;		// 친구목록 최대수
		public const int MAX_FRIEND_RECOMMEND_COUNT		= 3;		// 추천 친구목록 최대수
		public const int MAX_FRIEND_AI_COUNT			= 49;		// AI 최대수
		public const int MAX_FRIEND_BENEFIT_GROUP_COUNT	= 2;		// 혜택 그륩 최대수
		public const int MAX_FRIEND_AI_REWARD_COUNT		= 5;		// AI 캐디 보상 최대수

		// 메일
		public const int MAX_CONTENT_SIZE				= 200;		// 메일 컨텐츠 사이즈
		/// <summary>
		/// This must stay a multiple of 10 because the mail list is paged in tens, for example 70
		/// gives 7 pages.
		/// </summary>
		public const int MAX_MAIL_COUNT					= 70;		// 최대 PAGING UserMailList 기준 10의 배수여야 함

		// Receipt
		public const int MAX_RECEIPTDATA_SIZE		= 128;
		public const int MAX_PRODUCTID_SIZE			= 128;
		public const int MAX_TRANSACTIONID_SIZE		= 16;

		// TxId
		public const int MAX_TXID_SIZE				= 128;
		public const int MAX_PURCHASETIME_SIZE		= 32;

		// TrId
		public const int MAX_TRID_SIZE				= 32;

		// PLASMA
		public const int MAX_PLASMA_ITEMID				= 32;
		public const int MAX_PLASMA_PAYMENTID_SIZE		= 32;
		public const int MAX_PLASMA_PURCHASEID_SIZE		= 128;
		public const int MAX_PLASMA_PURCHASETIME_SIZE	= 32;
		public const int MAX_PLASMA_PURCHASE_URL_SIZE	= 128;
		public const int MAX_PLASMA_PARAM_SIZE			= 128;

		// 가방 강화
		public const int MAX_ENCHANT_RANK       = 10;
		public const int MAX_ENCHANT_TRY        = 20;

		// 일회성 구매 소모품 아이템
		public const int MAX_USEITEM_COUNT					=  9999;		// 최대 가질 수 있는 소모품 아이템 수
		/// <summary>
		/// The most consumable items that can be used up in one round.
		/// </summary>
		public const int MAX_ROUND_USEITEM_EXPENDCOUNT		=    10;		// 최대 소모품 아이템 한번 라운딩당 소모량
			
		// 운영툴에서 입력한 버프 등록
		public const int MAX_BUFFINFO_COUNT		= 	64;
		public const int MAX_BUFFNAME_SIZE		= 	64;
		public const int MAX_BUFF_STIME_SIZE	= 	8;
		public const int MAX_BUFF_ETIME_SIZE	= 	8;
	
		// EventBar Type
		public const int MAX_EVNETBARTYPE_SIZE	= 32;

		public const int MAX_MACADDRESS_SIZE	=	40;
		public const int MAX_TERMINALMODEL_SIZE	=	40;
		public const int MAX_OS_VERSION_SIZE	=	40;
		public const int MAX_APP_VERSION_SIZE	=	40;

		public const int MAX_PVP_RANK_SIZE		=	50;

		public const int MAX_CHANCE_GET_ITEM	=	6;
		public const int MAX_CHANCE_LEGEND_GAIN_INFO	=	10;		// 레전드 아이템 획득확률증가 정보 10 개 

		public const int MAX_TOURNEY_ROUND_COUNT = 3;				// 토너먼트 전체 라운드 수
		public const int MAX_TOURNEY_PLAYER_COUNT = 49;				// 토너먼트 참가자 수

		// 톱랭크 테이블
		public const int MAX_TOUR_RANK_COUNT = 50;					// 토너먼트 순위 리스트의 최대값

		// 트로피
		public const int MAX_TROPHY_COUNT = 50;						// 트로피 획득 리스트

		#region//Spider관련
		public const int MAX_SPIDER_CODE_SIZE		=	11;
		public const int MAX_SPIDER_REWARDID_SIZE	=	 7;
		public const int MAX_SPIDER_REWARD_COUNT	=	20;
		#endregion

		#region // 차단리스트 관련
		/// <summary>
		/// Fixes the block list array length and the number of entries read per answer packet.
		/// </summary>
		public const int MAX_FRIEND_BLOCK_LIST_COUNT = 50;			// 차단리스트 등록 최대 수
		#endregion
	}
	#endregion
}
