namespace NetMessage {
  /// <summary>
  /// Member names end in the start minute; values 0 to 3 are exchanged with the server.
  /// </summary>
  public enum eCUSTOM_MATCHING_START {
    MATCHING_START_00 = 0,
    MATCHING_START_15 = 1,
    MATCHING_START_30 = 2,
    MATCHING_START_45 = 3,
    // the same start minutes under the names CustomConpetitionMgr.GetMatchingTime reads
    _0MIN = MATCHING_START_00,
    _15MIN = MATCHING_START_15,
    _30MIN = MATCHING_START_30,
    _45MIN = MATCHING_START_45,
  }
}
