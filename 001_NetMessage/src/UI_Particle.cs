using UnityEngine;

/// <summary>
/// Particle prefab shown over the old GUI (level-up, result, enchant, new record). Like
/// UI_EnchantItem_Particle it renders through its own orthographic camera placed far from the
/// scene, on the popup camera depth, clearing depth only. The control covers its parent; pos is the
/// effect's place in that camera's view, in camera units from the centre (the camera shows
/// ORTHO_SIZE units up and down). The prefab and the camera go with the control.
/// </summary>
public class UI_Particle : GuiControl
{
    public const float ORTHO_SIZE = 2.0f;

    /// World spot of the effect camera, away from the course and the other effect cameras.
    protected static Vector3 CreatedPos = new Vector3(4191, 0, 0);

    protected GameObject mObj;
    protected GameObject mCam;
    protected Vector3 mPos;

    public UI_Particle(GuiControl parent, string prefabName, Vector3 pos)
    {
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0, 0,
            parent.ControlRt.width, parent.ControlRt.height));
        mPos = pos;

        mCam = new GameObject(ToString() + "_cam");
        Camera cam = mCam.AddComponent<Camera>();
        cam.depth = CEngine.GS_UICAMERA_POPUP;
        cam.clearFlags = CameraClearFlags.Depth;
        cam.orthographic = true;
        cam.orthographicSize = ORTHO_SIZE;
        cam.nearClipPlane = 0.1f;
        cam.farClipPlane = 1000;
        mCam.transform.position = CreatedPos + new Vector3(0, 0, -60);
        mCam.transform.LookAt(CreatedPos);

        GameObject prefab = ResourceLoader.Load(prefabName) as GameObject;
        if (prefab != null)
            mObj = Object.Instantiate(prefab, CreatedPos + pos, Quaternion.identity);
        else
            Debug.Log("UI_Particle: no prefab " + prefabName);
    }

    /// An effect takes no taps, as UI_EnchantItemGauge keeps its particle from them.
    public override GuiControl FindControl(Vector2 pos)
    {
        return null;
    }

    /// Moves the effect to pos (same units as the constructor's).
    public void SetPos(Vector3 pos)
    {
        mPos = pos;
        if (mObj != null)
            mObj.transform.position = CreatedPos + pos;
    }

    public override void Show()
    {
        base.Show();
        if (mCam != null) mCam.SetActive(true);
        if (mObj != null) mObj.SetActive(true);
    }

    public override void Hide()
    {
        base.Hide();
        if (mCam != null) mCam.SetActive(false);
        if (mObj != null) mObj.SetActive(false);
    }

    public override void onDestroy()
    {
        if (mObj != null) Object.Destroy(mObj);
        if (mCam != null) Object.Destroy(mCam);
        mObj = null;
        mCam = null;
        base.onDestroy();
    }
}
