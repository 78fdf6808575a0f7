using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// Plays an IKAnimation over time: loads it, advances the frame and draws it.
/// </summary>
public class IKAniState
{
}
