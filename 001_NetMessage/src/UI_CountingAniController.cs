/*
 * Passes one animation step to the matching countdown and the start countdown, advancing whichever
 * of them is assigned.
 */
using UnityEngine;

public class UI_CountingAniController : MonoBehaviour
{
	public UI_CountingMatching m_UI_CountingMatching;
	public UI_CountingStart m_UI_CountingStart;

	public void Init()
	{
	}

	public void OnNextStep()
	{
		if (m_UI_CountingMatching != null)
		{
			m_UI_CountingMatching.OnNextNum();
		}
		if (m_UI_CountingStart != null)
		{
			m_UI_CountingStart.OnNextNum();
		}
	}
}
