/*
 * Keeps one current camera action and runs its update whenever CamActionUpdate is called.
 * SetCamAni swaps in a new action chosen by enum value, and both actions only log a message.
 */
using UnityEngine;


public class CameraActionMgr : Singleton<CameraActionMgr>
{
	CamActionBase _camAni;

	
	public void CamActionUpdate(float runtime)
	{
		if(_camAni != null)
		{
			_camAni.update();
		}
	}

	public void SetCamAni(eCAM_ANI camAni)
	{
		if(_camAni != null)
		{
			_camAni = null;
		}
		
		// Any other enum value leaves no action, so updates do nothing until a known value is set.
		switch(camAni)
		{
		case eCAM_ANI.CAM_ANI_FOCUS:
			_camAni = new CamAction_Focus();
			break;
		case eCAM_ANI.CAM_ANI_UNFOCUS:
			_camAni = new CamAction_UnFocus();
			break;
		}
	}

}

public class CamActionBase
{
	public virtual void update(){}

}

public class CamAction_Focus : CamActionBase
{

	public CamAction_Focus()
	{

	}
	
	public override void update()
	{
		Singleton<LogManager>.Instance.LogUnity("CamAction Focus");
	}
}

public class CamAction_UnFocus : CamActionBase
{
	public CamAction_UnFocus()
	{
		
	}
	public override void update()
	{
		Singleton<LogManager>.Instance.LogUnity("CamAction Un-Focus");

	}
}
