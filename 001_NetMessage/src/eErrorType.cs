/// <summary>
/// Why a purchase cannot go ahead (UIManager.ErrorCheck); NONE lets it go.
/// </summary>
public enum eErrorType
{
    eErrorType_NONE,
    eErrorType_Money,
    eErrorType_InvenCount,
    eErrorType_NotSell,
    eErrorType_OverHeart,
}
