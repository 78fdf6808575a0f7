using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// The putting guide line of the guide item: the path the putt would roll.
/// </summary>
public class CSimBallGuideItem : MonoBehaviour
{
}
