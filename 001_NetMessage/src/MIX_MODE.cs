/// <summary>
/// Compose (mix) button of the old mix panel: the GP button is 0 and the star (SP) button 1;
/// MixItemMgr.mClickedBtnID holds the pressed one (-1: none).
/// </summary>
public enum MIX_MODE
{
    GP = 0,
    STAR = 1,
}

/// <summary>
/// Result grade index of a MixGradeCheckSet's mGradeRate, lowest first (C, B, A, S).
/// </summary>
public enum MIX_GRADE
{
    C = 0,
    B = 1,
    A = 2,
    S = 3,
}

/// <summary>
/// Option grade shown by an icon (the compose script's OPTION_GRADE: 1 is C ... 5 is SS).
/// </summary>
public enum GRADE_TYPE
{
    NONE = 0,
    C = 1,
    B = 2,
    A = 3,
    S = 4,
    SS = 5,
}
