namespace gs {
    public enum eGUILDWAR_REWARD_TYPE : int {
        /// <summary>
        /// NONE (-1) and MAX both mean an empty reward slot.
        /// </summary>
        REWARD_TYPE_NONE = -1,
        /// <summary>
        /// STAR through HEART (0 to 3) are used directly as REWARD_ICON indices, so their order
        /// must not change.
        /// </summary>
        REWARD_TYPE_STAR = 0,		//별 칩
        REWARD_TYPE_GP,				//노피스 
        REWARD_TYPE_CHIP,			//칩
        REWARD_TYPE_HEART,			//하트 아이템        
        REWARD_TYPE_FASHION,		//경품지급 패션
        REWARD_TYPE_USE,			//소모성 아이템        
        REWARD_TYPE_ETC,			//중복보유불가, 사용 후 소모되는 아이템    	
        REWARD_TYPE_PACKAGE,		//패키지
        REWARD_TYPE_TROPHY,			//트로피		
        REWARD_TYPE_ITEM,           //일반 아이템
        REWARD_TYPE_MAX,
    }
}
