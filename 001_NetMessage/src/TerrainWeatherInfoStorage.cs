/*
 * Declares the shapes XmlSerializer maps to nested XML: the root holds one TerrainBasicInfo
 * element, which holds repeated TerrainBasic elements whose attributes carry one integer and
 * several floats.
 */
using System.Xml.Serialization;

public class TerrainBasicEntity
{
	[XmlAttribute("PhysicsFactor")]
	public int nPhysicsFactor;

	[XmlAttribute("Cara")]
	public float fCara;

	[XmlAttribute("TShot")]
	public float fTShot;

	[XmlAttribute("Green")]
	public float fGreen;

	[XmlAttribute("Fairway")]
	public float fFairway;

	[XmlAttribute("WaterHazard")]
	public float fWaterHazard;

	[XmlAttribute("SemiRough")]
	public float fSemiRough;

	[XmlAttribute("HeavyRough")]
	public float fHeavyRough;

	[XmlAttribute("Bunker")]
	public float fBunker;

	[XmlAttribute("Hole")]
	public float fHole;

	[XmlAttribute("StoneRoad")]
	public float fStoneRoad;

	[XmlAttribute("Ice")]
	public float fIce;

}

public class TerrainBasicInfoEntity
{
	/// <summary>
	/// XmlElement on the array writes each entry as a repeated TerrainBasic element directly under
	/// its parent, with no wrapping array element.
	/// </summary>
	[XmlElement("TerrainBasic")]
	public TerrainBasicEntity[] TerrainBasic;
}

public class TerrainWeatherInfoStorage
{
	[XmlElement("TerrainBasicInfo")]
	public TerrainBasicInfoEntity TerrainBasicInfo;
}
