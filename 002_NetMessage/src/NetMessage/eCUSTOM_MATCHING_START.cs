namespace NetMessage {
  /// <summary>
  /// Member names end in the start minute; values 0 to 3 are exchanged with the server.
  /// </summary>
  public enum eCUSTOM_MATCHING_START {
    MATCHING_START_00 = 0,
    MATCHING_START_15 = 1,
    MATCHING_START_30 = 2,
    MATCHING_START_45 = 3,
    _0MIN = 4,
    _15MIN = 5,
    _30MIN = 6,
    _45MIN = 7,
  }
}
