/*
 * Answers build-dependent questions for the rest of the game. Each switch method looks up
 * buildType and returns that store's package name, SDK keys, market and currency, or a feature
 * flag. Each switch ends in a default branch that logs an error through LogManager and returns a
 * fallback: an empty string, false, true or ePlatformType.Max depending on the method. The message
 * getters look up localized text by key, and some fill it with the current player's login id from
 * RoomManager. The Chartboost and Spider wrappers read GetCBAppID, GetCBAppSignature and
 * GetPlatformType when they start.
 */
using UnityEngine;

public sealed class BuildInfo
{
    /// <summary>
    /// Static field initializers run in textual order, so this constructor runs for s_Instance
    /// before the _buildType initializer further down. That initializer then sets the field back to
    /// Max, and the value callers see comes from the buildType getter's fallback.
    /// </summary>
    private BuildInfo()
    {
        _buildType = eBuildType.Android_Google_Global;
    }
    /// <summary>
    /// Eagerly created shared instance; apart from this field, MyloginID is the only instance
    /// member, and everything else in the class is static.
    /// </summary>
    public static BuildInfo s_Instance = new BuildInfo();

    // The login id of the player signed in to the hub, once known
    public string MyloginID = string.Empty;

    /// <summary>
    /// Max means "not chosen yet". Every assignment to this private field sets either Max or
    /// Android_Google_Global, so buildType resolves to Android_Google_Global.
    /// </summary>
    static private eBuildType _buildType = eBuildType.Max;
	static public eBuildType buildType
	{
		get 
		{ 
			// On the first read after the field initializer the value is still Max, so the Google
			// global build is stored and later reads return it directly.
			if( _buildType == eBuildType.Max )
			{
				_buildType = eBuildType.Android_Google_Global;
			}
			return _buildType; 
		}
	}
    /// <summary>
    /// Maps each of the five known store builds to its application package identifier. Any other
    /// buildType value logs an error and gets an empty string, so callers must be ready for that.
    /// </summary>
    public static string GetPackageName()
    {
        switch (buildType)
        {
            case eBuildType.iPhone_AppStore_Global:
                return "com.galrarex.golfstarworldtour.normal.freefull.apple.global.ios.universal";
            case eBuildType.Android_Google_Global:
                return "com.galrarex.golfstarworldtour.normal.freefull.google.global.android.common";
            case eBuildType.Android_Tstore:
                return "com.galrarex.golfstarworldtour.normal.freefull.tstore.kr.android.common";
            case eBuildType.Android_Samsung_Apps:
                return "com.galrarex.golfstarworldtour.gamepad.freefull.samsungapps.global.android.samsung";
            case eBuildType.Android_Olleh:
                return "com.galrarex.golfstarworldtour.normal.freefull.olleh.kr.android.common";                
           default:
                Singleton<LogManager>.Instance.LogError( "[error] GetPackageName >> unknown build type" );
                return string.Empty;
        }
    }

    /// <summary>
    /// The iPhone case returns an empty key without logging, so an empty result does not by itself
    /// mean an unknown build; only the default branch logs.
    /// </summary>
    public static string GetFlurryKey()
    {
        switch (buildType)
        {
            case eBuildType.iPhone_AppStore_Global: return string.Empty;
            case eBuildType.Android_Google_Global: return "YOUR_FLURRY_KEY_GOOGLE";
            case eBuildType.Android_Tstore: return "YOUR_FLURRY_KEY_TSTORE";
            case eBuildType.Android_Samsung_Apps: return "YOUR_FLURRY_KEY_SAMSUNG";
            case eBuildType.Android_Olleh: return "YOUR_FLURRY_KEY_OLLEH";
            default:
                Singleton<LogManager>.Instance.LogError( "[error] GetFlurryKey >> unknown build type" );
                return string.Empty;
        }
    }

    // chart boost app info 
    public static string GetCBAppID()
    {
        // Only the iPhone and Google global builds have an app id. Tstore, Samsung and Olleh fall
        // into the default branch, log an error and get an empty string, which
        // DRATADEXChartboostScript.Start then passes to install.
        switch (buildType)
        {
            case eBuildType.iPhone_AppStore_Global:     return "YOUR_CHARTBOOST_APP_ID_IOS";
            case eBuildType.Android_Google_Global:      return "YOUR_CHARTBOOST_APP_ID_GOOGLE";
            default:
                Singleton<LogManager>.Instance.LogError( "[error] GetCBAppID >> unknown build type" );
                return string.Empty;
        }
    }

    /// <summary>
    /// Pairs with GetCBAppID: the same two builds have a signature, and the other three stores log
    /// and return an empty string.
    /// </summary>
    public static string GetCBAppSignature()
    {
        switch (buildType)
        {
            case eBuildType.iPhone_AppStore_Global:     return "YOUR_CHARTBOOST_APP_SIGNATURE_IOS";
            case eBuildType.Android_Google_Global:      return "YOUR_CHARTBOOST_APP_SIGNATURE_GOOGLE";
            default:
                Singleton<LogManager>.Instance.LogError( "[error] GetCBAppSignature >> unknown build type" );
                return string.Empty;
        }
    }

    /// <summary>
    /// Only the iPhone and Google global builds have an action key; the other stores log and get an
    /// empty string.
    /// </summary>
    public static string GetTapJoyActionKey_TutorialClear()
     {
        switch (buildType)
        {
            case eBuildType.iPhone_AppStore_Global:     return "YOUR_TAPJOY_ACTION_KEY_IOS";
            case eBuildType.Android_Google_Global:      return "YOUR_TAPJOY_ACTION_KEY_GOOGLE";
            default:
                Singleton<LogManager>.Instance.LogError( "[error] GetTapJoyActionKey_TutorialClear >> unknown build type" );
                return string.Empty;
        }
    }

    // kr (true)? eng(false)
    public static bool IsKrMarket()
    {
        // Unknown build types log and answer false, so they are treated as the non-Korean market.
        switch (buildType)
        {
            case eBuildType.iPhone_AppStore_Global:     return false;// iphone store have global only
            case eBuildType.Android_Google_Global:      return false; // GOOGLE PLAY is GLOBAL
            case eBuildType.Android_Tstore:             return true;
            case eBuildType.Android_Olleh:              return true; // we need won price
            case eBuildType.Android_Samsung_Apps:       return false; 
            default:
                Singleton<LogManager>.Instance.LogError( "[error] IsKrMarket >> unknown build type" );
                return false;
        }
    }

    /// <summary>
    /// Tstore and Olleh, the Korean markets in IsKrMarket, get KRW; an unknown build type logs an
    /// error and gets an empty price type.
    /// </summary>
    public static string GetPriceType()
    {
        // KR = WON(KRW) or USD
        switch (buildType)
        {
            // Stacked case labels share one return, so the three non-Korean stores all fall
            // through to USD.
            case eBuildType.iPhone_AppStore_Global:
            case eBuildType.Android_Google_Global:      
            case eBuildType.Android_Samsung_Apps:       return "USD";
            case eBuildType.Android_Tstore:
            case eBuildType.Android_Olleh:             return "KRW";
            default:
                Singleton<LogManager>.Instance.LogError( "[error] GetTapJoyActionKey_TutorialClear >> unknown build type" );
                return string.Empty;
        }
    }

    /// <summary>
    /// Only the iPhone and Google global builds have an id. For Google it is the same string
    /// GetPackageName returns for that build.
    /// </summary>
    public static string GetFiksuID()
    {
        switch (buildType)
        {
            case eBuildType.iPhone_AppStore_Global:     return "YOUR_FIKSU_APP_ID_IOS";
            case eBuildType.Android_Google_Global:      return "com.galrarex.golfstarworldtour.normal.freefull.google.global.android.common";
            default:
                Singleton<LogManager>.Instance.LogError( "[error] GetFiksuID >> unknown build type" );
                return string.Empty;
        }
    }

    // facebook game or not
    public static bool IsFaceBookGame()
    {
        // The iPhone and Google global builds answer true, and the three other stores answer
        // false. Unlike most flag methods here, an unknown build type answers true after logging.
        switch (buildType)
        {
            case eBuildType.iPhone_AppStore_Global:     return true;
            case eBuildType.Android_Google_Global:      return true;
            case eBuildType.Android_Tstore: return false;
            case eBuildType.Android_Samsung_Apps: return false; 
            case eBuildType.Android_Olleh: return false;
            default:
                Singleton<LogManager>.Instance.LogError( "[error] IsHubGame >> unknown build type" );
                return true;
        }
    }

    public static bool IsTabjoyGame()
    {
        // Same split as IsFaceBookGame: the iPhone and Google global builds are true, Tstore,
        // Samsung and Olleh are false, and unknown types are true after logging.
        switch (buildType)
        {
            case eBuildType.iPhone_AppStore_Global:     return true;
            case eBuildType.Android_Google_Global:      return true;
            case eBuildType.Android_Tstore: return false;
            case eBuildType.Android_Samsung_Apps: return false; 
            case eBuildType.Android_Olleh: return false;
            default:
                Singleton<LogManager>.Instance.LogError( "[error] IsHubGame >> unknown build type" );
                return true;
        }
    }

    public static bool IsHubGame()
    {
        // Every case returns true, the default included, so callers get true whatever the build
        // type; only unknown types also log.
        switch (buildType)
        {
            case eBuildType.iPhone_AppStore_Global:     return true;
            case eBuildType.Android_Google_Global:      return true;
            case eBuildType.Android_Tstore:             
            case eBuildType.Android_Samsung_Apps: 
            case eBuildType.Android_Olleh:              return true;
            default:
                Singleton<LogManager>.Instance.LogError( "[error] IsHubGame >> unknown build type" );
                return true;
        }
    }

    public static ePlatformType GetPlatformType()
    {
        // All five known builds map to ePlatformType.Hub, and an unknown type logs and returns
        // ePlatformType.Max. SpiderPlugin.SetPlatform turns this into the numeric platform code it
        // sends with each register call.
        switch (buildType)
        {
            case eBuildType.iPhone_AppStore_Global:     
            case eBuildType.Android_Google_Global:      
            case eBuildType.Android_Tstore:
            case eBuildType.Android_Samsung_Apps:       
            case eBuildType.Android_Olleh:             return ePlatformType.Hub;
            default:
                Singleton<LogManager>.Instance.LogError( "[error] GetPlatformType >> unknown build type" );
                return ePlatformType.Max;
        }
    }

    public static string GetDownloadLink()
    {
        // Returns the localized text for this key; GetAndroidDonwloadLink reads the same key and
        // so gives the same text.
        return Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_685" );
    }

    public static string GetReviewLink()
    {
        return Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_686" );
    }

    // friend invite
    public static string GetSendSmsMsgForFriendsInviteGame()
    {
        // The player's login id fills the localized template's first argument. RoomManager's
        // MyPlayer must therefore be set before this is called, or reading LoginID throws
        // NullReferenceException.
        return string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_1008" ), Singleton<RoomManager>.Instance.MyPlayer.LoginID );
    }

    // gallery invite: the same text as the friend invite
    public static string GetSendSmsMsgForFriendsGallaryInviteGame()
    {
        return GetSendSmsMsgForFriendsInviteGame();
    }

    // custom match invite
    public static string GetSendSmsMsgForCustomInviteGame()
    {
        return GetSendSmsMsgForFriendsInviteGame();
    }

    public static string GetSendSmsMsgForCustomGallaryInviteGame()
    {
        // This goes through GetSendSmsMsgForCustomInviteGame to the friend-invite text, so all
        // four invite-text getters return the same string.
        return GetSendSmsMsgForCustomInviteGame();
    }

    // global
    public static string GetAndroidDonwloadLink()
    {
        return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_685");
    }

    // global
    public static string GetIOSDownloadLink()
    {
        return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_635");
    }

    public static string GetSendSmsMSG()
    {
        // The four store-labelled texts are only written to the warning log. The returned message
        // always uses the key logged under the Google label, whatever buildType is.
        Singleton<LogManager>.Instance.LogUnityWarning( "### Google:" + Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_935" ) );
        Singleton<LogManager>.Instance.LogUnityWarning( "### TStore:" + Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_1071" ) );
        Singleton<LogManager>.Instance.LogUnityWarning( "### Olleh:" + Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_1072" ) );
        Singleton<LogManager>.Instance.LogUnityWarning( "### SamsungApps:" + Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_1073" ) );
        return string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_935" ) , Singleton<RoomManager>.Instance.MyPlayer.LoginID );
     }    
   
    public static string GetMoreFriendsMsg()
    {
        return Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_930" );
    }

    public static string GetSendKakaoMSG()
    {
        // Like the SMS text, this fills the template's first placeholder with the player's login
        // id; the Kakao and e-mail texts differ only by localization key.
        return string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_932" ), Singleton<RoomManager>.Instance.MyPlayer.LoginID );
     }

    public static string GetSendEmailSubjectMSG()
    {
        // The subject and the body below use separate keys but take the same login-id argument.
        return string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_933" ), Singleton<RoomManager>.Instance.MyPlayer.LoginID );
    }

    public static string GetSendEmailBodyMSG()
    {
        return string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_934"), Singleton<RoomManager>.Instance.MyPlayer.LoginID );
    }

    public static string GetInviteFriendMsg()
    {
        // The getters from here to GetWithHubBenefitMsg2 are plain lookups: no formatting, no
        // player state and no dependence on buildType.
        return Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_683" );
    }

    public static string GetJoinHubBenefitMsg()
    {
        return Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_650" );
    }

    public static string GetWithHubMsg()
    {
        return Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_759" );
    }

    public static string GetWithHubMsg2()
    {
        return Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_654" );
    }

    public static string GetWithHubBenefitMsg()
    {
        return Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_760" );
    }

    public static string GetWithHubBenefitMsg2()
    {
        return Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_784" );
    }

    public static bool UseAdditionalDownload()
    {
        // Only Tstore answers true; unknown build types log and answer false.
        switch( BuildInfo.buildType )
        {
        case eBuildType.iPhone_AppStore_Global:     return false;
        case eBuildType.Android_Google_Global:      return false;
        case eBuildType.Android_Tstore:             return true;
        case eBuildType.Android_Olleh:              return false;
        case eBuildType.Android_Samsung_Apps:       return false;
        default:
                 Singleton<LogManager>.Instance.LogError( "[error] UseAdditionalDownload >> unknown build type" );
                 return false;
        }
    }

    /// <summary>
    /// ADX (ad exchange) payment reports: no build sends them.
    /// </summary>
    public static bool UseADX()
    {
        switch( BuildInfo.buildType )
        {
        case eBuildType.iPhone_AppStore_Global:     return false;
        case eBuildType.Android_Google_Global:      return false;
        case eBuildType.Android_Tstore:             return false;
        case eBuildType.Android_Olleh:              return false;
        case eBuildType.Android_Samsung_Apps:       return false;
        default:
                 Singleton<LogManager>.Instance.LogError( "[error] UseADX >> unknown build type" );
                 return false;
        }
    }

    public static bool UseSpider()
    {
        // The iPhone and Google global builds answer true. The three other stores answer false,
        // and so do unknown types after logging.
        switch( BuildInfo.buildType )
        {
        case eBuildType.iPhone_AppStore_Global:     return true;
        case eBuildType.Android_Google_Global:      return true;
        case eBuildType.Android_Tstore:             return false;
        case eBuildType.Android_Olleh:              return false;
        case eBuildType.Android_Samsung_Apps:       return false;
        default:
                 Singleton<LogManager>.Instance.LogError( "[error] UseSpider >> unknown build type" );
                 return false;
        }
    }
}    
