/*
 * Loads NPC shot timing patterns and NPC talk lines from XML. NpcShotPaternManager.Parse reads
 * each aiTimePatern_info element into an AITimePatern of ten shot times, and GetTimePatern returns
 * one of them at random. A pattern maps elapsed seconds to a shot count, and a shot index to its
 * time. NpcTalkData parses one talk line, looks up its NPC name and text through LocalizedMgr at
 * parse time, and turns its terrain list into BALLANGLEOBJECTTYPE values.
 */
using NetMessage;
using System;
using System.Collections.Generic;
using System.Xml;

public class AITimePatern
{
    const int MAX_SHOTCOUNT = 10;
    public List<int> mShotTime = new List<int>();

    /// <summary>
    /// Appends shot1 to shot10 in order, so mShotTime[i] is the time of shot i+1. Each attribute
    /// must be an integer, because a missing one is an empty string, which Convert.ToInt32 rejects.
    /// Always returns true, and a second call appends ten more times.
    /// </summary>
    public bool Parse(System.Xml.XmlElement kElement)
    {
        for (int i = 0; i < MAX_SHOTCOUNT; i++)
        {
            string sAttrName = "shot" + (i + 1).ToString();
            mShotTime.Add(Convert.ToInt32(kElement.GetAttribute(sAttrName)));
        }

        return true;
    }

    /// <summary>
    /// Returns the index of the first shot time at or above nSecond. For times starting 5,10,15 and
    /// nSecond 12, the result is 2: two times lie below 12 when the times rise. A second beyond
    /// every time gives MAX_SHOTCOUNT.
    /// </summary>
    public int GetShotCount(int nSecond)
    {
        //들어온 초 미만인 것중 가장 높은 샷카운트 반환.
        for (int i = 0; i < mShotTime.Count; i++)
        {
            if (nSecond <= mShotTime[i])
            {
                return i;
            }
        }

        return MAX_SHOTCOUNT;
    }

    /// <summary>
    /// An index at or past the end of the list gives 0.
    /// </summary>
    public int GetShotTime(int index)
    {
        if (mShotTime.Count > index)
        {
            return mShotTime[index];
        }

        return 0;
    }
}

public class NpcShotPaternManager : Singleton<NpcShotPaternManager>
{
    public List<AITimePatern> mTimePatern = new List<AITimePatern>();
    Random kRandom = new Random();

    /// <summary>
    /// Every matched element is added, because AITimePatern.Parse never rejects one. A second call
    /// keeps the patterns already loaded and appends the new ones.
    /// </summary>
    public bool Parse(string fileName)
    {
        XMLDoc xml = new XMLDoc(fileName, false);

        System.Xml.XmlNodeList nodes = xml.SelectNodes("db/aiTimePatern_set/aiTimePatern_info");

        foreach (System.Xml.XmlNode node in nodes)
        {
            System.Xml.XmlElement xeElem = node as System.Xml.XmlElement;

            AITimePatern kPatern = new AITimePatern();
            if (kPatern.Parse(xeElem))
            {
                mTimePatern.Add(kPatern);
            }
        }

        return true;
    }

    public AITimePatern GetTimePatern()
    {
        // NextDouble()*100 lies in [0,100), and the remainder after dividing by Count gives an
        // index below Count: with 3 patterns and a draw of 0.57, 57 % 3 is 0. With no patterns no
        // index is valid, so the indexer throws and null is returned.
        int index = (int)(kRandom.NextDouble() * 100 % mTimePatern.Count);
        try
        {
            return mTimePatern[index];
        }
        catch(System.Exception)
        {
            return null;
        }
        
    }
}

public class NpcTalkData
{
    public enum eTALK_TYPE
    {
        TALK_PLAYING    = 0,
        TALK_HOLEOUT    = 1,
    }

    public int                  _talkIndex;          //NPC 말 table index
    public string               _npcName;            //NPC 이름 
    public string               _npcNameKey;         //NPC 이름 key
    public string               _npcImage;           //NPC speak 이미지 
    public int                  _tournamentIndex;    //토너먼트 번호
    public int                  _questIndex;         //퀘스트 번호
    public int                  _hole;               //Hole
    public eTALK_TYPE           _type;               //플레이 타입
    public int                  _value;              //확률

    public float                _holeDistMin;        //가장 가까운 거리
    public float                _holeDistMax;        //가장 먼 거리

    public int                  _emotionIndex;       //NPC 표정 변화 체크 번호
    public string               _npcTalkKey;         //NPC 말
    public string               _npcTalk;            //NPC 말
    public List<gs.BALLANGLEOBJECTTYPE>   _terrain = new List<gs.BALLANGLEOBJECTTYPE>();        //NPC 말 나오는 terrain

    public NpcTalkData()
    {
    }

    /// <summary>
    /// Attributes read through xn.Attributes[...] must exist, because the indexer returns null for
    /// a missing one; attributes read through GetAttribute default to an empty string.
    /// </summary>
    public void Parse(XmlNode xn)
    {
        XmlElement xe = xn as XmlElement;

        _talkIndex          = int.Parse(xn.Attributes["Talk_Index"].Value);

        _npcNameKey         = xn.Attributes["NPC"].Value;
        _npcName            = Singleton<LocalizedMgr>.Instance.GetLocalText(_npcNameKey, false);
        _npcImage           = xe.GetAttribute("NPC_Image");
        _tournamentIndex    = int.Parse(xn.Attributes["Tournament_Index"].Value);
        _questIndex         = int.Parse(xn.Attributes["Quest_Index"].Value);      
        _hole               = int.Parse(xn.Attributes["Hole"].Value);

        // The type is matched in any letter case; any other value leaves _type unchanged, which is
        // TALK_PLAYING on a new object.
        string strType      = xn.Attributes["Type"].Value;
        if (strType.ToUpper().Equals("PLAYING"))
        {
            _type = eTALK_TYPE.TALK_PLAYING;
        }
        else if (strType.ToUpper().Equals("HOLEOUT"))
        {
            _type = eTALK_TYPE.TALK_HOLEOUT;
        }

        _value              = int.Parse(xn.Attributes["value"].Value);

        GetTerrain(xe.GetAttribute("Terrain"));
        
        // Only non-holeout lines read Hole_Distance, written as "min,max": "3.5,10" gives 3.5 and
        // 10. Holeout lines set both to zero.
        if (_type != eTALK_TYPE.TALK_HOLEOUT)
        {
            string strDist = xn.Attributes["Hole_Distance"].Value;
            string[] temp = strDist.Split(',');
            _holeDistMin = float.Parse(temp[0]);
            _holeDistMax = float.Parse(temp[1]);
        }
        else
        {
            _holeDistMax    = 0.0f;
            _holeDistMin    = 0.0f;
        }

        _emotionIndex       = int.Parse(xn.Attributes["Emotion"].Value);
        _npcTalkKey         = xe.GetAttribute("Npc_TALK_KEY");
        _npcTalk            = Singleton<LocalizedMgr>.Instance.GetLocalText(_npcTalkKey, false);
    }

    /// <summary>
    /// Appends one entry for each comma-separated part without clearing the list first. An
    /// unrecognised part becomes COUNT, including the single empty part produced by a missing
    /// Terrain attribute.
    /// </summary>
    private void GetTerrain(string strTerrain)
    {
        string[] temp = strTerrain.Split(',');
        for (int i = 0; i < temp.Length; i++)
        {
            if (temp[i].ToUpper().Equals("TEE"))
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.TEE);
            }
            else if (temp[i].ToUpper().Equals("FAIRWAY"))
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.FAIRWAY);
            }
            else if (temp[i].ToUpper().Equals("GREEN"))
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.GREEN);
            }
            else if (temp[i].ToUpper().Equals("BUNKER"))
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.BUNKER);
            }
            else if (temp[i].ToUpper().Equals("BUNKEREGG"))
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.BUNKEREGG);
            }
            else if (temp[i].ToUpper().Equals("SEMIROUGH"))
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.SEMIROUGH);
            }
            else if (temp[i].ToUpper().Equals("HEAVYROUGH"))
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.HEAVYROUGH);
            }
            else if (temp[i].ToUpper().Equals("ROAD"))
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.ROAD);
            }
            else
            {
                _terrain.Add(gs.BALLANGLEOBJECTTYPE.COUNT);
            }
        }
    }
}
