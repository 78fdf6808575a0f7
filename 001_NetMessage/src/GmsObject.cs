/*
 * A MonoBehaviour that each frame advances GlobalNotice and pushes center and bottom notice data
 * into its referenced UI objects. The static Instance loads the GmsCanvas prefab, keeps it across
 * scene loads, and uses a GmsObject already in the scene or adds one to that canvas.
 */
using UnityEngine;

/// <summary>
/// GL 관리 오브젝트.
/// </summary>
public class GmsObject : MonoBehaviour 
{
	public GameObject m_CenterObject;
	public GameObject m_BottomObject;
	public UIText m_CenterText;
	public UIText m_BottomText;
	private static GmsObject m_Instance;
	
	private static GmsObject GetInstance()
	{
		// A new canvas is instantiated each time this runs; Instance calls it only while
		// m_Instance is null.
		Object changeCanvasObject = ResourceLoader.Load(string.Format("{0}{1}", "UIPrefab/", "GmsCanvas"));
		if (changeCanvasObject != null)
		{
			m_GmsCanvas = Instantiate(changeCanvasObject) as GameObject;
		}
		
		GameObject objectview = m_GmsCanvas;
		if(objectview != null)
		{
		    DontDestroyOnLoad(objectview);
		}
		
		lock (typeof(GmsObject))
		{
			if (m_Instance == null)
			{
				m_Instance = FindObjectOfType(typeof(GmsObject)) as GmsObject;
			}

			if (m_Instance == null)
			{
				m_Instance = objectview.AddComponent<GmsObject>();
			}			
		}
		
		return m_Instance;
	}
	
	public static GmsObject Instance
	{
		get
		{
			if (m_Instance == null)
			{
				GetInstance();
			}
			
			return m_Instance;
		}
		set
		{
			m_Instance = value;
		}
	}

	public static GameObject m_GmsCanvas = null;	
	
	public void Initialize()
	{
		Singleton<GlobalNotice>.Instance.UpdateNotice();
	}
	
	void Update()
	{
		// 로컬을 포함하여 GlobalNotice Update.
		if(Singleton<GlobalNotice>.Instance.UpdateNotice())
		{
			Singleton<GlobalNotice>.Instance.SetNoticeData(m_CenterObject, m_BottomObject, m_CenterText, m_BottomText);
		}
	}
}
