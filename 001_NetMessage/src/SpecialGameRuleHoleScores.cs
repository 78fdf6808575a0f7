using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// The scores of each player on each hole of a special-rule game.
/// </summary>
public partial class SpecialGameRuleHoleScores
{
}
