using System;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public partial class CommunityData
{
    public enum eMISSION_TYPE : int
    {
        MISSION_NORMAL = 0,
        MISSION_EVENT,
        
        MISSION_TYPE_MAX
    };

    public enum eEVENTVIEW_KEY : int
    {
        FRIENDINVITATION = 0,
        FRIENDRECOMMEND,
        FRIENDGIFT,
        FRIENDMAIL,

        EVENTVIEW_KEY_MAX,
        eSERVERINDEX,
        FRIENDGAME = eSERVERINDEX,
    };

    public struct sRewardContainer
    {
        public bool         bActive;		//활성화 여부
        
        public int          nGroupIndex;	//활성화 그룹
        
        public int          nInviteCount;	//초대 횟수
        public Vector2      vInviteCountPos;//횟수 텍스트 좌표  
        public float        fInviteCountSize;	//횟수 텍스트 크기
        public Color        colorInvite;	//횟수 텍스트 색
		
		public gs.eREWARD_TYPE eRewardType;	//보상 타입(SP, HEART, GP, EXP)
		public string 		sRewardValue;	//보상 값
        public int          nRewardCount;	//보상 개수
        
        public Vector2      vRewardCountPos;//보상 텍스트 좌표
        public float        fRewardCountSize;	//보상 텍스트 크기
        public Color        colorReward;	//보상 텍스트 색
        public bool         mIsRewardRecv;
    };
    
    /// eventType, 설정정보 등을 한 후 사용
    public CommunityData.eEVENTVIEW_KEY eKey;
    /// <summary>
    /// Static, so every instance shares the same group index.
    /// </summary>
    public static int mGroupIndex = 0;  //어떤 Index 의 CommunityData 를 가져와 사용하는지에 대한 index
    
    
    /// <summary>
    /// Shared by all instances; each Parse replaces the list for everyone, and Rewards returns this
    /// same list.
    /// </summary>
    public static List<CommunityData.sRewardContainer> mRewards;
    public List<CommunityData.sRewardContainer> Rewards
    {
        get{ return mRewards; }
    }

    public CommunityData.eMISSION_TYPE eEventType;
    
    /// 보상 관련 정보
    public static int ListCount
    {
        get
        {
            if( CommunityData.mRewards == null )
                return 0;
            return CommunityData.mRewards.Count;
        }
    }

    
    public bool Parse(XmlNodeList xnList)
    {
        // On empty input the previous rewards are kept untouched.
        if( xnList == null || xnList.Count == 0 )
        {
            LogManager.Instance.LogUnityWarning("[warning] CommunityData Parse >> xnList == null or xnList.Count == 0");
            return false;
        }


        // The list is cleared, not replaced, so any caller holding it sees the new entries.
        if( mRewards == null )
            CommunityData.mRewards = new List<CommunityData.sRewardContainer>();
        else
            CommunityData.mRewards.Clear();

        foreach (XmlNode node in xnList)
        {
            XmlElement elem = node as XmlElement; // 엘리먼트 변규
            CommunityData.sRewardContainer rewardContainer = new CommunityData.sRewardContainer();
			
			int posX = 0;
			int posY = 0;
			string[] vPos;
			Vector2 vZero = new Vector2();
			
			//활성화 여부
			bool.TryParse(elem.GetAttribute("ACTIVE"), out rewardContainer.bActive);
			
			//활성화 그룹
			int.TryParse(elem.GetAttribute("Group_Index"), out rewardContainer.nGroupIndex);



			/// 초대 횟수
			//초대 횟수
            int.TryParse(elem.GetAttribute("Invite_Count"), out rewardContainer.nInviteCount );
			//초대 횟수 텍스트 좌표
            vPos = elem.GetAttribute("Coordinate_Count").Split(',');
			// A coordinate with no comma leaves one element and Y becomes 0; a bad number
			// becomes 0.
			int.TryParse(vPos[0], out posX);
			int.TryParse(vPos.Length > 1 ? vPos[1] : "", out posY);
            rewardContainer.vInviteCountPos = new Vector2(posX, posY);
			//초대 횟수 텍스트 크기
			float.TryParse(elem.GetAttribute("Size_Count"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rewardContainer.fInviteCountSize );
			//초대 횟수 텍스트 색
			ColorTryParse(elem, "Color_Count", out rewardContainer.colorInvite );
			

			/// 보상
			//보상 타입
			rewardContainer.eRewardType = GetRewardType( elem.GetAttribute("Reward_Type") );
			//보상 값
			rewardContainer.sRewardValue = elem.GetAttribute( "Reward_Value" );
			//보상 개수
			int.TryParse(elem.GetAttribute("Reward_Count"), out rewardContainer.nRewardCount );
			
			//보상 텍스트 좌표
			vPos = elem.GetAttribute("Coordinate_Reward").Split(',');
			int.TryParse(vPos[0], out posX);
			int.TryParse(vPos.Length > 1 ? vPos[1] : "", out posY);
			rewardContainer.vRewardCountPos = new Vector2(posX, posY);
			//보상 텍스트 크기
			float.TryParse(elem.GetAttribute("Size_Reward"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rewardContainer.fRewardCountSize );
			//보상 텍스트 색
			ColorTryParse(elem, "Color_Reward", out rewardContainer.colorReward );
			
			// Inactive entries are still added; bActive must be checked by the reader.
			mRewards.Add(rewardContainer);
        }

        return true;
    }
	
	
	/// 보상 종류 가져오기
	private gs.eREWARD_TYPE GetRewardType( string strReward )
	{
		// GP
		if( strReward.ToUpper().Equals("GP") )			return gs.eREWARD_TYPE.REWARD_GP;
		// EXP
		else if( strReward.ToUpper().Equals("EXP") )	return gs.eREWARD_TYPE.REWARD_EXP;
		//코인
		else if ( strReward.ToUpper().Equals("COIN") ) return gs.eREWARD_TYPE.REWARD_COIN;

		//Drink
		else if( strReward.ToUpper().Equals("DRINK") )	return gs.eREWARD_TYPE.REWARD_DRINK;
		//SP
		else if( strReward.ToUpper().Equals("STAR") )	return gs.eREWARD_TYPE.REWARD_SP;
		//아이템
		else if( strReward.ToUpper().Equals("ITEM") )	return gs.eREWARD_TYPE.REWARD_ITEM;
		//패키지
		else if( strReward.ToUpper().Equals("PACKAGE") ) return gs.eREWARD_TYPE.REWARD_PACKAGE;
		else											
			return gs.eREWARD_TYPE.REWARD_COUNT;
	}
	
	
	
	///아이템 리워드 데이터 파싱
	private sRewardContainer GetRewardDatas( string strDatas )
	{
		return new sRewardContainer();
	}
}
