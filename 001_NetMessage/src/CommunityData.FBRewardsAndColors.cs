using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System.Globalization;

public partial class CommunityData
{
    /// <summary>
    /// Reward tiers for inviting Facebook friends; the invitation data holds none, so the list
    /// stays empty.
    /// </summary>
    public static List<CommunityData.sRewardContainer> mFBRewards = new List<CommunityData.sRewardContainer>();
    public List<CommunityData.sRewardContainer> FBRewards
    {
        get { return mFBRewards; }
    }

    /// <summary>
    /// Reads a colour written as "r,g,b" or "r,g,b,a" in 0-255; anything else gives white.
    /// </summary>
    private static bool ColorTryParse(XmlElement elem, string name, out Color color)
    {
        color = Color.white;
        string[] parts = elem.GetAttribute(name).Split(',');
        if (parts.Length < 3)
            return false;

        float[] rgba = new float[] { 255f, 255f, 255f, 255f };
        for (int i = 0; i < parts.Length && i < 4; ++i)
        {
            if (float.TryParse(parts[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rgba[i]) == false)
                return false;
        }
        color = new Color(rgba[0] / 255f, rgba[1] / 255f, rgba[2] / 255f, rgba[3] / 255f);
        return true;
    }
}
