/*
 * Represents a player's ball as a Unity component. It keeps both display state (m_sPosition,
 * render spin angles) and simulation state (m_sSimPosition, velocity, acceleration, spin, ball
 * state), and draws the ball, its shadow, glow and trail from that state. GenerateBall
 * instantiates the prefab and attaches the component with its player. Unity's Start then calls
 * Init, which finds the child objects, applies a texture and hides the ball; most other methods do
 * nothing until Init has set m_bInitialized. A caller sets the display position, either directly
 * or through SetBezierPosition, and then calls Refresh to push position and rotation to the
 * transform and update the shadow, trail and glow.
 */
using System;
using gs;
using UnityEngine;

public class CBall : MonoBehaviour{
	/// <summary>
	/// Trail lifetime in seconds, later written to TrailRenderer.time. SetTrailAlpha sets it to 0.7
	/// at full alpha and to 2.0 otherwise, and Refresh grows the renderer's time toward it.
	/// </summary>
	float		m_fBallTrailTime = 0.7f;
	float		m_fBallTrailAlpha = 1.0f;

	bool		m_bActive;
	bool		m_bInitialized;
	bool		m_bOnTee;

	public BALLSTATE		m_eBallState;			// (IDLE, SHOT, DROPPED)
	public BALLEXTRASTATE	m_eBallExtraState;
    public Vector3			m_sPosition;			// the ball position for only game display
    public Vector3			m_sSimPosition;			// the ball position for only trace simulation
	public Vector3			m_sSourcePosition;		// the ball source position
    public Vector3 			m_sVelocity;			// the velocity of ball
    public Vector3 			m_sAccellation;
    public Vector3			m_sSpin;
	/// <summary>
	/// Angles are in degrees. SetRenderSpinPitch keeps the pitch within [-180, 180]. Refresh
	/// rotates by the pitch around the horizontal right axis and by the roll around the horizontal
	/// velocity direction.
	/// </summary>
	public float			m_fRenderSpinPitch;
	public float			m_fRenderSpinRoll;
	public float			m_fSimRenderSpinPitch;

	CPlayer 	m_CPlayer;
	int			m_nBallTextureNumber;

	GameObject 				m_BallRoot;
	GameObject 				m_BallObject;
    MeshRenderer 			m_BallObjectRenderer;
	GameObject 				m_BallShadowObject;
    MeshRenderer 			m_BallShadowRenderer;
	GameObject 				m_BallGlowObject;
    MeshRenderer 			m_BallGlowRenderer;
	/// <summary>
	/// Glow size factor. EnableGlowRenderer resets it to 1, and RefreshBallGlow shrinks it toward
	/// 0.
	/// </summary>
	float 					m_fBallGlowScaleRatio;
	TrailRenderer 			m_BallTrailRenderer;

	/// <summary>
	/// Control points and their times in seconds share index 0..SHOT_BEZIERPOINT_COUNT-1 and are
	/// filled together by SetBezierPoints.
	/// </summary>
	Vector3[] 				m_sBezierPoint = new Vector3[CConst.SHOT_BEZIERPOINT_COUNT];
	float[] 				m_fBezierPointTime = new float[CConst.SHOT_BEZIERPOINT_COUNT];

	/// <summary>
	/// Init runs later from Start, so the returned ball is not initialized yet. Until then,
	/// SetTexture returns false and SetActive does nothing.
	/// </summary>
	public static GameObject GenerateBall(CPlayer pPlayer){

		GameObject prefab = ResourceLoader.Load("prefabs/Ball Prefab") as GameObject;

		var go =(GameObject)GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		go.name = "PlayerBallObject";
		var pball = go.AddComponent<CBall>();

		pball.SetPlayer(pPlayer);

		return go;
	}

	void Start(){
		Init();
	}

	public void SetPlayer(CPlayer pPlayer){
		m_CPlayer=pPlayer;
	}

	/// <summary>
	/// m_bActive is set before EnableRender because EnableRender ANDs it into each renderer's
	/// state.
	/// </summary>
	public void SetActive(bool active){

		if(m_bInitialized){
			m_bActive	=active;

			EnableRender(active);
			m_BallRoot.SetActive(active);
		}
	}

	public bool SetBasicTexture(){
		return SetTexture(CConst.BALL_DEFAULTTEXTUREINDEX);
	}

	/// <summary>
	/// In a multiplayer game the item id comes from the net player's join info. Otherwise only the
	/// local player proceeds, and only with an equipped ball item whose count is above 0. Any
	/// missing piece returns false and leaves the current texture in place.
	/// </summary>
	public bool SetTexture(){

		int ballitemid=0;

		if(Singleton<RoomManager>.Instance.IsMultiGame()){
			ballitemid=m_CPlayer.GetNetPlayer().GetJoinInfo().ballItemId;
		}
		else{
			if(!m_CPlayer.IsMyPlayer()){
				return false;
			}

            InvenUseItem curEquipBall = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.BALL);

            if ( curEquipBall == null ) {
                Singleton<LogManager>.Instance.LogUnityWarning( "Ball Inven Null" );
                return false;
            }

            if ( curEquipBall.m_Inven.itemCount <= 0 ) {
                Singleton<LogManager>.Instance.LogUnityWarning( "Ball Count 0" );
                return false;
            }

			ballitemid=curEquipBall.m_iItemID;
        }

        ItemUse item = Singleton<ItemManager>.Instance.GetItem(ballitemid) as ItemUse;

		if(item==null){
			Singleton<LogManager>.Instance.LogUnityWarning("Ball Item Null :"+ballitemid);
			return false;
		}

		return SetTexture(item.m_iTextureIndex);
	}

	public bool SetTexture(int balltexturenumber){
		if(!m_bInitialized){
			Singleton<LogManager>.Instance.Log("Ball Not Initialized");
			return false;
		}
		
		// A texture number of 3 loads "Textures/Ball/ball_03". The number is stored before
		// loading, so after a failed load, a repeated call with the same number returns true at
		// once.
		if(balltexturenumber==m_nBallTextureNumber){
			return true;
		}

        m_nBallTextureNumber = balltexturenumber;
		string ballResourceName = string.Format("ball_{0:00}", balltexturenumber);
        Texture ballTexture = ResourceLoader.Load("Textures/Ball/" + ballResourceName ) as Texture;

		if(ballTexture==null){
			Singleton<LogManager>.Instance.Log("Ball Texture Null : resources/Textures/Ball/" + ballResourceName);
			return false;
		}

		m_BallObjectRenderer.material.mainTexture = ballTexture;
		return true;
	}

	public bool IsLoaded(){
		return m_bInitialized;
	}

	/// <summary>
	/// Searches this object's descendants, including inactive ones, and falls back to a scene-wide
	/// search by name.
	/// </summary>
	private GameObject FindOwnChild(string childname){
		foreach(Transform t in GetComponentsInChildren<Transform>(true)){
			if(t.name==childname){
				return t.gameObject;
			}
		}
		return GameObject.Find(childname);
	}

	public void Init(){
		// Set first because SetTexture and SetActive both check this flag.
		m_bInitialized = true;

		m_BallRoot = gameObject;
		m_BallObject = FindOwnChild("BallObject");
		m_BallObjectRenderer = m_BallObject.GetComponent<MeshRenderer>();
		m_BallShadowObject=FindOwnChild("BallShadow");
		m_BallShadowRenderer=m_BallShadowObject.GetComponent<MeshRenderer>();
		m_BallGlowObject=FindOwnChild("BallGlow");
		m_BallGlowRenderer=m_BallGlowObject.GetComponent<MeshRenderer>();
		m_BallTrailRenderer=m_BallRoot.GetComponent<TrailRenderer>();

		// Resetting to -1 stops the same-number check from skipping the default texture.
		// SetTexture() then replaces the default with the player's ball item if one can be found.
		m_nBallTextureNumber=-1;
		m_bOnTee=false;
		SetBasicTexture();
		SetTexture();

		SetActive(false);
	}

	/// <summary>
	/// Velocity must be set before spin because MakeSpin reads m_sVelocity. The roll angle starts
	/// at a random value in [-180, 180]. A putt starts in BS_ROLL, and any other shot in BS_FLY.
	/// </summary>
	public void StartInitialStatus(Vector3 targetpos, float yangle, float xzangle, float speed, float tspinamount, float sspinamount, bool isputting){
		SetSimPosition(m_sSourcePosition);
		SetVelocityByDirection(targetpos, yangle, xzangle, speed);
		SetAccellation (Vector3.zero);
		SetSpin (CPhysics.Instance.MakeSpin (tspinamount, sspinamount, m_sVelocity));
		SetRenderSpinRoll (UnityEngine.Random.Range (-180.0f, 180.0f));
		SetRenderSpinPitch(0.0f);
		SetState (isputting ? BALLSTATE.BS_ROLL : BALLSTATE.BS_FLY);
		SetExtraState (BALLEXTRASTATE.BES_NONE);
	}

	public void EnableRender(bool enable){
		if(m_bInitialized){
            m_BallObjectRenderer.enabled = m_bActive&&enable;
            // The shadow is also hidden once the ball is within HOLE_RADIUS of the hole on the XZ
            // plane.
            m_BallShadowRenderer.enabled = m_bActive&&enable&&CUtilPlugin.Instance.GetDistXZ(CTerrain.Instance().GetHolePos(), m_sPosition)>CConst.HOLE_RADIUS;
		}
	}

	public void RefreshBallShadow(){
		if(m_BallShadowObject==null){
			return;
		}
		
		if(m_BallShadowObject.gameObject.activeSelf==false){
			return;
		}

		if(m_bInitialized){
			float	fheight;

			// An active player uses the physics engine's current terrain height. Otherwise the
			// height is looked up from the terrain by position and tee number.
			if(m_CPlayer.IsActive()){
				fheight = CPhysics.Instance.GetCurTerrainHeight();
			}else{
				fheight = CTerrain.Instance().GetTerrainHeightFromBall(m_sPosition, m_CPlayer.GetTeeNumber());
			}

			// Placed 0.001 above the ground height, directly below the ball.
			m_BallShadowObject.transform.position = new Vector3(m_sPosition.x, fheight + 0.001f, m_sPosition.z);

			Vector3 normal = CPhysics.Instance.GetCurTerrainNormal();

			// Faces the terrain normal, then turns 90 degrees about local left so the shadow lies
			// along the surface.
			m_BallShadowObject.transform.LookAt(m_BallShadowObject.transform.position + normal);
			m_BallShadowObject.transform.Rotate(Vector3.left, 90.0f, Space.Self);

			// The ball counts as on the tee only on a tee shot, and only while its display
			// position exactly equals the source position. Scale and colour change only on a
			// transition: 1.5 wide at alpha 0.15 on the tee, 1.0 wide at alpha 0.73 otherwise.
			bool bOnTee = m_CPlayer.IsTShot() && m_sPosition == m_sSourcePosition;

			if(bOnTee!=m_bOnTee){
				if(bOnTee){
					m_BallShadowObject.transform.localScale = new Vector3(1.5f, 0.01f, 1.5f);
					m_BallShadowRenderer.material.color = new Color (0.0f, 0.0f, 0.0f, 0.15f);
				}else{
					m_BallShadowObject.transform.localScale = new Vector3(1.0f, 0.01f, 1.0f);
					m_BallShadowRenderer.material.color = new Color (0.0f, 0.0f, 0.0f, 0.73f);
				}

				m_bOnTee = bOnTee;
			}
		}
	}
	
	
	public void SetTrailAlpha(float alpha){
		if(m_bInitialized){
			// Alpha is clamped to [0, 1]. The short 0.7 s trail applies only at exactly 1.0.
			alpha	=CUtilPlugin.Instance.GetMinMaxRestriction(alpha, 0.0f, 1.0f);

			m_BallTrailRenderer.startWidth = 0.03f;
			m_BallTrailRenderer.endWidth = 0.03f;

			m_fBallTrailAlpha	=alpha;
			if(alpha == 1.0f){
				m_fBallTrailTime = 0.7f;
			}else{
				m_fBallTrailTime = 2.0f;
			}

			m_BallTrailRenderer.time		=m_fBallTrailTime;
			// Below 0.5 the width scales with alpha, so alpha 0.25 gives 0.06 × 0.25 = 0.015. The
			// widths set above are overwritten here.
			if (alpha >= 0.5f)
			{
				m_BallTrailRenderer.startWidth = 0.03f;
				m_BallTrailRenderer.endWidth = 0.03f;
			}
			else
			{
				m_BallTrailRenderer.startWidth = 0.06f * alpha;
				m_BallTrailRenderer.endWidth = 0.06f * alpha;
			}
		}
	}

	public float GetTrailAlpha(){
		return m_fBallTrailAlpha;
	}

	public void EnableTrailRenderer(bool enable){
		if(m_bInitialized){
			m_BallTrailRenderer.enabled = enable;
			SetTrailAlpha(1.0f);
			// Time 0 starts the trail empty. Refresh then raises it toward m_fBallTrailTime.
			m_BallTrailRenderer.time		=0;
		}
	}

	public void EnableGlowRenderer(bool enable){
		if(m_bInitialized){
			m_BallGlowRenderer.enabled=enable;
			m_fBallGlowScaleRatio=1.0f;
		}
	}

	public void RefreshBallGlow(){
		if(m_bInitialized){
			// calculate angle
			m_BallGlowObject.transform.LookAt(CameraManager.Instance.GetPos());
			m_BallGlowObject.transform.Rotate(Vector3.left, 90.0f, Space.Self);

			float fcurtime=CPhysics.Instance.GetCurTime();
			// Shrinking starts once the physics trace has ended and the current time is within 2 s
			// of the trace time. It continues on later calls because the ratio is then below 1.
			bool 	bshrink=(m_fBallGlowScaleRatio<1.0f)||
							(CPhysics.Instance.m_bBallTraceEnd&&fcurtime>=CPhysics.Instance.m_fBallTraceTime-2.0f);
		
			if(bshrink){
				// The ratio falls by deltaTime/0.4 per call, so it goes from 1 to 0 in 0.4 s. At 0
				// the glow is disabled, which also resets the ratio to 1.
				m_fBallGlowScaleRatio-=Time.deltaTime/0.4f;
				if(m_fBallGlowScaleRatio<0){
					m_fBallGlowScaleRatio=0.0f;
					EnableGlowRenderer(false);
				}
			}

			// scale = d × log10(d) × ratio × 0.023, where d is the camera-to-ball distance. For d
			// = 100 at ratio 1, this is 100 × 2 × 0.023 = 4.6.
			float scale=UnityEngine.Vector3.Distance (CameraManager.Instance.GetPos(), m_sPosition)*UnityEngine.Mathf.Log10(UnityEngine.Vector3.Distance (CameraManager.Instance.GetPos(), m_sPosition))*m_fBallGlowScaleRatio*0.023f;

			Vector3 newscale=new Vector3(scale, scale, scale);
			if(newscale!=m_BallGlowObject.transform.localScale){
				m_BallGlowObject.transform.localScale=newscale;
			}
		}
	}

	public void SetSourcePosition(Vector3 src){
		m_sSourcePosition = src;
	}

	public void SetPosition(Vector3 pos){
		m_sPosition = pos;
	}

	public void SetSimPosition(Vector3 pos){
		m_sSimPosition = pos;
	}

	public void SetBezierPoints(float[,] fshotbezier, int[] lshotbeziertime){
		for(int i = 0; i < CConst.SHOT_BEZIERPOINT_COUNT; i++){
			m_sBezierPoint[i]=new Vector3(fshotbezier[i, 0], fshotbezier[i, 1], fshotbezier[i, 2]);
			// Times arrive in milliseconds, so 1500 becomes 1.5 s.
			m_fBezierPointTime[i]=lshotbeziertime[i]*0.001f;
		}
	}

	public void SetBezierEndPosition(){
		SetBezierPosition(m_fBezierPointTime[CConst.SHOT_BEZIERPOINT_COUNT-1]);
	}

	public bool SetBezierPosition(float shottime){

		// In PvP or gamble match modes, the position is left unchanged and the end is reported as
		// reached.
		if (Singleton<PvpMatchMgr>.Instance.IsPvpMatch () || Singleton<RoomManager>.Instance.IsGambleMatchMode ()) {
			return true;
		}
		
		bool bendpoint=false;

		// Time is clamped to the last point's time. The method returns true once the clamp
		// applies.
		if(shottime>=m_fBezierPointTime[CConst.SHOT_BEZIERPOINT_COUNT-1]){
			shottime=m_fBezierPointTime[CConst.SHOT_BEZIERPOINT_COUNT-1];
			bendpoint=true;
		}

		for(int i=0;i<CConst.SHOT_BEZIERPOINT_COUNT-1;i++){
			if(shottime>=m_fBezierPointTime[i]&&shottime<=m_fBezierPointTime[i+1]){
				// Linear interpolation within the matching segment. With point times 1.0 and 2.0
				// and a shot time of 1.25, fdiff is 0.25, giving 0.75 × P[i] + 0.25 × P[i+1]. A
				// time before the first point matches no segment and leaves the position
				// unchanged.
				float fdiff=(shottime-m_fBezierPointTime[i])/(m_fBezierPointTime[i+1]-m_fBezierPointTime[i]);
				Vector3 newpos=m_sBezierPoint[i]*(1.0f-fdiff)+m_sBezierPoint[i+1]*fdiff;


				SetPosition(newpos);
			}
		}

		return bendpoint;
	}

    public void Refresh(){
		if(m_BallRoot==null){
			return;
		}
				
		if(m_BallRoot.gameObject.activeSelf==false){
			return;
		}

		if(m_bInitialized){
            m_BallRoot.transform.position = m_sPosition;
            
            Vector3 v3Vel=CUtilPlugin.Instance.GetVectorXZ(m_sVelocity).normalized;
			Vector3 v3Right=new Vector3(v3Vel.z, 0.0f, -v3Vel.x).normalized;

			// Rotation is rebuilt from identity on each call, so the pitch and roll are absolute
			// values, not increments.
			m_BallRoot.transform.rotation=Quaternion.identity;
			m_BallRoot.transform.Rotate (v3Right, m_fRenderSpinPitch, Space.Self);
			m_BallRoot.transform.Rotate (v3Vel, m_fRenderSpinRoll, Space.Self);

			float fcurtime=CPhysics.Instance.GetCurTime();

            // Limits the trail lifetime to the physics time elapsed, until it reaches
            // m_fBallTrailTime.
            if ( m_BallTrailRenderer.enabled && m_BallTrailRenderer.time != m_fBallTrailTime )
            {
                m_BallTrailRenderer.time    =Mathf.Min(fcurtime, m_fBallTrailTime);
			}

			RefreshBallShadow();
			if(m_BallGlowRenderer.enabled){
				RefreshBallGlow();
			}
		}
	}

	/// <summary>
	/// The horizontal direction from source to target is rotated by xzangle degrees in the XZ plane
	/// and then raised by yangle degrees. For example, a target along +x with xzangle 0 and yangle
	/// 45 gives direction (0.707, 0.707, 0), scaled to speed.
	/// </summary>
	public void SetVelocityByDirection (Vector3 targetpos, float yangle, float xzangle, float speed)
	{
		float fsiny = Mathf.Sin(yangle*CConst.D2R);
		float fcosy = Mathf.Cos(yangle*CConst.D2R);
		Vector3 v3TargetPos = CUtilPlugin.Instance.GetVectorXZ (targetpos - m_sSourcePosition).normalized;

		float fsinxz	= Mathf.Sin(xzangle*CConst.D2R);
		float fcosxz	= Mathf.Cos(xzangle*CConst.D2R);
		float fsinxzcal	= v3TargetPos.x*fsinxz+v3TargetPos.z*fcosxz;
		float fcosxzcal	= v3TargetPos.x*fcosxz-v3TargetPos.z*fsinxz;

		Vector3		v3Vel	= new Vector3 (fcosy*fcosxzcal, fsiny, fcosy*fsinxzcal).normalized*speed;
		SetVelocity(v3Vel);
	}

	public void SetVelocity(Vector3 velocity){
		m_sVelocity=velocity;
	}

	public void SetAccellation(Vector3 accellation){
		m_sAccellation = accellation;
	}

	public void SetSpin(Vector3 spin){
		m_sSpin = spin;
	}

	/// <summary>
	/// Wraps into [-180, 180] by whole turns. For example, 400 becomes 40, and -200 becomes 160.
	/// </summary>
	public void SetRenderSpinPitch(float renderspinpitch){
		m_fRenderSpinPitch   =renderspinpitch;
		
		if(m_fRenderSpinPitch<-180.0f){
			m_fRenderSpinPitch+=(((int)(-180.0f-m_fRenderSpinPitch))/360+1)*360;
		}
		
		if(m_fRenderSpinPitch>180.0f){
			m_fRenderSpinPitch-=(((int)(m_fRenderSpinPitch-180.0f))/360+1)*360;
		}
	}

	/// <summary>
	/// Uses the same wrapping as SetRenderSpinPitch, applied to the simulation pitch.
	/// </summary>
	public void SetSimRenderSpinPitch(float simrenderspinpitch){
		m_fSimRenderSpinPitch   =simrenderspinpitch;
		
		if(m_fSimRenderSpinPitch<-180.0f){
			m_fSimRenderSpinPitch+=(((int)(-180.0f-m_fSimRenderSpinPitch))/360+1)*360;
		}
		
		if(m_fSimRenderSpinPitch>180.0f){
			m_fSimRenderSpinPitch-=(((int)(m_fSimRenderSpinPitch-180.0f))/360+1)*360;
		}
	}
	
	public void SetRenderSpinRoll(float renderspinroll){
		m_fRenderSpinRoll    =renderspinroll;
	}

	public void SetState(BALLSTATE state){
		m_eBallState        =   state;
	}

	public void SetExtraState(BALLEXTRASTATE extrastate){
        m_eBallExtraState   =   extrastate;
	}

	public bool IsBallStop(){
		return m_eBallState==BALLSTATE.BS_STOP;
	}

	public bool IsActive(){
		return m_bActive;
	}

	public int GetTextureNumber(){
		return m_nBallTextureNumber;
	}

	/// <summary>
	/// Read-only access to the display position.
	/// </summary>
	public Vector3 position
	{
		get
		{
			return m_sPosition;
		}
	}
}
