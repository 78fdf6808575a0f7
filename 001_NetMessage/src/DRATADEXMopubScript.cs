using UnityEngine;
/// <summary>
/// A banner-ad component whose methods are all empty, so showing or hiding has no effect.
/// </summary>
public class DRATADEXMopubScript : MonoBehaviour {
    // Use this for initialization
    void Start () {
	}

    void Init()
    {
    }

    public void Hide()
    {
    }

    public void Show()
    {
    }
	// Update is called once per frame
	void Update () {
	
	}

    void OnApplicationPause(bool isPause)
    {
    }

    void OnDestroy()
    {
    }

    private void MopubCallback(string callbackMsg)
    {
    }
}
