using System.Xml;

/// <summary>
/// One entry of a download list: the file, where it is fetched from, its version and the app
/// version it is for. An entry without a file name or with a version that is no number is not
/// taken.
/// </summary>
public class DownloadInfo
{
    public string m_strFileName = string.Empty;
    public string m_strUrl = string.Empty;
    public int m_nVer = 0;
    public string m_strAppVer = string.Empty;

    public bool SetInfo(XmlElement kElement)
    {
        m_strFileName = kElement.GetAttribute("FileName");
        m_strUrl = kElement.GetAttribute("Url");
        m_strAppVer = kElement.GetAttribute("AppVer");

        if (string.IsNullOrEmpty(m_strFileName))
            return false;

        return int.TryParse(kElement.GetAttribute("Ver"), out m_nVer);
    }

    /// <summary>
    /// Only the entries made for this app version are fetched.
    /// </summary>
    public bool IsAvailable(string appver)
    {
        return m_strAppVer == appver;
    }
}
