using UnityEngine;

/// <summary>
/// MonoBehaviour singleton: the first access finds the component in the scene or makes a
/// GameObject for it, which is kept across scene loads.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T mInstance;

    public static T Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = (T)FindObjectOfType(typeof(T));
                if (mInstance == null)
                {
                    GameObject obj = new GameObject(typeof(T).ToString());
                    DontDestroyOnLoad(obj);
                    mInstance = obj.AddComponent<T>();
                }
            }
            return mInstance;
        }
    }
}
