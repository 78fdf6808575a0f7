/*
 * Holds a lazily created camera for the ball info view and two scroll positions that move with the
 * gauge slopes and wrap around. Callers set its viewport with InitCamera and advance the positions
 * each frame with UpdateTime.
 */
using UnityEngine;

public class UIInfoBallCamera : MonoBehaviour
{


    public const float PUTTINGGRID_FLOWSPEED = 30.0f;

    private static UIInfoBallCamera s_Instance = null;

    public static UIInfoBallCamera Instance
    {
        get
        {
            // The first access loads and instantiates the prefab and caches its component for
            // later calls.
            if (s_Instance == null)
            {
                GameObject objPrefab = ResourceLoader.Load("prefabs/UIBallInfo/UIInfoBallCamera Prefab") as GameObject;
                GameObject o = Instantiate(objPrefab) as GameObject;
                s_Instance = o.GetComponent("UIInfoBallCamera") as UIInfoBallCamera;
            }

            return s_Instance;
        }
    }


    Material matwhite;
    public  float mCurPos = 0.2f;
    public float mCurPos2 = 0.2f;
    float   mLineLength = 0.2f;
    public void InitCamera(Rect rect)
    {
        matwhite = Resources.Load<Material>("EzGUI/UIWhite Mat");
		
        GetComponent<Camera>().rect = rect;
    }




    public void UpdateTime(float deltatime)
    {

        // Each position stays within 0 to 1 - mLineLength (0 to 0.8 by default) and wraps to the
        // opposite end when it leaves that range. The front-back slope moves mCurPos down, and the
        // left-right slope moves mCurPos2 up.
        mCurPos -= 0.09f * deltatime * CGauge.Instance.GetSlopeFB();
        if (mCurPos > 1 - mLineLength)
        {
            mCurPos = 0.0f;
        }
        else if (mCurPos < 0.0f)
        {
            mCurPos = 1 - mLineLength;
        }


        mCurPos2 += 0.09f * deltatime * CGauge.Instance.GetSlopeLR();
        if (mCurPos2 > 1 - mLineLength)
        {
            mCurPos2 = 0.0f;
        }
        else if (mCurPos2 < 0.0f)
        {
            mCurPos2 = 1 - mLineLength;
        }
    }
}
