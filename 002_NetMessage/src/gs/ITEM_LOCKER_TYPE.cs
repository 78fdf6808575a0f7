namespace gs {
  /// <summary>
  /// MAX is the count of locker types and can size per-type arrays.
  /// </summary>
  public enum ITEM_LOCKER_TYPE {
    CLUB = 0, // 클럽
    USE_ITEM,  // 소모 아이템
    MAX,
    // the consumables locker (the chance shop's inventory check)
    USING = USE_ITEM,
  }
}
