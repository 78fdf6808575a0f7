using UnityEngine;
using UnityEngine.UI;
using gs;

/// <summary>
/// Main screen with a single image reference.
/// </summary>
public class UI_Main : UIBase
{
    public Image m_Image;



	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
