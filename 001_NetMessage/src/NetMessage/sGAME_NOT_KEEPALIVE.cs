/*
 * Empty keep-alive notice type, with no fields, no parsing and no error handler.
 */
using UnityEngine;
using Interface;
namespace NetMessage
{
	public class sGAME_NOT_KEEPALIVE
	{
		public sGAME_NOT_KEEPALIVE()
		{
		}
	};
}
