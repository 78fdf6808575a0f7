/*
 * A MonoBehaviour whose OnGUI checks TestGUIManager.TestMode and returns at once when it is off.
 */
using UnityEngine;

public class TestGUI : MonoBehaviour
{

    void Awake()
    {
    }

    void Start()
    {
    
    }

    void Update()
    {
    
    }
    void OnGUI()
    {
        if (!TestGUIManager.Instance.TestMode)
        {
            return;
        }
    }

}
