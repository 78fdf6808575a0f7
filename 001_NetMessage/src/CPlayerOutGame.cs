using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// The avatar shown outside a round (lobby, shop): the player model with no shot logic.
/// </summary>
public class CPlayerOutGame : CPlayerBase
{
}
