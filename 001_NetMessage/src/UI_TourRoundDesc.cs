/*
 * Declares a GuiControl subclass with no members; all its behavior is inherited.
 */
using UnityEngine;
using static ConstEHeader;


public class UI_TourRoundDesc : GuiControl
{
}
