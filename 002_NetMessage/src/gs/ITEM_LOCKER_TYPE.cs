namespace gs {
  /// <summary>
  /// MAX is the count of locker types and can size per-type arrays.
  /// </summary>
  public enum ITEM_LOCKER_TYPE {
    CLUB = 0, // 클럽
    USE_ITEM,  // 소모 아이템
    MAX,
    // golf gear (clubs, bags, covers) and consumables
    GENERAL = CLUB, USE = USE_ITEM,
    // the skins match's checks: the selected club set and its ball markers
    SELECTED_CLUB_SET = CLUB, CLUBSET_BALL_MARKER = USE_ITEM,
    // the consumables locker (the chance shop's inventory check)
    USING = USE_ITEM,
  }
}
