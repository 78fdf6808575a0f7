/*
 * Three play types numbered from 0; MAX gives their count.
 */
using UnityEngine;

namespace gs
{
	public enum PLAY_TYPE
	{
		PLAY_TYPE_STROKE = 0,
		PLAY_TYPE_NEARPIN = 1,
		PLAY_TYPE_LONGPUTTING = 2,
		PLAY_TYPE_MAX = 3,
	}
}
