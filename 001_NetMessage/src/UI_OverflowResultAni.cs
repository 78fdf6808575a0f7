/// <summary>The result animation of the overflow (transcend) success and failure popups.</summary>
public class UI_OverflowResultAni : UI_ComposeResultAni
{
}
