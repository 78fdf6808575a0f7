/*
 * Drop ID constants; unassigned members follow their predecessor, so DROP_ID_VIP2 is 101002 and
 * DROP_ID_VIP_FEVER2 is 301002.
 */
using UnityEngine;

namespace ChanceShop
{
	public enum eDropID
	{
		DROP_ID_TYPE_DIFF = 200,
		DROP_ID_VIP1 = 101001,
		DROP_ID_VIP2,
		DROP_ID_VIP3 = 101003,
		DROP_ID_VIP_DIFF = 200000,
		DROP_ID_VIP_FEVER1 = 301001,
		DROP_ID_VIP_FEVER2,
		DROP_ID_VIP_FEVER3 = 301003
	}
}
