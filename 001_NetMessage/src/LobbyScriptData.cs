using System;
using System.Xml;

/// <summary>
/// One lobby theme of LobbyScript: the background image (contents) and effect prefab shown
/// between Period_Start and Period_End ("0" for none).
/// </summary>
public class LobbyScriptData
{
    public string Period_Start;
    public string Period_End;
    public string contents;
    public string Effect;

    public bool Parse(XmlElement kElement)
    {
        try {
            Period_Start = kElement.Attributes["Period_Start"].Value;
            Period_End = kElement.Attributes["Period_End"].Value;
        }
        catch (Exception) {
            Singleton<LogManager>.Instance.LogWarning("Failed Parse LobbyScriptData");
            return false;
        }

        // A theme without an image or an effect keeps the default one.
        contents = kElement.HasAttribute("contents") ? kElement.GetAttribute("contents") : null;
        Effect = kElement.HasAttribute("Effect") ? kElement.GetAttribute("Effect") : null;
        return true;
    }
}
