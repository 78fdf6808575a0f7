using UnityEngine;
using System;
using System.Xml;
using System.Collections.Generic;
using gs;

/// <summary>
/// The course being played: the current hole's tees and hole cups (the hole info the course
/// export writes), its areas (green, fairway, bunker, water, out of bounds), the wind, and the
/// terrain type, height and normal under a point.
/// </summary>
public class CTerrain
{
    private static CTerrain instance = null;

    public static CTerrain Instance()
    {
        if (instance == null)
            instance = new CTerrain();
        return instance;
    }

    /// <summary>
    /// One area of the hole: a circle (center, radius) or a box (min, max) on the ground, at a
    /// height; later areas lie over earlier ones.
    /// </summary>
    protected class Area
    {
        public TERRAINTYPE m_eType;
        public bool m_bCircle;
        public Vector2 m_vCenter;
        public float m_fRadius;
        public Vector2 m_vMin;
        public Vector2 m_vMax;
        public float m_fHeight;

        public bool Contains(float x, float z)
        {
            if (m_bCircle)
                return (new Vector2(x, z) - m_vCenter).magnitude <= m_fRadius;
            return x >= m_vMin.x && x <= m_vMax.x && z >= m_vMin.y && z <= m_vMax.y;
        }
    }

    public float m_fCurWindSpeed = 0f;      // m/s
    public float m_fCurWindAngle = 0f;      // degree, 0 = +z
    public Vector3 m_sCurWindDirection = Vector3.zero;
    public float m_fCurTemperature = 0f;
    public float m_fCurHumidity = 0f;

    protected CCourseDataEntity m_kCourse = null;
    protected int m_nHoleNumber = 1;
    protected int m_nTeeNumber = 1;
    protected int m_nHoleCupNumber = 1;
    protected int m_nNextShot = 1;

    protected Vector3[] m_sTeePos = new Vector3[CConst.MAX_TEE_COUNT];
    protected Vector3[] m_sHoleCupPos = new Vector3[CConst.MAX_HOLECUP_COUNT];
    protected List<Area> m_lstArea = new List<Area>();
    protected Vector2 m_vBoundMin = new Vector2(-1000f, -1000f);
    protected Vector2 m_vBoundMax = new Vector2(1000f, 1000f);
    protected float m_fGroundHeight = 0f;

    protected bool m_bFlagEnable = true;
    protected bool m_bFlagRender = true;
    protected bool m_bFlagCollider = true;
    protected Vector3 m_vFlagScale = Vector3.one;
    protected Vector3 m_vTeePinPos = Vector3.zero;
    protected bool m_bTeePinShot = false;

    #region Course and hole
    public void InitCourse(int presetID)
    {
        m_kCourse = CCourseData.Instance.GetCourseData(presetID);
        if (m_kCourse != null)
        {
            m_fCurTemperature = m_kCourse.m_nTemperature;
            m_fCurHumidity = m_kCourse.m_nHumidity;
        }
    }

    /// <summary>
    /// Sets up the hole: its tees, cups and areas from GAMEDATA/HoleInfo/C###_##, the wind
    /// (m/s) and the tee and cup in play (both numbered from 1, as the server sends them).
    /// </summary>
    public void InitHole(int holeNumber, int windPower, int windDirection, int teePosition, int holeCupIndex)
    {
        m_nHoleNumber = holeNumber;
        m_nTeeNumber = Mathf.Clamp(teePosition, 1, CConst.MAX_TEE_COUNT);
        m_nHoleCupNumber = Mathf.Clamp(holeCupIndex, 1, CConst.MAX_HOLECUP_COUNT);
        m_nNextShot = 1;
        m_bTeePinShot = false;

        LoadHoleInfo(string.Format("GAMEDATA/HoleInfo/C{0:000}_{1:00}", GetCourseIndex(), holeNumber));
        SetWind(windPower, windDirection);
    }

    protected void LoadHoleInfo(string path)
    {
        m_lstArea.Clear();
        for (int i = 0; i < m_sTeePos.Length; i++) m_sTeePos[i] = Vector3.zero;
        for (int i = 0; i < m_sHoleCupPos.Length; i++) m_sHoleCupPos[i] = Vector3.zero;

        XMLDoc doc = new XMLDoc(path, false);
        if (doc.FileNotFount)
        {
            Singleton<LogManager>.Instance.LogError("CTerrain : no hole info " + path);
            return;
        }

        XmlNode root = doc.GetDocument().SelectSingleNode("/HoleInfo");
        if (root == null)
            return;
        XmlElement eRoot = root as XmlElement;
        Vector3 v;
        float.TryParse(eRoot.GetAttribute("ground"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out m_fGroundHeight);
        Vector2 b;
        if (XMLUtil.ParseVector2(eRoot.GetAttribute("min"), out b)) m_vBoundMin = b;
        if (XMLUtil.ParseVector2(eRoot.GetAttribute("max"), out b)) m_vBoundMax = b;

        foreach (XmlNode node in root.ChildNodes)
        {
            XmlElement e = node as XmlElement;
            if (e == null)
                continue;
            int id;
            int.TryParse(e.GetAttribute("id"), out id);
            switch (e.Name)
            {
                case "T":
                    if (id >= 1 && id <= m_sTeePos.Length && XMLUtil.ParseVector3(e.GetAttribute("pos"), out v))
                        m_sTeePos[id - 1] = v;
                    break;
                case "H":
                    if (id >= 1 && id <= m_sHoleCupPos.Length && XMLUtil.ParseVector3(e.GetAttribute("pos"), out v))
                        m_sHoleCupPos[id - 1] = v;
                    break;
                case "Area":
                    {
                        Area area = new Area();
                        XMLUtil.StringToEnum<TERRAINTYPE>(e.GetAttribute("type"), ref area.m_eType);
                        float.TryParse(e.GetAttribute("height"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out area.m_fHeight);
                        if (XMLUtil.ParseVector2(e.GetAttribute("center"), out area.m_vCenter))
                        {
                            area.m_bCircle = true;
                            float.TryParse(e.GetAttribute("radius"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out area.m_fRadius);
                        }
                        else
                        {
                            XMLUtil.ParseVector2(e.GetAttribute("min"), out area.m_vMin);
                            XMLUtil.ParseVector2(e.GetAttribute("max"), out area.m_vMax);
                        }
                        m_lstArea.Add(area);
                    }
                    break;
            }
        }
    }

    public int GetHoleNumber()
    {
        return m_nHoleNumber;
    }

    public int GetTeeNumber()
    {
        return m_nTeeNumber;
    }

    public int GetHoleCupNumber()
    {
        return m_nHoleCupNumber;
    }

    public int GetCourseIndex()
    {
        return (m_kCourse == null) ? 0 : m_kCourse.m_nCourseIndex;
    }

    public int GetCourseNumber()
    {
        return GetCourseIndex();
    }

    public COURSE GetCourse()
    {
        return (COURSE)GetCourseIndex();
    }

    public int GetParNumber()
    {
        if (m_kCourse == null || m_nHoleNumber < 1 || m_nHoleNumber > m_kCourse.m_CHoleData.Length || m_kCourse.m_CHoleData[m_nHoleNumber - 1] == null)
            return 4;
        return m_kCourse.m_CHoleData[m_nHoleNumber - 1].m_nParNumber;
    }

    public void SetNextShot(int shot)
    {
        m_nNextShot = shot;
    }

    /// <summary>
    /// The helper objects of the tee (tee markers) are shown only before the first shot.
    /// </summary>
    public void HideHelpObject(int shotCount)
    {
        m_bTeePinShot = shotCount > 0;
    }
    #endregion

    #region Positions
    public Vector3 GetTShotPos(int teeNumber)
    {
        int i = Mathf.Clamp(teeNumber, 1, m_sTeePos.Length) - 1;
        Vector3 pos = m_sTeePos[i];
        pos.y = GetTerrainHeight(pos) + CConst.BALL_RADIUS;
        return pos;
    }

    public Vector3 GetHoleCupPos()
    {
        return m_sHoleCupPos[m_nHoleCupNumber - 1];
    }

    public void SetHoleCupPos(int holeCupNumber)
    {
        m_nHoleCupNumber = Mathf.Clamp(holeCupNumber, 1, CConst.MAX_HOLECUP_COUNT);
    }

    /// <summary>
    /// The hole: the cup on the ground of the green.
    /// </summary>
    public Vector3 GetHolePos()
    {
        Vector3 pos = GetHoleCupPos();
        pos.y = GetAreaHeight(pos.x, pos.z);
        return pos;
    }

    public Vector3 GetHoleCenterPos()
    {
        return GetHolePos();
    }

    // The cup's rim and bottom.
    public float GetHoleHeightOut()
    {
        return GetHolePos().y;
    }

    public float GetHoleHeightOut(Vector3 pos)
    {
        return GetHoleHeightOut();
    }

    public float GetHoleHeightIn()
    {
        return GetHolePos().y - CConst.HOLE_RADIUS * 2f;
    }

    /// <summary>
    /// The landing point of a shot of the given length from pos toward the hole: straight at the
    /// hole, stopping at it when the hole is nearer.
    /// </summary>
    public Vector3 GetIPPos(Vector3 pos, float distance, int teeNumber)
    {
        Vector3 hole = GetHolePos();
        Vector3 dir = hole - pos;
        dir.y = 0f;
        float holeDist = dir.magnitude;
        if (holeDist < 0.001f)
            return hole;
        Vector3 ip = pos + dir / holeDist * Mathf.Min(distance, holeDist);
        ip.y = GetTerrainHeight(ip);
        return ip;
    }

    public void SetTeePin(bool bTShot, int teeNumber)
    {
        if (bTShot)
            m_vTeePinPos = GetTShotPos(teeNumber);
    }

    public void ShotTeePin(Vector3 targetPos)
    {
        m_bTeePinShot = true;
    }
    #endregion

    #region Terrain
    protected Area GetArea(float x, float z)
    {
        for (int i = m_lstArea.Count - 1; i >= 0; i--)
        {
            if (m_lstArea[i].Contains(x, z))
                return m_lstArea[i];
        }
        return null;
    }

    protected float GetAreaHeight(float x, float z)
    {
        Area area = GetArea(x, z);
        return m_fGroundHeight + ((area == null) ? 0f : area.m_fHeight);
    }

    public bool IsTerrainExist(Vector3 pos)
    {
        return pos.x >= m_vBoundMin.x && pos.x <= m_vBoundMax.x && pos.z >= m_vBoundMin.y && pos.z <= m_vBoundMax.y;
    }

    /// <summary>
    /// The terrain at a point: the hole inside the cup, the topmost area, the rough elsewhere
    /// on the course and out of bounds off it.
    /// </summary>
    public TERRAINTYPE GetTerrainType(Vector3 pos)
    {
        if (!IsTerrainExist(pos))
            return TERRAINTYPE.TT_SEMIROUGH_OB;

        Vector3 cup = GetHoleCupPos();
        if (CUtilPlugin.Instance.GetDistXZ(cup, pos) < CConst.HOLE_RADIUS)
            return TERRAINTYPE.TT_HOLE;

        Area area = GetArea(pos.x, pos.z);
        return (area == null) ? TERRAINTYPE.TT_SEMIROUGH : area.m_eType;
    }

    public float GetTerrainHeight(Vector3 pos)
    {
        return GetAreaHeight(pos.x, pos.z);
    }

    public float GetTerrainHeightFromBall(Vector3 pos, int teeNumber)
    {
        return GetTerrainHeight(pos);
    }

    // The areas are flat.
    public Vector3 GetTerrainNormalFromBall(Vector3 pos)
    {
        return Vector3.up;
    }

    /// <summary>
    /// False when the point is off the course.
    /// </summary>
    public bool GetTerrainInfo(Vector3 pos, out float height, out Vector3 normal, out TERRAINTYPE eType, out TERRAINGROUP eGroup)
    {
        height = GetTerrainHeight(pos);
        normal = Vector3.up;
        eType = GetTerrainType(pos);
        eGroup = GetTerrainGroupByTerrainType(eType);
        return IsTerrainExist(pos);
    }

    public TERRAINGROUP GetTerrainGroupByTerrainType(TERRAINTYPE eType)
    {
        switch (eType)
        {
            case TERRAINTYPE.TT_TGREEN: return TERRAINGROUP.TG_TGREEN;
            case TERRAINTYPE.TT_FAIRWAY: return TERRAINGROUP.TG_FAIRWAY;
            case TERRAINTYPE.TT_CARA: return TERRAINGROUP.TG_CARA;
            case TERRAINTYPE.TT_GREEN: return TERRAINGROUP.TG_GREEN;
            case TERRAINTYPE.TT_SEMIROUGH:
            case TERRAINTYPE.TT_SEMIROUGH_OB: return TERRAINGROUP.TG_SEMIROUGH;
            case TERRAINTYPE.TT_HEAVYROUGH:
            case TERRAINTYPE.TT_HEAVYROUGH_OB: return TERRAINGROUP.TG_HEAVYROUGH;
            case TERRAINTYPE.TT_BUNKER: return TERRAINGROUP.TG_BUNKER;
            case TERRAINTYPE.TT_ROAD:
            case TERRAINTYPE.TT_ROAD_OB: return TERRAINGROUP.TG_ROAD;
            case TERRAINTYPE.TT_WATER: return TERRAINGROUP.TG_WATER;
            case TERRAINTYPE.TT_ICE: return TERRAINGROUP.TG_ICE;
            case TERRAINTYPE.TT_HOLE: return TERRAINGROUP.TG_HOLE;
        }
        return TERRAINGROUP.TG_UNKNOWN;
    }

    public bool IsOBTerrainType(TERRAINTYPE eType)
    {
        return eType == TERRAINTYPE.TT_SEMIROUGH_OB || eType == TERRAINTYPE.TT_HEAVYROUGH_OB || eType == TERRAINTYPE.TT_ROAD_OB;
    }

    public bool IsWaterTerrainType(TERRAINTYPE eType)
    {
        return eType == TERRAINTYPE.TT_WATER;
    }

    public bool IsOBWaterTerrainType(TERRAINTYPE eType)
    {
        return IsOBTerrainType(eType) || IsWaterTerrainType(eType);
    }

    // The tutorial holes use no terrain of their own.
    public bool IsTutorialTerrainType(TERRAINTYPE eType)
    {
        return false;
    }

    /// <summary>
    /// The terrain type a terrain collider stands for, from its name ("GREEN", "BUNKER", ...).
    /// </summary>
    public TERRAINTYPE GetTerrainTypeByName(string name)
    {
        TERRAINTYPE eType = TERRAINTYPE.TT_UNKNOWN;
        if (!string.IsNullOrEmpty(name))
            XMLUtil.StringToEnum<TERRAINTYPE>("TT_" + name.ToUpper(), ref eType);
        return eType;
    }

    /// <summary>
    /// A ray from pos along dir, up to maxdist, against the terrain's colliders.
    /// </summary>
    public bool GetTerrainCollision(Vector3 pos, Vector3 dir, out RaycastHit hit, float maxdist)
    {
        return Physics.Raycast(pos, dir.normalized, out hit, maxdist, 1 << LayerMask.NameToLayer("Terrain"));
    }

    /// <summary>
    /// A ray from pos along dir, up to maxdist, against the objects on the course (trees, rocks,
    /// the flag).
    /// </summary>
    public bool GetObjectCollision(Vector3 pos, Vector3 dir, out RaycastHit hit, float maxdist)
    {
        return Physics.Raycast(pos, dir.normalized, out hit, maxdist, (1 << LayerMask.NameToLayer("Object")) | (1 << LayerMask.NameToLayer("Flag")));
    }

    public OBJECTTYPE GetObjectTypeByName(string name)
    {
        OBJECTTYPE eType = OBJECTTYPE.OT_TREE;
        if (!string.IsNullOrEmpty(name))
            XMLUtil.StringToEnum<OBJECTTYPE>("OT_" + name.ToUpper(), ref eType);
        return eType;
    }
    #endregion

    #region Wind
    /// <summary>
    /// Wind of the given speed (m/s), blowing toward the given angle (degrees, 0 = +z): the
    /// physics takes the speed and the unit direction apart; a mulligan sets back the speed and
    /// angle kept from m_fCurWindSpeed/m_fCurWindAngle.
    /// </summary>
    public void SetWind(int windPower, int windAngle)
    {
        m_fCurWindSpeed = windPower;
        m_fCurWindAngle = windAngle;
        float rad = windAngle * CConst.D2R;
        m_sCurWindDirection = new Vector3(Mathf.Sin(rad), 0f, Mathf.Cos(rad));
    }
    #endregion

    #region Flag and lights
    public void SetFlagEnable(bool enable)
    {
        m_bFlagEnable = enable;
    }

    public void SetFlagRenderEnable(bool enable)
    {
        m_bFlagRender = enable;
    }

    public void SetFlagCollider(bool enable)
    {
        m_bFlagCollider = enable;
    }

    public bool GetFlagColliderEnable()
    {
        return m_bFlagCollider && m_bFlagEnable;
    }

    public void SetFlagScale(float scale, float scale2, float scale3)
    {
        m_vFlagScale = new Vector3(scale, scale2, scale3);
    }

    public GameObject GetMainLight()
    {
        return GameObject.Find("Light_main");
    }

    public float GetMainLightDefaultIntensity()
    {
        return 1f;
    }

    public void StartScreenCapture()
    {
        CEngine.Instance.StartScreenCapture();
    }

    public void EndScreenCapture()
    {
        CEngine.Instance.EndScreenCapture();
    }
    #endregion
}
