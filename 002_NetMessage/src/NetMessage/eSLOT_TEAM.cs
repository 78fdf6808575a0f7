namespace NetMessage {
  /// <summary>
  /// NON_SLOT is 0 for a zeroed field; MAX_SLOT_TEAM equals the highest slot plus one.
  /// </summary>
  public enum eSLOT_TEAM {
    NON_SLOT = 0,
    TEAM_SLOT_A = 1,
    TEAM_SLOT_B = 2,
    MAX_SLOT_TEAM = 3,
  }
};
