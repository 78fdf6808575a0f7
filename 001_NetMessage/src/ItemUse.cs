/*
 * Describes a usable item loaded from XML. Parse fills the base fields, then reads the use type,
 * mesh and texture indices, level and grade limits, two flags and a use cap, falling back to
 * defaults for absent or malformed attributes. CheckUseItem then tests the local player's level
 * and grade and, inside a tournament, that tournament's allowed-item list, returning the first
 * failing reason. CheckRemainUse and IsDuplicate expose the cap and the stacking flag.
 */
using System;
using System.Xml;

using NetMessage;

public class ItemUse : ItemBase {

    // Types of Item Use
    public eUSEITEM_TYPE m_eUseType;
	
	// Character Mesh
	public int m_iMeshIndex;
	public int m_iTextureIndex;
    // 사용 조건
    private int m_iMinLevel;
    private int m_iMaxLevel;
    private int m_iMaxUse;
    private eCHAR_GRADE m_eMinGrade;
    private eCHAR_GRADE m_eMaxGrade;
	// 중복 사용여부
	private bool m_bDuplicate;
	//전용모드 사용여부
	private bool m_bUseMode;
	
	public int MinLevel {get {return m_iMinLevel;}}
	public int MaxLevel {get {return m_iMaxLevel;}}
	public int MAX_USE { get { return m_iMaxUse; } }
	public eCHAR_GRADE MinGrade {get {return m_eMinGrade;}}
	public eCHAR_GRADE MaxGrade {get {return m_eMaxGrade;}}
	
	// Override Methods
	public override bool Parse(XmlElement node) {

        // A failed base parse returns here, so none of this class's fields are set.
        if (!base.Parse(node))
        {
            return false;
        }
		do
		{
			// TYPE is read with no fallback; its value gets a USE_ prefix before being mapped onto
			// eUSEITEM_TYPE, so TYPE="X" must match a member named USE_X.
			string strType = node.Attributes["TYPE"].Value;
			gs.XMLUtil.StringToEnum("USE_" + strType, ref m_eUseType);
			// Mesh and Texture
			if (int.TryParse(node.GetAttribute("MESH"), out m_iMeshIndex) == false) {
				// Missing or non-numeric MESH and TEXTURE attributes become 0.
				m_iMeshIndex = 0;
			}
			if (int.TryParse(node.GetAttribute("TEXTURE"), out m_iTextureIndex) == false) {
				m_iTextureIndex = 0;
			}
            // Parsing 한다.
            if (int.TryParse(node.GetAttribute("USE_MINLEVEL"), out m_iMinLevel) == false) {
                m_iMinLevel = 0;
			}
            if (int.TryParse(node.GetAttribute("USE_MAXLEVEL"), out m_iMaxLevel) == false) {
                // A missing maximum becomes 999, so an item with only USE_MINLEVEL still has a
                // nonzero maximum and keeps its level check active.
                m_iMaxLevel = 999;
			}
            int nXMLValue = 0;
            if (int.TryParse(node.GetAttribute("USE_MINGRADE"), out nXMLValue) == false) {
				// Grade ZERO marks a limit as unset; CheckUseItem skips the grade test unless both
				// limits differ from it.
				m_eMinGrade = eCHAR_GRADE.CHAR_GRADE_ZERO;
			}
			else {
				m_eMinGrade = (eCHAR_GRADE)nXMLValue;
			}
            if (int.TryParse(node.GetAttribute("USE_MAXGRADE"), out nXMLValue) == false) {
				m_eMaxGrade = eCHAR_GRADE.CHAR_GRADE_ZERO;
			}
			else {
				m_eMaxGrade = (eCHAR_GRADE)nXMLValue;
			}
			// 중복 사용여부
			if(false == bool.TryParse(node.GetAttribute("DUPLICATION"), out m_bDuplicate)) {
				m_bDuplicate = false;
			}
			// 전용모드 사용여부
			if(false == bool.TryParse(node.GetAttribute("USE_MODECHECK"), out m_bUseMode)) {
				m_bUseMode = false;
			}
			// A missing or malformed MAX_USE becomes 0.
			if(false == int.TryParse(node.GetAttribute("MAX_USE"), out m_iMaxUse)) {
				m_iMaxUse = 0;
			}
		}
		while(false);
		
		return true;
	}
	
	// Check Use Item
	public ERROR_USE_ITEM	CheckUseItem(int tournamtId = 0)
	{
		// 유저의 레벨값을 체크한다.
		if(0 != m_iMinLevel && 0 != m_iMaxLevel) {
			// The level range applies only when both limits are nonzero, so the defaults 0 and 999
			// skip it. Example: limits 10..20 with player level 25 gives ERROR_USE_ITEM_LEVEL.
			if(m_iMinLevel > RoomManager.Instance.MyPlayer.m_MyInfo.level || m_iMaxLevel < RoomManager.Instance.MyPlayer.m_MyInfo.level) {
				return ERROR_USE_ITEM.ERROR_USE_ITEM_LEVEL;
			}
		}
		// 유저의 계급 값을 체크한다.
		if(eCHAR_GRADE.CHAR_GRADE_ZERO != m_eMinGrade && eCHAR_GRADE.CHAR_GRADE_ZERO != m_eMaxGrade) {
			// Grades are compared as bytes, inclusive at both ends.
			if((byte)m_eMinGrade > RoomManager.Instance.MyPlayer.m_MyInfo.grade || (byte)m_eMaxGrade < RoomManager.Instance.MyPlayer.m_MyInfo.grade) {
				return ERROR_USE_ITEM.ERROR_USE_ITEM_GRADE;
			}
		}
		// Runs only for a nonzero tournament id on an item flagged USE_MODECHECK. A tournament
		// that is not found (null) lets the item pass, while a found one must list m_iID.
		if(0 != tournamtId && true == m_bUseMode) 
        {
            Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(tournamtId);
            if (tournament != null && tournament.m_lstUseItem.Contains(m_iID) == false) {
				return ERROR_USE_ITEM.ERROR_USE_ITEM_MODE;
			}
		}
		return ERROR_USE_ITEM.ERROR_USE_ITEM_NONE;
	}
	
	// Chekc Remain Use
	public int	CheckRemainUse(int itemUse)
	{
		// Remaining uses are the cap minus the uses so far, e.g. cap 3 with 1 used gives 2; with
		// the default cap 0 the result is zero or negative.
		return m_iMaxUse-itemUse;
	}
	
	// Duplication Check
	public bool IsDuplicate() {
		// Reflects DUPLICATION, false when absent or not a valid boolean.
		return m_bDuplicate;
	}
	
	// Enumerations
	public enum ERROR_USE_ITEM
	{
		ERROR_USE_ITEM_NONE		= 0x00,
		ERROR_USE_ITEM_LEVEL	= 0x01,		// 레벨 체크
		ERROR_USE_ITEM_GRADE	= 0x02,		// 등급 체크
		ERROR_USE_ITEM_MODE     = 0x03,		// 전용 모드 체크
		ERROR_USE_ITEM_COUNT	= 0x04,		// 아이템 사용 갯수 체크
	};
	// 인게임 아이템 슬롯
	public enum INGAME_USE_ITEM_SLOT
	{
		INGAME_USE_ITEM_SLOT_FIRST		= 0,		// 0번 슬롯
		INGAME_USE_ITEM_SLOT_SECOND		= 1,		// 1번 슬롯
		INGAME_USE_ITEM_SLOT_COUNT		= 2,		// 슬롯 갯수
	};
};
