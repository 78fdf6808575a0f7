/*
 * Holds one item's name, optional unit price, quantity and revenue, and five free-form attributes;
 * the constructor sets only the name and leaves every other field null.
 */
using System;

namespace MATSDK
{
	public struct MATItem
	{
		public string name;
		public Double? unitPrice;
		public Int32? quantity;
		public Double? revenue;
		public string attribute1;
		public string attribute2;
		public string attribute3;
		public string attribute4;
		public string attribute5;
		public MATItem (string name)
		{
			this.name = name;
			this.unitPrice = null;
			this.quantity = null;
			this.revenue = null;
			this.attribute1 = null;
			this.attribute2 = null;
			this.attribute3 = null;
			this.attribute4 = null;
			this.attribute5 = null;
		}
	}
}
