/*
 * Spawns a particle prefab in front of the inherited created position, watched by its own
 * orthographic camera. The control destroys itself once the particle's start delay plus lifetime
 * has elapsed.
 */
using UnityEngine;

public class UI_RewardAniParticle : UI_EnchantItem_Particle
{
    private float particleTime;
    private float curTime;

    public UI_RewardAniParticle(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey) : base(parent, alignOpt, marginx, marginy, sizex, sizey)
    {

    }

    public override void CreateObj()
    {
        GameObject prefab = ResourceLoader.Load("prefabs/event_popup_prefab") as GameObject;
        Object1Pos = CreatedPos + new Vector3(0, 0, 362.84f);
        mObj1 = GameObject.Instantiate(prefab, Object1Pos, Quaternion.Euler(0, 270, 90)) as GameObject;

        ParticleSystem pSys = mObj1.GetComponent<ParticleSystem>();

        // The lifetime is read from the prefab's particle system. A lifetime of 2 s with a 0.5 s
        // delay gives 2.5 s.
        particleTime = pSys.startLifetime + pSys.startDelay;
    }

    public override void Update(int timeElapsed)
    {
        // timeElapsed is in milliseconds, so it is converted to seconds before being compared with
        // particleTime.
        curTime += timeElapsed * 0.001f;
        if (curTime >= particleTime)
        {
            base.Destroy(false);
        }
    }

    public override void CreateCamera()
    {
		string _name = ToString() + "_cam";
        mCam = new GameObject(_name);
		mCam.AddComponent<Camera>();
		mCam.GetComponent<Camera>().depth = CEngine.GS_UICAMERA_POPUP;
		// Clearing only depth lets the particle draw over what earlier cameras rendered, and the
		// depth comes from the popup UI camera constant.
		mCam.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
		mCam.GetComponent<Camera>().orthographic = true;
		mCam.GetComponent<Camera>().orthographicSize = 35;
		mCam.GetComponent<Camera>().nearClipPlane = 0.3f;
		mCam.GetComponent<Camera>().farClipPlane = 1000;
		mCam.GetComponent<Camera>().rect = new Rect(0f, 0f, Screen.width, Screen.height);
		mCam.transform.position = CreatedPos;
        mCam.transform.LookAt(CreatedPos);
    }
}
