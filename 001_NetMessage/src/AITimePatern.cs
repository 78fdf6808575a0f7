/*
 * Holds ten shot times read from attributes shot1 to shot10 and maps an elapsed second to the
 * index of the first time not yet passed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;


public class AITimePatern
{
    const int MAX_SHOTCOUNT = 10;
    public List<int> mShotTime = new List<int>();

    public bool Parse(XmlElement kElement)
    {
        for (int i = 0; i < MAX_SHOTCOUNT; i++)
        {
            string strItem = "shot" + (i + 1).ToString();
            mShotTime.Add(System.Convert.ToInt32(kElement.GetAttribute(strItem)));
        }

        return true;
    }

    /// <summary>
    /// With times 5, 10, 20 and so on, nSecond 7 returns 1 and nSecond 5 returns 0; past every time
    /// it returns MAX_SHOTCOUNT.
    /// </summary>
    public int GetShotCount(int nSecond)
    {
        for (int i = 0; i < mShotTime.Count; i++)
        {
            if (nSecond <= mShotTime[i])
            {
                return i;
            }
        }

        return MAX_SHOTCOUNT;
    }
}
