/// <summary>The look of a side tab: normal or chosen.</summary>
public enum TAB_STATE
{
    TAB_STATE_NORMAL,
    TAB_STATE_SELECTED,
}
