/*
 * Wraps an XmlDocument loaded either from XML text or from a named file fetched through
 * ASMgr.GetXML, and exposes XPath node selection on it.
 */
using UnityEngine;
using System.Xml;

public class XMLDoc
{
    private XmlDocument mXMLDoc;

    public bool FileNotFount = false;
    public XMLDoc(string str, bool textXML = false)
    {
        mXMLDoc = new XmlDocument();

        if (textXML)
        {
            LoadFromText(str);
        }
        else
        {
            Load(str);
        }
    }

    public void Load(string strFile)
    {
        string str = Singleton<ASMgr>.Instance.GetXML(strFile);
        // An empty string from GetXML sets FileNotFount and leaves the document empty, so
        // SelectNodes then returns an empty list.
        if( !str.Equals(string.Empty) ) {
            mXMLDoc.LoadXml(str);
        }
        else {
            FileNotFount = true;
        }
    }

    public void LoadFromText(string strXML)
    {
        mXMLDoc.LoadXml(strXML);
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
