/*
 * Lets the player spin the out-game avatar by dragging and switch the main-menu camera framing
 * with a second click. A drag grabs the avatar object and sets a per-frame yaw speed from the
 * pointer's horizontal delta. Update applies that speed and decays it, so the spin coasts to a
 * stop. Clicks alternate between arming and acting, and a drag disarms them.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_AvatarMove : UIBase, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler
{
    /// <summary>
    /// Degrees of yaw applied each frame, set by OnDrag and decayed by Update.
    /// </summary>
    private float mRotateSpeed = 0;
    private GameObject mRenderObject = null;

    /// <summary>
    /// Armed by a first click so that the next click toggles the camera; cleared by any drag or
    /// after toggling.
    /// </summary>
    private bool isDoubleClick = false;

    private void Update()
    {
        if (null != mRenderObject)
        {
            mRenderObject.transform.Rotate(0.0f, mRotateSpeed, 0.0f);
        }

        // Each frame keeps 95% of the speed: a speed of 10 drops below 0.001 after about 180
        // frames.
        mRotateSpeed *= 0.95f;

        // Snaps the tiny leftover speed to zero so the rotation stops exactly.
        if (Mathf.Abs(mRotateSpeed) < 0.001f)
        {
            mRotateSpeed = 0.0f;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (null == Singleton<OutGameEntityManager>.Instance.Avatar)
        {
            return;
        }
        var go = Singleton<OutGameEntityManager>.Instance.Avatar.gameObject;
        mRenderObject = go;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (null == mRenderObject)
        {
            return;
        }

        if (null != mRenderObject)
        {
            // The speed is replaced by this frame's pixel delta, not added to it, and is negated
            // to turn against the drag direction.
            mRotateSpeed = -eventData.delta.x;
        }

        isDoubleClick = false;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!isDoubleClick)
        {
            isDoubleClick = true;
            return;
        }
        // On iPad the toggle is between main and head framing, with full drag distance at head.
        // Elsewhere it is between main and body, with full drag distance at main.
        if (CUtil.Instance.IsIPad())
        {
            if (Singleton<MainMenuCamMgr>.Instance.CurCamType == MainMenuCamMgr.eCamPos.CAMPOS_MAIN)
            {
                Singleton<MainMenuCamMgr>.Instance.SetCamPos(MainMenuCamMgr.eCamPos.CAMPOS_HEAD);
                CameraManager.Instance.m_fDragMoveDist = CameraManager.Instance.maxMoveDist;
            }
            else
            {
                Singleton<MainMenuCamMgr>.Instance.SetCamPos(MainMenuCamMgr.eCamPos.CAMPOS_MAIN);
                CameraManager.Instance.m_fDragMoveDist = 0;
            }
        }
        else
        {
            if (Singleton<MainMenuCamMgr>.Instance.CurCamType == MainMenuCamMgr.eCamPos.CAMPOS_MAIN)
            {
                Singleton<MainMenuCamMgr>.Instance.SetCamPos(MainMenuCamMgr.eCamPos.CAMPOS_BODY);
                CameraManager.Instance.m_fDragMoveDist = 0;
            }
            else
            {
                Singleton<MainMenuCamMgr>.Instance.SetCamPos(MainMenuCamMgr.eCamPos.CAMPOS_MAIN);
                CameraManager.Instance.m_fDragMoveDist = CameraManager.Instance.maxMoveDist;
            }
        }
        isDoubleClick = false;
    }
}
