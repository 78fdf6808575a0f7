namespace NetMessage {
  /// <summary>
  /// Members after EXP take implicit values in order, so new reward kinds go just before MAX, which
  /// is the count (14).
  /// </summary>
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
    QUEST_REWARD_MAX
  }
};
