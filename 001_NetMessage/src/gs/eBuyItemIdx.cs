namespace gs
{
	/// <summary>
	/// The plus item slots of in-app goods (InAppData.GetPlusItem, 1-based): the bonus star is the
	/// first.
	/// </summary>
	public enum eBuyItemIdx
	{
		Star = 1,
	}
}
