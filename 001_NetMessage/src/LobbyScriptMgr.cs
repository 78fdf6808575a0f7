/*
 * Loads GAMEDATA/LobbyScript once, in the constructor, into three collections: timed lobby script
 * entries, button positions sorted by mSort, and "new" badges keyed by button type. The first
 * script entry whose period contains the TimeManager's current time selects the lobby background
 * texture and an effect prefab. StartEffect builds a fixed camera prefab plus that effect and
 * keeps both, and EndEffect destroys them, so calls are meant to be paired. CheckNewBtn shows a
 * badge only inside its entry's time window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LobbyScriptMgr : Singleton<LobbyScriptMgr>
{

    private List<LobbyScriptData> m_ListLobbyScriptDatas = new List<LobbyScriptData>();
    private List<LobbyBtnData> m_ListLobbyBtn = new List<LobbyBtnData>();
    private Dictionary<LobbyNewBtn.eLobbyNewBtn, LobbyNewBtn> m_DicLobbyNew = new Dictionary<LobbyNewBtn.eLobbyNewBtn, LobbyNewBtn>();

    public List<LobbyBtnData> ListLobbyBtn { get { return m_ListLobbyBtn; } }

    public LobbyScriptMgr()
    {
        Parse("GAMEDATA/LobbyScript");
    }

    public bool Parse(string strFile)
    {
        XMLDoc kXMLDoc = new XMLDoc(strFile, false);
        System.Xml.XmlNodeList kNodeList = kXMLDoc.SelectNodes("/db/LobbyScript_Set/LobbyScriptInfo");
        
        foreach (System.Xml.XmlNode node in kNodeList)
        {

            System.Xml.XmlElement kElement = node as System.Xml.XmlElement;
            LobbyScriptData kData = new LobbyScriptData();
            if (kData.Parse(kElement) == true)
            {
                m_ListLobbyScriptDatas.Add(kData);

            }
        }

        System.Xml.XmlNodeList kNodeListBtn = kXMLDoc.SelectNodes("/db/LobbyScript_Set/BTN_Position_Info");

        foreach (System.Xml.XmlNode node in kNodeListBtn)
        {

            System.Xml.XmlElement kElement = node as System.Xml.XmlElement;
            LobbyBtnData kData = new LobbyBtnData();
            if (kData.Parse(kElement) == true)
            {
                m_ListLobbyBtn.Add(kData);

            }
        }

        // The mSort values decide the order ListLobbyBtn exposes. List.Sort is not stable, so
        // buttons with equal mSort may come out in any order.
        m_ListLobbyBtn.Sort(delegate(LobbyBtnData xInfo, LobbyBtnData yInfo)
        {
            return xInfo.mSort.CompareTo(yInfo.mSort);
        });


        System.Xml.XmlNodeList Listtarget = kXMLDoc.SelectNodes("/db/LobbyScript_Set/BTN_NEW_Info");
        foreach (System.Xml.XmlNode node in Listtarget)
        {
            System.Xml.XmlElement element = node as System.Xml.XmlElement;
            LobbyNewBtn m_NewBtnInfo = new LobbyNewBtn();
            if (m_NewBtnInfo.Parse(element) == true)
            {
                // Dictionary.Add throws on a duplicate key, so two BTN_NEW_Info entries for the
                // same button type abort construction.
                m_DicLobbyNew.Add(m_NewBtnInfo.mLobbyNewBtn, m_NewBtnInfo);
            }
        }

        return true;
    }

    /// <summary>
    /// Expects the layout "yyyy-MM-dd HH:mm", which splits into exactly five parts; adding seconds
    /// makes six and returns MinValue. Non-numeric or out-of-range parts throw instead of returning
    /// MinValue.
    /// </summary>
    public DateTime GetDateTime(string strTime)
    {
        string[] strDate = strTime.Split(new char[] { '-', ' ', ':' });
        if (strDate.Length != 5)
            return DateTime.MinValue;

        return new DateTime(int.Parse(strDate[0]), int.Parse(strDate[1]),
            int.Parse(strDate[2]), int.Parse(strDate[3]), int.Parse(strDate[4]), 0);
    }

    /// <summary>
    /// Scans in XML order and returns the first match, so overlapping periods resolve to the
    /// earlier entry. Both bounds are strict, so an entry is inactive at exactly its start or end
    /// minute.
    /// </summary>
    public LobbyScriptData GetLobbyScriptData()
    {
        foreach (var scriptData in m_ListLobbyScriptDatas)
        {
            // A "0" start or end disables an entry without removing it.
            if ("0" == scriptData.Period_Start || "0" == scriptData.Period_End)
                continue;

            var StartTime = GetDateTime(scriptData.Period_Start);
            var EndTime = GetDateTime(scriptData.Period_End);

            if (DateTime.MinValue == StartTime || DateTime.MinValue == EndTime)
                continue;

            var now = Singleton<TimeManager>.Instance.GetCurrentTime();

            if (StartTime < now && now < EndTime)
                return scriptData;
        }

        return null;
    }

    /// <summary>
    /// Falls back to defaultBG when no entry is active, the active entry has no contents, or
    /// TaiManager finds no texture for those contents.
    /// </summary>
    public TexInfo GetBGTexInfo(string defaultBG = "ui_main_back_a")
    {
        var datas = GetLobbyScriptData();

        TexInfo ret = null;

        if (datas != null && datas.contents != null)
            ret = TaiManager.Instance.GetInfo(datas.contents);

        return (ret == null) ? TaiManager.Instance.GetInfo(defaultBG) : ret;
    }

    GameObject effectCameraObject;

    GameObject effectObject;

    /// <summary>
    /// Each call reloads the effect through ResourceLoader, so it is true only when the active
    /// entry names an effect that loads as a GameObject.
    /// </summary>
    public bool IsActive()
    {
        return (GetEffect() != null);
    }

    public GameObject GetEffect()
    {
        var data = GetLobbyScriptData();

        if (data == null || data.Effect == null)
            return null;

        UnityEngine.Object ret = ResourceLoader.Load(data.Effect);
        return ret as GameObject;
    }

    public bool StartEffect()
    {
        if (!IsActive()) return false;        

        // Returns early when both objects already exist, so repeated calls do not stack copies.
        if (effectCameraObject != null && effectObject != null) return true;

        UnityEngine.Object camera = ResourceLoader.Load("prefabs/ChristMas_Camera");
        effectCameraObject = UnityEngine.GameObject.Instantiate(camera as UnityEngine.GameObject) as UnityEngine.GameObject;
        
        UnityEngine.GameObject eff =  GetEffect();
        effectObject = UnityEngine.GameObject.Instantiate(eff) as UnityEngine.GameObject;

        return true;
    }

    /// <summary>
    /// Clearing the fields lets the next StartEffect build fresh instances.
    /// </summary>
    public bool EndEffect()
    {
        if (effectCameraObject != null)
        {
            GameObject.Destroy(effectCameraObject);
            effectCameraObject = null;
        }

        if (effectObject != null)
        {
            GameObject.Destroy(effectObject);
            effectObject = null;
           
        }
        return true;
    }

    public bool CheckNewBtn(LobbyNewBtn.eLobbyNewBtn type)
    {
        if (m_DicLobbyNew.ContainsKey(type) == false) return false;

        // The badge needs both mNewIcon and a strictly open window; the current time is read
        // separately for each bound.
        if (m_DicLobbyNew[type].mNewIcon &&
            m_DicLobbyNew[type].mStartDateTime < Singleton<TimeManager>.Instance.GetCurrentTime() &&
            Singleton<TimeManager>.Instance.GetCurrentTime() < m_DicLobbyNew[type].mEndDateTime)
        {
            return true;
        }
        return false;
    }
}
