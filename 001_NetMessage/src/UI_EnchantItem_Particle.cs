/*
 * Renders a 3D effect for a GUI control from objects placed far off in the scene. The constructor
 * lays out the rect, then creates a dedicated orthographic camera and two instances of a weapon
 * prefab around CreatedPos. Show and Hide switch the camera on and off. MoveParticle shifts both
 * objects from their spawn points, and onDestroy removes all three scene objects.
 */
using UnityEngine;

public class UI_EnchantItem_Particle : GuiControl
{
    /// <summary>
    /// Anchor point for the whole effect: both prefab instances are offset from it, and the camera
    /// sits 60 units behind it and looks at it.
    /// </summary>
    protected Vector3 CreatedPos = new Vector3(3191, 0, 0);

    protected Vector3   Object1Pos;
    protected Vector3   Object2Pos;

    protected GameObject mObj1;
    protected GameObject mObj2;
    protected GameObject mCam;

    public UI_EnchantItem_Particle(
        GuiControl          parent,
        TextureMgr.AlignOPT align,
        float               marginx,
        float               marginy,
        float               sizex,
        float               sizey)
    {
        OriginalInfo rt     = TextureMgr.AdjRect(parent.ControlRt, align, marginx, marginy, sizex, sizey);

        Init(parent, rt);

        Init();
    }

    public override void onDestroy()
    {
        Object.Destroy(mObj1);
        Object.Destroy(mObj2);
        Object.Destroy(mCam);
        base.onDestroy();
    }

    private void        Init()
    {
        CreateCamera();
        CreateObj();
    }

    public override void Show()
    {
        base.Show();
        mCam.SetActiveRecursively(true);
    }

    public override void Hide()
    {
        base.Hide();
        mCam.SetActiveRecursively(false);
    }

    public float        GetScale()
    {
        float scale = 1;

        // Ratios against a 960x640 reference screen. At 1136x640, scaleHeight is 1 and scaleWidth
        // is about 1.18. If SCALE differs from 1, the result is about 1.18; otherwise it stays 1.
        float scaleHeight = ((float)Screen.height / 640);
        float scaleWidth = ((float)Screen.width / 960);

        if (scaleHeight != TextureMgr.Instance.SCALE)
        {
            scale = scaleWidth / scaleHeight;
        }

        return scale;
    }

    public virtual void CreateObj()
    {
        GameObject prefab = ResourceLoader.Load("prefabs/p_weapon") as GameObject;

        float fScale = GetScale();

        Debug.Log("MRect : " + mRect);

        // Offsets are multiplied by the aspect scale so the spacing follows the screen shape. The
        // two objects differ only in height, 10 versus 2.5.
        Object1Pos = CreatedPos + new Vector3(-28.2f * fScale, 10 * fScale, 0);
        mObj1 = Object.Instantiate(prefab, Object1Pos, Quaternion.identity) as GameObject;

        Object2Pos = CreatedPos + new Vector3(-28.2f * fScale, 2.5f * fScale, 0);
        mObj2 = Object.Instantiate(prefab, Object2Pos, Quaternion.identity) as GameObject;
    }

    public virtual void CreateCamera()
    {
        string camName = ToString() + "_cam";

        mCam = new GameObject(camName);

        mCam.AddComponent<Camera>();
        mCam.GetComponent<Camera>().depth = CEngine.GS_UICAMERA_POPUP;
        mCam.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
        mCam.GetComponent<Camera>().orthographic = true;
        mCam.GetComponent<Camera>().orthographicSize = 20;
        mCam.GetComponent<Camera>().nearClipPlane = 0.1f;
        mCam.GetComponent<Camera>().farClipPlane = 1000;
        mCam.GetComponent<Camera>().rect = new Rect(0, 0, Screen.width, Screen.height);

        // Places the camera on the negative Z side so LookAt aims it along +Z at the anchor.
        mCam.transform.position = CreatedPos + new Vector3(0, 0, -60);
        mCam.transform.LookAt(CreatedPos);
    }

    public void         MoveParticle(Vector2 dis)
    {
        // Positions are set from the saved spawn points, not added up, so each call replaces the
        // previous offset. MoveCamera, by contrast, adds to the current position.
        mObj1.transform.position = Object1Pos + new Vector3(dis.x, dis.y, 0);
        mObj2.transform.position = Object2Pos + new Vector3(dis.x, dis.y, 0);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }

    public override bool onTap_1(Vector2 position)
    {
        Singleton<LogManager>.Instance.LogUnity("UI_EnchantParticle");
        // Returns true, reporting the tap as handled.
        return true;
    }

    public void MoveCamera(Vector2 dis)
    {
        mCam.transform.position += new Vector3(dis.x, dis.y, 0);
    }

}
