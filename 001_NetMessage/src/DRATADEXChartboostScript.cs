/*
 * Wraps the Chartboost plugin for the game. Start builds the single static plugin object, installs
 * it with the app id and signature BuildInfo gives for the current build, and names
 * ChartboostCallback as its event target. The static LoadInterstitial, ShowInterstitial and
 * SetEnable forward to that object, so they need Start to have run.
 */
using UnityEngine;

public class DRATADEXChartboostScript : MonoBehaviour
{
    /// <summary>
    /// Null until Start runs, so calling the static methods earlier throws NullReferenceException.
    /// </summary>
    static DRATADEXChartboostPlugin chartboost;

    #region chartboost ON/OFF
    public static bool bChartBoostOn = true;

    void Start()
    {
        chartboost = new DRATADEXChartboostPlugin();
        chartboost.setLog( false ); // <-- set false live
        string appID = BuildInfo.GetCBAppID();
        string appSignature = BuildInfo.GetCBAppSignature();

        chartboost.install( appID , appSignature);
        Singleton<LogManager>.Instance.LogUnity( "appID : " + appID );
        Singleton<LogManager>.Instance.LogUnity( "appSignature set : " + !string.IsNullOrEmpty( appSignature ) );
        // The plugin is given this GameObject name and method name as its event target; the method
        // name matches ChartboostCallback below.
        chartboost.setNotifier( "DRATADEXChartBoost", "ChartboostCallback" );
    }

    void OnApplicationPause( bool isPause )
    {
        Singleton<LogManager>.Instance.Log( "isPause : " + isPause );

        if ( isPause )
        {
            chartboost.pause();
        }
        else
        {
            chartboost.resume();
        }

    }

    public static void LoadInterstitial()
    {
        chartboost.loadInterstitial();
    }

    public static void ShowInterstitial()
    {
        chartboost.showInterstitial();
    }

    public static void SetEnable( bool isEnable)
    {
        chartboost.setEnable( isEnable );
    }

    #endregion


    void Awake()
    {
        // Keeps this object across scene loads, so the callback target stays in place.
        GameObject.DontDestroyOnLoad( this );
    }

    #region callback
    void ChartboostCallback( string callbackMsg ) // <-- INTEGER NUMBER IS 0 TO 6!!
    {
        // Convert.ToInt32 throws FormatException for a non-numeric message. Numbers outside 0 to 6
        // leave str empty and are only logged.
        int msgIndex = System.Convert.ToInt32( callbackMsg );
        string str = string.Empty;

        switch ( msgIndex )
        {
            case 0: str = "CB_REQUEST";
                break;
            case 1: str = "CB_CANCEL_SUCCESS";
                break;
            case 2: str = "CB_CANCEL_FAILED";
                break;
            case 3: str = "CB_LOAD_SUCCESS";
                break;
            case 4: str = "CB_LOAD_FAILED";
                break;
            case 5: str = "CB_CLOSE";
                SetEnable( false );
                break;
            case 6: str = "CB_CLICK";
                break;
        }

        Singleton<LogManager>.Instance.Log( "ChartboostCallback : " + msgIndex );
        Singleton<LogManager>.Instance.Log( "ChartboostCallback message : " + str );
    }
    #endregion
}
