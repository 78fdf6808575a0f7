namespace NetMessage {
  /// <summary>
  /// MASTER_PRO_A_TOUR and the members after it take implicit values 2, 3 and 4, so inserting a
  /// member shifts them; MAX is the count (5).
  /// </summary>
  public enum eHOLE_OF_FAME
  {
    /// <summary>
    /// 커리어 클리어
    /// </summary>
    HOLE_OF_FAME_CAREER_CLEAR = 0,
    /// <summary>
    /// 세계대회 우승
    /// </summary>
    HOLE_OF_FAME_WORLDRANKING_WIN = 1,
    /// <summary>
    /// 마스터 투어 우승
    /// </summary>
    HOLE_OF_FAME_MASTER_PRO_A_TOUR,
    /// <summary>
    /// PVP 1등
    /// </summary>
    HOLE_OF_FAME_PVP_WIN,
    /// <summary>
    /// 미니대회 우승
    /// </summary>
    HOLE_OF_FAME_EVENTMATCH_WIN,
    /// <summary>
    /// 명예의 전당 총 갯수
    /// </summary>
    HOLE_OF_FAME_MAX,
    ALBATROSS = 6,
    EVENT = 7,
    GP = 8,
    MAXSCORE = 9,
    PERFECT = 10,
  }

  /// <summary>
  /// NONE is 0, so record kinds start at 1.
  /// </summary>
  public enum eHALL_OF_RECORD
  {
    HALL_OF_RECORD_NONE             = 0,
    /// <summary>가장 많이 모은 칩</summary>
    HALL_OF_RECORD_MAX_CHIP_IN      = 1,
    /// <summary>최다 퍼팅</summary>
    HALL_OF_RECORD_MAX_PUTTING      = 2,
    /// <summary>이글 업</summary>
    HALL_OF_RECORD_EAGLEUP          = 3,
    /// <summary>싸이클 원</summary>
    HALL_OF_RECORD_CYCLEONE         = 4,
    /// <summary>최고 버디 기록</summary>
    HALL_OF_RECORD_RATE_PUTTING     = 5,
    /// <summary>TOP 마무리</summary>
    HALL_OF_RECORD_TOP_FINISH       = 6,
    /// <summary>최고 대결 기록</summary>
    HALL_OF_RECORD_RATE_MATCH       = 7,
    HALL_OF_RECORD_MAX = 8,
  }

  /// <summary>
  /// MAX equals the number of open types (3) and must stay last.
  /// </summary>
  public enum eRECORD_OPEN_TYPE {
    RECORD_OPEN_ALL     = 0,
    RECORD_OPEN_FRIEND  = 1,
    RECORD_OPEN_PRIVATE = 2,
    RECORD_OPEN_MAX     = 3,
  };

  /// <summary>
  /// RECVED is -1, outside the range of real ranks, so a rank field can hold either a rank or this
  /// marker.
  /// </summary>
  public enum ePVP_RANKING_REWARD {
    PVP_RANK_UNRANKED = 0,
    PVP_RANK_REWARD_RECVED = -1,
  };
};
