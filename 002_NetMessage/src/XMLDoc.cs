/*
 * Wraps an XmlDocument that is filled either from XML text or from a named text asset. The static
 * GetXML first looks in the first loaded asset bundle, then in Resources. Load sets FileNotFount
 * when the asset is empty or missing, or when parsing fails. Callers query the result with XPath
 * through SelectNodes.
 */
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

public class XMLDoc
{
    private XmlDocument mXMLDoc;
    public XMLDoc(string str, bool textXML = false)
    {
        mXMLDoc = new XmlDocument();
        // With no resolver, external resources referenced by the document are not fetched during
        // LoadXml.
        mXMLDoc.XmlResolver = null;
        if (textXML)
        {
            LoadFromText(str);
        }
        else
        {
            Load(str);
        }
    }

    public bool FileNotFount = false;

    /// <summary>
    /// A list shared by all instances; only its first bundle is ever searched.
    /// </summary>
    public static List<AssetBundle> mXMLs = new List<AssetBundle>();

    private static TextAsset LoadFromResource(string fname) 
    {
        return Resources.Load(fname) as TextAsset;
    }

    public static TextAsset LoadFromBunddle(string fname)
    {
        if (mXMLs.Count == 0)
            return null;

        fname = fname.Replace("Gamedata/", string.Empty);
        fname = fname.Replace("GAMEDATA/", string.Empty);

        return mXMLs[0].Load(fname, typeof(TextAsset)) as TextAsset;
    }

    public static string GetStr(string fname)
    {
        return GetXML(fname);
    }

    public static string GetXML(string fname)
    {
        TextAsset txt = null;

        // The bundle wins over Resources when both hold the name. Missing text is logged and
        // returns an empty string.
        txt = LoadFromBunddle(fname);
        if (null == txt)
        {
            txt = LoadFromResource(fname);
        }

        if (null != txt)
        {
            return txt.text;
        }

        Singleton<LogManager>.Instance.LogError("script file not found : " + fname);
        return string.Empty;
    }

    public void Load(string strFile)
    {
        string _xmlStr = GetXML(strFile);

        try
        {
            // An empty result from GetXML marks the file as not found instead of being parsed.
            if (!_xmlStr.Equals(string.Empty))
            {
                mXMLDoc.LoadXml(_xmlStr);
            }
            else
            {
                FileNotFount = true;
            }
        }
        catch (System.Exception e)
        {
            FileNotFount = true;
            Singleton<LogManager>.Instance.LogError("XMLDoc.Load[" + strFile + "]:" + e);
        }
    }

    public void LoadFromText(string strXML)
    {
        try
        {
            mXMLDoc.LoadXml(strXML);
        }
        catch (System.Exception e)
        {
            Singleton<LogManager>.Instance.LogError("XMLDoc.LoadFromText Error[" + strXML + e);
        }
    }

    // the document is let go once its tables are read
    public void Clear()
    {
        mXMLDoc.RemoveAll();
    }

    public XmlNodeList SelectNodes(string name)
    {
        return mXMLDoc.SelectNodes(name);
    }

    public XmlDocument GetDocument()
    {
        return mXMLDoc;
    }
}
