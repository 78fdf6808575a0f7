using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// The shot guide line: the path the ball would fly, drawn while the guide item is in use.
/// </summary>
public class CSimBallGuide : MonoBehaviour
{
}
