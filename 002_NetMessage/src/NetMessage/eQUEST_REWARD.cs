/*
 * Numbers quest reward kinds. The QUEST_REWARD_ names run 0 to 13 in declared order, with
 * QUEST_REWARD_MAX as 14, the count of those kinds. Each further name either aliases one of them,
 * as CHIP does QUEST_REWARD_CHIP, or takes a fixed value from 15 to 40 beyond that range.
 */
namespace NetMessage {
  public enum eQUEST_REWARD {
    QUEST_REWARD_EXP = 0,        // 경험치
    QUEST_REWARD_GRADE,          // 등급
    QUEST_REWARD_ITEM,           // 아이템
    QUEST_REWARD_GP,             // GP
    QUEST_REWARD_STAR,           // Star
    QUEST_REWARD_CHIP,           // CHIP
    QUEST_REWARD_SKILL,          // 스킬
    QUEST_REWARD_HEART,          // 하트
    QUEST_REWARD_PACKAGE,        // 패키지
    QUEST_REWARD_TROPHY,         // 트로피
    QUEST_REWARD_EMBLEM,         // 엠블럼
    QUEST_REWARD_ICON,           // 아이콘
    QUEST_REWARD_PAIDGP,         // 유료 GP
    QUEST_REWARD_PAIDSTAR,       // 유료 Star
    QUEST_REWARD_MAX,
    ARCHIVE_POINT = 15,
    CASH = 16,
    CHARACTER_CARD = 17,
    CHIP = QUEST_REWARD_CHIP,
    EMBLEM = QUEST_REWARD_EMBLEM,
    EXP = QUEST_REWARD_EXP,
    GIGACASH = 18,
    GOLD = 19,
    GOODS_ARRAY = 20,
    GOODS_PACKAGE = 21,
    GP = QUEST_REWARD_GP,
    GRADE = QUEST_REWARD_GRADE,
    HEART = QUEST_REWARD_HEART,
    ICON = QUEST_REWARD_ICON,
    ITEM = QUEST_REWARD_ITEM,
    MAX = QUEST_REWARD_MAX,
    MILLAGE = 22,
    MONEY = 23,
    NANI = 24,
    PACKAGE = QUEST_REWARD_PACKAGE,
    PAIDGP = QUEST_REWARD_PAIDGP,
    PAIDSP = 25,
    /// <summary>
    /// QUEST_REWARD_ATP through QUEST_REWARD_LICENSE share the prefix but sit at 26 to 32, above
    /// QUEST_REWARD_MAX, so a loop from 0 up to MAX skips them.
    /// </summary>
    QUEST_REWARD_ATP = 26,
    QUEST_REWARD_CASH = 27,
    QUEST_REWARD_CHIPCNT = 28,
    QUEST_REWARD_CHRP = 29,
    QUEST_REWARD_COIN = 30,
    QUEST_REWARD_GOODS = 31,
    QUEST_REWARD_LICENSE = 32,
    REWARD_GOLD = 33,
    REWARD_ITEM = 34,
    REWARD_PACKAGE_ITEM = 35,
    RWST_GSC = 36,
    RWST_ITEM = 37,
    RWST_PACKAGE = 38,
    SETID = 39,
    SKILL = QUEST_REWARD_SKILL,
    STAMINA = 40,
    STAR = QUEST_REWARD_STAR,
    TROPHY = QUEST_REWARD_TROPHY,
  }
};
