/// <summary>
/// The kinds of achievement progress and of achievement rewards. The data names them without the
/// leading "e" (Type="Holeout", Reward_Type="Gp").
/// </summary>
public class ArchiveStruct
{
	public enum eArchiveType
	{
		eArchiveType_NONE = 0,
		eHoleout,
		eHoleInOne,
		eAllHoleout,
		eShot,
		eEnchant,
		eGacha,
		eGrandSlam,
		eChipin,
		eNearpin,
		ePutting,
		eGrade,
		eFreeroundStar,
		eDivision,
		eCollect,
		eRound,
		eQuest,
		eHoleIn,
		eScore,
		eFriend,
		ePlaytime,
		eRank,
		eGP,
		eSkill,
		eCompose,
		eEventbar,
		eWinner,
		eWinnerBreak,
		eRankingPvP,
		eRankingTour,
		eTourPoint,
		eTourComplete,
		eGetItem,
		eGuildJoin,
		eWorldChamJoin,
		eWorldTop,
		eEventMission,
		eGuildFame,
		eGuildMission,
		eEnchant_MAX,
		eEnchant_Count,
		eTranscend_MAX,
		eTranscend_Count,
		eCompose_AllSlot,
		eCompose_SS,
		eCombine_Ultimate,
		eCombine_Count,
		eArchiveType_MAX,
	}

	public enum eArchiveReward
	{
		eArchiveReward_NONE = 0,
		eArchiveReward_Exp,
		eArchiveReward_Gp,
		eArchiveReward_Item,
		eArchiveReward_Package,
		eArchiveReward_Coin,
		eArchiveReward_Drink,
		eArchiveReward_Star,
		eArchiveReward_MAX,
	}
}
