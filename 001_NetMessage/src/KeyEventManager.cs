using UnityEngine;

/// <summary>
/// Turns this frame's key and gamepad input into KeyEvents and offers each to the old GUI canvas,
/// topmost control first.
/// </summary>
public class KeyEventManager : Singleton<KeyEventManager>
{
    private const float STICK_DEAD_ZONE = 0.2f;

    public void CheckKeyInput()
    {
        // A back key a uGUI screen took (KeyClicked) goes no further, even to a canvas with no control to hold it.
        if (Input.GetKeyUp(KeyCode.Escape) && !UIManager.Instance.KeyClicked)
            SendKeyEvent(new KeyEvent(KeyEventType.BackKey_Up));

        if (Input.GetKeyUp(KeyCode.JoystickButton0) && !UIManager.Instance.KeyClicked)
            SendKeyEvent(new KeyEvent(KeyEventType.GamepadButton0_Up));

        if (Input.GetKeyDown(KeyCode.JoystickButton1))
            SendKeyEvent(new KeyEvent(KeyEventType.GamepadButton1_Down));
        else if (Input.GetKeyUp(KeyCode.JoystickButton1))
            SendKeyEvent(new KeyEvent(KeyEventType.GamepadButton1_Up));
        else if (Input.GetKey(KeyCode.JoystickButton1))
            SendKeyEvent(new KeyEvent(KeyEventType.GamepadButton1_Press));

        if (Input.GetKeyDown(KeyCode.JoystickButton2))
            SendKeyEvent(new KeyEvent(KeyEventType.GamepadButton2_Down));
        else if (Input.GetKeyUp(KeyCode.JoystickButton2))
            SendKeyEvent(new KeyEvent(KeyEventType.GamepadButton2_Up));

        if (Input.GetKeyUp(KeyCode.JoystickButton6))
            SendKeyEvent(new KeyEvent(KeyEventType.GamepadButton6_Up));

        if (Input.GetKeyUp(KeyCode.JoystickButton8))
            SendKeyEvent(new KeyEvent(KeyEventType.GamepadButton8_Up));

        // The key map button is the one after the numbered buttons.
        if (Input.GetKeyDown(KeyCode.JoystickButton9))
            SendKeyEvent(new KeyEvent(KeyEventType.GamepadKeyMap_Down));
        else if (Input.GetKeyUp(KeyCode.JoystickButton9))
            SendKeyEvent(new KeyEvent(KeyEventType.GamepadKeyMap_Up));

        CheckDPad(KeyCode.LeftArrow, -1f, 0f);
        CheckDPad(KeyCode.RightArrow, 1f, 0f);
        CheckDPad(KeyCode.UpArrow, 0f, 1f);
        CheckDPad(KeyCode.DownArrow, 0f, -1f);

        float hor = Input.GetAxis("Horizontal");
        float ver = Input.GetAxis("Vertical");
        if (Mathf.Abs(hor) > STICK_DEAD_ZONE || Mathf.Abs(ver) > STICK_DEAD_ZONE)
            SendKeyEvent(new KeyEvent(KeyEventType.GamePadStickLeft_Down, hor, ver));
    }

    private void CheckDPad(KeyCode key, float hor, float ver)
    {
        if (Input.GetKeyDown(key))
            SendKeyEvent(new KeyEvent(KeyEventType.GamepadDPad_Down, hor, ver));
        else if (Input.GetKeyUp(key))
            SendKeyEvent(new KeyEvent(KeyEventType.GamepadDPad_Up, hor, ver));
    }

    private void SendKeyEvent(KeyEvent e)
    {
        GuiManager.Instance.Canvas.ExecuteKeyEvent(e);
    }
}
