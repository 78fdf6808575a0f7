/*
 * Numbers guild member grades, guild war results, league grades, random course and tee setups, and
 * grand champion stages. Short names such as WIN or GOLD are aliases that share a value with a
 * longer name. Enum.ToString on such a value may return either spelling, and a switch cannot list
 * both names as cases.
 */
namespace NetMessage {
  public enum eGUILD_GRADE {
    GUILD_GRADE_MASTER = 10,
    GUILD_GRADE_MANAGER = 20,
    GUILD_GRADE_REGULAR = 30,
    GUILD_GRADE_WAITING = 40,
  };
  public enum eGUILDWAR_RESULT {
    GUILDWAR_RESULT_NONE = 0,
    GUILDWAR_RESULT_WIN = 1,
    GUILDWAR_RESULT_DRAW = 2,
    GUILDWAR_RESULT_LOSE = 3,
    GUILDWAR_RESULT_SPECIAL_LOSE = 4,
    DRAW = GUILDWAR_RESULT_DRAW,
    LOSE = GUILDWAR_RESULT_LOSE,
    MATCHING_WIN_1ST = 5,
    NotUsed = 6,
    SPECIAL_LOSE = GUILDWAR_RESULT_SPECIAL_LOSE,
    WAIT = 7,
    WIN = GUILDWAR_RESULT_WIN,
  };
  public enum eGUILDWAR_LEAGUE_GRADE {
    GUILDWAR_LEAGUE_NONE = 0,
    GUILDWAR_LEAGUE_1ST = 1,
    GUILDWAR_LEAGUE_2ND = 2,
    GUILDWAR_LEAGUE_3RD = 3,

    GUILDWAR_LEAGUE_PUBLIC = 4,
    // the war ranking's tabs: the tab index is the grade (UI_GuildListBoard)
    BRONZE = GUILDWAR_LEAGUE_1ST,
    GOLD = GUILDWAR_LEAGUE_3RD,
    MY_GUILD = 7,
    NONE = GUILDWAR_LEAGUE_NONE,
    RANKING = GUILDWAR_LEAGUE_PUBLIC,
    SILVER = GUILDWAR_LEAGUE_2ND,
  };
  public enum eGUILDWAR_PREPARE_RANDOM_STATE {
    GUILDWAR_PREPARE_RANDOM_NONE = 0,
    GUILDWAR_PREPARE_RANDOM_COURSE = 1,
    GUILDWAR_PREPARE_RANDOM_TEE = 2,
    /// <summary>
    /// COURSE_TEE is 3, the sum of COURSE (1) and TEE (2), though the enum carries no Flags
    /// attribute.
    /// </summary>
    GUILDWAR_PREPARE_RANDOM_COURSE_TEE = 3,
    COURSE_RANDOM = GUILDWAR_PREPARE_RANDOM_COURSE,
    COURSE_TEE_RANDOM = GUILDWAR_PREPARE_RANDOM_COURSE_TEE,
    TEE_RANDOM = GUILDWAR_PREPARE_RANDOM_TEE,
  };

  /// <summary>
  /// Declared internal, so only code in this assembly can use it; values count up from 0 through
  /// the league rounds to 8 for LEAGUE_CLOSE.
  /// </summary>
  internal enum eGRANDCHAMPION_STATE {
    GRANDCHAMPION_STATE_INVALID = 0,
    GRANDCHAMPION_STATE_LEAGUE_ROUND_1,
    GRANDCHAMPION_STATE_LEAGUE_ROUND_2,
    GRANDCHAMPION_STATE_LEAGUE_ROUND_3,
    GRANDCHAMPION_STATE_LEAGUE_ROUND_FINAL,
    GRANDCHAMPION_STATE_LEAGUE_CLEANING,
    GRANDCHAMPION_STATE_LEAGUE_REWARD,
    GRANDCHAMPION_STATE_WAIT,
    GRANDCHAMPION_STATE_LEAGUE_CLOSE,
  };
};
