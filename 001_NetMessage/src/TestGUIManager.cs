/*
 * Keeps one test-mode flag behind a lazily created static instance. The flag is on by default
 * except on iPhone and Android players.
 */
using UnityEngine;


public class TestGUIManager
{

    private bool testMode = false;
    
    // singleton pattern
    public TestGUIManager()
    {
        // A second construction logs an error and returns early, so that object keeps testMode
        // false and Instance still points at the first one.
        if (instance != null) 
        {
            Debug.LogError("Error! Cannot have two instances");
            return;
        }

        if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
        {
            testMode = true;
        }

        instance = this;
    }

    // we cannot use MonoBehaviour patterns
    static TestGUIManager instance = null;
    public static TestGUIManager Instance
    {
        get
        {

            if (instance == null)
            {
                // The constructor stores itself in instance, so the result of new is not kept
                // here.
                new TestGUIManager();
            }
            return instance;
        }
    }

    public bool TestMode
    {
        get
        {
            return testMode;
        }
        set
        {
            testMode = value;
        }
    }

    public void ToggleMode()
    {
         testMode = !testMode;
    }
    #region Public Methods
    #endregion
}
