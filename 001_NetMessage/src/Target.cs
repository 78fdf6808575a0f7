/*
 * Positions the shot-aiming marker: TargetMax holds the full-distance aim point, and the pin, its
 * shadow and the radius plane sit on the ball-to-aim line at m_fPinRatio of that horizontal
 * distance. SetPosition, MovePinPosition and RotateTarget move the aim point and all end in
 * RefreshPinPosition, which snaps the pin to terrain and places the max-distance plane. Scene
 * objects are found by name, or instantiated, on first property access. The Enable, EnableRender
 * and SetClickState flags together decide, through RefreshRenderPlane, which renderers show, and
 * UpdateTime handles per-frame scaling, occlusion and spin.
 */
using System;
using UnityEngine;


public class Target : MonoBehaviour {
	private static Target instance = null;

	protected GameObject targetrenderplane = null;
	protected Renderer targetrenderplanenormal = null;
	protected Renderer targetrenderplaneclick = null;
	protected GameObject targetrendermaxplane = null;
	private GameObject targetmax = null;
	private GameObject targetpin = null;
	private GameObject targetpinshadow = null;

	bool m_bEnable = false;
	bool m_bEnableRender = false;
	bool m_bClickState = false;
	bool m_bControlZoneUseItemStaet = false;

	float m_fPinRatio = 0;

	float m_fPositionTime = 0;

	bool m_blnMaxDist = false;
	
	public float PinRatio
	{
		get{
			return m_fPinRatio;
		}
		set{
			m_fPinRatio = value;
		}
	}
	public static Target Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType(typeof(Target)) as Target;
			}
			return instance;
		}
	}
	
	public GameObject TargetRenderPlane
	{
		get
		{
			// The normal and click renderers are looked up only here, so this getter must run
			// before SetControlZoneUseItemState or RefreshRenderPlane can use them.
			if(targetrenderplane == null)
			{
				targetrenderplane = GameObject.Find("TargetRenderPlane");
				GameObject normalobj = GameObject.Find("TargetRenderPlaneNormalState");

				if(normalobj != null)
				   targetrenderplanenormal = normalobj.GetComponent<Renderer>();

				   GameObject clickobj = GameObject.Find("TargetRenderPlaneClickState");

				   if(clickobj != null)
				   targetrenderplaneclick = clickobj.GetComponent<Renderer>();
			}
			return targetrenderplane;
		}
	}

	public GameObject TargetRenderMaxPlane
	{
		get
		{
			// The prefab is instantiated on first access, and RefreshRenderPlane is one of the
			// callers that can trigger it.
			if(targetrendermaxplane == null)
			{
				GameObject load = ResourceLoader.Load("prefabs/Target_Max Prefab") as GameObject;

				targetrendermaxplane = (GameObject)Instantiate(load);

				targetrendermaxplane.SetActive(true);
			}
			

			return targetrendermaxplane;
		}
	}
	
	GameObject TargetMax
	{
		get
		{
			if(targetmax == null)
			{
				targetmax = GameObject.Find("TargetMax");
			}
			return targetmax;
		}
	}
	
	GameObject TargetPin
	{
		get
		{
			// The shadow is found here too, so TargetPinShadow stays null until TargetPin has been
			// read once; both start hidden.
			if(targetpin == null)
			{
				targetpin = GameObject.Find("TargetPin");
				targetpinshadow = GameObject.Find("TargetPinShadow");
				targetpin.SetActive(false);
				targetpinshadow.SetActive(false);
			}
			return targetpin;
		}
	}
	GameObject TargetPinShadow
	{
		get
		{
			return targetpinshadow;
		}
	}
	public Vector3 position{
		get
		{
			return TargetMax.transform.position;
		}
	}

	bool m_bTargetMaxEnable = false;
	
	public Vector3 GetFullDistPosition()
	{
		return position;
	}

	public Vector3 GetPinPosition()
	{
		return TargetPin.transform.position;
	}

	public float GetPinRatio()
	{
		return m_fPinRatio;
	}

	public bool GetIsMaxDist()
	{
		return m_blnMaxDist;
	} 

	public bool IsShowMaxTarget()
	{
		/* 맥스 테스트를 모두 종료하고 다시 켠다고 해서 비활성화함. 켤지 말지 혹은 변경될지 정책이 나오면 적용시켜주면 됨. */
		return false;
	}
	
	public void ResetObserverPosition()
	{
		/* Target Pin position을 재설정 하여 Observer Position을 정확히 한다. */
		SetPosition(m_sObserveInitPosition, false);
		// Moves the aim point to the pin saved by the last direction-refreshing SetPosition; a
		// ratio of 1 then puts the pin on it.
		ResetPinPosition();
	}
	
	public void ResetPinPosition()
	{
		m_fPinRatio = 1;
		RefreshPinPosition();
	}
	
	public void RefreshPinPosition()
	{
		Vector3 pinposition = this.position;
		Vector3 maxposition = this.position;

		Vector3 ballposition		= CPlayerManager.CurPlayerInstance().GetBallPos();
		Vector3 planeperpendicular	= CUtilPlugin.Instance.GetVectorXZ(position - ballposition).normalized;
		// At ratio 1 the pin sits on the aim point; otherwise it is scaled along the horizontal
		// line. Example: with the ball at the origin and the aim 200 units ahead, ratio 0.5 puts
		// the pin 100 units ahead at terrain height.
		if(m_fPinRatio != 1) {
			float distance	= CUtilPlugin.Instance.GetDistXZ(ballposition, position);
			pinposition		= ballposition + planeperpendicular * distance * m_fPinRatio;
		}
		pinposition.y	= CTerrain.Instance().GetTerrainHeight(pinposition);

		TargetPin.transform.position 	   = pinposition;
		TargetPinShadow.transform.position = pinposition;

		// 반경 원을 위치시킨다.
		TargetRenderPlane.transform.position 			  = pinposition;

		// Max 거리 표시 원을 위치시킨다.
		float maxdistance = CPlayerManager.CurPlayerInstance().GetMaxClubDist();
		// Uses the club's maximum distance with the same ratio, takes the higher terrain height of
		// the two points, and turns the plane to face the ball.
		maxposition = ballposition + planeperpendicular * maxdistance * m_fPinRatio;
		maxposition.y = Mathf.Max(CTerrain.Instance().GetTerrainHeight(pinposition), CTerrain.Instance().GetTerrainHeight(maxposition));
		TargetRenderMaxPlane.transform.LookAt(ballposition, Vector3.up);
		TargetRenderMaxPlane.transform.position = maxposition;

		// In observer mode the limit is driver distance over current club distance, otherwise 1;
		// reaching that limit sets m_blnMaxDist.
		float ratioobserver = CameraManager.Instance.IsObserverMode() ? CPlayerManager.CurPlayerInstance().GetClubDist(gs.CLUBTYPE.CT_1W) / CPlayerManager.CurPlayerInstance().GetClubDist() : 1;
		if(m_fPinRatio < ratioobserver) {
			m_blnMaxDist = false;
		}
		else {
			m_blnMaxDist = true;
		}
	}

	public void MovePinPosition(Vector3 pinpos, bool forwardonly, bool refreshplayerdirection) {
		Vector3 ballposition		= CPlayerManager.CurPlayerInstance().GetBallPos();
		float pindistance			= CUtilPlugin.Instance.GetDistXZ(ballposition, pinpos);
		Vector3 planeperpendicularpin = CUtilPlugin.Instance.GetVectorXZ(pinpos - ballposition).normalized;
		float fulldistance					= CUtilPlugin.Instance.GetDistXZ(ballposition, position);

		Vector3 planeperpendicularfull = CUtilPlugin.Instance.GetVectorXZ(position - ballposition).normalized;
		
		// With forwardonly set, points behind the ball relative to the current aim are rejected.
		if(forwardonly && (Vector3.Dot(planeperpendicularpin, planeperpendicularfull) < 0))
			return;
		
		if(fulldistance == 0) {
			LogManager.Instance.LogError("[MovePinPosition] targetdist == 0");
			m_fPinRatio = 1;
		}
		else 
			m_fPinRatio = (pindistance / fulldistance);

		float ratioobserver = CameraManager.Instance.IsObserverMode() ? CPlayerManager.CurPlayerInstance().GetClubDist(gs.CLUBTYPE.CT_1W) / CPlayerManager.CurPlayerInstance().GetClubDist() : 1;
		// The ratio is clamped between 0.02 and the observer limit. Example: with the aim 200
		// away, a pin at 50 gives 0.25; a pin at 2 gives 0.01, raised to 0.02; a pin at 250
		// outside observer mode is capped at 1.
		if(m_fPinRatio < 0.02f) {
			m_fPinRatio = 0.02f;
		}
		else if(m_fPinRatio > ratioobserver)
			m_fPinRatio = ratioobserver;
		
		// The aim point turns toward pinpos but keeps its old distance, so the pin's distance is
		// carried only by the ratio.
		SetPosition(ballposition + planeperpendicularpin * fulldistance, refreshplayerdirection);
	}

	public void Enable(bool enable)
	{
		m_bEnable = enable;
		RefreshRenderPlane();
	}

	public void EnableRender(bool enablerender)
	{
		// In observer mode rendering always stays off.
		m_bEnableRender = enablerender && !CameraManager.Instance.IsObserverMode();
		RefreshRenderPlane();
		
	}
	
	public void SetClickState(bool clickstate)
	{
		m_bClickState = clickstate;
		RefreshRenderPlane();
	}

	public void SetControlZoneUseItemState(bool controlzoneuseitemstate)
	{
		m_bControlZoneUseItemStaet = controlzoneuseitemstate;
		if(	controlzoneuseitemstate) {
			// The renderers must already have been found by the TargetRenderPlane getter.
			targetrenderplanenormal.material.color = new Color(1, 0, 0.51f, 0.43f);
			targetrenderplaneclick.material.color = new Color(1, 0, 0.51f, 0.22f);
		}
		else {
			targetrenderplanenormal.material.color = new Color(1, 1, 1.51f, 0.22f);
			targetrenderplaneclick.material.color = new Color(0.5f, 0.5f, 0.5f, 0.22f);
		}
	}

	void RefreshRenderPlane()
	{
		// Renderers not yet found are skipped. The normal and click renderers take turns by
		// m_bClickState, and the max plane is active only when IsShowMaxTarget allows it.
		if(targetrenderplanenormal) {
			targetrenderplanenormal.enabled = (m_bEnable && m_bEnableRender && !m_bClickState);
		}
		if(targetrenderplaneclick) {
			targetrenderplaneclick.enabled = (m_bEnable && m_bEnableRender && m_bClickState);
		}
		if(TargetRenderMaxPlane.GetComponent<Renderer>()) {
			TargetRenderMaxPlane.SetActive( (m_bEnable && m_bEnableRender && IsShowMaxTarget()) );
		}
	}

	public void InitHole(Vector3 initippos) {
		TargetMax.transform.position = initippos;

		CPlayer player = CPlayerManager.CurPlayerInstance();

		NewComerDataDist newComerDataDist = Singleton<NewcomerManager>.Instance.GetNewComerMaxDist();

		// The max target is allowed for a qualifying newcomer in a tournament with an eligible
		// game mode, or in any free round.
		if ((newComerDataDist.CheckLevelAndGrade(player.GetPlayerLevel(), player.GetPlayerGrade()) &&
			Singleton<RoomManager>.Instance.CurTournament != null &&
			newComerDataDist.CheckGameMode(Singleton<RoomManager>.Instance.CurTournament.m_eGameMode)) ||
			Singleton<RoomManager>.Instance.IsFreeRounding())
			m_bTargetMaxEnable = true;
		else
			m_bTargetMaxEnable = false;
	}

	public void SetPosition(Vector3 pos, bool refreshplayerdirection)
	{
		// The height always comes from the terrain, whatever y the caller passes.
		TargetMax.transform.position = new Vector3(pos.x, CTerrain.Instance().GetTerrainHeight(pos), pos.z);
		
		// 핀위치 갱신
		RefreshPinPosition();
		
		// 하이캠을 위해 시간 저장. 
		m_fPositionTime = Time.realtimeSinceStartup;
		
		// RefreshPinPosition has already run, so the saved observer position is the new pin
		// location.
		if(refreshplayerdirection) {
			CPlayerManager.CurPlayerInstance().RefreshTargetDirection(pos);
			m_sObserveInitPosition = GetPinPosition();
		}
	}

	Vector3 m_sPrevPosition;
	Vector3	m_sPrevCamPosition;
	Vector3 m_sObserveInitPosition;
	
	public void UpdateTime (float runtime)
	{
		if(CPlayerManager.CurPlayerInstance() == null) return;
		
		Vector3 camPosition = CameraManager.Instance.GetPos();
		Vector3 planePosition = TargetRenderPlane.transform.position; 

		bool positionChange = planePosition != m_sPrevPosition || camPosition != m_sPrevCamPosition;


		// The occlusion ray starts 2 units from the plane toward the camera; a hit closer than the
		// camera turns rendering off.
		Vector3 inner = planePosition + (camPosition - planePosition).normalized * 2f;

		float distToCam = Vector3.Distance(inner, camPosition);

		// The plane scales with the control zone radius, e.g. 8.4 gives 2; the pin scales with
		// camera distance, e.g. 300 gives 3; the max plane stays fixed at 7.
		TargetRenderPlane.transform.localScale = Vector3.one * (CGauge.Instance.GetControlZoneRadius() / 4.2f);

		float pinDistToCam = Vector3.Distance(camPosition, TargetPin.transform.position);
		TargetPin.transform.localScale = Vector3.one * pinDistToCam * 0.01f;
		TargetRenderMaxPlane.transform.localScale = Vector3.one * 7f;

		// The raycast runs only when the plane or the camera has moved since the last call.
		if (positionChange)
		{
			RaycastHit hit;

			bool isHit = Physics.Raycast(new Ray(inner, camPosition - inner), out hit);

			bool hitFlag = isHit && hit.collider.name.Contains("Flag");

			EnableRender(!((isHit) && hit.distance < distToCam));
		}

		// Spins 0.18 degrees per unit of runtime, doubled while clicked.
		TargetRenderPlane.transform.Rotate(Vector3.down, (m_bClickState ? 0.36f : 0.18f) * runtime);
		
		m_sPrevPosition = position;
		m_sPrevCamPosition = camPosition;
	}
	
	public bool RotateTarget(float angle)
	{
		Vector3 ballposition		= CPlayerManager.CurPlayerInstance().GetBallPos();
		
		// Rotates the aim point around the ball's vertical axis, then SetPosition re-snaps it to
		// terrain and refreshes the pin; the method always returns true.
		TargetMax.transform.RotateAround( ballposition, Vector3.up, angle );

		// 관전모드면 방향전환 하단 코드를 수행하지 못하게 한다.
		SetPosition(position, !CameraManager.Instance.IsObserverMode());
		return true;
	}
	
	// 프리 라운딩 시 오일러 각도(eulerAngles)를 회전시키도록 구현
	public void FreeRoundingRotateTarget(Vector3 angle)
	{
		// Sets this object's absolute rotation, not the aim point's.
		this.transform.eulerAngles = angle;
	}
}
