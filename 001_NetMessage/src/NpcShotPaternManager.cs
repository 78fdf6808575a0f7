/*
 * Loads every aiTimePatern_info element into an AITimePatern and returns one of them at random.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System;


public class NpcShotPaternManager : Singleton<NpcShotPaternManager>
{
    public List<AITimePatern> mTimePatern = new List<AITimePatern>();
    System.Random kRandom = new System.Random();

    public bool Parse(string fileName)
    {
        XMLDoc doc = new XMLDoc(fileName, false);
        XmlNodeList nodeList = doc.SelectNodes("db/aiTimePatern_set/aiTimePatern_info");

        foreach (XmlNode node in nodeList)
        {
            XmlElement element = node as XmlElement;
            AITimePatern timePatern = new AITimePatern();

            if (timePatern.Parse(element))
                mTimePatern.Add(timePatern);
        }

        return true;
    }

    public AITimePatern GetTimePatern()
    {
        // A value in [0, 100) is taken modulo the count, so with 3 patterns 57.4 % 3 = 0.4, cut
        // down to index 0. An index outside the list is caught and returns null.
        int rnd = (int)((kRandom.NextDouble() * 100) % mTimePatern.Count);

        try
        {
            return mTimePatern[rnd];
        }
        catch
        {
            return null;
        }
    }
}
