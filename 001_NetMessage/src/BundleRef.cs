/*
 * Holds a bundle's name, resource type, version, URL and CRC. A comma in the given name splits it:
 * the part before becomes Name and the part after replaces the passed URL.
 */
using UnityEngine;
using System.Collections.Generic;

public class BundleRef
{
    public string Name;
    public string ResourceType;

    //번들일때만.
    public int Ver; //버젼 - 번들을 다운받아서 로컬에 저장해놓고 출발전에 번들내용과 체크해서 없으면 다시 받아오자
    public string Url = string.Empty;
    public uint CRC;

    public BundleRef(string fName, string resourceType, int ver, string _url, uint _crc)
    {
        Url = _url;
        // Example: "a,b" gives Name "a" and Url "b", and the _url argument is discarded.
        int nIndex = fName.IndexOf(",");
        string _Name = fName as string;
        string _subName = fName as string;
        if (nIndex != -1)
        {
            _Name = _Name.Remove(nIndex);
            _subName = fName.Substring(nIndex + 1);
            Name = _Name;
            Url = _subName;
        }
        else
        {
            Name = fName;
        }

        ResourceType = resourceType;
        Ver = ver;
        CRC = _crc;
    }
}
