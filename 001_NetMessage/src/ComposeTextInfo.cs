using System.Xml;
using UnityEngine;
/// <summary>
/// 합성 결과 텍스트 정보.
/// </summary>
public class ComposeTextInfo
{
    public bool     m_bDuplication      = false;
    public string   m_strDecription;

    /// <summary>
    /// XmlElement에서 정보를 입력받는다.
    /// </summary>
    /// <param name="xe">XmlElement</param>
    /// <returns></returns>
    public bool ParseInfo(XmlElement xe) {
        // Duplication
        int dup = -1;
        if (false == int.TryParse(xe.GetAttribute("Duplication"), out dup)) {
            Singleton<LogManager>.Instance.LogError("jdoe] ComposeTextInfo Parse error!! - Duplication is " + xe.GetAttribute("Duplication"));
            return false;
        }
        // Any value above zero counts as true, so 0 and negative values both give false.
        m_bDuplication = (dup > 0 ? true : false);

        // Text
        m_strDecription = xe.GetAttribute("Text");

        return true;
    }
}
