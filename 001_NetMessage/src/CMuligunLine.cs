using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// The line of the shot that a mulligan takes back, drawn until the new shot is played.
/// </summary>
public class CMuligunLine : MonoBehaviour
{
}
