using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// One key frame of an IK sprite animation track, and the easing functions the animations use.
/// </summary>
public class IKFrame
{
}
