/*
 * Four float points of one ability curve, filled by AbilityData.Parse.
 */
using UnityEngine;

public class AbilityScriptData {
    public float Start;
    public float Average;
    public float Max;
    public float End;
}
