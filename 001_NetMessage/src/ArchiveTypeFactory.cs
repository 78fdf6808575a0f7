/// <summary>
/// Turns an archive type enum value into a new object of the ArchiveType class that handles it.
/// Callers reach it through the Singleton&lt;ArchiveTypeFactory&gt; instance, and the constructor
/// sets no state, so the result of MakeType depends only on its argument. Each call builds a fresh
/// object, so two calls never share one handler instance and the caller owns whatever it gets back.
/// </summary>
public class ArchiveTypeFactory : Singleton< ArchiveTypeFactory >
{
	/// <summary>
	/// 아카이브 타입 팩토리
	/// </summary>
	public ArchiveTypeFactory()
	{
	}

	/// <summary>
	/// 아카이브 타입 생성
	/// </summary>
	public ArchiveType MakeType( ArchiveStruct.eArchiveType eType )
	{
		// Each case returns straight away, so no case falls through and exactly one object is
		// built per call. Because each handler is returned as ArchiveType, callers work with it
		// only through that base type.
		switch ( eType )
		{
			// Cases are matched on the enum member, not on spelling. For example eHoleout produces
			// ArchiveType_HoleOut and eEventbar produces ArchiveType_EventBar, even though the
			// casing differs.
			case ArchiveStruct.eArchiveType.eHoleout:				return new ArchiveType_HoleOut();
			// eHoleInOne and eHoleIn (further down) are separate members with separate handler
			// classes, so neither stands in for the other.
			case ArchiveStruct.eArchiveType.eHoleInOne:			    return new ArchiveType_HoleInOne();
			case ArchiveStruct.eArchiveType.eAllHoleout:			return new ArchiveType_AllHoleOut();
			case ArchiveStruct.eArchiveType.eShot:					return new ArchiveType_Shot();
			case ArchiveStruct.eArchiveType.eEnchant:				return new ArchiveType_Enchant();
            case ArchiveStruct.eArchiveType.eGacha:					return new ArchiveType_Gacha();
            case ArchiveStruct.eArchiveType.eGrandSlam:				return new ArchiveType_GrandSlam();
			case ArchiveStruct.eArchiveType.eChipin:				return new ArchiveType_Chipin();
			case ArchiveStruct.eArchiveType.eNearpin:				return new ArchiveType_Nearpin();
            case ArchiveStruct.eArchiveType.ePutting:				return new ArchiveType_Putting();
            case ArchiveStruct.eArchiveType.eGrade:					return new ArchiveType_Grade();
            case ArchiveStruct.eArchiveType.eFreeroundStar:			return new ArchiveType_FreeroundStar();
            case ArchiveStruct.eArchiveType.eDivision:				return new ArchiveType_Division();
            case ArchiveStruct.eArchiveType.eCollect:				return new ArchiveType_Collect();
            case ArchiveStruct.eArchiveType.eRound:					return new ArchiveType_Round();
            case ArchiveStruct.eArchiveType.eQuest:					return new ArchiveType_Quest();
			case ArchiveStruct.eArchiveType.eHoleIn:                return new ArchiveType_HoleIn();
			case ArchiveStruct.eArchiveType.eScore:					return new ArchiveType_Score();
            case ArchiveStruct.eArchiveType.eFriend:				return new ArchiveType_Friend();
            case ArchiveStruct.eArchiveType.ePlaytime:				return new ArchiveType_Playtime();
            case ArchiveStruct.eArchiveType.eRank:					return new ArchiveType_Rank();
            case ArchiveStruct.eArchiveType.eGP:					return new ArchiveType_GP();
            case ArchiveStruct.eArchiveType.eSkill:					return new ArchiveType_Skill();
			case ArchiveStruct.eArchiveType.eCompose:				return new ArchiveType_Compose();
			case ArchiveStruct.eArchiveType.eEventbar:				return new ArchiveType_EventBar();
			case ArchiveStruct.eArchiveType.eWinner:				return new ArchiveType_Winner();
			case ArchiveStruct.eArchiveType.eWinnerBreak:			return new ArchiveType_WinnerBreak();
            case ArchiveStruct.eArchiveType.eRankingPvP:			return new ArchiveType_RankingPvP();
            case ArchiveStruct.eArchiveType.eRankingTour:			return new ArchiveType_RankingTour();
            case ArchiveStruct.eArchiveType.eTourPoint:				return new ArchiveType_TourPoint();
            case ArchiveStruct.eArchiveType.eTourComplete:			return new ArchiveType_TourComplete();
            case ArchiveStruct.eArchiveType.eGetItem:				return new ArchiveType_GetItem();
            case ArchiveStruct.eArchiveType.eGuildJoin:				return new ArchiveType_GuildJoin();
			case ArchiveStruct.eArchiveType.eWorldChamJoin:			return new ArchiveType_WorldChamJoin();
			case ArchiveStruct.eArchiveType.eWorldTop:				return new ArchiveType_WorldTop();
            case ArchiveStruct.eArchiveType.eEventMission:			return new ArchiveType_EventMission();
	        case ArchiveStruct.eArchiveType.eGuildFame:				return new ArchiveType_GuildFame();
	        case ArchiveStruct.eArchiveType.eGuildMission:			return new ArchiveType_GuildMission();
	        // The _MAX and _Count variants of enchant, transcend and combine each get their own
	        // class, kept apart from the plain eEnchant and eCompose handlers above.
	        case ArchiveStruct.eArchiveType.eEnchant_MAX:			return new ArchiveType_Enchant_MAX();
	        case ArchiveStruct.eArchiveType.eEnchant_Count:			return new ArchiveType_Enchant_Count();
	        case ArchiveStruct.eArchiveType.eTranscend_MAX:			return new ArchiveType_Transcend_MAX();
	        case ArchiveStruct.eArchiveType.eTranscend_Count:		return new ArchiveType_Transcend_Count();
	        case ArchiveStruct.eArchiveType.eCompose_AllSlot:		return new ArchiveType_Compose_AllSlot();
	        case ArchiveStruct.eArchiveType.eCompose_SS:			return new ArchiveType_Compose_SS();
	        case ArchiveStruct.eArchiveType.eCombine_Ultimate:		return new ArchiveType_Combine_Ultimate();
	        case ArchiveStruct.eArchiveType.eCombine_Count:			return new ArchiveType_Combine_Count();
			// Any value without a case, including a member added to eArchiveType but not listed
			// here, gets a plain ArchiveType instead of null or an exception. A new archive type
			// therefore needs its own case here, or it quietly falls back to base behaviour.
			default:                                                return new ArchiveType();
		}
	}

}
