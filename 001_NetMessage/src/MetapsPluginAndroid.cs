/*
 * Connects a native Android SDK wrapper class to Unity. Static methods forward calls to it through
 * AndroidJavaClass. Public instance methods receive its callbacks and raise matching static C#
 * events. In Awake the component renames its GameObject to its type name and registers that name
 * with the wrapper as the target of its messages. Each receiver checks for subscribers first, so a
 * callback nobody listens to does no further work.
 */
using System;
using UnityEngine;

public class MetapsPluginAndroid : MonoBehaviour
{
    /// <summary>
    /// This flag is static, so every instance and every scene shares it; the first Start to run
    /// sets it.
    /// </summary>
    private static bool created;

    private static AndroidJavaClass factory = null;

    public static event Action<int, Offer> retrievePoints;
    public static event Action<Offer> finalizeOfferOnError;

    public static event Action onStartWaiting;
    public static event Action onShowDialog;
    public static event Action onNoFeaturedApplication;
    public static event Action onCancelDialog;
    public static event Action onDownloadApplication;
    public static event Action onShowDialogNotPossible;

    public static event Action<string> initializeFailed;
    public static event Action<string> launchOfferWallFailed;
    public static event Action<string> sendActionFailed;
    public static event Action<string> checkInvitationFailed;
    public static event Action<string> runInstallReportFailed;
    public static event Action<string> prepareFailed;
    public static event Action<string> showFailed;

    private static AndroidJavaClass Factory
    {
        get
        {
            // The Java class is looked up on the first access only, and that one object serves all
            // later calls.
            if (factory == null)
            {
                Debug.Log("Loading metaps unity wrapper");
                factory = new AndroidJavaClass("net.metaps.sdk.UnityWrapper");
            }
            return factory;
        }
    }

    /// <summary>
    /// Keeps the first instance alive across scene loads. Later instances remove their whole
    /// GameObject.
    /// </summary>
    void Start()
    {
        if (!created)
        {
            DontDestroyOnLoad(this);
            created = true;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    void Awake()
    {
        // Awake runs before Start, so even an instance that Start later destroys has already
        // registered this same name with the wrapper.
        this.gameObject.name = this.GetType().ToString();

        // The wrapper reaches each receiver below by method name through messages sent to this
        // GameObject, so the names and the single string parameter must stay unchanged.
        SetCallbackHandler(this.gameObject.name);
        Debug.Log("Wrapper sends message to " + this.gameObject.name);
        DontDestroyOnLoad(this);
    }

    static void SetCallbackHandler(string handlerName)
    {
        Factory.CallStatic("setHandlerName", handlerName);
    }

    public class Offer
    {
        public readonly string AppId;
        public readonly string CampaignId;
        public readonly string PackageName;
        public readonly string Scenario;
        public readonly string AppName;
        public readonly int RewardEndUser;
        public readonly int RewardDeveloper;
        public readonly int OfferStatus;

        /// <summary>
        /// Fields are copied once through the Java object's getters into readonly fields;
        /// RewardDeveloper comes from getRewardForMedia and RewardEndUser from getRewardForUser.
        /// </summary>
        public Offer(AndroidJavaObject androidOffer)
        {
            AppId = androidOffer.Call<string>("getAppId");
            CampaignId = androidOffer.Call<string>("getCampaignId");
            PackageName = androidOffer.Call<string>("getPackageName");
            Scenario = androidOffer.Call<string>("getScenario");
            AppName = androidOffer.Call<string>("getAppName");
            RewardEndUser = androidOffer.Call<int>("getRewardForUser");
            RewardDeveloper = androidOffer.Call<int>("getRewardForMedia");
            OfferStatus = androidOffer.Call<int>("getStatus");
        }
    }

    public static int SdkModeProduction()
    {
        // Each mode value is read from the wrapper at call time, not stored in C#.
        return Factory.CallStatic<int>("getSdkModeProductionValue");
    }

    public static int SdkModeTest()
    {
        return Factory.CallStatic<int>("getSdkModeTestValue");
    }

    public static void Initialize(string clientId, string applicationId, string applicationKey, bool useReceiver, int mode)
    {
        Factory.CallStatic("initialize", clientId, applicationId, applicationKey, useReceiver, mode);
    }

    public static void LaunchOfferWall(string endUserId, string scenario)
    {
        Factory.CallStatic("launchOfferWall", endUserId, scenario);
    }

    public static void SendAction(string clientId, string applicationId, string applicationKey, int mode)
    {
        Factory.CallStatic("sendAction", clientId, applicationId, applicationKey, mode);
    }

    public static void CheckInvitation()
    {
        Factory.CallStatic("checkInvitation");
    }

    public static void RunInstallReport()
    {
        Factory.CallStatic("runInstallReport");
    }

    public static void PrepareFeaturedAppDialog(string endUserId, string scenario)
    {
        Factory.CallStatic("prepare", endUserId, scenario);
    }

    public static void ShowFeaturedAppDialog(bool useListener)
    {
        Factory.CallStatic("show", useListener);
    }

    public void ReceiverRetrieve(string offerJsonString)
    {
        if (retrievePoints != null)
        {
            // The wrapper's buildOfferFromJson turns the JSON text into a Java offer object, which
            // is then wrapped in Offer. Subscribers get the end-user reward first and the whole
            // offer second.
            Offer offer = new Offer(Factory.CallStatic<AndroidJavaObject>("buildOfferFromJson", offerJsonString));
            retrievePoints(offer.RewardEndUser, offer);
        }
    }

    public void ReceiverFinalizeOnError(string offerJsonString)
    {
        if (finalizeOfferOnError != null)
        {
            // Here the wrapper's finalizeOfferOnError builds the offer, and only the offer is
            // passed on.
            Offer offer = new Offer(Factory.CallStatic<AndroidJavaObject>("finalizeOfferOnError", offerJsonString));
            finalizeOfferOnError(offer);
        }
    }

    public void FeaturedAppDialogOnStartWaiting()
    {
        if (onStartWaiting != null)
        {
            onStartWaiting();
        }
    }

    public void FeaturedAppDialogOnShowDialog()
    {
        if (onShowDialog != null)
        {
            onShowDialog();
        }
    }

    public void FeaturedAppDialogOnNoFeaturedApplication()
    {
        if (onNoFeaturedApplication != null)
        {
            onNoFeaturedApplication();
        }
    }

    public void FeaturedAppDialogOnCancelDialog()
    {
        if (onCancelDialog != null)
        {
            onCancelDialog();
        }
    }

    public void FeaturedAppDialogOnDownloadApplication()
    {
        if (onDownloadApplication != null)
        {
            onDownloadApplication();
        }
    }

    public void FeaturedAppDialogOnShowDialogNotPossible()
    {
        if (onShowDialogNotPossible != null)
        {
            onShowDialogNotPossible();
        }
    }

    public void InitializeFailed(string stackTrace)
    {
        if (initializeFailed != null)
        {
            // Each failure receiver passes on the wrapper's text, named stackTrace here, unchanged
            // to its own event.
            initializeFailed(stackTrace);
        }
    }

    public void LaunchOfferWallFailed(string stackTrace)
    {
        if (launchOfferWallFailed != null)
        {
            launchOfferWallFailed(stackTrace);
        }
    }

    public void SendActionFailed(string stackTrace)
    {
        if (sendActionFailed != null)
        {
            // The warning is written only when sendActionFailed has subscribers, because it sits
            // inside the check.
            Debug.LogWarning("### Metaps Plugin send failed : " + stackTrace);
            sendActionFailed(stackTrace);
        }
    }

    public void CheckInvitationFailed(string stackTrace)
    {
        if (checkInvitationFailed != null)
        {
            checkInvitationFailed(stackTrace);
        }
    }

    public void RunInstallReportFailed(string stackTrace)
    {
        if (runInstallReportFailed != null)
        {
            runInstallReportFailed(stackTrace);
        }
    }

    public void PrepareFailed(string stackTrace)
    {
        if (prepareFailed != null)
        {
            prepareFailed(stackTrace);
        }
    }

    public void ShowFailed(string stackTrace)
    {
        if (showFailed != null)
        {
            showFailed(stackTrace);
        }
    }
}
