/*
 * Loads gift-button on/off switches per billing service from the GiftScript XML when the manager
 * is constructed. It answers whether a given gift button is enabled for the service the
 * InAppManager currently reports. Each Gift_info element names a service and three integer states,
 * stored in a GiftOnOffInfo indexed by button type. Elements with an unknown service or a
 * non-integer state are logged and skipped, and a service seen twice keeps its first entry.
 */
using System;
using System.Collections.Generic;
using NetMessage;

public class InappGiftOnOffMgr : Singleton<InappGiftOnOffMgr> 
{
    private Dictionary<eBILLING_SERVICE_TYPE, GiftOnOffInfo> m_dicInappGiftOnOff = new Dictionary<eBILLING_SERVICE_TYPE, GiftOnOffInfo>();
    public InappGiftOnOffMgr()
    {
        Parse("GAMEDATA/GiftScript");
    }

    public bool Parse(string strFile)
    {
        XMLDoc kDoc = new XMLDoc(strFile, false);
        System.Xml.XmlNodeList kNodeList = kDoc.SelectNodes("/db/Gift_Set/Gift_info");
        foreach(System.Xml.XmlNode rNode in kNodeList)
		{
			System.Xml.XmlElement kElement = rNode as System.Xml.XmlElement;

            eBILLING_SERVICE_TYPE eType = GetServiceType(kElement.GetAttribute("GiftOnoff_Set"));
            // BILLING_MAX is GetServiceType's not-found result, so a name matching no service ends
            // up here.
            if(eType == eBILLING_SERVICE_TYPE.BILLING_MAX)
            {
                Singleton<LogManager>.Instance.LogUnityError("billingType is BILLING_MAX.");
                continue;
            }
            // Gift_Active_1, 2 and 3 map in that order to the friend info popup, the post box and
            // the main menu.
            int []nState = new int[(int)GiftOnOffInfo.ButtonType.MAX];
            if( !Int32.TryParse(kElement.GetAttribute("Gift_Active_1"), out nState[(int)GiftOnOffInfo.ButtonType.FRIEDN_INFO_POPUP]))
            {
                Singleton<LogManager>.Instance.LogUnityError("int.TryParse fail. <Gift_Active_1>");
                continue;
            }
            if( !Int32.TryParse(kElement.GetAttribute("Gift_Active_2"), out nState[(int)GiftOnOffInfo.ButtonType.POST_BOX]))
            {
                Singleton<LogManager>.Instance.LogUnityError("int.TryParse fail. <Gift_Active_2>");
                continue;
            }
            if( !Int32.TryParse(kElement.GetAttribute("Gift_Active_3"), out nState[(int)GiftOnOffInfo.ButtonType.MAIN_MENU]))
            {
                Singleton<LogManager>.Instance.LogUnityError("int.TryParse fail. <Gift_Active_3>");
                continue;
            }
            GiftOnOffInfo stInappGifInfo = new GiftOnOffInfo();
            stInappGifInfo.SetButtonActiveState(nState);

            if(!m_dicInappGiftOnOff.ContainsKey(eType))
            {
                m_dicInappGiftOnOff.Add(eType, stInappGifInfo);
            }
            else
            {
                Singleton<LogManager>.Instance.LogUnityWarning("InappGiftOnOffMgr >> billingType(" + eType + ") already exist.");
            }
        }

        return true;
    }

    public eBILLING_SERVICE_TYPE GetServiceType(string strType)
    {
        // Compares case-insensitively against each enum name from BILLING_NONE up to but not
        // including BILLING_MAX; for example "billing_none" matches BILLING_NONE.
        for (eBILLING_SERVICE_TYPE eType = eBILLING_SERVICE_TYPE.BILLING_NONE; eType < eBILLING_SERVICE_TYPE.BILLING_MAX; ++eType)
            if (strType.ToLower().Equals(eType.ToString().ToLower()))
                return eType;

        return eBILLING_SERVICE_TYPE.BILLING_MAX;
    }

    
    public bool IsActive(GiftOnOffInfo.ButtonType eBtnType)
    {
        // A service with no loaded entry logs an error and counts as disabled for every button.
        if(m_dicInappGiftOnOff.ContainsKey(Singleton<InAppManager>.Instance.ServiceType))
        {
            return m_dicInappGiftOnOff[Singleton<InAppManager>.Instance.ServiceType].IsActive(eBtnType);
        }

        Singleton<LogManager>.Instance.LogUnityError("InAppManager.Instance.ServiceType(" + Singleton<InAppManager>.Instance.ServiceType + ") not exist.");
        return false;
    }
}


public class GiftOnOffInfo
{
    public enum ButtonType
    {
        FRIEDN_INFO_POPUP = 0,
        POST_BOX,
        MAIN_MENU,
        MAX,
    }

    ///  OFF = 0, ON = 1, NOT_SET = -1
    const int NOT_SET = -1;
    const int ON = 1;
    const int OFF = 0;

    /// <summary>
    /// Indexed by ButtonType; starts as NOT_SET for every button until SetButtonActiveState
    /// succeeds.
    /// </summary>
    int[] m_nButtonActiveState;

    public GiftOnOffInfo()
    {
        m_nButtonActiveState = new int[(int)ButtonType.MAX];
        for (int nIndex = 0; nIndex < (int)ButtonType.MAX; ++nIndex)
            m_nButtonActiveState[nIndex] = NOT_SET;
    }
    
    /// <summary>
    /// Copies the values element by element rather than keeping the caller's array.
    /// </summary>
    public bool SetButtonActiveState(int[] nBtnState = null)
    {
        if (nBtnState==null)
        {
            Singleton<LogManager>.Instance.LogError("SetButtonActiveState >> nBtnState == null");
            return false;
        }

        // Requires exactly one state per button, three in all; a wrong length leaves the previous
        // states untouched.
        if (nBtnState.Length != (int)ButtonType.MAX)
        {
            Singleton<LogManager>.Instance.LogError("SetButtonActiveState >> ButtonType.MAX : "+(int)ButtonType.MAX
                +",  nBtnState.Length : "+nBtnState.Length);
            return false;
        }

        for (int nIndex = 0; nIndex < (int)ButtonType.MAX; ++nIndex)
            m_nButtonActiveState[nIndex] = nBtnState[nIndex];

        return true;
    }


    public bool IsActive(ButtonType eBtnType)
    {
        ///  0 : OFF,   1 : ON,   -1 : NOT_SET
        int nState = m_nButtonActiveState[(int)eBtnType];
        if (nState == ON)  return true;
        // Any other stored value is logged and treated as off, whether it is NOT_SET or some other
        // integer the script supplied.
        if (nState == OFF) return false;

        Singleton<LogManager>.Instance.LogError("IsActive >> uninitialized...  eBtnType : " + eBtnType ) ;
        return false;
    }

}
