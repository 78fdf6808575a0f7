using UnityEngine;
using MATSDK;

/// <summary>
/// Starts install and session tracking at launch and counts a new session on each resume.
/// </summary>
public class MATScript : MonoBehaviour {
	
	// Use this for initialization
    void Awake()
    {
        //Set your advertiser id and conversion key
        MATBinding.Init("your_advertiser_ID", "your_conversion_key");

        MATBinding.MeasureSession();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Only on resume; pausing sends nothing.
        if (!pauseStatus)
        {
            MATBinding.MeasureSession();
        }
    }

    public void sendPayment(string paymentName, string price, string currency)
    {
        // Returns at once when ADX is off.
        if (BuildInfo.UseADX() == false)
            return;
    }
}
