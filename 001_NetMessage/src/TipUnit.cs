/*
 * Holds a tip's index, minimum and maximum level, and text key.
 */
using UnityEngine;

public class TipUnit
{
	public int			nIndex;
	public int			nMinLv;
	public int			nMaxLv;
	public string		strTipKey;
}
