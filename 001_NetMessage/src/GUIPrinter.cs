/*
 * Keeps one process-wide table of text labels keyed by string and draws an entry with Unity's
 * immediate-mode GUI in the component's font. Any code can add, replace or remove labels through
 * the static methods, which share a single lock. The table is static, so every instance sees the
 * same entries, while the font comes from whichever instance draws. The component survives scene
 * loads, so registered labels outlive the scene that added them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GUIPrinter : MonoBehaviour {

    #region GUISettings
    public Font m_Font;
    public bool m_bShow = true;
    float m_fontSize = 10;

    /// <summary>
    /// Static and keyed by string, so all instances and callers share it and a key holds at most
    /// one label.
    /// </summary>
    private static Dictionary<string, GUIInfo> m_GUIInfoDic = new Dictionary<string, GUIInfo>();
    private static System.Object m_thisLock = new System.Object();

    void Start()
    {
        DontDestroyOnLoad(this);
    }

    public static void AddGUIInfo(string key, string text, Rect rect, Color color, float fontSize = 10f)
    {
        // Add and remove take the same lock, so two callers never change the dictionary at the
        // same time.
        lock (m_thisLock)
        {
            if (m_GUIInfoDic.ContainsKey(key))
            {
                // An existing key is overwritten with a new GUIInfo, so a second call with the
                // same key replaces the label instead of throwing as Add would.
                m_GUIInfoDic[key] = new GUIInfo(text, rect, color, fontSize);
            }
            else
            {
                m_GUIInfoDic.Add(key, new GUIInfo(text, rect, color, fontSize));
            }
        }
    }

    public static void DelGUIInfo(string key)
    {
        lock (m_thisLock)
        {
            // Removing a key that is not present does nothing.
            if (m_GUIInfoDic.ContainsKey(key))
            {
                m_GUIInfoDic.Remove(key);
            }
        }
    }

    bool DrawLabel(GUIInfo info)
    {
        switch (info.m_type)
        {
            case GUIInfo.eGUIInfoType.GUI_TYPE_STR:
                {
                    // Each call copies the skin's label style, so font, colour and size apply to
                    // this entry only and the skin stays unchanged; the float size is truncated,
                    // e.g. 12.7 becomes 12.
                    GUIStyle guiStyle = new GUIStyle(GUI.skin.label);
                    guiStyle.font = this.m_Font;
                    guiStyle.normal.textColor = info.m_color;
                    guiStyle.fontSize = (int)info.m_fontSize;
                    GUI.Label(info.m_rect, info.m_text, guiStyle);
                }
                break;
            case GUIInfo.eGUIInfoType.GUI_TYPE_IMG:
                break;

            default:
                return false;
        }
        return true;
    }
#endregion
}

public class GUIInfo
{
    public enum eGUIInfoType
    {
        GUI_TYPE_STR,
        GUI_TYPE_IMG,
        MAX
    }
    public eGUIInfoType m_type = eGUIInfoType.MAX;
    public Rect m_rect = new Rect();
    public string m_text = string.Empty;
    public float m_fontSize = 10f;
    public Color m_color;
    public GUIInfo(string text, Rect rect, Color color, float size = 10)
    {
        // The constructor marks every instance it builds as text, replacing the MAX default on the
        // field.
        m_type = eGUIInfoType.GUI_TYPE_STR;

        m_rect = rect;
        m_text = text;
        m_fontSize = size;
        m_color = color;
    }
}
