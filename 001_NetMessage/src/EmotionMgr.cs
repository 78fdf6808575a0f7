/*
 * Loads the emoticon table and each lobby's emoticon board from GAMEDATA/EmotionScript when the
 * singleton is built, then answers lookups by icon index or lobby state. Two tables, keyed by
 * player unique id, hold the receivers where a player's received emoticon is drawn.
 * ChangeRecvEmotion updates the player's receiver of each kind, if any. An old GUI button is
 * destroyed here when it is replaced or removed, while a uGUI icon is only dropped from its table.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System.Globalization;

/// <summary>
/// Keeps the emoticon table, the emoticon each screen offers, and who is shown receiving one:
/// old GUI buttons (UI_EmotionRecvBtn) and uGUI icons (UI_EmoticonRecvIcon) by player unique id.
/// </summary>
public class EmotionMgr : Singleton<EmotionMgr>
{
    /// <summary>
    /// Cleared in ChangeRecvEmotion once the local player's own emoticon comes back.
    /// </summary>
    public bool bEmotionBtnLock = false;
    public bool bEmotionPackLock = false;
    public bool bMultiInGameState = false;
    public int nEmotionBtnClickIndex = -1;

    public float EmotionClipYMin = 0f;
    public float EmotionClipYMax = 0f;

    public EmotionPosInfo CurEmotionInfo = null;

    /// <summary>
    /// Keyed by the Index attribute; a repeated index keeps the last entry read.
    /// </summary>
    private Dictionary<int, EmotionIconInfo> m_dicIconInfo = new Dictionary<int, EmotionIconInfo>();
    private List<EmotionPosInfo> m_listPosInfo = new List<EmotionPosInfo>();

    /// <summary>
    /// Buttons are created and destroyed here; icons in the next table are only registered and
    /// forgotten.
    /// </summary>
    private Dictionary<ushort, UI_EmotionRecvBtn> m_dicRecvBtn = new Dictionary<ushort, UI_EmotionRecvBtn>();
    private Dictionary<ushort, UI_EmoticonRecvIcon> m_dicRecvIcon = new Dictionary<ushort, UI_EmoticonRecvIcon>();

    public EmotionMgr()
    {
        // A missing file leaves both tables empty, so every lookup returns null.
        Parse("GAMEDATA/EmotionScript");
    }

    public bool Parse(string strFile)
    {
        XMLDoc xml = new XMLDoc(strFile, false);
        if (xml.FileNotFount)
            return false;

        // A missing attribute or a bad number throws, is logged and returns false; entries read
        // before that point stay in the tables.
        try
        {
            m_dicIconInfo.Clear();
            foreach (XmlNode xn in xml.SelectNodes("/db/Emotion_Set/Emotion_Info"))
            {
                EmotionIconInfo info = new EmotionIconInfo();
                info._nIndex = int.Parse(xn.Attributes["Index"].Value);
                info._strImgName = xn.Attributes["Image"].Value;
                info._strSoundName = xn.Attributes["Sound"].Value;
                m_dicIconInfo[info._nIndex] = info;
            }

            m_listPosInfo.Clear();
            foreach (XmlNode xn in xml.SelectNodes("/db/Emotion_Pos_Set/Emotion_Pos_Info"))
            {
                EmotionPosInfo info = new EmotionPosInfo();
                // The State text must spell an EMTION_STATE name exactly, for example
                // eMULTI_LOBBY.
                info._eState = (EmotionPosInfo.EMTION_STATE)Enum.Parse(typeof(EmotionPosInfo.EMTION_STATE), xn.Attributes["State"].Value);
                // Invariant culture makes "1.5" parse the same on devices whose locale uses a
                // decimal comma.
                info._fPosX = float.Parse(xn.Attributes["PosX"].Value, CultureInfo.InvariantCulture);
                info._fPosY = float.Parse(xn.Attributes["PosY"].Value, CultureInfo.InvariantCulture);
                // "3,7,12" gives [3, 7, 12]; an empty entry, as after a trailing comma, throws and
                // ends the parse.
                foreach (string id in xn.Attributes["Emotions"].Value.Split(','))
                {
                    info._listEmotions.Add(int.Parse(id));
                }
                m_listPosInfo.Add(info);
            }
        }
        catch (Exception e)
        {
            Singleton<LogManager>.Instance.LogError("EmotionScript Parse Exception : " + e);
            return false;
        }
        return true;
    }

    public EmotionPosInfo GetEmotionInfo(EmotionPosInfo.EMTION_STATE state)
    {
        // The first board with the state, or null if none.
        return m_listPosInfo.Find(rx => rx._eState == state);
    }

    public EmotionIconInfo GetEmotionIconInfo(int index)
    {
        EmotionIconInfo info;
        // Null when the index is not in the table.
        m_dicIconInfo.TryGetValue(index, out info);
        return info;
    }

    /// <summary>
    /// Puts an old GUI receiver beside a player's button; a received emoticon shows there.
    /// </summary>
    public void AddRecvEmotion(GuiControl parent, ushort uniqueId, int emotionId, float marginx, float marginy, UI_EmotionRecvBtn.eEMORION_DIR dir, TextureMgr.AlignOPT alignOpt, float scale = 1f)
    {
        // Removing first destroys an earlier button for the same player.
        RemoveRecvEmotion(uniqueId);
        m_dicRecvBtn[uniqueId] = new UI_EmotionRecvBtn(parent, emotionId, marginx, marginy, dir, alignOpt, scale);
    }

    public void AddRecvEmotion(ushort uniqueId, int emotionId, UI_EmoticonRecvIcon icon)
    {
        // A negative emotionId registers the icon without showing anything.
        m_dicRecvIcon[uniqueId] = icon;
        if (emotionId >= 0)
        {
            icon.SetIcon(emotionId);
        }
    }

    public void RemoveRecvEmotion(ushort uniqueId)
    {
        UI_EmotionRecvBtn btn;
        if (m_dicRecvBtn.TryGetValue(uniqueId, out btn))
        {
            btn.Destroy(true);
            m_dicRecvBtn.Remove(uniqueId);
        }
        // Icons are not destroyed here, only forgotten.
        m_dicRecvIcon.Remove(uniqueId);
    }

    /// <summary>
    /// Shows the emoticon on the receiver of the player; the player's own shown emoticon frees the
    /// emoticon buttons again.
    /// </summary>
    public void ChangeRecvEmotion(ushort uniqueId, int emotionId)
    {
        UI_EmotionRecvBtn btn;
        if (m_dicRecvBtn.TryGetValue(uniqueId, out btn))
        {
            btn.SetEmotion(emotionId);
        }

        UI_EmoticonRecvIcon icon;
        if (m_dicRecvIcon.TryGetValue(uniqueId, out icon))
        {
            icon.OnRefresh(emotionId);
        }

        // Only the echo of the local player's own emoticon releases the lock.
        if (Singleton<RoomManager>.Instance.MyPlayer != null && Singleton<RoomManager>.Instance.MyPlayer.UniqueID == uniqueId)
        {
            bEmotionBtnLock = false;
        }
    }

    public void ClearEmotionRecv()
    {
        // Only buttons are destroyed; icons are left to the UI that owns them.
        foreach (UI_EmotionRecvBtn btn in m_dicRecvBtn.Values)
        {
            btn.Destroy(true);
        }
        m_dicRecvBtn.Clear();
        m_dicRecvIcon.Clear();
    }
}
