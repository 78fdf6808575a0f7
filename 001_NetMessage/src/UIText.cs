using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Text component of the uGUI screens. Screens only use the members of Text.
/// </summary>
public class UIText : Text
{
}
