/*
 * Attached to a camera, it loads a putting-line material and a shadow shader once in Start. Before
 * each render it can redraw the player shadow camera with that shader, and after each render it
 * draws the putting gauge through CPuttingLine.
 */
using UnityEngine;

public class CPostRender : MonoBehaviour
{
	Material matwhite = null;
	Material matputtingline = null;
	Shader shadowcamerashader;
	
	// Use this for initialization
	void Start ()
	{
	    matwhite = ResourceLoader.Load("EzGUI/UIWhite Mat") as Material;
        matputtingline = ResourceLoader.Load("EzGUI/UIPuttingLine Mat") as Material;
		shadowcamerashader = ResourceLoader.Load("GS_Shaders/ShadowCamera") as Shader;
	}
	
	void OnPreRender()
	{
		if ( CEngine.Instance != null)
			if( CEngine.Instance.m_bUseProjectShadow == true)
				if( CameraManager.Instance.PlayerShadowCam != null)
					CameraManager.Instance.PlayerShadowCam.GetComponent<Camera>().RenderWithShader ( shadowcamerashader, null );
	}
	
	void OnPostRender()
	{
		if ( CPuttingLine.Instance != null)
		{
			CPuttingLine.Instance.DrawPuttingGauge(matputtingline);
		}	
	}
		

}
