/*
 * Holds invite reward ids split by role. It is a dictionary from SpiderPlugin's sender and
 * receiver bytes to lists of id strings, and both lists are created empty in the constructor.
 */
using System.Collections.Generic;

public class RewardIdLists : Dictionary<byte, List<string>>
{
    public RewardIdLists()
    {
       // BYTE_SENDER and BYTE_RECEIVER are read at construction; Add throws ArgumentException if
       // the two hold the same value.
       Add(SpiderPlugin.BYTE_SENDER, new List<string>());
       Add(SpiderPlugin.BYTE_RECEIVER, new List<string>());       
    }

    public void AddId(byte type, string id)
    {
        // The indexer throws KeyNotFoundException for any type other than the two keys added in
        // the constructor.
        this[type].Add(id);

        int count = this[type].Count;
        foreach (string si in this[type])
        {
            string str = si;
            str += "   sssssssssss";
        }
    }

    public List<string> GetIds(byte type)
    {
        // Unlike AddId, an unknown type does not throw: the whole dictionary is logged and null is
        // returned, so callers must null-check.
        if (!this.ContainsKey(type))
        {
            Singleton<LogManager>.Instance.LogUnity("GetIds >> !ContainsKey(" + type + ")");
            foreach (KeyValuePair<byte, List<string>> pair in this)
            {
                Singleton<LogManager>.Instance.LogUnity("pair key : " + pair.Key);
                if (null != pair.Value)
                {
                    foreach (string str2 in pair.Value)
                    {
                        Singleton<LogManager>.Instance.LogUnity("str : " + str2);
                    }
                }
            }
            return null;
        }
        Singleton<LogManager>.Instance.LogUnity("GetIds >> ContainsKey(" + type + ")");
        return this[type];
    }
}
