/*
 * Wraps an ARGB32 render texture, and provides a singleton whose DrawToTexture runs Make inside a
 * TextureMgr DrawStart/DrawEnd pair.
 */
using UnityEngine;

//-----------------------------------------------------------------------------
public class FontTexture
{
	RenderTexture	mTexture;

	//-----------------------------------------------------------------------------
	public FontTexture(int width, int height)
	{
		// A depth of 0 gives the texture no depth buffer; ARGB32 keeps 8 bits per channel.
		mTexture = new RenderTexture(width, height, 0, RenderTextureFormat.ARGB32);
	}
}

//-----------------------------------------------------------------------------
public class FontTextureMgr : Singleton<FontTextureMgr>
{
	int		TEXTURE_SIZE = 256;	
	int		MAX_TEXTURE_COUNT = 3;
	
	//-----------------------------------------------------------------------------
	public FontTextureMgr()
	{
	}
	
	//-----------------------------------------------------------------------------
	public bool MakeTexture(Material mat)
	{
		return false;
	}
	
	//-----------------------------------------------------------------------------
	public void DrawToTexture(Material mat)
	{
		// Make runs between DrawStart and DrawEnd.
		TextureMgr.Instance.DrawStart();
		Instance.Make(mat);
		TextureMgr.Instance.DrawEnd();
	}
	
	//-----------------------------------------------------------------------------
	public void Make(Material mat)
	{	
	}
}
