/*
 * Holds a float value paired with an integer score.
 */
using UnityEngine;

public class GradeUnit
{
	public float	Val;
	public int		Score;

	public GradeUnit(float v, int score)
	{
		Val = v;
		Score = score;
	}
}
