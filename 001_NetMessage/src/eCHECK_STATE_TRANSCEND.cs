/// <summary>Whether an item model is shown as transcended (the overflow result shows it so).</summary>
public enum eCHECK_STATE_TRANSCEND
{
    CHECK_STATE_NONE,
    CHECK_STATE_TRANSCEND,
}
