namespace gs {
  /// <summary>
  /// MAX is the count of mission types; new types go before it.
  /// </summary>
  public enum eMissionType {
    Play = 0,     // "골프 투어 N회 플레이"
    Exploit,      // "골프 백 착용 "
    Enchant,      // "골프 백 강화 "
    UseBox,       // "더해진 행운상자 "
    Clear,        // "PVP 방 승리 "
    DAILY_LOGIN,
    TYPE_CHANGE_TO_THREE_STAR_RATING,
    MAX,

    // the mission kind a reward request and its answer name (missionType)
    TYPE_DAILY = 1,
    TYPE_REGRESSOR = 2,
  }
}
