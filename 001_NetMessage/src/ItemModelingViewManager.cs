/*
 * Shows one club set or golf bag model to a camera of its own, so the model can be drawn into a
 * RenderTexture or a screen rectangle as a UI preview. The Cam property creates the camera lazily
 * and also fixes mStartPos just in front of it; the show methods place the model at that point
 * plus an offset. Only one model is kept in mModeling, because each show call destroys the
 * previous one first. SetRect, GetScreenRect and SetTexture choose where the camera's output goes,
 * and EnableCamera turns it on or off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemModelingViewManager : SingletonMonoBehaviour<ItemModelingViewManager>
{
    private GameObject mModeling;

    /// <summary>
    /// Created on first access of Cam. EnableCamera reads this field directly, so that call never
    /// creates the camera.
    /// </summary>
    private Camera mCam;
    public RenderTexture m_RTexture;
    private Camera Cam
    {
        get {
            if(null == mCam)
            {
                GameObject camObj = new GameObject("ModelViewCamera");
                mCam = camObj.AddComponent<Camera>();
                mCam.clearFlags = CameraClearFlags.SolidColor;
                mCam.fieldOfView = 20.0f;
                mCam.nearClipPlane = 0.1f;
                mCam.farClipPlane = 32f;
                mCam.rect = new Rect(0.0f,0.0f,1.0f,1.0f);
                mCam.aspect = 1.0f;
                mCam.clearFlags = CameraClearFlags.Depth;
                // The camera sits at (5000, 0, 0) and models go at (5000, 0, 1) plus an offset. A
                // new Camera looks along +z, so that point is straight ahead of it.
                mCam.transform.position = new Vector3(5000f, 0f, 0f);
                mStartPos = mCam.transform.position + new Vector3(0.0f, 0.0f, 1.0f);
            }
            return mCam;
        }
    }    

    public bool Switch = true;

    /// <summary>
    /// Written only when Cam builds the camera; before that it is Vector3.zero.
    /// </summary>
    private Vector3 mStartPos = Vector3.zero;

    public void DestoryModeling()
    {
        if(mModeling != null)
        {
            // Destroy takes effect at the end of the frame, but the field is cleared at once so a
            // new model can be stored.
            Object.Destroy(mModeling);
            mModeling = null;
        }
 
    }

    public void SetRect( float LeftTopX , float LeftTopY , float RightBottomX , float RightBottomY )
    {
        // Converts pixel corners with a top-left origin into Unity's normalized viewport rect,
        // whose origin is bottom-left. Example on a 1000x800 screen with corners (100,100) and
        // (300,500): x is 0.1, y is (800-500)/800 = 0.375, width is 0.2, and height is
        // (800-100-300)/800 = 0.5.
        Rect Rec = new Rect( LeftTopX / Screen.width , 
              (Screen.height - RightBottomY) / Screen.height , 
              ( RightBottomX - LeftTopX ) / Screen.width , 
              ( Screen.height - LeftTopY - ( Screen.height - RightBottomY ) ) / Screen.height );
        
        float aspect = 1f*Rec.height;

        // The rect is assigned only when it changes.
        if (Rec != Cam.rect)
            Cam.rect = Rec;
    }

    public void SetRect(GameObject ltObj, GameObject rbObj)
    {
        // GetScreenRect applies the rect to the camera itself, so the returned value is not needed
        // here.
        Rect rt = GetScreenRect(ltObj, rbObj);
    }

    public void SetTexture( RawImage img )
    {
       // The texture matches the current screen size and has no depth buffer (0 bits). Each call
       // makes a new one, and the camera then renders into it instead of the screen.
       m_RTexture = new RenderTexture( Screen.width, Screen.height, 0, RenderTextureFormat.Default );
       Cam.targetTexture = m_RTexture;
       img.texture = m_RTexture;           
    }	

    public Rect GetScreenRect(GameObject ltObj, GameObject rbObj)
    {
        // The corners come from the UI camera's screen positions. ltObj must lie above and to the
        // left of rbObj for a positive width and height; y is taken from rbObj because screen y
        // grows upward.
        Vector3 v1 = UIManager.Instance.uicamera.WorldToScreenPoint(ltObj.transform.position);
        Vector3 v2 = UIManager.Instance.uicamera.WorldToScreenPoint(rbObj.transform.position);

        Rect rt = new Rect(v1.x / Screen.width, v2.y / Screen.height, (v2.x - v1.x) / Screen.width, (v1.y - v2.y) / Screen.height);

        float aspect = 1f * rt.height;

        if (rt != Cam.rect)
            Cam.rect = rt;

        if(Cam.orthographicSize != aspect)
        {
            // orthographicSize is set to the normalized height, which affects rendering only while
            // the camera is orthographic.
            Cam.orthographicSize = aspect;
        }

        return rt;
    }

    public void ShowClub(int iMeshIndex, Vector3 offset, int iTextureIndex = 1, int iGolfBagIndex = -1 )
    {
        DestoryModeling();

        Vector3 StartPos = mStartPos + offset;

        string clubGroup = gs.CConst.CLUBGROUPMODELNAME[0];
        // "{0:00}" pads to two digits, so mesh 3 gives the name "CLUB 03".
        string clubModelingName = string.Format("{0:00}", iMeshIndex);

        GameObject clubPrefab = null;
       
        // -1 means no bag, so clubs hang from a dummy parent. Otherwise the bag prefab is looked
        // up by iGolfBagIndex.
        if (iGolfBagIndex == -1)
        {
            clubPrefab = ResourceLoader.Load("prefabs/DummyClubParent") as GameObject;            
        }
        else
        {
            string bagModelingName = string.Format("{0:00}", iGolfBagIndex);
            // The bag prefab is searched under CLUB first and then under BASICCLUB. Club prefabs
            // and textures below use the same two-step lookup.
            clubPrefab = ResourceLoader.Load("prefabs/CLUB/BAG " + bagModelingName) as GameObject;
            if (null == clubPrefab)
            {
                clubPrefab = ResourceLoader.Load("prefabs/BASICCLUB/BAG " + bagModelingName) as GameObject;
            }
        }
        
            
        // Without a parent prefab, mModeling stays null and no clubs are built; only the camera is
        // enabled.
        if (null != clubPrefab)
        {
            mModeling = Object.Instantiate(clubPrefab, StartPos, Quaternion.Euler(new Vector3(0f, 270f, 0f))) as GameObject;
        }

        GameObject StandardPrefab = ResourceLoader.Load("prefabs/CLUB/CLUB " + clubModelingName) as GameObject;        //Standard
        if (null == StandardPrefab)
        {
            StandardPrefab = ResourceLoader.Load("prefabs/BASICCLUB/CLUB " + clubModelingName) as GameObject;        //Standard
        }

        if (null != mModeling && null != StandardPrefab)
        {
            // Builds one copy of the full club prefab per group. The loop reads
            // CLUBGROUPMODELNAME[0..4], so that array needs at least five names.
            for (int index = 0; index < 5; ++index)
            {
                GameObject clubObj = Object.Instantiate(StandardPrefab, Vector3.zero, Quaternion.identity) as GameObject;

                // Copies are shrunk to 80% while the game is in its STARTING state.
                if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.STARTING)
                    clubObj.transform.localScale *= 0.8f;

                MeshRenderer[] renderlist = clubObj.GetComponentsInChildren<MeshRenderer>();
                foreach (MeshRenderer renderer in renderlist)
                {
                    // Only renderers whose object name contains the current group name are kept,
                    // so each copy shows one group; the rest are destroyed at frame end.
                    if (renderer.gameObject.name.Contains(gs.CConst.CLUBGROUPMODELNAME[index]) == false)
                    {
                        Object.Destroy(renderer.gameObject);
                        continue;
                    }

                    // renderer.materials returns this renderer's own material instances, so
                    // setting textures leaves the shared material asset unchanged.
                    Material[] renderMatList = renderer.materials;
                    foreach(Material m in renderMatList)
                    {
                        // Example: mesh 3 with texture 1 gives
                        // "Textures/Character/CLUB/CLUB_M03T01" followed by the group name. The
                        // Basic folder is tried if that load fails.
                        string path = "Textures/Character/CLUB/CLUB_M" + clubModelingName + string.Format("T{0:00}", iTextureIndex) + gs.CConst.CLUBGROUPMODELNAME[index];

                        Texture tex = ResourceLoader.Load(path) as Texture;
                        if (null == tex)
                        {
                            path = "Textures/Character/Basic/CLUB/CLUB_M" + clubModelingName + string.Format("T{0:00}", iTextureIndex) + gs.CConst.CLUBGROUPMODELNAME[index];
                            tex = ResourceLoader.Load(path) as Texture;
                        }

                        if (null != tex)
                        {
                            m.SetTexture("_MainTex", tex);
                        }
                    }
                }

                string findDummy = CUtil.Instance.GetTransformPath(mModeling.transform, "CLUB_DUMMY" + gs.CConst.CLUBGROUPMODELNAME[index]);
                // Find looks for a direct child named "CLUB_DUMMY" plus the group name. If there
                // is none, the copy stays unparented at the world origin.
                Transform dummy = mModeling.transform.Find("CLUB_DUMMY" + gs.CConst.CLUBGROUPMODELNAME[index]);
                if (null != dummy)
                {
                    // The first group hangs from a duplicate of its dummy, set to local z 0.66 and
                    // turned 90 degrees about y; later groups attach to their dummy directly.
                    if (index == 0)
                    {
                        Transform parent = Object.Instantiate(dummy) as Transform;
                        parent.parent = dummy.parent;
                        parent.transform.parent = parent;
                        parent.transform.localPosition = new Vector3(0f, 0f, 0.660f);
                        parent.transform.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
                        clubObj.transform.parent = parent;
                    }
                    else
                    {
                        clubObj.transform.parent = dummy;
                    }

                    // Zeroing the local position and rotation makes the club take the dummy's
                    // pose.
                    clubObj.transform.localPosition = Vector3.zero;
                    clubObj.transform.localRotation = Quaternion.identity;
                }
            }
        }
        // A depth of 100 makes this camera draw after cameras with a lower depth.
        Cam.depth = 100.0f;
        EnableCamera(true);
    }

    public void ShowGolfBag(int iMeshIndex, Vector3 offset, int iTextureIndex = 1)
    {
        DestoryModeling();

        Vector3 StartPos = mStartPos + offset;

        string item = gs.CConst.CLUBGROUPMODELNAME[0];
        string modelingName = string.Format("{0:00}", iMeshIndex);

        GameObject standardPrefab = null;
        string modelingName2 = string.Format("{0:00}", iMeshIndex);
        // The bag is loaded with the same two-folder lookup, CLUB and then BASICCLUB.
        standardPrefab = ResourceLoader.Load("prefabs/CLUB/BAG " + modelingName) as GameObject;
        if (null == standardPrefab)
        {
            standardPrefab = ResourceLoader.Load("prefabs/BASICCLUB/BAG " + modelingName) as GameObject;
        }

        if (null != standardPrefab)
        {
            mModeling = Object.Instantiate(standardPrefab, StartPos, Quaternion.Euler(new Vector3(0f, 270f, 0f))) as GameObject;
        }

        Cam.depth = 100.0f;
        EnableCamera(true);
    }

    // The abilities and transcend state of the item shown last (the overflow result's model).
    public int[] m_ShowAbility;
    public eCHECK_STATE_TRANSCEND m_eShowTranscend = eCHECK_STATE_TRANSCEND.CHECK_STATE_NONE;

    /// <summary>A club model with the abilities and transcend state it is shown with.</summary>
    public void ShowClub(int iMeshIndex, Vector3 offset, int iTextureIndex, int[] ability, eCHECK_STATE_TRANSCEND transcend)
    {
        // The plain overload runs with no bag index, so the clubs hang from the dummy parent. The
        // ability and transcend values are only stored in the fields above.
        ShowClub(iMeshIndex, offset, iTextureIndex);
        m_ShowAbility = ability;
        m_eShowTranscend = transcend;
    }

    /// <summary>A golf bag model with the abilities and transcend state it is shown with.</summary>
    public void ShowGolfBag(int iMeshIndex, Vector3 offset, int iTextureIndex, int[] ability, eCHECK_STATE_TRANSCEND transcend)
    {
        ShowGolfBag(iMeshIndex, offset, iTextureIndex);
        m_ShowAbility = ability;
        m_eShowTranscend = transcend;
    }

    /// <summary>
    /// Loads and instantiates a prefab at the model point plus offset and hands it back through
    /// aGameObject. It is not kept in mModeling, so DestoryModeling and the show methods leave it
    /// in place and the caller must destroy it.
    /// </summary>
    public void AddEffect(string aPrefabName ,ref GameObject aGameObject  , Vector3 offset)
    {
        Vector3 StartPos = mStartPos + offset;
        GameObject standardPrefab = ResourceLoader.Load(aPrefabName) as GameObject;
        aGameObject = Object.Instantiate( standardPrefab )as GameObject;
        aGameObject.transform.position = StartPos;
    }

    public void EnableCamera(bool enable)
    {
        // Does nothing before the camera exists. It uses mCam rather than Cam, so it never builds
        // one.
        if (null == mCam)
            return;

        if (mCam.enabled != enable)
            mCam.enabled = enable;
    }
}
