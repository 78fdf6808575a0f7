/*
 * A Floor3 chance button with placeholder text, using font30 for the first line and font20 for the
 * second.
 */
using UnityEngine;

public class UI_ChanceBtnTest : UI_Chance_Floor3
{
    public UI_ChanceBtnTest(GuiControl parent)
        : base ( parent, "TESTTESTTEST", "TEST2", "TEST3", 0, 40, true )
    {
        SetFontSize(1, "font30");
        SetFontSize(2, "font20");
    }
}
