/*
 * Shows and hides in-game visual effects, one GameObject per gs.INGAMEEFFECT value, taken from one
 * instance of an effect prefab. InitHole must run first: it instantiates the prefab, binds each
 * slot to its object by name, caches that object's particle, animation, emitter and trail
 * components, and leaves every effect hidden. Play shows an effect and places it by its category
 * from INGAMEEFFECTDICTIONARY, and UpdateTime moves running effects on each call. Stop, Reset,
 * Pause and Resume hide or restore effects, and all methods share the m_sInGameEffect slots and
 * each slot's m_bPlaying flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class CEffectManager : Singleton<CEffectManager> {

	/// <summary>
	/// Category of each effect, which decides where Play and UpdateTime place it and whether
	/// InitHole moves it to the hole. The indexer throws KeyNotFoundException for an effect missing
	/// here. It holds 26 entries, one more than the name table, since IGE_FLY_PARACHUTE has no
	/// name.
	/// </summary>
	static Dictionary<gs.INGAMEEFFECT, gs.INGAMEEFFECTTYPE> INGAMEEFFECTDICTIONARY = new Dictionary<gs.INGAMEEFFECT, gs.INGAMEEFFECTTYPE> (new INGAMEEFFECTComparer () ) {
		{ gs.INGAMEEFFECT.IGE_BALLSHOT_BUNKER, gs.INGAMEEFFECTTYPE.IGET_BALLSHOT},
		{ gs.INGAMEEFFECT.IGE_BALLSHOT_FAIRWAY, gs.INGAMEEFFECTTYPE.IGET_BALLSHOT},
		{ gs.INGAMEEFFECT.IGE_BALLSHOT_ROUGH, gs.INGAMEEFFECTTYPE.IGET_BALLSHOT},
		{ gs.INGAMEEFFECT.IGE_BALLSHOT_PERFECTSHOT, gs.INGAMEEFFECTTYPE.IGET_BALLSHOT},
		{ gs.INGAMEEFFECT.IGE_BALLSHOT_NICESHOT, gs.INGAMEEFFECTTYPE.IGET_BALLSHOT},
		
		{ gs.INGAMEEFFECT.IGE_BALLBOUND_BUNKER, gs.INGAMEEFFECTTYPE.IGET_BALLBOUND},
		{ gs.INGAMEEFFECT.IGE_BALLBOUND_FAIRWAY, gs.INGAMEEFFECTTYPE.IGET_BALLBOUND},
		{ gs.INGAMEEFFECT.IGE_BALLBOUND_ROUGH, gs.INGAMEEFFECTTYPE.IGET_BALLBOUND},
		{ gs.INGAMEEFFECT.IGE_BALLBOUND_GREEN, gs.INGAMEEFFECTTYPE.IGET_BALLBOUND},
		
		{ gs.INGAMEEFFECT.IGE_BALLFLYING_SKILL1, gs.INGAMEEFFECTTYPE.IGET_BALLFLYING},
		{ gs.INGAMEEFFECT.IGE_BALLFLYING_SKILL2, gs.INGAMEEFFECTTYPE.IGET_BALLFLYING},
		{ gs.INGAMEEFFECT.IGE_BALLFLYING_SKILL3, gs.INGAMEEFFECTTYPE.IGET_BALLFLYING},
		
		{ gs.INGAMEEFFECT.IGE_HOLE_ALBATROSS, gs.INGAMEEFFECTTYPE.IGET_HOLE},
		{ gs.INGAMEEFFECT.IGE_HOLE_EAGLE, gs.INGAMEEFFECTTYPE.IGET_HOLE},
		{ gs.INGAMEEFFECT.IGE_HOLE_BIRDIE, gs.INGAMEEFFECTTYPE.IGET_HOLE},
		{ gs.INGAMEEFFECT.IGE_HOLE_ALBATROSSLONG, gs.INGAMEEFFECTTYPE.IGET_HOLE},
		{ gs.INGAMEEFFECT.IGE_HOLE_EAGLELONG, gs.INGAMEEFFECTTYPE.IGET_HOLE},
		{ gs.INGAMEEFFECT.IGE_HOLE_BIRDIELONG, gs.INGAMEEFFECTTYPE.IGET_HOLE},
		{ gs.INGAMEEFFECT.IGE_HOLE_LONG, gs.INGAMEEFFECTTYPE.IGET_HOLE},
		{ gs.INGAMEEFFECT.IGE_HOLE_GHOST, gs.INGAMEEFFECTTYPE.IGET_HOLE},
		{ gs.INGAMEEFFECT.IGE_HOLE_POSITION, gs.INGAMEEFFECTTYPE.IGET_HOLE},
		
		{ gs.INGAMEEFFECT.IGE_CONGRATULATION_ALBATROSS, gs.INGAMEEFFECTTYPE.IGET_CONGRATULATION},
		{ gs.INGAMEEFFECT.IGE_CONGRATULATION_EAGLE, gs.INGAMEEFFECTTYPE.IGET_CONGRATULATION},
		
		{ gs.INGAMEEFFECT.IGE_CAMERA_CHASING, gs.INGAMEEFFECTTYPE.IGET_CAMERA},
		{ gs.INGAMEEFFECT.IGE_FIXEDCAMERA_FLOWER, gs.INGAMEEFFECTTYPE.IGET_FIXEDCAMERA},
		{ gs.INGAMEEFFECT.IGE_FLY_PARACHUTE, gs.INGAMEEFFECTTYPE.IGET_PARACHUTE},
	};

	/// <summary>
	/// InitHole pairs entry i with effect (gs.INGAMEEFFECT)i, so this order must follow the enum
	/// order. The three long hole variants reuse the albatross, eagle and birdie names, so
	/// GameObject.Find looks up those same names for them.
	/// </summary>
	static string[] INGAMEEFFECTNAME = new string[] {
		"shot_bunker",
		"shot_fairway",
		"shot_rough",
		"shot_perfectshot",
		"shot_niceshot",
		
		"landing_bunker",
		"landing_fairway",
		"landing_rough",
		"landing_green",
		
		"fly_skill_1",
		"fly_skill_2",
		"fly_skill_3",
		
		"holein_albatross",
		"holein_eagle",
		"holein_birdie",
		"holein_albatross",
		"holein_eagle",
		"holein_birdie",
		"holein_long",
		"holein_ghost",
		"hole_position",
		
		"cong_albatross",
		"cong_eagle",
		
		"fly_speed",
		"p_flower_root",
	};

	/// <summary>
	/// Play indexes this table by club group and the next one by impact zone. Their sum scales the
	/// divot material's base alpha, and a club factor of 0 hides the divot whatever the impact
	/// factor.
	/// </summary>
	static float[] SHOTDIVOTGROUNDCLUBFACTOR = new float[] { 0f, 0.1f, 0.4f, 0f, 0.5f };
	static float[] SHOTDIVOTGROUNDIMPACTFACTOR = new float[] { 0f, 0.2f, 0.4f, 0.5f, 0.5f };

	/// <summary>
	/// Instance of the effect prefab; InitHole sets it, then hides it and shows it again.
	/// </summary>
	GameObject m_sInGameEffectRoot = null;
	/// <summary>
	/// One slot per gs.INGAMEEFFECT value; the loops fill the 25 of the name table, and the effects
	/// past it stay empty.
	/// </summary>
	CInGameEffect[] m_sInGameEffect = new CInGameEffect[(int)gs.INGAMEEFFECT.IGE_COUNT];

	public CEffectManager() {
	}

	public void InitHole() {
		// The cast yields null if the load fails, and the null check below catches that through
		// the instantiated result.
		GameObject inGameEffect = ResourceLoader.Load ("prefabs/InGameEffect Prefab") as GameObject;
		m_sInGameEffectRoot = GameObject.Instantiate (inGameEffect) as GameObject;
		if (m_sInGameEffectRoot == null) {
			Debug.LogError ("InGameEffect Main Null");
			return;
		}

		// The slot is kept if it already exists, so a second InitHole rebinds the same
		// CInGameEffect objects to newly found scene objects.
		for (int i = 0; i < 25; i++) {
			if (m_sInGameEffect [i] == null) {
				m_sInGameEffect [i] = new CInGameEffect ();
			}

			// GameObject.Find searches the whole scene by name and only finds active objects, so
			// this runs before the root is hidden below.
			m_sInGameEffect [i].m_sObject = GameObject.Find (INGAMEEFFECTNAME [i]);
			if (m_sInGameEffect [i].m_sObject == null) {
				Debug.LogError ("InGameEffect Null : " + INGAMEEFFECTNAME [i]);
				continue;
			}
				
			// Play resets the shot effects to this rotation before turning them, so the turns do
			// not add up across plays.
			m_sInGameEffect [i].m_sDefaultRotation = m_sInGameEffect [i].m_sObject.transform.rotation;
			m_sInGameEffect [i].m_sParticleSystems = m_sInGameEffect [i].m_sObject.GetComponentsInChildren<ParticleSystem> ();
			m_sInGameEffect [i].m_sAnimations = m_sInGameEffect [i].m_sObject.GetComponentsInChildren<Animation> ();
			m_sInGameEffect [i].m_sParticleEmitter = m_sInGameEffect [i].m_sObject.GetComponentsInChildren<ParticleEmitter> ();
			m_sInGameEffect [i].m_sTrailRenderer = m_sInGameEffect [i].m_sObject.GetComponentsInChildren<TrailRenderer> ();

			gs.INGAMEEFFECTTYPE type = INGAMEEFFECTDICTIONARY[((gs.INGAMEEFFECT)i)];
			// Hole effects are placed once here, and Play never moves them, so they stay at the
			// hole position read when InitHole runs.
			if (type == gs.INGAMEEFFECTTYPE.IGET_HOLE) {
				m_sInGameEffect [i].m_sObject.transform.position = CTerrain.Instance ().GetHolePos ();
			}

			switch ((gs.INGAMEEFFECT)i) {
			case gs.INGAMEEFFECT.IGE_BALLSHOT_FAIRWAY:
			case gs.INGAMEEFFECT.IGE_BALLSHOT_ROUGH:
				MeshRenderer[] meshRenders = m_sInGameEffect [i].m_sObject.GetComponentsInChildren<MeshRenderer> ();
				foreach (MeshRenderer r in meshRenders) {
					// Accessing renderer.material gives the renderer its own material instance.
					// Only the first divot_ground material is kept, and its alpha becomes the base
					// that Play scales.
					if (r.material.name.Contains ("divot_ground")) {
						m_sInGameEffect [i].m_sShotDivotGroundMat = r.material;
						m_sInGameEffect [i].m_fShotDivotGroundAlpha = r.material.color.a;
						break;
					}
				}
				break;
			}
		}
		// Hides the whole tree. The loop below then turns each effect's parent back on and the
		// root after it, so each effect object stays off until Play activates it.
		m_sInGameEffectRoot.SetActiveRecursively (false);

		for (int i = 0; i < 25; i++) {
			if (m_sInGameEffect [i].m_sObject != null) {
				m_sInGameEffect [i].m_sObject.transform.parent.gameObject.SetActive (true);
			}
		}
		m_sInGameEffectRoot.SetActive (true);
	}

	/// <summary>
	/// Returns null for a slot InitHole never filled, for example any effect past the first 25.
	/// </summary>
	public CInGameEffect GetInGameEffect(gs.INGAMEEFFECT effect) {
		return m_sInGameEffect[(int)effect];
	}

	/// <summary>
	/// Stops only the 25 named slots, and Stop skips any slot without an object.
	/// </summary>
	public void Reset() {
		for (int i = 0; i < 25; ++i) {
			Stop ((gs.INGAMEEFFECT)i);
		}
	}

	/// <summary>
	/// Hides running effects without clearing m_bPlaying, so Resume knows which ones to show again
	/// and IsPlaying still reports them as playing. Nothing happens when there is no current
	/// player.
	/// </summary>
	public void Pause() {
		CPlayer player = CPlayerManager.CurPlayerInstance();
		for (int i = 0; i < 25; i++) {
			if (m_sInGameEffect [i] != null) {
				if (m_sInGameEffect [i].m_bPlaying && player != null) {
					m_sInGameEffect [i].m_sObject.SetActive (false);
				}
			}
		}
	}

	public void Resume() {
		CPlayer player = CPlayerManager.CurPlayerInstance();
		for (int i = 0; i < 25; i++) {
			if (m_sInGameEffect [i] != null) {
				if (m_sInGameEffect [i].m_bPlaying && player != null) {
					m_sInGameEffect [i].m_sObject.SetActive (true);
				}
			}
		}
	}

	/// <summary>
	/// Does nothing unless the slot exists and there is a current player. SetActiveRecursively
	/// turns on the object and all its children, which InitHole left off.
	/// </summary>
	public void Play(gs.INGAMEEFFECT effect) {
		CPlayer player = CPlayerManager.CurPlayerInstance();
		if (m_sInGameEffect [(int)effect] != null && player != null) {
			m_sInGameEffect [(int)effect].m_sObject.SetActiveRecursively(true);
			m_sInGameEffect [(int)effect].m_bPlaying = true;
			switch (INGAMEEFFECTDICTIONARY[(effect)]) {
			case gs.INGAMEEFFECTTYPE.IGET_BALLSHOT:
			case gs.INGAMEEFFECTTYPE.IGET_BALLBOUND:
			case gs.INGAMEEFFECTTYPE.IGET_BALLFLYING:
				m_sInGameEffect [(int)effect].m_sObject.transform.position = player.GetBallPos ();
				break;
			case gs.INGAMEEFFECTTYPE.IGET_CONGRATULATION:
				m_sInGameEffect [(int)effect].m_sObject.transform.position = player.GetBallSourcePosition ();
				break;
			case gs.INGAMEEFFECTTYPE.IGET_CAMERA:
				m_sInGameEffect [(int)effect].m_sObject.transform.position = CameraManager.Instance.GetPos ();
				break;
			case gs.INGAMEEFFECTTYPE.IGET_FIXEDCAMERA:
				m_sInGameEffect [(int)effect].m_sObject.transform.position = CameraManager.Instance.GetPos ();
				break;
			case gs.INGAMEEFFECTTYPE.IGET_HOLE:
				// A long hole effect also plays IGE_HOLE_LONG. That call plays the goal sound,
				// because HOLE_LONG is neither POSITION nor BIRDIE. For example, BIRDIELONG gets
				// the sound while BIRDIE alone plays none.
				if (effect == gs.INGAMEEFFECT.IGE_HOLE_ALBATROSSLONG || effect == gs.INGAMEEFFECT.IGE_HOLE_EAGLELONG || effect == gs.INGAMEEFFECT.IGE_HOLE_BIRDIELONG) {
					Play (gs.INGAMEEFFECT.IGE_HOLE_LONG);
				} else if (effect == gs.INGAMEEFFECT.IGE_HOLE_GHOST) {
					EffectSoundManager.Instance.PlayOneShot( "GhostFX", 1f );
				} else if (effect != gs.INGAMEEFFECT.IGE_HOLE_POSITION && effect != gs.INGAMEEFFECT.IGE_HOLE_BIRDIE) {
					EffectSoundManager.Instance.PlayOneShot( "Putting_goal", 1f );
				}
				break;
			}
			switch (INGAMEEFFECTDICTIONARY[(effect)]) {
			case gs.INGAMEEFFECTTYPE.IGET_BALLSHOT:
				Vector3 ballPos = player.GetBallSourcePosition ();
				Vector3 hitTargetPos = Target.Instance.GetFullDistPosition ();
				// Flat direction from the ball's start to the target. Vector3.Angle returns 0 to
				// 180 degrees, so the sign comes from x. Example: ball at (0,0,0) and target at
				// (-10,0,10) give a direction of (-0.707,0,0.707), an angle of 45 and a turn of
				// -45 about world up.
				Vector3 from = new Vector3 (hitTargetPos.x - ballPos.x, 0, hitTargetPos.z - ballPos.z).normalized;
				float vectorAngle = Vector3.Angle (from, new Vector3 (0, 0, 1));
				if (from.x < 0) { 
					vectorAngle *= -1;
				}
				m_sInGameEffect [(int)effect].m_sObject.transform.rotation = m_sInGameEffect [(int)effect].m_sDefaultRotation;
				m_sInGameEffect [(int)effect].m_sObject.transform.Rotate (Vector3.up, vectorAngle, Space.World);
				break;
			}

			// The null checks cover slots whose object was not found, because their component
			// arrays were never set. Clear before Play restarts each system from zero particles.
			if (m_sInGameEffect [(int)effect].m_sParticleSystems != null) {
				foreach (ParticleSystem ps in m_sInGameEffect[(int)effect].m_sParticleSystems) {
					ps.Clear();
					ps.Play();
				}
			}
			if (m_sInGameEffect [(int)effect].m_sAnimations != null) {
				foreach (Animation anim in m_sInGameEffect[(int)effect].m_sAnimations) {
					anim.Play();
				}
			}
			if (m_sInGameEffect [(int)effect].m_sParticleEmitter != null) {
				foreach (ParticleEmitter emit in m_sInGameEffect[(int)effect].m_sParticleEmitter) {
					emit.Emit();
				}
			}
			// Only the fairway and rough shot slots get a divot material in InitHole. Example:
			// base alpha 0.8, club factor 0.4 and impact factor 0.5 give 0.8 × 0.9 = 0.72.
			if (m_sInGameEffect [(int)effect].m_sShotDivotGroundMat != null) {
				NetMessage.eEQ_CLUB_TYPE clubType = player.GetClubGroup ();
				gs.IMPACTZONE impactZone = player.GetImpactZone ();

				Color divotColor = m_sInGameEffect [(int)effect].m_sShotDivotGroundMat.color;
				if (SHOTDIVOTGROUNDCLUBFACTOR [(int)clubType] == 0)
					divotColor.a = 0;
				else
					divotColor.a = m_sInGameEffect [(int)effect].m_fShotDivotGroundAlpha * (SHOTDIVOTGROUNDCLUBFACTOR [(int)clubType] + SHOTDIVOTGROUNDIMPACTFACTOR [(int)impactZone]);
				m_sInGameEffect [(int)effect].m_sShotDivotGroundMat.color = divotColor;
			}
		}
	}

	/// <summary>
	/// Only running effects are moved, and only while there is a current player. Stop may run for a
	/// slot inside the loop, which clears its flag for the next call.
	/// </summary>
	public void UpdateTime(float runtime) {
		CPlayer player = CPlayerManager.CurPlayerInstance();
		for (int i = 0; i < 25; i++) {
			if (m_sInGameEffect [i] != null) {
				if (m_sInGameEffect [i].m_bPlaying && player != null) {
					switch (INGAMEEFFECTDICTIONARY[((gs.INGAMEEFFECT)i)]) {
					case gs.INGAMEEFFECTTYPE.IGET_BALLFLYING:
						m_sInGameEffect [i].m_sObject.transform.position = player.GetBallPos ();
						if (m_sInGameEffect [i].m_sTrailRenderer != null) {
							foreach (TrailRenderer tr in m_sInGameEffect[i].m_sTrailRenderer) {
								// The trail length follows the elapsed physics time and is capped
								// at 10. The time is written only when it changes.
								float trailTime = Mathf.Min (CPhysics.Instance.GetCurTime (), 10);
								if (tr.time != trailTime)
									tr.time = trailTime;
							}
						}
						if (CPhysics.Instance.IsTerrainBound ()) {
							Stop ((gs.INGAMEEFFECT)i);
						}
						break;
					case gs.INGAMEEFFECTTYPE.IGET_CAMERA:
						m_sInGameEffect [i].m_sObject.transform.position = CameraManager.Instance.GetPos ();
						// Places the effect at the camera and turns it to face away from the
						// camera's look vector, because LookAt targets position minus that vector.
						m_sInGameEffect [i].m_sObject.transform.LookAt (
							m_sInGameEffect [i].m_sObject.transform.position - 
						                                                CameraManager.Instance.GetLookVector ());
						if (CPhysics.Instance.IsTerrainBound ()) {
							Stop ((gs.INGAMEEFFECT)i);
						}
						break;
					// Fixed camera effects follow the camera position but are never stopped here,
					// so they run until Stop or Reset.
					case gs.INGAMEEFFECTTYPE.IGET_FIXEDCAMERA:
						m_sInGameEffect [i].m_sObject.transform.position = CameraManager.Instance.GetPos ();
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Reports the flag only, so an effect hidden by Pause still counts as playing.
	/// </summary>
	public bool IsPlaying(gs.INGAMEEFFECT effect) {
		return m_sInGameEffect [(int)effect] != null && m_sInGameEffect[(int)effect].m_bPlaying;
	}

	/// <summary>
	/// Stops particle systems and animations and hides the whole object tree. Emitters and trails
	/// are left as they are, and a slot without an object is skipped.
	/// </summary>
	public void Stop(gs.INGAMEEFFECT effect) {
		if (m_sInGameEffect [(int)effect] != null && m_sInGameEffect [(int)effect].m_sObject != null) {
			m_sInGameEffect [(int)effect].m_bPlaying = false;
			if (m_sInGameEffect[(int)effect].m_sParticleSystems != null) {
				foreach (ParticleSystem ps in m_sInGameEffect[(int)effect].m_sParticleSystems) {
					ps.Stop();
				}
			}
			if (m_sInGameEffect[(int)effect].m_sAnimations != null) {
				foreach (Animation anim in m_sInGameEffect[(int)effect].m_sAnimations) {
					anim.Stop();
				}
			}
			m_sInGameEffect [(int)effect].m_sObject.SetActiveRecursively (false);
		}
	}
}
