/*
 * Loads three per-terrain physics arrays from an XML text resource the first time Instance is
 * read. Each TerrainBasic entry's nPhysicsFactor picks the array to fill. SetFactor then copies
 * that entry's per-terrain fields into one slot per terrain group. The arrays are sized by
 * TG_COUNT and start at zero, so a failed load, or a group SetFactor never writes, reads as 0.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Ball physics factors of each terrain group: rolling friction (MU) and the horizontal (RH) and
/// vertical (RV) rates a bound keeps. Read from GAMEDATA/TerrainWeatherInfo, one TerrainBasic
/// element per factor.
/// </summary>
public class CTerrainWeatherInfo
{
	// TerrainBasic's PhysicsFactor.
	public enum PHYSICSFACTOR
	{
		PF_MU,
		PF_RH,
		PF_RV,
	}

	/// <summary>
	/// The instance is assigned before Load runs, so a failed load still leaves a cached instance
	/// with zeroed arrays, and the load is not retried on later reads.
	/// </summary>
	private static CTerrainWeatherInfo s_Instance = null;

	public static CTerrainWeatherInfo Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new CTerrainWeatherInfo();
				s_Instance.Load("GAMEDATA/TerrainWeatherInfo");
			}
			return s_Instance;
		}
	}

	/// <summary>
	/// Indexed by (int)gs.TERRAINGROUP and written only by SetFactor.
	/// </summary>
	public float[] TERRAINPHYSICS_MU = new float[(int)gs.TERRAINGROUP.TG_COUNT];
	public float[] TERRAINPHYSICS_RH = new float[(int)gs.TERRAINGROUP.TG_COUNT];
	public float[] TERRAINPHYSICS_RV = new float[(int)gs.TERRAINGROUP.TG_COUNT];

	public void Load(string strFile)
	{
		// Resources.Load takes a path relative to a Resources folder, without the file extension,
		// and returns null when nothing is there.
		TextAsset textAsset = Resources.Load<TextAsset>(strFile);
		if (textAsset == null)
		{
			Singleton<LogManager>.Instance.LogError("CTerrainWeatherInfo Load Fail : " + strFile);
			return;
		}

		XmlSerializer xmlSerializer = new XmlSerializer(typeof(TerrainWeatherInfoStorage));
		// The "as" cast gives null if the root element does not deserialize to
		// TerrainWeatherInfoStorage; malformed XML makes Deserialize throw, and nothing here
		// catches it.
		TerrainWeatherInfoStorage storage = xmlSerializer.Deserialize(new StringReader(textAsset.text)) as TerrainWeatherInfoStorage;
		// A missing level returns quietly and leaves the arrays as they were.
		if (storage == null || storage.TerrainBasicInfo == null || storage.TerrainBasicInfo.TerrainBasic == null)
			return;

		foreach (TerrainBasicEntity entity in storage.TerrainBasicInfo.TerrainBasic)
		{
			// A factor value outside 0..2 matches no case and is skipped; a later entry with the
			// same factor overwrites the earlier one.
			switch ((PHYSICSFACTOR)entity.nPhysicsFactor)
			{
				case PHYSICSFACTOR.PF_MU: SetFactor(TERRAINPHYSICS_MU, entity); break;
				case PHYSICSFACTOR.PF_RH: SetFactor(TERRAINPHYSICS_RH, entity); break;
				case PHYSICSFACTOR.PF_RV: SetFactor(TERRAINPHYSICS_RV, entity); break;
			}
		}
	}

	/// <summary>
	/// Field names and groups do not always match by name: fTShot fills TG_TGREEN, fStoneRoad fills
	/// TG_ROAD and fWaterHazard fills TG_WATER.
	/// </summary>
	private void SetFactor(float[] factor, TerrainBasicEntity entity)
	{
		factor[(int)gs.TERRAINGROUP.TG_TGREEN] = entity.fTShot;
		factor[(int)gs.TERRAINGROUP.TG_FAIRWAY] = entity.fFairway;
		factor[(int)gs.TERRAINGROUP.TG_CARA] = entity.fCara;
		factor[(int)gs.TERRAINGROUP.TG_GREEN] = entity.fGreen;
		factor[(int)gs.TERRAINGROUP.TG_SEMIROUGH] = entity.fSemiRough;
		factor[(int)gs.TERRAINGROUP.TG_HEAVYROUGH] = entity.fHeavyRough;
		factor[(int)gs.TERRAINGROUP.TG_BUNKER] = entity.fBunker;
		factor[(int)gs.TERRAINGROUP.TG_ROAD] = entity.fStoneRoad;
		factor[(int)gs.TERRAINGROUP.TG_WATER] = entity.fWaterHazard;
		factor[(int)gs.TERRAINGROUP.TG_ICE] = entity.fIce;
		factor[(int)gs.TERRAINGROUP.TG_HOLE] = entity.fHole;
	}
}
