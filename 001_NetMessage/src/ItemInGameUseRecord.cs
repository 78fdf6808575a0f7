using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// The items used in the round (mulligan, shot guide, ball, pin ...), counted for the results.
/// </summary>
public class ItemInGameUseRecord
{
}
