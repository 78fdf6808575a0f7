/*
 * Reads one NPC talk record from an XML element into public fields: several indexes, a type and
 * value, a hole-distance range, an emotion index, a terrain list, and localized name and talk
 * text. Parse fills all of these in one pass and resolves the name and talk keys through
 * LocalizedMgr immediately. The stored text is therefore in the language set at parse time and
 * does not follow later language changes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;


public class NpcTalkData
{
    // Npc 인덱스
    public int _talkIndex;
    public string _npcName;
    public string _npcNameKey;

    // Npc 이미지
    public string _npcImage;

    // 토너먼트 인덱스
    public int _tournamentIndex;

    // 퀘스트 인덱스
    public int _questIndex;

    // 홀
    public int _hole;

    // Npc 타입
    public eTALK_TYPE _type;

    // 타입 별 값
    public int _value;
    /// <summary>
    /// Set from Hole_Distance. Both bounds are 0 for HOLEOUT records.
    /// </summary>
    public float _holeDistMin;
    public float _holeDistMax;

    // Npc 표정 인덱스
    public int _emotionIndex;

    // 지형 리스트
    public List<gs.BALLANGLEOBJECTTYPE> _terrain = new List<gs.BALLANGLEOBJECTTYPE>();

    // 대사
    public string _npcTalkKey;
    public string _npcTalk;

    public void Parse(XmlNode xn)
    {
        XmlElement element = xn as XmlElement;

        // Attributes read through xn.Attributes[...] are required, because a missing one gives a
        // null node and the .Value access throws. Attributes read with GetAttribute fall back to
        // an empty string.
        _talkIndex = int.Parse(xn.Attributes["Talk_Index"].Value);

        _npcNameKey = xn.Attributes["NPC"].Value;
        // Resolved with LocalizedMgr's current language. An unknown key gives an empty name.
        _npcName = LocalizedMgr.Instance.GetLocalText(_npcNameKey);
        
        
        _npcImage = element.GetAttribute("NPC_Image");

        _tournamentIndex = int.Parse(xn.Attributes["Tournament_Index"].Value);

        _questIndex = int.Parse(xn.Attributes["Quest_Index"].Value);

        _hole = int.Parse(xn.Attributes["Hole"].Value);

        // 타입
        string type = xn.Attributes["Type"].Value;
        // The comparison ignores case. A type other than PLAYING or HOLEOUT leaves _type at its
        // earlier value, which is TALK_PLAYING on a new object.
        if (type.ToUpper().Equals("PLAYING"))
        {
            _type = eTALK_TYPE.TALK_PLAYING;
        }
        else if (type.ToUpper().Equals("HOLEOUT"))
        {
            _type = eTALK_TYPE.TALK_HOLEOUT;
        }

        _value = int.Parse(xn.Attributes["value"].Value);

        // 지형
        GetTerrain(element.GetAttribute("Terrain"));

        // 홀 거리
        if (_type != eTALK_TYPE.TALK_HOLEOUT)
        {
            // 최소, 최대로 나누어진 거리
            string strHoleDist = xn.Attributes["Hole_Distance"].Value;
            // Hole_Distance has the form "min,max" in the invariant culture, so "3.5,12" gives 3.5
            // and 12. It is required for every type except HOLEOUT, and a value without a comma
            // throws when arrHoleDist[1] is read.
            string[] arrHoleDist = strHoleDist.Split(new char[] { ',' });

            _holeDistMin = float.Parse(arrHoleDist[0], CultureInfo.InvariantCulture);
            _holeDistMax = float.Parse(arrHoleDist[1], CultureInfo.InvariantCulture);
        }
        else
        {
            _holeDistMax = 0;
            _holeDistMin = 0;
        }

        // 표정 인덱스
        _emotionIndex = int.Parse(xn.Attributes["Emotion"].Value);

        // 대사
        _npcTalkKey = element.GetAttribute("Npc_TALK_KEY");

        _npcTalk = LocalizedMgr.Instance.GetLocalText(_npcTalkKey);
    }

    private void GetTerrain(string strTerrain)
    {
        // An empty attribute splits into one empty piece, which maps to COUNT. Each call appends
        // to _terrain instead of replacing it.
        string[] arrTerrain = strTerrain.Split(new char[] { ',' });

        for (int index = 0; index < arrTerrain.Length; index++)
        {
            if (arrTerrain[index].ToUpper().Equals("TEE"))
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.TEE);
            }
            else if (arrTerrain[index].ToUpper().Equals("FAIRWAY"))
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.FAIRWAY);
            }
            else if (arrTerrain[index].ToUpper().Equals("GREEN"))
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.GREEN);
            }
            else if (arrTerrain[index].ToUpper().Equals("BUNKER"))
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.BUNKER);
            }
            else if(arrTerrain[index].ToUpper().Equals("BUNKEREGG"))
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.BUNKEREGG);
            }
            else if (arrTerrain[index].ToUpper().Equals("SEMIROUGH"))
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.SEMIROUGH);
            }
            else if (arrTerrain[index].ToUpper().Equals("HEAVYROUGH"))
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.HEAVYROUGH);
            }
            else if (arrTerrain[index].ToUpper().Equals("ROAD"))
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.ROAD);
            }
            else
            {
                // Any name that does not match, including one with spaces around it, is stored as
                // COUNT.
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.COUNT);
            }
        }
    }

    public enum eTALK_TYPE
    {
        TALK_PLAYING = 0,
        TALK_HOLEOUT = 1,
    }
}
