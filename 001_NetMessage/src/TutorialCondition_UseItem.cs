/*
 * Tutorial condition that is met when the inventory holds the use item whose id is m_fValue.
 */
using UnityEngine;

public class TutorialCondition_UseItem : TutorialCondition
{
	public TutorialCondition_UseItem()
	{
	}

	public override bool CheckCondition()
	{
		Singleton<LogManager>.Instance.Log("TutorialCondition_UseItem : " + m_fValue + ", " + Singleton<InvenManager>.Instance.IsHaveUseItem( (int)m_fValue ));

		// The int cast truncates the float, so an m_fValue of 3.7 checks item 3.
		return Singleton<InvenManager>.Instance.IsHaveUseItem( (int)m_fValue );
	}
}
