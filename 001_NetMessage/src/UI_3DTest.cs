/*
 * Shows a 3D prefab in a small screen area through its own camera, whose viewport follows the
 * control's rect; Init creates the object first because the camera is placed relative to it.
 */
using UnityEngine;

public class UI_3DTest : GuiControl
{
	
	public UI_3DTest(GuiControl parent)
	{
		OriginalInfo _info = TextureMgr.AdjRect(GuiManager.Instance.Canvas.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 240, 0, 80, 80);
		Init(parent, _info);

		Init();
	}

	GameObject mObj;
	GameObject mCam;

	
	/// <summary>
	/// Shared across instances and shifted 100 units on x per object, so each test object sits
	/// apart from the others.
	/// </summary>
	static Vector3 CreatedPos = new Vector3(2220, 0, 0);

	string ipText;

	void Init()
	{
		CreateObj();
		CreateCamera();

	}

	protected void CreateObj()
	{
		GameObject prefab = ResourceLoader.Load("prefabs/WindInfoPrefab") as GameObject;

		mObj = UnityEngine.Object.Instantiate(prefab, CreatedPos, Quaternion.identity) as GameObject;
		mObj.transform.Rotate(new Vector3(270, 0, 0));
		CreatedPos += new Vector3(100f, 0, 0);
	}

	protected void CreateCamera()
	{
		string strName = ToString() + "_cam";
		mCam = new GameObject(strName);
		mCam.AddComponent<Camera>();
		mCam.camera.depth = 200;
		mCam.camera.clearFlags = CameraClearFlags.Nothing;
		mCam.camera.fieldOfView = 20;

		mCam.camera.nearClipPlane = 0.1f;
		mCam.camera.farClipPlane = 32f;

		// Converts the top-left GUI rect to Unity's bottom-left normalized viewport; with screen
		// height 1000, y 0 and height 80, the viewport y is 1 - 80/1000 = 0.92.
		mCam.camera.rect = new Rect(mRect.left / Screen.width,
			1 - (mRect.y + mRect.height) / Screen.height,
			mRect.width / Screen.width,
			mRect.height / Screen.height);

		mCam.transform.position = mObj.transform.position + new Vector3(3.9f, 3.9f, 3.9f);
		mCam.transform.LookAt(mObj.transform.position);

		mObj.transform.position = mObj.transform.position + new Vector3(0f, 0.33f, 0f);
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		mCam.camera.rect = new Rect(mRect.left / Screen.width,
			1 - (mRect.y + mRect.height) / Screen.height,
			mRect.width / Screen.width,
			mRect.height / Screen.height);
	}

	public override bool onTap_1(Vector2 position)
	{
		return true;
	}
}
