/*
 * Sets the speed of the Animation component's default clip once at start.
 */
using UnityEngine;

public class ani_speed : MonoBehaviour {
	//스핏드 조절용
	public float m_fSpeed;

	void Start () {
		//애니메이션 속도조절
		GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed = m_fSpeed;
	}

	void Update () {
	}
}
