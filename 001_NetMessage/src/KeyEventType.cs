/// <summary>
/// Key and gamepad events handed to the old GUI: "_Down" when pressed, "_Press" while held,
/// "_Up" when released.
/// </summary>
public enum KeyEventType
{
    BackKey_Up,

    GamepadButton0_Up,
    GamepadButton1_Down,
    GamepadButton1_Press,
    GamepadButton1_Up,
    GamepadButton2_Down,
    GamepadButton2_Up,
    GamepadButton6_Up,
    GamepadButton8_Up,

    GamepadDPad_Down,
    GamepadDPad_Up,
    GamePadStickLeft_Down,

    GamepadKeyMap_Down,
    GamepadKeyMap_Up,
}
