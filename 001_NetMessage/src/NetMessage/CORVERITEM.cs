using System;

namespace NetMessage
{
	/// <summary>
	/// Club cover record; it has the equipment layout of EQUIPITEM.
	/// </summary>
	public class CORVERITEM : EQUIPITEM
	{
		public CORVERITEM()
		{
		}

		public CORVERITEM(EQUIPITEM kItem) : base(kItem)
		{
		}
	}
}
