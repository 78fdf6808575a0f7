/*
 * Declares the UIToggle_EX class, which has no members or behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIToggle_EX
{
}
