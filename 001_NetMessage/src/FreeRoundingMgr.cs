/*
 * Keeps the shared state of free-rounding practice: option ranges and terrain text keys read from
 * the FreeRoundingScript XML, two display flags kept in PlayerPrefs, the current mode, and the
 * scene objects that form the practice ground. The constructor loads the preferences and then
 * parses the script. Init and End bracket a session, and ResourceInit finds the scene pieces.
 * ChangeMode, ChangeTerrain and the angle setters then move, rotate and show those pieces and
 * place the player. Other screens also read and write the mode, the putting position and the
 * putt-distance index.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using NetMessage;
using static ConstEHeader;
using UnityEngine;
using gs;

/// <summary>
/// Holds one option from an Ext_Setting_Info node: a default value, min and max bounds, and a
/// count. The type itself checks no ordering among them.
/// </summary>
public class FreeRoundingOptSet
{
	public int mDefault;
	public int mMin;
	public int mMax;
	public int mCount;

	public FreeRoundingOptSet(int def, int min, int max, int count)
	{
		mDefault = def;
		mMin = min;
		mMax = max;
		mCount = count;
	}
}

public class FreeRoundingMgr : Singleton<FreeRoundingMgr>
{
	private	bool	mIsNewFreeRounding = false;
	public UI_FreeRoundingOpt_UGUI.eTabType mSelectedTap = UI_FreeRoundingOpt_UGUI.eTabType.Distance;

	public enum FreeRoundingMode
	{
		NONE			= 0,
		SHOT_MODE		= 1,
		PUTTING_MODE	= 2,
		MAX
	}

	public FreeRoundingMode		mMode;

	/// <summary>
	/// Keyed by each setting node's Type attribute. Init and ChangeMode read the Distance_Putt,
	/// Distance_Shot and Height entries, so those keys must exist or the lookup throws
	/// KeyNotFoundException.
	/// </summary>
	public Dictionary<string, FreeRoundingOptSet>	mDataSet = new Dictionary<string, FreeRoundingOptSet>();
	/// <summary>
	/// Maps a terrain Index attribute to its Terrain_Text_Key.
	/// </summary>
	public Dictionary<int, string>					mTTypeKey = new Dictionary<int, string>();
	/// <summary>
	/// Filled by ResourceInit with the scene objects A1 to A4. ResourceInit and ChangeTerrain each
	/// leave only one of them active.
	/// </summary>
	public List<GameObject> mTerrainList = new List<GameObject>();

	/// <summary>
	/// MAX equals 4, the number of pieces ResourceInit puts in mTerrainList. PUTTING comes after
	/// MAX, so its value is 5 and lies outside that range.
	/// </summary>
	public enum TType
	{
		FAIRWAY		= 0, 
		ROUGH		= 1,
		HEAVY_ROUGH	= 2, 
		BUNKER		= 3,
		MAX,
		// the putting lie, which has no terrain piece of its own
		PUTTING
	}

	private GameObject mH1 = null;
	/// <summary>
	/// Set by ResourceInit: mTer1 and mCol1 are the first terrain and collision pair, mTer2 and
	/// mCol2 the second. ActiveTerrain shows exactly one pair.
	/// </summary>
	public GameObject mTer1 = null;
	public GameObject mTer2 = null;
	public GameObject mCol1 = null;
	public GameObject mCol2 = null;
	private int mSelectedidx = 0;

	/// <summary>
	/// Target tilt last given to SetTargetAngle, as Euler angles: x is stored as front-back and z
	/// as left-right.
	/// </summary>
	private float mTargetFB = 0.0f;
	private float mTargetLR = 0.0f;

	public bool		  mBasicShot = false;
	public bool		  mPrevShot = false;

	public const string CONST_FREEROUND_SAVE_KEY_SHOT_INFO	= "FreeRound_Shot_Info";
	public const string CONST_FREEROUND_SAVE_KEY_REALTIME_SIDE_VIEW = "FreeRound_RealTime_Side_View";

	public bool		m_bRealTimeSideView	= true;
	public bool		m_bShotAfterShotInfo = true;

	public FreeRoundingMgr()
	{
		// Preferences load before parsing. Parse's result is discarded here, so a failure shows
		// only through the quit message box that Parse opens.
		LoadShotdataInfo ();
		Parse();
	}

	public void LoadShotdataInfo()
	{
		// PlayerPrefs.GetInt gives 0 for a missing key, so on a first run both flags become false
		// and the true field initialisers are overwritten. Any nonzero stored value reads as true.
		m_bShotAfterShotInfo = Convert.ToBoolean (PlayerPrefs.GetInt(CONST_FREEROUND_SAVE_KEY_SHOT_INFO));
		m_bRealTimeSideView = Convert.ToBoolean (PlayerPrefs.GetInt(CONST_FREEROUND_SAVE_KEY_REALTIME_SIDE_VIEW));
	}

	public void SaveShoInfoData()
	{
		// Booleans are stored as 1 or 0, and Save writes them out immediately.
		PlayerPrefs.SetInt (CONST_FREEROUND_SAVE_KEY_SHOT_INFO, Convert.ToInt32(m_bShotAfterShotInfo));
		PlayerPrefs.SetInt (CONST_FREEROUND_SAVE_KEY_REALTIME_SIDE_VIEW, Convert.ToInt32(m_bRealTimeSideView));
		PlayerPrefs.Save ();
	}

	private bool Parse()
	{
		// Both maps are cleared first, so a repeated parse cannot collide with keys left from an
		// earlier run.
		mDataSet.Clear();
		mTTypeKey.Clear();

		XMLDoc xdoc = new XMLDoc("GAMEDATA/FreeRoundingScript", false);
		
		if (xdoc != null)
		{
			XmlNodeList nlist = xdoc.SelectNodes("/db/Ext_Setting_Set/Ext_Setting_Info");
			try
			{
				// Dictionary.Add throws on a duplicate Type, and a missing attribute or a
				// non-integer value also throws. The catch turns each case into a quit message box
				// and stops, so later sections stay unread.
				foreach (XmlNode node in nlist)
				{
					string type							= (node.Attributes["Type"] as XmlAttribute).Value;
					int    def							= int.Parse((node.Attributes["Default"] as XmlAttribute).Value);
					int    min							= int.Parse((node.Attributes["Min"] as XmlAttribute).Value);
					int    max							= int.Parse((node.Attributes["Max"] as XmlAttribute).Value);
					int    count						= int.Parse((node.Attributes["Count"] as XmlAttribute).Value);
					mDataSet.Add(type, new FreeRoundingOptSet(def, min, max, count));
				}
			}
			catch
			{
				new UI_MessageBoxOK("FreeRoundingScript Parsing error", EHTYPE.EH_GAMEQUIT, false, false);
				return false;
			}
			// A duplicate Index fails the same way as a duplicate setting Type.
			nlist = xdoc.SelectNodes("/db/Ext_Terrain_Set/Ext_Terrain_Info");
			try
			{
				foreach (XmlNode node in nlist)
				{
					int idx								= int.Parse((node.Attributes["Index"] as XmlAttribute).Value);
					string tType						= (node.Attributes["Terrain_Type"] as XmlAttribute).Value;
					string key							= (node.Attributes["Terrain_Text_Key"] as XmlAttribute).Value;
					mTTypeKey.Add(idx, key);
				}
			}
			catch
			{
				new UI_MessageBoxOK("FreeRoundingScript Parsing error", EHTYPE.EH_GAMEQUIT, false, false);
				return false;
			}

			nlist = xdoc.SelectNodes("/db/Shot_Guide_Set/Shot_Guide_Info");

			try
			{
				foreach( XmlNode node in nlist)
				{
					bool bActiveFlag					= bool.Parse((node.Attributes["Active"] as XmlAttribute).Value);
					string strShotType					= (node.Attributes["Shot_Type"] as XmlAttribute).Value;

					// Only the BasicShot and PastShot types set a flag; other shot types are
					// ignored. If a type appears twice, the last node wins.
					if( strShotType == "BasicShot")
						mBasicShot						= bActiveFlag;

					if( strShotType == "PastShot")
						mPrevShot						= bActiveFlag;
				}
			}
			catch
			{
				new UI_MessageBoxOK("FreeRoundingScript Parsing error", EHTYPE.EH_GAMEQUIT, false, false);
				return false;
			}


			nlist = xdoc.SelectNodes("/db/Difficult_Set/Difficult_Info");
			try
			{
				foreach( XmlNode node in nlist)
				{
					// Each Difficult_Info node overwrites all three slots, so the last node sets
					// the easy, normal and hard putt distances stored at indexes 0, 1 and 2.
					mPuttDist[0]						= int.Parse((node.Attributes["Easy_Range"] as XmlAttribute).Value);
					mPuttDist[1]						= int.Parse((node.Attributes["Normal_Range"] as XmlAttribute).Value);
					mPuttDist[2]						= int.Parse((node.Attributes["Hard_Range"] as XmlAttribute).Value);
				}
			}
			catch
			{
				new UI_MessageBoxOK("FreeRoundingScript Parsing error", EHTYPE.EH_GAMEQUIT, false, false);
				return false;
			}
		}
		
		return true;
	}

	public void Init(FreeRoundingMode mode = FreeRoundingMode.SHOT_MODE)
	{
		// Marks a session of the newer layout; IsNewVer also requires the room to be in
		// free-rounding.
		mIsNewFreeRounding = true;
		mTerrainList.Clear();
		mSelectedidx = 0;
		// Cleared so the H1 property looks the object up again in the new scene.
		mH1 = null;

		mMode = mode;
		// Starts the putting spot on the z axis at the default putt distance. For example, a
		// default of 5 gives (0, 0, 5). ChangeMode fills in the height later.
		SetPuttingPos (new Vector3 (0, 0, (float)Singleton<FreeRoundingMgr>.Instance.mDataSet ["Distance_Putt"].mDefault));
	}

	public void End()
	{
		mIsNewFreeRounding = false;
		mMode = FreeRoundingMode.NONE;
		// Returning to 0 makes the next session start from the easy putt-distance slot.
		mMapSetPuttPosNum = 0;
	}

	public bool IsNewVer()
	{
		if (Singleton<RoomManager>.Instance.IsFreeRounding() == false)
			return false;

		return mIsNewFreeRounding;
	}

	public bool IsStartTerrain()
	{
		if (CPlayerManager.CurPlayerInstance () == null || GetStartTerrain () == null)
			return false;

		// The player counts as at the start terrain when the ball lies within 5 units of the
		// selected piece. A missing player or terrain gives false.
		if (Vector3.Distance (CPlayerManager.CurPlayerInstance ().GetBallPos (), GetStartTerrain ().transform.position) < 5.0f)
			return true;
		
		return false;
	}

	public GameObject H1
	{
		get
		{
			// Looked up by name once and cached. Unity's == null also matches a destroyed object,
			// so a stale reference is replaced.
			if (mH1 == null)
				mH1 = GameObject.Find ("H1");

			return mH1;
		}
	}

	public int GetSelectedTerrain()
	{
		return mSelectedidx;
	}

	public void ChangeTerrain(int idx)
	{
		mSelectedidx = idx;
		
		// Hides every piece before showing the chosen one. idx must be a valid list index, or the
		// indexer throws.
		for(int i = 0; i < mTerrainList.Count; i++)
			mTerrainList[i].SetActive(false);
		
		mTerrainList[mSelectedidx].SetActive(true);
	}

	public Vector3 GetTerrainPosition()
	{
		return GetStartTerrain(mSelectedidx).transform.position;
	}

	public void SetPosition(Vector3 pos)
	{
		for(int i = 0; i < mTerrainList.Count; i++)
			mTerrainList[i].transform.position = pos;
	}

	public void SetAngle(Vector3 angle)
	{
		for(int i = 0; i < mTerrainList.Count; i++)
			mTerrainList[i].transform.eulerAngles = angle;
	}

	public void SetTargetAngle(Vector3 angle)
	{
		mTargetFB = angle.x;
		mTargetLR = angle.z;

		// Rotating each terrain's parent carries its children along, while the collision objects
		// are rotated directly. All four objects must already have been set by ResourceInit.
		mTer1.transform.parent.eulerAngles = angle;
		mCol1.transform.eulerAngles = angle;
		mTer2.transform.parent.eulerAngles = angle;
		mCol2.transform.eulerAngles = angle;

		Target.Instance.FreeRoundingRotateTarget (angle);
	}

	public float GetTargetFB()
	{
		return mTargetFB;
	}

	public float GetTargetLR()
	{
		return mTargetLR;
	}

	Vector3 mPuttingPos = Vector3.zero;

	public Vector3 GetPuttingPos()
	{
		return mPuttingPos;
	}

	public void SetPuttingPos(Vector3 pos)
	{
		mPuttingPos = pos;
	}

	/// <summary>
	/// Putt distances for the easy, normal and hard slots. mMapSetPuttPosNum is the index into this
	/// array and must stay within 0 to 2.
	/// </summary>
	public int[] mPuttDist  = new int[3];
	public int mMapSetPuttPosNum = 0;

	public void ChangeMode(FreeRoundingMode mode)
	{
		// Any open skill popup is closed before the scene is rearranged.
		UI_SkillButton.msOpenBtn.ClosePopup();

		if (IsNewVer()) {
			// In the newer layout the ground is rebuilt only on an actual mode switch. Angles are
			// zeroed, the first piece and the fairway pair are shown, and the pieces move to (0,
			// Height default, Distance_Shot default). The wind is reset to angle 180 and speed 0.
			if (mMode != mode) {
				mMode = mode;

				Singleton<FreeRoundingMgr>.Instance.SetAngle(Vector3.zero);
				SetTargetAngle(Vector3.zero);

				Singleton<FreeRoundingMgr>.Instance.ChangeTerrain(0);

				GameObject A1 = Singleton<FreeRoundingMgr>.Instance.GetStartTerrain();
				GameObject H1 = Singleton<FreeRoundingMgr>.Instance.H1;

				Singleton<FreeRoundingMgr>.Instance.ActiveTerrain(FreeRoundingMgr.TType.FAIRWAY);

				
				SetPosition(new Vector3(0, (float)mDataSet["Height"].mDefault, (float)mDataSet["Distance_Shot"].mDefault));

				CTerrain.Instance ().m_fCurWindAngle = 180.0f;
				CTerrain.Instance ().m_fCurWindSpeed = 0.0f;

				UI_WindInfo.Instance.mRefresh = true;
				CTerrain.Instance().SetWind((int)CTerrain.Instance().m_fCurWindSpeed, (int)CTerrain.Instance().m_fCurWindAngle);

				if (mode == FreeRoundingMode.SHOT_MODE) {
				}
				else if (mode == FreeRoundingMode.PUTTING_MODE)
				{
					SetPuttingPos(new Vector3(0, 0, (float)mDataSet["Distance_Putt"].mDefault));

					Vector3 startPos = GetPuttingPos();
					// Puts the ball on the surface: the y value becomes the sampled terrain height
					// plus the ball radius.
					startPos.y = CTerrain.Instance().GetTerrainHeight(startPos) + gs.CConst.BALL_RADIUS;
					SetPuttingPos(startPos);

					// Records the start point as the last shot's stop position and stop terrain
					// type in the physics shot info.
					CPhysics.Instance.m_CShotInfo.m_sShotStopPos = startPos;
					CPhysics.Instance.m_CShotInfo.m_eShotStopTerrainType = CTerrain.Instance().GetTerrainType(startPos);

					CPlayerManager.MyPlayerInstance().SetPosForFreeRounding(true);
				}
			}

			// This placement runs even when the mode did not change. Calling ChangeMode with the
			// current mode therefore re-places the player and resets the shot count to 1.
			if (mode == FreeRoundingMode.SHOT_MODE)
			{
				Vector3 initPos = GetTerrainPosition();
				CPlayerManager.MyPlayerInstance ().GAME_NOT_GAME_UNPLAYABLE (initPos);
				CPlayerManager.MyPlayerInstance ().SetShotCount (1);
			} else if (mode == FreeRoundingMode.PUTTING_MODE) {
				CPlayerManager.MyPlayerInstance().GAME_NOT_GAME_UNPLAYABLE(mPuttingPos);
				CPlayerManager.MyPlayerInstance ().SetShotCount (1);
			}
		}
		else
		{
			if (mMode != mode) {
				mMode = mode;
			}

			if( mode == FreeRoundingMode.SHOT_MODE)
			{
				// The older layout starts shot mode from the tee position for the player's tee
				// number and resets the free-round record.
				Vector3 initPos = CTerrain.Instance().GetTShotPos(CPlayerManager.MyPlayerInstance().GetTeeNumber());
				CPlayerManager.MyPlayerInstance ().GAME_NOT_GAME_UNPLAYABLE (initPos);
				CPlayerManager.MyPlayerInstance ().SetShotCount (1);

				UI_FreeRecord.Instance.Reset();
			}
			else if( mode == FreeRoundingMode.PUTTING_MODE)
			{
				// CPhysics derives the start spot from this slot's distance; the index must stay
				// within mPuttDist's three slots.
				int dist = mPuttDist[mMapSetPuttPosNum];
				Vector3 startPos = CPhysics.Instance.GetPuttingModeStartPos(dist);
				SetPuttingPos(startPos);

				CPlayerManager.MyPlayerInstance().GAME_NOT_GAME_UNPLAYABLE(mPuttingPos);
				CPlayerManager.MyPlayerInstance().SetShotCount (1);

				UI_FreeRecord.Instance.Reset();
			}

			if (UI_TutorialGuideLine.Instance != null) {
				UI_TutorialGuideLine.Instance.Reset ();
			}
		}
	}

	public GameObject GetStartTerrain()
	{
		return GetStartTerrain(mSelectedidx);
	}

	public void ResourceInit()
	{
		mTerrainList.Clear();
		
		// Finds the pieces named A1 to A4 and shows only A1, which matches the mSelectedidx of 0
		// set by Init.
		for(int i = 0; i < 4; i++)
		{
			string strSymbolicName = string.Format("A{0}", i+1);

			GameObject target = GameObject.Find(strSymbolicName);
			mTerrainList.Add(target);
			target.SetActive(i == 0 ? true : false);
		}

		// set initial character positions
		Vector3 initPos = Vector3.zero;

		// Placement follows the current mode, so Init must set the mode first. With NONE the
		// player goes to the origin.
		if (Singleton<FreeRoundingMgr>.Instance.mMode
			== FreeRoundingMgr.FreeRoundingMode.SHOT_MODE)
		{
			initPos = GetTerrainPosition();
		}
		else if (Singleton<FreeRoundingMgr>.Instance.mMode
			== FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE)
		{
			initPos = Singleton<FreeRoundingMgr>.Instance.GetPuttingPos();
		}
		
		CPlayerManager.CurPlayerInstance().SetPosition(initPos);
		CPlayerManager.MyPlayerInstance().Reset();

		Singleton<AngleInfoRawImg>.Instance.Create();

		mTer1 = GameObject.Find("C255H01_terrain");
		mTer2 = GameObject.Find("C255H02_terrain");
		mCol1 = GameObject.Find("C255H01_collision");
		mCol2 = GameObject.Find("C255H02_collision");
		
		// Hides the holecover1 child under each terrain's parent.
		mTer1.transform.parent.Find("holecover1").gameObject.SetActive(false);
		mTer2.transform.parent.Find("holecover1").gameObject.SetActive(false);

		ActiveTerrain(FreeRoundingMgr.TType.FAIRWAY);

		// Zeroes only the stored tilt values; the objects themselves are not rotated here.
		mTargetFB = 0.0f;
		mTargetLR = 0.0f;
	}

	public void ActiveTerrain(TType ttype)
	{
		// Only BUNKER uses the second terrain and collision pair; every other type, including
		// PUTTING, uses the first.
		if(ttype == FreeRoundingMgr.TType.BUNKER)
		{
			mTer1.SetActive(false);
			mCol1.SetActive(false);
			mTer2.SetActive(true);
			mCol2.SetActive(true);
		}
		else
		{
			mTer1.SetActive(true);
			mCol1.SetActive(true);
			mTer2.SetActive(false);
			mCol2.SetActive(false);
		}
	}

	public void TerrainReset(Vector3 initPos)
	{
		// Returns every piece to initPos with no rotation, undoing SetPosition and SetAngle.
		for(int i = 0; i < mTerrainList.Count; i++)
		{
			mTerrainList[i].transform.position = initPos;
			mTerrainList[i].transform.rotation = Quaternion.identity;
		}
	}

	public GameObject GetStartTerrain(int idx)
	{
		// Returns null for an index of 4 or more, or before ResourceInit has filled the list.
		if (idx >= 4)
			return null;

		if (mTerrainList.Count == 0)
			return null;

		return mTerrainList[idx];
	}
}
