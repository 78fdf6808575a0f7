/*
 * Two tab values, fame and record; MAX is their count.
 */
using UnityEngine;

namespace gs
{
	public enum HALL_OF_TAP
	{
		HALL_OF_TAP_FAME = 0,
		HALL_OF_TAP_RECORD = 1,
		HALL_OF_TAP_MAX = 2,
	}
}
