/*
 * Fills one ranking row from a positional argument array. SetData unpacks six values into fields,
 * then draws the profile picture, grade badge, level, icon, country flag and nickname from them.
 * The private setters read only those fields, so they must run after the unpacking.
 */
using UnityEngine;
using UnityEngine.UI;
using NetMessage;

public class RankCellBase : InfinityCell 
{
	public RawImage m_Profile;
	
	public UIText m_LevelText;
	
	public Image m_CountryImage;
	
	public Image m_GradeImage;
	
	public Image m_IconImage;
	
	public UIText m_NickText;
	
	protected long		m_uid;
	protected int		m_Level;
	protected string	m_country;
	protected eCHAR_GRADE m_Grade;
	protected int		m_IconIndex;
	protected string	m_NickName;
	
	/// <summary>
	/// data must hold, in order, a long uid, int level, string country, eCHAR_GRADE grade, int icon
	/// index and string nickname. Each cast unboxes exactly, so a boxed value of another type
	/// throws InvalidCastException.
	/// </summary>
	public override void SetData (params object[] data)
	{
		m_uid			= (long)data[0];
		m_Level			= (int)data[1];
		m_country		= (string)data[2];
		m_Grade			= (eCHAR_GRADE)data[3];
		m_IconIndex		= (int)data[4];
		m_NickName		= (string)data[5];

		// 프로필 사진 로드
		string sUrl = Singleton<HubProfileTexMgr>.Instance.GetUrl(m_uid);
		if(!string.IsNullOrEmpty(sUrl))
		{
			m_Profile.gameObject.SetActive(true);
			UIManager.Instance.LoadWWWTexture(sUrl, m_Profile);
		}
		else {
			// Hidden rather than cleared; the branch above shows it again when a later entry
			// on a reused cell has a URL.
			m_Profile.gameObject.SetActive(false);
		}

		SetGradeLevel();
		SetIcon();
		SetCountry();
		m_NickText.text = m_NickName;
	}
	
	private void SetGradeLevel()
	{
		// The badge sprite name ends in the lowercased grade initial. When no sprite has that
		// name, the image keeps the sprite it already had.
		string strGradeImage = string.Format("ios_img_main_ranking_lvbg_{0}", gs.gsString.GradeImgInitial((int)m_Grade).ToLower());
		Sprite spriteGrade = UIManager.GetSprite(strGradeImage);
		
		if(spriteGrade != null)
			m_GradeImage.sprite = spriteGrade;
		
		m_LevelText.text = m_Level.ToString();	
	}
	
	private void SetIcon()
	{
		if(m_IconIndex != 0)
		{
			IconData iconData = Singleton<IconManager>.Instance.GetIconData(m_IconIndex);
			// The icon file name loses its .png extension and is looked up under Icon/. Index 0
			// and an unresolved sprite both hide the image.
			string strIconImage = iconData.m_strIconImg.Replace(".png", string.Empty);
			
			Sprite spriteIcon = UIManager.GetSprite("Icon/" + strIconImage);
			
			if(spriteIcon != null)
			{
				m_IconImage.sprite = spriteIcon;			
				m_IconImage.gameObject.SetActive(true);
			}
			else
			{
				m_IconImage.gameObject.SetActive(false);
			}	
		}
		else
		{
			m_IconImage.gameObject.SetActive(false);
		}
	}

	private void SetCountry()
	{
		// A null or empty country falls back to the flag for the fixed code A1.
		if(string.IsNullOrEmpty(m_country))
		{
			m_CountryImage.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName("A1"));
		}
		else
			m_CountryImage.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName(m_country));
	}
}
