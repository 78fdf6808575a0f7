/*
 * Shows four ability values in one colour. The array is not in field order, since Impact reads
 * index 2 and Control reads index 1, and it needs at least four entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAbility : MonoBehaviour 
{
	public UIText m_Power;
	public UIText m_Impact;
	public UIText m_Control;
	public UIText m_Spirit;

	public void SetAbility(int[] ABT_Value, Color numColor)
	{
		m_Power.text = ABT_Value[0].ToString();
		m_Power.color = numColor;
		m_Impact.text = ABT_Value[2].ToString();
		m_Impact.color = numColor;
		m_Control.text = ABT_Value[1].ToString();
		m_Control.color = numColor;
		m_Spirit.text = ABT_Value[3].ToString();
		m_Spirit.color = numColor;
	}
}
