/*
 * Shows an item rank as text and sprite; SetEnable shows the m_EnableImage overlay only when the
 * grade is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using NetMessage;

public class UIGrade : MonoBehaviour 
{
	public Image m_GradeImg;
	public UIText m_GradeText;
	public Image m_EnableImage;

	public void SetGrade(eITEM_RANK itemRank)
	{
		string rank = gs.gsString.GetItemRank((int)itemRank);
		
		m_GradeText.text = rank;
        m_GradeImg.sprite = UIManager.Instance.GetGradeSprite(itemRank);
	}

	public void SetEnable(bool enable)
	{
		m_EnableImage.gameObject.SetActive(!enable);
	}

}
