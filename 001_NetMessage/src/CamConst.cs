/*
 * Static camera height bounds: minimum 1 unit, maximum 30 units.
 */
using UnityEngine;

public class CamConst {
	public static float MinHeight = 1.0f;
	public static float MaxHeight = 30.0f;
}
