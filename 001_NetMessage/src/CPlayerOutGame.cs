using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// The avatar shown outside a round (lobby, shop): the player model with no shot logic.
/// </summary>
public class CPlayerOutGame : CPlayerBase
{
	// The idle the avatar loops once the animation it was given has played.
	private PLAYERANIMATION m_eNextAnimation = PLAYERANIMATION.PA_COUNT;

	/// <summary>
	/// Plays ani once and then loops next.
	/// </summary>
	public void PlayAnimation(PLAYERANIMATION ani, PLAYERANIMATION next)
	{
		m_eNextAnimation = next;
		if (!m_bResourceLoaded)
			return;

		string name = GetAnimationName(ani);
		if (string.IsNullOrEmpty(name))
		{
			PlayNextAnimation();
			return;
		}
		GetAnimation().CrossFade(name, 0.1f);
		GetAnimation()[name].wrapMode = WrapMode.Once;
	}

	public void UpdateTime(float deltatime)
	{
		if (m_bResourceLoaded && m_eNextAnimation != PLAYERANIMATION.PA_COUNT && !GetAnimation().isPlaying)
			PlayNextAnimation();
	}

	private void PlayNextAnimation()
	{
		string name = GetAnimationName(m_eNextAnimation);
		if (string.IsNullOrEmpty(name))
			return;
		GetAnimation().CrossFade(name, 0.1f);
		GetAnimation()[name].wrapMode = WrapMode.Loop;
	}
}
