/// <summary>
/// Renders a 3D preview of the ball's lie into an off-screen texture for the UI. Create loads a
/// prefab at a fixed far-off point and collects one scene object per lie type into a dictionary. It
/// shows the object matching the terrain under the current player's ball, textures the ball, and
/// builds a camera that draws only the "3DUI" layer into a screen-sized render texture, which
/// GetTexture returns. SetTType picks the shown lie object and parents the ball to it.
/// RefreshObjects, called by Update and the single-angle setters, re-places the camera and tilts
/// every lie object by the stored angles, which GetFB and GetLR read back as signed whole degrees.
/// Create must run before any other member, since they all use the dictionary, the ball or the
/// camera.
/// </summary>
public class AngleInfoRawImg : Singleton<AngleInfoRawImg> {
    private UnityEngine.GameObject m_sRootObject;
    private UnityEngine.GameObject m_sBallObject;
    private UnityEngine.Renderer m_sBallObjectRenderer;
    private int                 m_nBallTextureNumber = 0;

    private UnityEngine.GameObject mCam;
    private UnityEngine.GameObject mObj;
    /// <summary>
    /// Front-back and left-right tilt in degrees that RefreshObjects applies to each lie object
    /// after turning it to face the camera; they are public, so code can write them without
    /// triggering a refresh.
    /// </summary>
    public  float mFB = 0.0f;
    public  float mLR = 0.0f;

    /// <summary>
    /// Key of the lie object that is shown and that the camera placement, GetFB and GetLR read;
    /// only SetTType assigns it.
    /// </summary>
    protected gs.BALLANGLEOBJECTTYPE        m_eCurBallAngleObjectType;      // 현재 볼타입
    /// <summary>
    /// Filled by Create with key (BALLANGLEOBJECTTYPE)n for names[n]; SetTType, GetFB, GetLR and
    /// RefreshObjects all index it, so they throw if Create has not run.
    /// </summary>
    private   System.Collections.Generic.Dictionary<gs.BALLANGLEOBJECTTYPE, UnityEngine.GameObject> m_sBallAngleObjects = new System.Collections.Generic.Dictionary<gs.BALLANGLEOBJECTTYPE, UnityEngine.GameObject>();
    private   UnityEngine.Vector3   m_sCurTargetPos     = UnityEngine.Vector3.zero;
    private   UnityEngine.Vector3   m_sCurMainCamPos    = UnityEngine.Vector3.zero;
    private   UI_InfoBall_Angle     m_CUIInfoBallAngle  = null;
    private   UnityEngine.Vector3   ObjectPos;
    private   UnityEngine.Vector3   CameraCenterPos;
    private   UnityEngine.RenderTexture m_sRenderTexture = null;

    protected void CreateCamera() {
    }

    // Use this for initialization
    public void Create() {
        m_sBallAngleObjects.Clear();

        // Index n becomes the key (BALLANGLEOBJECTTYPE)n, so this order must match the enum's
        // numeric values that SetTType looks up by name.
        string[] names = {
                             "ball_angle_tee1"
                            , "ball_angle_green1"
                            , "ball_angle_fairway1"
                            , "ball_angle_semirough1"
                            , "ball_angle_heavyrough1"
                            , "ball_angle_bunker1"
                            , "ball_angle_bunker_egg1"
                            , "ball_angle_road1"
                         };
        // Fixed world position of the prefab instance; both Create and RefreshObjects aim the
        // camera at this point.
        ObjectPos       = new UnityEngine.Vector3(3220, 2220, 2220);
        CameraCenterPos = ObjectPos + new UnityEngine.Vector3(0, 0.33f, 0);
        UnityEngine.GameObject currObject = ResourceLoader.Load("prefabs/UIBallInfo/UI_InfoBall3DUGI Prefab") as UnityEngine.GameObject;
        // Rotated 270 degrees about X, the same base tilt that RefreshObjects gives each lie
        // object.
        mObj = UnityEngine.Object.Instantiate(currObject, ObjectPos, UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(270, 0, 0))) as UnityEngine.GameObject;
        mObj.layer = UnityEngine.LayerMask.NameToLayer("3DUI");

        for (int n = 0; n < names.Length; ++n) {
            // GameObject.Find returns only active objects, so each named object must be active in
            // the scene when Create runs; it is then hidden until SetTType shows one.
            UnityEngine.GameObject currFileObj = UnityEngine.GameObject.Find(names[n]);
            m_sBallAngleObjects.Add((gs.BALLANGLEOBJECTTYPE)n, currFileObj);
            currFileObj.SetActive(false);
        }
        m_sBallObject = UnityEngine.GameObject.Find("ball_angle_ball1");
        // SetTType needs both the filled dictionary and the ball object, so it can only run after
        // the lookups above.
        SetTType(CTerrain.Instance().GetTerrainType(CPlayerManager.CurPlayerInstance().GetBallPos()));
        m_sBallObjectRenderer   = m_sBallObject.GetComponent<UnityEngine.MeshRenderer>();
        // r.3.2. Ball Texture (Shop)
        string textureName      = string.Format("ball_{0:00}", CPlayerManager.CurPlayerInstance().GetBall().GetTextureNumber());
        // The texture number is zero-padded to two digits, so number 7 loads
        // Textures/Ball/ball_07.
        UnityEngine.Texture textureBall = ResourceLoader.Load("Textures/Ball/" + textureName) as UnityEngine.Texture;
        m_sBallObjectRenderer.material.mainTexture = textureBall;

        string camName = "angle_uicam";
        mCam = new UnityEngine.GameObject(camName);
        mCam.AddComponent<UnityEngine.Camera>();
        mCam.GetComponent<UnityEngine.Camera>().depth = CEngine.GS_UICAMERA_WINDINFO;
        mCam.GetComponent<UnityEngine.Camera>().clearFlags = UnityEngine.CameraClearFlags.SolidColor;
        mCam.GetComponent<UnityEngine.Camera>().fieldOfView = 30.0f;
        mCam.GetComponent<UnityEngine.Camera>().nearClipPlane = 0.1f;
        mCam.GetComponent<UnityEngine.Camera>().farClipPlane = 32.0f;
        mCam.GetComponent<UnityEngine.Camera>().aspect = 1.0f;
        mCam.GetComponent<UnityEngine.Camera>().rect = new UnityEngine.Rect(0f, 0f, 1f, 1f);
        // Only objects on the 3DUI layer are drawn by this camera, which keeps the course out of
        // the preview.
        mCam.GetComponent<UnityEngine.Camera>().cullingMask = 1 << UnityEngine.LayerMask.NameToLayer("3DUI");
        mCam.SetActive(true);


        UnityEngine.Vector3 local_ForwardVec = CUtilPlugin.Instance.GetVectorXZ(CameraManager.Instance.MainCam.transform.forward).normalized;
        float               local_BallRot    = UnityEngine.Mathf.Asin(UnityEngine.Mathf.Abs(CameraManager.Instance.GetLookVector().y)) * gs.CConst.R2D;

        float SphereFOV                = 18.25f;   //구의 FOV
        float mOffset_Z                = 22.2f;
        // The camera sits 22.2 units from the lie object at 18.25 degrees above horizontal: about
        // 21.09 back along the flattened main-camera forward and about 6.95 up.
        float currLength               = UnityEngine.Mathf.Cos(SphereFOV * gs.CConst.D2R) * mOffset_Z;
        float currHeight               = UnityEngine.Mathf.Sin(SphereFOV * gs.CConst.D2R) * mOffset_Z;
        mCam.transform.position        = m_sBallAngleObjects[m_eCurBallAngleObjectType].transform.position - local_ForwardVec * currLength + UnityEngine.Vector3.up * currHeight;
        
        mCam.transform.LookAt(mObj.transform.position);


        // Screen-sized target with a 24-bit depth buffer; once it is assigned, the camera draws
        // into it instead of the screen, and GetTexture hands it to the UI.
        m_sRenderTexture = new UnityEngine.RenderTexture(UnityEngine.Screen.width, UnityEngine.Screen.height, 24, UnityEngine.RenderTextureFormat.ARGB32);
        
        
        
        mCam.GetComponent<UnityEngine.Camera>().targetTexture = m_sRenderTexture;
    }

    public int GetFB() {
        // localEulerAngles run from 0 to 360; values above 90 are shifted down by 360 to a signed
        // angle, so 350 gives -10 while 45 stays 45.
        float xz = m_sBallAngleObjects[m_eCurBallAngleObjectType].transform.localEulerAngles.x;
        if (xz > 90) {
            return (int)UnityEngine.Mathf.Round(xz - 360);
        }
        return (int)UnityEngine.Mathf.Round(xz);
    }
    public int GetLR() {
        // Same signed conversion as GetFB, applied to the Y angle.
        float now = m_sBallAngleObjects[m_eCurBallAngleObjectType].transform.localEulerAngles.y;
        if (now > 90) {
            return (int)UnityEngine.Mathf.Round(now - 360);
        }
        return (int)UnityEngine.Mathf.Round(now);
    }

    public void SetTType(gs.TERRAINTYPE ttype) {
        foreach (System.Collections.Generic.KeyValuePair<gs.BALLANGLEOBJECTTYPE, UnityEngine.GameObject> pair in m_sBallAngleObjects) {
            // Hides every lie object first, so only the one chosen below stays visible.
            pair.Value.SetActive(false);
        }

        UnityEngine.GameObject sel_obj = null;
        // Fairway and TT_CARA share the fairway object, road uses the heavy-rough object, and
        // every other terrain type falls to the bunker object; the tee, green, egg and road
        // entries are never chosen here.
        if (ttype == gs.TERRAINTYPE.TT_FAIRWAY) {
            sel_obj = m_sBallAngleObjects[gs.BALLANGLEOBJECTTYPE.FAIRWAY];
            m_eCurBallAngleObjectType = gs.BALLANGLEOBJECTTYPE.FAIRWAY;
        }
        else if (ttype == gs.TERRAINTYPE.TT_CARA) {
            sel_obj = m_sBallAngleObjects[gs.BALLANGLEOBJECTTYPE.FAIRWAY];
            m_eCurBallAngleObjectType = gs.BALLANGLEOBJECTTYPE.FAIRWAY;
        }
        else if (ttype == gs.TERRAINTYPE.TT_SEMIROUGH) {
            sel_obj = m_sBallAngleObjects[gs.BALLANGLEOBJECTTYPE.SEMIROUGH];
            m_eCurBallAngleObjectType = gs.BALLANGLEOBJECTTYPE.SEMIROUGH;
        }
        else if (ttype == gs.TERRAINTYPE.TT_ROAD) {
            sel_obj = m_sBallAngleObjects[gs.BALLANGLEOBJECTTYPE.HEAVYROUGH];
            m_eCurBallAngleObjectType = gs.BALLANGLEOBJECTTYPE.HEAVYROUGH;
        }
        else {
            sel_obj = m_sBallAngleObjects[gs.BALLANGLEOBJECTTYPE.BUNKER];
            m_eCurBallAngleObjectType = gs.BALLANGLEOBJECTTYPE.BUNKER;
        }
        sel_obj.SetActive(true);

        float currFloat = 0.0f;
        // Heavy rough uses a fixed offset of 2.3; any other lie maps the float ratio linearly, so
        // 0 gives -1.75, 0.5 gives 0 and 1 gives 1.75.
        if (m_eCurBallAngleObjectType == gs.BALLANGLEOBJECTTYPE.HEAVYROUGH) {
            currFloat = 2.3f;
        }
        else {
            currFloat = (CPlayerManager.CurPlayerInstance().GetBallFloatRatio() * 3.5f) - 1.75f;
        }
        
        // Parenting makes the ball move and turn with the lie object that RefreshObjects rotates,
        // at the offset chosen above along that object's local Z.
        m_sBallObject.transform.parent        = m_sBallAngleObjects[m_eCurBallAngleObjectType].transform;
        m_sBallObject.transform.localPosition = new UnityEngine.Vector3(0.0f, 0.0f, currFloat);
    }

    public UnityEngine.Texture GetTexture() {
        return m_sRenderTexture;
    }


    public void Update(int timeElapsed) {
        RefreshObjects();
    }
    public void SetAngFB(float fb) {
        mFB = fb;
        RefreshObjects();
    }
    public void SetAngLR(float lr) {
        // Stores the negated value, so a positive lr here turns the objects the opposite way about
        // Y from the same value passed to SetAng.
        mLR = -lr;
        RefreshObjects();
    }
    /// <summary>
    /// Stores both angles as given, without the sign flip that SetAngLR applies, and does not
    /// refresh, so the change appears on the next Update or single-angle setter call.
    /// </summary>
    public void SetAng(float fb, float lr) {
        mFB = fb;
        mLR = lr;
    }
    public void RefreshObjects() {
        m_sCurTargetPos = Target.Instance.GetPinPosition();
        m_sCurMainCamPos = CameraManager.Instance.GetPos();
        
        // Unlike Create, the heading comes from this camera's own forward flattened onto XZ, so
        // the camera keeps the direction its last LookAt gave it.
        UnityEngine.Vector3 local_ForwardVec = CUtilPlugin.Instance.GetVectorXZ(mCam.transform.forward).normalized;

        float SphereFOV = 18.25f;   //구의 FOV
        float mOffset_Z = 22.2f;
        float currLength = UnityEngine.Mathf.Cos(SphereFOV * gs.CConst.D2R) * mOffset_Z;
        float currHeight = UnityEngine.Mathf.Sin(SphereFOV * gs.CConst.D2R) * mOffset_Z;
        // Same 22.2-unit, 18.25-degree offset as in Create.
        mCam.transform.position = m_sBallAngleObjects[m_eCurBallAngleObjectType].transform.position - local_ForwardVec * currLength + UnityEngine.Vector3.up * currHeight;

        mCam.gameObject.transform.LookAt(ObjectPos);


        foreach (System.Collections.Generic.KeyValuePair<gs.BALLANGLEOBJECTTYPE, UnityEngine.GameObject> pair in m_sBallAngleObjects) {
            // Resets each object to X 270 and the camera's yaw plus 180 before tilting, so mFB and
            // mLR act as absolute angles and do not build up across calls.
            pair.Value.transform.rotation               = UnityEngine.Quaternion.Euler(270, mCam.transform.eulerAngles.y + 180, 0);
            float               fSlopeGetFB             = CGauge.Instance.GetSlopeFB();
            float               fSlopeGetLR             = CGauge.Instance.GetSlopeLR();
            // Transform.Rotate adds the tilt in the object's local space by default.
            pair.Value.transform.Rotate(mFB, mLR, 0.0f);
        }
    }
}
