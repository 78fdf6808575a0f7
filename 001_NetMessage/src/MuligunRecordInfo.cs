using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// Where a hole stood before a mulligan (ball position, wind, points, records), so it can be put back.
/// </summary>
public class MuligunRecordInfo
{
}
