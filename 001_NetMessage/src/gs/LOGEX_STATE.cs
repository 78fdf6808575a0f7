/*
 * Two states, filter and log, with MAX counting them.
 */
using UnityEngine;

namespace gs
{
	public enum LOGEX_STATE
	{
		LOGEX_STATE_FILTER = 0,
		LOGEX_STATE_LOG = 1,
		LOGEX_STATE_MAX = 2
	}
}
