using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// file :  DailyCellBase.cs
/// data:   2015-09-25
/// desc:   Daily Cell의 베이스가 되는 스크립트
/// </summary>
public class DailyCellBase : InfinityCell
{
	/// <summary>
	/// One object per reward state, indexed by the state's value. Null entries are skipped.
	/// </summary>
	public GameObject[] m_StateObj = new GameObject[(int)eRecvRewardState.eMax];
	
	/// <summary>
	/// Derived cells call this after setting their data, because GetCurrentState reads that data.
	/// </summary>
	public override void SetData(params object[] data)
	{
		SetState(GetCurrentState());
	}
	
	protected void SetState(eRecvRewardState state)
	{
		// 해당 상태의 객체만 활성화한다.
		for(int i = 0; i < m_StateObj.Length; ++i)
		{
			if(m_StateObj[i] == null)
			{
				continue;
			}
			
			if(i == (int)state)
				m_StateObj[i].SetActive(true);
			else
				m_StateObj[i].SetActive(false);
		}
	}
	
	public virtual eRecvRewardState GetCurrentState()
	{
		return eRecvRewardState.Hold;
	}

	/// <summary>
	/// Sets the state component.
	/// </summary>
	/// <param name="component">Component.</param>
	/// <param name="state">state.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	protected void SetStateComponent<T>(ref T component, eRecvRewardState state) where T : Component
	{
		// An already-found component is kept, so the search runs only on the first SetData.
		if (component != null) return;

		if (m_StateObj[(int)state] == null) return;

		// The search includes inactive children, because the state object may be hidden at this
		// point.
		component = m_StateObj[(int)state].GetComponentInChildren<T>(true);
	}
}
