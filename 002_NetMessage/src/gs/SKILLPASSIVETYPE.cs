namespace gs {
  /// <summary>
  /// COUNT equals the number of passive types (2) and must stay last.
  /// </summary>
  public enum SKILLPASSIVETYPE : int { //! 스킬 패시브 타입
    SKILLPASSIVETYPE_USE_SKILL = 0, //! 스킬형 패시브
    SKILLPASSIVETYPE_PASSIVE_SKILL, //! 패시브형 패시브
    SKILLPASSIVETYPE_COUNT
  };
};
