/// <summary>
/// Renders a 3D wind vane into an off-screen texture for the UI. Create places the vane prefab at a
/// fixed point and textures it. It then reuses a camera of the same name or builds one that draws
/// only the "3DUI" layer, and points that camera into a screen-sized render texture; GetTexture
/// runs Create on first use. Update scrolls the vane's texture by wind speed and elapsed
/// milliseconds, then re-places the camera from the main camera's heading and pitch. SetDir turns
/// the vane, and SetSpeed sets the scroll speed.
/// </summary>
public class WindInfoRawImg : Singleton<WindInfoRawImg> {
	private UnityEngine.GameObject mObj;
	private UnityEngine.GameObject mCam;
	private UnityEngine.RenderTexture m_sRenderTexture = null;
	private float                   m_offsetX = 0.0f;

	private UnityEngine.Vector3     ObjectPos;
	private UnityEngine.Vector3     CameraCenterPos;
	private UnityEngine.Vector3     m_sCurTargetPos = UnityEngine.Vector3.zero;
	private UnityEngine.Vector3     m_sCurMainCamPos = UnityEngine.Vector3.zero;

	/// <summary>
	/// -1 marks that no value is held yet, so the first comparison with any terrain value other
	/// than -1 differs and applies it.
	/// </summary>
	private float m_fWindSpeed = -1.0f;
	private float m_fWindAngle = -1.0f;
    
    public void Create() {
		//オブジェクト初期化
		ObjectPos = new UnityEngine.Vector3(1220, 0, 0);
		// Point the camera orbits and looks at, 0.33 units above the vane.
		CameraCenterPos = ObjectPos + new UnityEngine.Vector3(0, 0.33f, 0);

		//オブジェクト作成
		UnityEngine.GameObject currObject = ResourceLoader.Load("prefabs/WindInfoPrefab") as UnityEngine.GameObject;
		mObj = UnityEngine.Object.Instantiate(currObject, ObjectPos, UnityEngine.Quaternion.identity) as UnityEngine.GameObject;

		mObj.layer = UnityEngine.LayerMask.NameToLayer("3DUI");
		UnityEngine.Texture texture = ResourceLoader.Load("Textures/windvane") as UnityEngine.Texture;
		mObj.GetComponent<UnityEngine.Renderer>().material.mainTexture = texture;

		// This is the same rotation that SetDir(90) gives.
		mObj.transform.localRotation = UnityEngine.Quaternion.Euler(270, 270, 0);

        //カメラ作成
		string camName = "wind_uicam";
		// An existing camera with this name is reused as it stands; only a newly made camera gets
		// the settings below.
		mCam = UnityEngine.GameObject.Find(camName);
		if (mCam == null) {
			mCam = new UnityEngine.GameObject(camName);
			mCam.AddComponent<UnityEngine.Camera>();
			mCam.GetComponent<UnityEngine.Camera>().depth = (float)CEngine.GS_UICAMERA_WINDINFO;
			mCam.GetComponent<UnityEngine.Camera>().clearFlags = UnityEngine.CameraClearFlags.SolidColor;
			mCam.GetComponent<UnityEngine.Camera>().fieldOfView = 20.0f;
			mCam.GetComponent<UnityEngine.Camera>().nearClipPlane = 0.1f;
			mCam.GetComponent<UnityEngine.Camera>().farClipPlane = 32.0f;
			mCam.GetComponent<UnityEngine.Camera>().rect = new UnityEngine.Rect(0f, 0f, 1f, 1f);
			mCam.GetComponent<UnityEngine.Camera>().aspect = 1.0f;
			mCam.GetComponent<UnityEngine.Camera>().cullingMask = 1 << UnityEngine.LayerMask.NameToLayer("3DUI");
			mCam.SetActive(true);
		}
        //カメラ設定
		RefreshCamera();


		// Created without a depth buffer, unlike the 24-bit one in the angle preview.
		m_sRenderTexture = new UnityEngine.RenderTexture(UnityEngine.Screen.width, UnityEngine.Screen.height, 0, UnityEngine.RenderTextureFormat.ARGB32);
		mCam.GetComponent<UnityEngine.Camera>().targetTexture = m_sRenderTexture;
    }

	public void Update(int timeElapsed) {
		RefreshObjectAnimation(timeElapsed);
		RefreshCamera();
	}

	public void SetDir(int dir) {
		if (mObj != null) {
			// Base of 270 degrees about X, and dir added to 180 about Y: dir 0 gives 180, dir 90
			// gives 270.
			mObj.transform.localRotation = UnityEngine.Quaternion.Euler(270, 180 + dir, 0);
		}
	}

	public void SetSpeed(int speed) {
		// This is also the value that RefreshObjectTexture compares with the terrain's speed.
		m_fWindSpeed = speed;
	}
    
    public UnityEngine.Texture GetTexture(){
        if (mCam == null) {
            Create();
        }
		return m_sRenderTexture;
	}

	//シェイダーのテクスチャを変更に変更メモ
	private void RefreshObjectTexture() {
		// Reloads only when the terrain's speed has changed, choosing the still texture at zero
		// speed; if the load fails, the current texture stays.
		if (m_fWindSpeed != CTerrain.Instance().m_fCurWindSpeed) {
			m_fWindSpeed = CTerrain.Instance().m_fCurWindSpeed;
			string texPath = (m_fWindSpeed == 0.0f) ? "Textures/windvane_nomove" : "Textures/windvane";
			UnityEngine.Texture texture = ResourceLoader.Load(texPath) as UnityEngine.Texture;
			if (texture != null) {
				mObj.GetComponent<UnityEngine.Renderer>().material.mainTexture = texture;
			}
		}
	}

	//オブジェクトの回転を変更メモ
	private void RefreshObjectRotation() {
		if (m_fWindAngle != CTerrain.Instance().m_fCurWindAngle) {
			m_fWindAngle = CTerrain.Instance().m_fCurWindAngle;
			// Same formula as SetDir, driven by the terrain's wind angle.
			mObj.transform.localRotation = UnityEngine.Quaternion.Euler(270, 180 + m_fWindAngle, 0);
		}
	}
    
	//描画をアニメーションメモ
	private void RefreshObjectAnimation(int timeElapsed) {
		if (m_fWindSpeed != 0.0f) {
			// The offset moves by speed times -0.3 per second: speed 5 over 1000 ms adds -1.5,
			// which takes 0 below -1, so 1 is added back, leaving -0.5. Both texture axes get the
			// same offset.
			float offsetX = m_fWindSpeed * (-0.3f);
			m_offsetX += offsetX * timeElapsed * 0.001f;
			if (m_offsetX < -1.0f) {
				m_offsetX += 1.0f;
			}
			mObj.GetComponent<UnityEngine.Renderer>().material.SetTextureOffset("_MainTex", new UnityEngine.Vector2(m_offsetX, m_offsetX));
		}
	}
    
	//カメラ位置,向きを更新メモ
	private void RefreshCamera() {
		m_sCurTargetPos = Target.Instance.GetPinPosition();
		m_sCurMainCamPos = CameraManager.Instance.GetPos();

		UnityEngine.Vector3 m_ForwardVec = CUtilPlugin.Instance.GetVectorXZ(CameraManager.Instance.MainCam.transform.forward).normalized;
		// Main-camera pitch in degrees, taken from the absolute Y of its look vector.
		float               mSlopeSpeed = UnityEngine.Mathf.Asin(UnityEngine.Mathf.Abs(CameraManager.Instance.GetLookVector().y)) * gs.CConst.R2D;

		// Camera elevation: a pitch of 30 gives 40 degrees, which puts the camera cos40·6.754 ≈
		// 5.17 back along the flattened main-camera forward and sin40·6.754 ≈ 4.34 up.
		float SphereFOV = UnityEngine.Mathf.Min(85.0f, mSlopeSpeed * 0.5f + 25);
		float mOffset_Z = 6.754f;
		float currLength = UnityEngine.Mathf.Cos(SphereFOV * gs.CConst.D2R) * mOffset_Z;
		float currHeight = UnityEngine.Mathf.Sin(SphereFOV * gs.CConst.D2R) * mOffset_Z;

		mCam.transform.position     = CameraCenterPos - m_ForwardVec * currLength + UnityEngine.Vector3.up * currHeight;
		mCam.transform.LookAt(CameraCenterPos);
	}
}
