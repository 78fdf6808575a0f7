/*
 * Numbers team slots: none 0, A 1, B 2, and MAX_SLOT_TEAM 3.
 */
namespace NetMessage {
  public enum eSLOT_TEAM {
    NON_SLOT = 0,
    TEAM_SLOT_A = 1,
    TEAM_SLOT_B = 2,
    MAX_SLOT_TEAM = 3,
    /// <summary>
    /// A, SLOT_TEAM_A/B and eSLOT_TEAM_A/B alias slots A and B; every other added name takes its
    /// own value from 4 to 14.
    /// </summary>
    A = TEAM_SLOT_A,
    N = 4,
    NONE = 5,
    ONE = 6,
    PPS_SLOT_TEAM_A = 7,
    PPS_SLOT_TEAM_B = 8,
    SLOT_TEAM_A = TEAM_SLOT_A,
    SLOT_TEAM_B = TEAM_SLOT_B,
    SLOT_TEAM_GREEN = 9,
    SLOT_TEAM_NONE = 10,
    SLOT_TEAM_WOOD = 11,
    ST_TEAM1 = 12,
    ST_TEAM2 = 13,
    TWO = 14,
    eSLOT_TEAM_A = TEAM_SLOT_A,
    eSLOT_TEAM_B = TEAM_SLOT_B,
  }
};
