using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// The course being played: holes, tee and pin positions, wind, and the terrain type and height under a point.
/// </summary>
public class CTerrain
{
}
