/// <summary>The result animation of the overflow revision (option re-roll) popup.</summary>
public class UI_OverflowRevisionResultAni : UI_ComposeResultAni
{
}
