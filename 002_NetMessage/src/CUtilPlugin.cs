/*
 * A shared helper object for Unity code: it trims null-terminated char buffers, clamps numbers,
 * splits Vector3 values into ground-plane and height parts, loads text assets and builds
 * solid-colour textures and GUI styles. Methods only read their arguments and Unity's static
 * state, except SetTexColor and SetGUIStyle, which change the caller's texture or style. The
 * device checks chain together: IsLowSpecIOSDivice builds on IsEnableDevice's list of iOS
 * generations.
 */
using UnityEngine;

using System.IO;

public class CUtilPlugin
{
	public CUtilPlugin()
	{
	}

	private static CUtilPlugin s_Instance = null;
	/// <summary>
	/// Created on first access and kept for later calls; the public constructor still allows other
	/// instances.
	/// </summary>
	public static CUtilPlugin Instance
	{
		get
		{
			if(null == s_Instance)
			{
				s_Instance = new CUtilPlugin();
			}
			
			return s_Instance;
		}
	}

	public string MakeString(char[] buf)
    {
		string cBuf = new string(buf);
		// The text is cut at the first '\0'. For example, {'a','b','\0','c'} gives "ab", a leading
		// '\0' gives an empty string, and a buffer with no '\0' comes back whole.
		int iNull = cBuf.IndexOf('\0');
	    
		if (0 == iNull)
			return string.Empty;
		if (0 < iNull)
			return cBuf.Substring(0, iNull);
		return cBuf;
	}
	
	/// <summary>
	/// The min test runs first, so when min &gt; max a low number gets min. For example, number 5
	/// with min 10 and max 3 returns 10.
	/// </summary>
	public int GetMinMaxRestriction(int number, int min, int max)
	{
		if(number < min)
			return min;
		
		if(number > max)
			return max;
		
		return number;
	}
	
	public float GetMinMaxRestriction(float number, float min, float max)
	{
		if(number < min)
			return min;
		
		if(number > max)
			return max;
		
		return number;
	}
	
	public float GetDistXZ(Vector3 p0, Vector3 p1)
	{
		// Vector3 is a struct, so zeroing y changes only these copies. For example, (0,5,0) and
		// (3,-2,4) are 5 apart.
		p0.y = 0.0f;
		p1.y = 0.0f;
		return Vector3.Distance(p0, p1);
	}
	
	public float GetDistY(Vector3 p0, Vector3 p1)
	{
		return Mathf.Abs(p0.y - p1.y);
	}
	
	public Vector3 GetVectorXZ(Vector3 p0)
	{
		p0.y = 0.0f;
		return p0;
	}
	
	public Vector3 GetVectorY(Vector3 p0)
	{
		p0.x = 0.0f;
		p0.z = 0.0f;
		return p0;
	}

	public string GetVectorString(Vector3 vector)
	{
		return "(" + vector.x + ", " + vector.y + ", " + vector.z + ")";
	}

	public string GetXML(string fname)
	{
		// Resources is tried before the first asset bundle, the reverse of XMLDoc.GetXML's order.
		// Text is decoded through StreamReader rather than TextAsset.text.
		TextAsset text = Resources.Load(fname) as TextAsset;
		if(text != null)
		{
			Stream f = new MemoryStream(text.bytes);
			StreamReader stream = new StreamReader(f);
			return stream.ReadToEnd();
		}
		
		if(XMLDoc.mXMLs.Count == 0)
			return string.Empty;
		
		// Bundle entries are looked up without the data folder prefix, in either of the two
		// spellings shown.
		fname = fname.Replace("Gamedata/", string.Empty);
		fname = fname.Replace("GAMEDATA/", string.Empty);
		
		TextAsset textAsset = XMLDoc.mXMLs[0].Load(fname, typeof(TextAsset)) as TextAsset;
		if (textAsset == null) 
		{
            Singleton<LogManager>.Instance.LogError("script file not found : " + fname);
			return string.Empty;
		}
		
		Stream fd = new MemoryStream(textAsset.bytes);
        StreamReader reader = new StreamReader(fd);
        return reader.ReadToEnd();
	}

	public bool IsEnableDevice()
	{
		// Returns false only for the listed older iOS generations; every other platform and
		// generation gives true.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (iPhoneSettings.generation == iPhoneGeneration.iPad1Gen) { return false; }
			if (iPhoneSettings.generation == iPhoneGeneration.iPhone3G)	{ return false; }
			if (iPhoneSettings.generation == iPhoneGeneration.iPhone3GS){ return false; }
			if (iPhoneSettings.generation == iPhoneGeneration.iPodTouch1Gen)	{ return false; }
			if (iPhoneSettings.generation == iPhoneGeneration.iPodTouch2Gen)	{ return false; }
			if (iPhoneSettings.generation == iPhoneGeneration.iPodTouch3Gen)	{ return false; }
			if (iPhoneSettings.generation == iPhoneGeneration.iPodTouch4Gen){ return false; }
		}
		return true;
	}
	public bool IsLowSpecIOSDivice()
	{
		// Devices that IsEnableDevice rejects also count as low spec, along with iPhone 4.
		bool enableDevice = IsEnableDevice();
		if (!enableDevice) { return true; }

		// low spec Device
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			if (iPhoneSettings.generation == iPhoneGeneration.iPhone4) { return true; }
		}

		return false;
	}

	public bool IsIPad()
	{
		// This is a case-sensitive substring match on the reported model name.
		if (SystemInfo.deviceModel.Contains("iPad"))
		{ 
			return true;
		}

		return false;
	}

	public bool IsIPhone()
	{
		if (SystemInfo.deviceModel.Contains("iPhone"))
		{ 
			return true;
		}

		return false;
	}

	public Texture2D MakeTex(int aWidth, int aHeight, Color aColor)
	{   
        // Every one of aWidth * aHeight pixels gets the colour. Apply then uploads the pixels so
        // the texture can be drawn.
        Color[] pix = new Color[aWidth * aHeight];
        for(int i = 0; i < pix.Length; i++ )
        {   
            pix[i] = aColor;
        }   
    
        Texture2D result = new Texture2D( aWidth, aHeight );
        result.SetPixels( pix );
        result.Apply();
    
        return result;
    }

	/// <summary>
	/// Fills the texture with the colour; without a texture a 2x2 one is made.
	/// </summary>
	public void SetTexColor(ref Texture2D aTex, Color aColor)
	{
		// The ref parameter lets a null caller variable receive the new texture.
		if (aTex == null)
		{
			aTex = MakeTex(2, 2, aColor);
			return;
		}

		Color[] pix = new Color[aTex.width * aTex.height];
		for (int i = 0; i < pix.Length; i++)
		{
			pix[i] = aColor;
		}
		aTex.SetPixels(pix);
		aTex.Apply();
	}

	public void SetGUIStyle(ref GUIStyle aGUIStyle, TextAnchor aTextAnchor, Font aFont, Color aFontColor, Color aBoxColor, int aFontSize, bool aBold, bool aItalic)
	{
		if(aGUIStyle != null)
		{
			aGUIStyle.alignment			= aTextAnchor;
			aGUIStyle.font				= aFont;
			aGUIStyle.normal.textColor	= aFontColor;
			aGUIStyle.fontSize			= aFontSize;
		
			// When neither flag is set, the style keeps whatever fontStyle it already had.
			if(aBold == true && aItalic == true)
			{
				aGUIStyle.fontStyle = FontStyle.BoldAndItalic;
			}
			else if(aBold == true)
			{
				aGUIStyle.fontStyle = FontStyle.Bold;
			}
			else if(aItalic == true)
			{
				aGUIStyle.fontStyle	= FontStyle.Italic;
			}

			// Each call makes a new 2x2 background texture instead of reusing the old one.
			aGUIStyle.normal.background = Instance.MakeTex(2, 2, aBoxColor);
		}
	}
}
