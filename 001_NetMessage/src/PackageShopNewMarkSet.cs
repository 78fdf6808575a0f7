/*
 * Reads a category name and an active flag from one XML node.
 */
using System.Xml;

public class PackageShopNewMarkSet
{
	public string mCategory = string.Empty;
	public bool mActive;

	public PackageShopNewMarkSet(XmlNode node)
	{
		mCategory = node.Attributes["Category"].Value;
		mActive = gs.XMLUtil.ParseBool(node.Attributes["Active"].Value);
	}
}
