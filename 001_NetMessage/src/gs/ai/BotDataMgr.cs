/*
 * Holds factor tables for the gs.ai code, each filled one data row at a time from an XML element,
 * or for HoleFactor also from a CSV row. Lookups go by level, by a stat's distance from its
 * average, by a distance or skill threshold, by a weighted random roll, or by summing bonuses for
 * equipped items. Numbers are parsed with the invariant culture, so '.' is always the decimal
 * point. Parse methods built on TryParse report a bad value by returning false, while those using
 * Convert.ToSingle throw FormatException on an empty or malformed attribute.
 */
using System;
using System.Collections.Generic;
using gs;
using System.Xml;
using System.Globalization;

namespace gs.ai
{
	/// <summary>
	/// 코스팩터 (첫번째 높이함수)
	/// </summary>
	public class CourseFactor
	{
		/// <summary>
		/// Sized from CLevelData's MAX_LEVEL when the object is created; slot i holds the factor
		/// for level i+1.
		/// </summary>
		public float[] m_fLevelFactor = new float[CLevelData.Instance.MAX_LEVEL];

		public CourseFactor()
		{
		}

		/// <summary>
		/// 파싱.
		/// </summary>
		/// <returns><c>true</c>, if was parsed, <c>false</c> otherwise.</returns>
		public bool Parse(System.Xml.XmlElement kElement)
		{
			// Reads attributes level1 through levelN. A missing attribute comes back from
			// GetAttribute as an empty string, fails TryParse, and returns false with the earlier
			// levels already stored. AllowThousands accepts "1,250.5" as 1250.5.
			for (int i = 0; i < CLevelData.Instance.MAX_LEVEL; ++i)
			{
				if (false == float.TryParse(kElement.GetAttribute("level" + (i + 1).ToString()), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fLevelFactor[i]))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// 레벨에 따른 팩터.
		/// </summary>
		/// <returns>The level factor.</returns>
		public float GetLevelFactor(int iLevel)
		{
			// Index iLevel-1 holds the factor for iLevel; levels past the array return 0.
			if (m_fLevelFactor.Length <= (iLevel - 1))
			{
				return 0.0f;
			}

			return m_fLevelFactor[iLevel - 1];
		}
	}

	/// <summary>
	/// One stat's min, average, max and weight, which GetFactor uses to turn a stat value into a
	/// signed offset.
	/// </summary>
	public class PlayerFactor
	{
		public enum PLAYER_FACTOR_TYPE
		{
			ePLAYER_FACTOR_TYPE_DISTANCE = 0,
			ePLAYER_FACTOR_TYPE_ACCURACY,
			ePLAYER_FACTOR_TYPE_MISS,
			ePLAYER_FACTOR_TYPE_SKILLCONTROL,
			ePLAYER_FACTOR_TYPE_RECOVERY,
			ePLAYER_FACTOR_TYPE_SKILLSUM,
			ePLAYER_FACTOR_TYPE_P,
			ePLAYER_FACTOR_TYPE_I_P,
			ePLAYER_FACTOR_TYPE_C_P,
			ePLAYER_FACTOR_TYPE_S,
			ePLAYER_FACTOR_TYPE_PICS,
			ePLAYER_FACTOR_TYPE_S_P,
			ePLAYER_FACTOR_TYPE_NONE,
		};

		public PLAYER_FACTOR_TYPE m_eType;
		public float m_fMin;
		public float m_fMax;
		public float m_fAve;
		public float m_fWeight;

		public PlayerFactor()
		{
		}

		public bool Parse(System.Xml.XmlElement kElement)
		{
			// player_type is upper-cased and prefixed, so "distance" selects
			// ePLAYER_FACTOR_TYPE_DISTANCE.
			XMLUtil.StringToEnum<PLAYER_FACTOR_TYPE>("ePLAYER_FACTOR_TYPE_" + kElement.GetAttribute("player_type").ToUpper(), ref m_eType);
			// Convert.ToSingle throws on an empty string, so a missing min, ave, max or weight
			// escapes this method; when it does not throw, it returns true.
			m_fMin = Convert.ToSingle(kElement.GetAttribute("min"), CultureInfo.InvariantCulture);
			m_fAve = Convert.ToSingle(kElement.GetAttribute("ave"), CultureInfo.InvariantCulture);
			m_fMax = Convert.ToSingle(kElement.GetAttribute("max"), CultureInfo.InvariantCulture);
			m_fWeight = Convert.ToSingle(kElement.GetAttribute("weight"), CultureInfo.InvariantCulture);
			return true;
		}

		/// <summary>
		/// Piecewise linear with a negative slope and no clamping: ave gives 0, max gives -weight
		/// and min gives +weight. Example: with min 100, ave 200, max 250 and weight 2, the value
		/// 250 gives -(50)/50*2 = -2, 150 gives -(-50)/100*2 = +1, and 300 gives -4. If max equals
		/// ave, or ave equals min, float division yields infinity or NaN rather than throwing.
		/// </summary>
		public float GetFactor(float fValue)
		{
			float fFactor = 0.0f;
			if (fValue >= m_fAve)
			{
				fFactor = -1.0f * (fValue - m_fAve) / (m_fMax - m_fAve) * m_fWeight;
			}
			else
			{
				fFactor = -1.0f * (fValue - m_fAve) / (m_fAve - m_fMin) * m_fWeight;
			}
			return fFactor;
		}
	}
    
	public class HoleFactor
	{
		public enum HOLE_FACTOR_TYPE
		{
			eHOLE_FACTOR_TYPE_DIS = 0,
			eHOLE_FACTOR_TYPE_SKILLMASTER,
			eHOLE_FACTOR_TYPE_NONE,
		};

		public HOLE_FACTOR_TYPE m_eWeightType;
		public float m_fWeightValue;
		public float m_fWeightFactor;
		/// <summary>
		/// One entry per tee, at tee number minus one; an entry that is never parsed keeps its
		/// previous value, which is 0 on a new object.
		/// </summary>
		public float[] m_fMinScore = new float[CConst.MAX_TEE_COUNT];
		public float[] m_fAveScore = new float[CConst.MAX_TEE_COUNT];
		public float[] m_fMaxScore = new float[CConst.MAX_TEE_COUNT];
		public HoleFactor()
		{
		}

		/// <summary>
		/// Fills the same fields as Parse from a CSV row, looking up each column by name through
		/// SimulManager.GetAttribute. The weight value and weight factor must parse, or the method
		/// returns false.
		/// </summary>
		public bool ParseCsv2(string[] s)
		{
			XMLUtil.StringToEnum<HOLE_FACTOR_TYPE>("eHOLE_FACTOR_TYPE_" + SimulManager.GetAttribute(s,"Special_Weight_Type").ToUpper(), ref m_eWeightType);
			if (false == float.TryParse(SimulManager.GetAttribute(s,"Special_Weight_value"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fWeightValue))
			{
				return false;
			}

			if (false == float.TryParse(SimulManager.GetAttribute(s,"Special_Weight_Factor"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fWeightFactor))
			{
				return false;
			}

			// Columns are T1_Min_Score, T1_Ave_Score, T1_Max_Score, then T2_ and so on. An empty
			// min skips that tee's ave and max as well, and an empty ave skips max, yet the method
			// still returns true.
			for (int i = 0; i < CConst.MAX_TEE_COUNT; ++i)
			{
				string sItem = "T" + (i + 1).ToString() + "_Min_Score";
				string sValue = SimulManager.GetAttribute(s,sItem);
				if (string.IsNullOrEmpty(sValue))
				{
					continue;
				}
				m_fMinScore[i] = System.Convert.ToSingle(sValue, CultureInfo.InvariantCulture);

				sItem = "T" + (i + 1).ToString() + "_Ave_Score";
				sValue = SimulManager.GetAttribute(s,sItem);
				if (string.IsNullOrEmpty(sValue))
				{
					continue;
				}
				m_fAveScore[i] = System.Convert.ToSingle(SimulManager.GetAttribute(s,sItem), CultureInfo.InvariantCulture);

				sItem = "T" + (i + 1).ToString() + "_Max_Score";
				sValue = SimulManager.GetAttribute(s,sItem);
				if (string.IsNullOrEmpty(sValue))
				{
					continue;
				}
				m_fMaxScore[i] = System.Convert.ToSingle(SimulManager.GetAttribute(s,sItem), CultureInfo.InvariantCulture);
			}

			return true;
		}

		/// <summary>
		/// XML counterpart of ParseCsv2 with no skipping: each tee needs all three score
		/// attributes, and a missing one makes Convert.ToSingle throw out of this method instead of
		/// returning false.
		/// </summary>
		public bool Parse(System.Xml.XmlElement kElement)
		{
			XMLUtil.StringToEnum<HOLE_FACTOR_TYPE>("eHOLE_FACTOR_TYPE_" + kElement.GetAttribute("Special_Weight_Type").ToUpper(), ref m_eWeightType);

			if (false == float.TryParse(kElement.GetAttribute("Special_Weight_value"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fWeightValue))
			{
				return false;
			}

			if (false == float.TryParse(kElement.GetAttribute("Special_Weight_Factor"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fWeightFactor))
			{
				return false;
			}	

			for (int i = 0; i < CConst.MAX_TEE_COUNT; ++i)
			{
				string sItem = "T" + (i + 1).ToString() + "_Min_Score";
				m_fMinScore[i] = System.Convert.ToSingle(kElement.GetAttribute(sItem), CultureInfo.InvariantCulture);

				sItem = "T" + (i + 1).ToString() + "_Ave_Score";
				m_fAveScore[i] = System.Convert.ToSingle(kElement.GetAttribute(sItem), CultureInfo.InvariantCulture);

				sItem = "T" + (i + 1).ToString() + "_Max_Score";
				m_fMaxScore[i] = System.Convert.ToSingle(kElement.GetAttribute(sItem), CultureInfo.InvariantCulture);
			}
		
			return true;
		}

		/// <summary>
		/// 스페셜 팩터 구하기.
		/// </summary>
		/// <returns>The weight factor.</returns>
		public float GetWeightFactor(short[] ability, int level, int[] skillInfo)
		{
			// Returns m_fWeightFactor when the hole's special condition is met, and 0 otherwise.
			// For DIS, the driver distance in meters that CStatData derives from the abilities and
			// level must be at least m_fWeightValue.
			switch (m_eWeightType)
			{
			case HOLE_FACTOR_TYPE.eHOLE_FACTOR_TYPE_DIS:
			{
				float fStat = CStatData.Instance.GetAbilityDriverDistanceMeter(ability, level);
				if (fStat >= m_fWeightValue)
				{
					return m_fWeightFactor;
				}
				break;
			}
			case HOLE_FACTOR_TYPE.eHOLE_FACTOR_TYPE_SKILLMASTER:
			{
				try
				{
					// For SKILLMASTER, m_fWeightValue packs category*100 + required value: 305
					// gives category 3 and value 5, which is met when skillInfo[3] is at least 5.
					// An index outside skillInfo, or a null array, throws inside the try, is
					// swallowed, and ends at the 0 return.
					int nCategory = (int)(m_fWeightValue / 100);
					int nID = (int)(m_fWeightValue - (nCategory * 100));
					
					int nValue = skillInfo[nCategory];
					if (nValue >= nID)
					{
						return m_fWeightFactor;
					}
				}
                catch
                {
                }
			}
			break;
			case HOLE_FACTOR_TYPE.eHOLE_FACTOR_TYPE_NONE:
			{
				return 0.0f;
			}
			}
			return 0.0f;
		}
	}

	/// <summary>
	/// Five ability weights read from one element. Parsing stops at the first attribute that fails,
	/// returning false and leaving the later fields at their earlier values.
	/// </summary>
	public class AbilityFactor
	{
		public float m_fDriver;
		public float m_fAccuracy;
		public float m_fMissShot;
		public float m_fSkill;
		public float m_fRecovery;

		public AbilityFactor()
		{
		}

		public bool Parse(System.Xml.XmlElement kElement)
		{
			if (false == float.TryParse(kElement.GetAttribute("driver"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fDriver))
			{
				return false;
			}

			if (false == float.TryParse(kElement.GetAttribute("accuracy"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fAccuracy))
			{
				return false;
			}

			if (false == float.TryParse(kElement.GetAttribute("missShot"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fMissShot))
			{
				return false;
			}

			if (false == float.TryParse(kElement.GetAttribute("skill"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fSkill))
			{
				return false;
			}

			if (false == float.TryParse(kElement.GetAttribute("recovery"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fRecovery))
			{
				return false;
			}

			return true;
		}
	}

	/// <summary>
	/// Weighted table: each parsed row adds its weight to a running total and is keyed by that
	/// total, so the rows form consecutive bands. For example, rows (value 30, factor 0.9) then
	/// (value 70, factor 1.1) give keys 30 and 100.
	/// </summary>
	public class RandomFactor
	{
		private float m_fTotalValue = 0.0f;
		private Dictionary<float, float> m_dicRandomFactor = new Dictionary<float, float>();

		public RandomFactor()
		{
		}

		public bool Parse(System.Xml.XmlElement kElement)
		{
			float fRandomFactor = Convert.ToSingle(kElement.GetAttribute("RadomFactor"), CultureInfo.InvariantCulture);
			float fValue = Convert.ToSingle(kElement.GetAttribute("value"), CultureInfo.InvariantCulture);
			m_fTotalValue += fValue;
			
			// A row with value 0 repeats the previous running total, and Dictionary.Add throws
			// ArgumentException on that key.
			m_dicRandomFactor.Add(m_fTotalValue, fRandomFactor);
			return true;
		}

		public float GetRandomFactor(float fRandom)
		{
			// fRandom is scaled by the total, and the first key met while enumerating that is at
			// or above the result wins. With the table above, 0.25 gives 25 and factor 0.9, and
			// 0.5 gives 50 and factor 1.1. A roll above every key, such as an fRandom over 1, or
			// an empty table, returns 0.
			float fTrueRandom = m_fTotalValue * fRandom;
			foreach (var Data in m_dicRandomFactor)
			{
				float fCheckRandom = Data.Key;
				if (fTrueRandom <= fCheckRandom)
				{
					return Data.Value;
				}
			}
			return 0.0f;
		}
	}

	/// <summary>
	/// Per-item bonuses keyed by item ID; a repeated ItemID in the data makes Add throw.
	/// </summary>
	public class ItemFactor
	{
		Dictionary<int, float> m_dicItemFactor = new Dictionary<int, float>();
		public ItemFactor()
		{
		}

		public bool Parse(System.Xml.XmlElement kElement)
		{
			// Convert.ToInt32 here uses the current culture, unlike the invariant float parses.
			int nItemID = Convert.ToInt32(kElement.GetAttribute("ItemID"));
			float fItemFactor = Convert.ToSingle(kElement.GetAttribute("itemfactor"), CultureInfo.InvariantCulture);

			m_dicItemFactor.Add(nItemID, fItemFactor);

			return true;
		}

		/// <summary>
		/// Sums the factor of every listed item the player has equipped, so bonuses stack: items 10
		/// at 0.1 and 20 at 0.2, with club 10 and ball 20 equipped, give about 0.3. Each entry is
		/// checked once, so an item matched in two slots still counts once.
		/// </summary>
		public float GetItemFactor(NetMessage.JOIN_INFO kJoinInfo)
		{
			float fItemFactor = 0.0f;
			foreach (var elem in m_dicItemFactor)
			{
				if (CheckItem(kJoinInfo, elem.Key))
				{
					fItemFactor += elem.Value;
				}
			}
			return fItemFactor;
		}

		/// <summary>
		/// Checks the club, fashion set, golf bag, ball and pin in that order, returning true at
		/// the first match. Any exception, such as a null reference on the way, is swallowed and
		/// returns false, so the slots after the failing check go unchecked.
		/// </summary>
		bool CheckItem(NetMessage.JOIN_INFO kJoinInfo, int nItemID)
		{
            try
            {
                if (kJoinInfo.clubs.itemId == nItemID)
                {
                    return true;
                }
                FashionSet kSet = FashionSetManager.Instance.GetFashionSet(kJoinInfo.setId);
                if (kSet.Contains(nItemID))
                {
                    return true;
                }

                if (kJoinInfo.golfbags.itemId == nItemID)
                {
                    return true;
                }

                if (kJoinInfo.ballItemId == nItemID)
                {
                    return true;
                }

                if (kJoinInfo.pinItemId == nItemID)
                {
                    return true;
                }
            }
            catch
            {
            }
			return false;
		}
	}
}
