using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Bitmap font of the old GUI: one ExChrInfo per character, placed on the textures in mImages
/// (one per sub mesh). GetPreset gives the glyph as the FontTexInfo that TextureMgr draws.
/// </summary>
public class ExFont
{
    public string mName;

    /// <summary>
    /// Line height in font units.
    /// </summary>
    public int fontSize;

    public List<string> mImages = new List<string>();

    public Dictionary<char, ExChrInfo> mChrInfos = new Dictionary<char, ExChrInfo>();

    private Dictionary<char, FontTexInfo> m_Presets = new Dictionary<char, FontTexInfo>();

    /// <summary>
    /// False for a character the font has no glyph for. The glyph is made once and kept.
    /// </summary>
    public bool GetPreset(char ch, out FontTexInfo info)
    {
        if (m_Presets.TryGetValue(ch, out info))
            return true;

        ExChrInfo chr;
        if (mImages.Count == 0)
        {
            // The font's art is not here: each character is a blank glyph of its own, named by its code
            // (U+0041), half the line height wide (a wide character the full height).
            info = new FontTexInfo();
            info.mTextureName = string.Format("Font/{0}/U+{1:X4}", mName, (int)ch);
            info.mHeight = fontSize;
            info.mWidth = ch < 0x1100 ? fontSize / 2 : fontSize;
            info.xAdvance = info.mWidth + 1;
            m_Presets.Add(ch, info);
            return true;
        }
        if (!mChrInfos.TryGetValue(ch, out chr) || chr.subMesh < 0 || chr.subMesh >= mImages.Count)
        {
            info = null;
            return false;
        }

        info = new FontTexInfo();
        info.mTextureName = mImages[chr.subMesh];
        info.mWidth = (int)chr.glyphSize.x;
        info.mHeight = (int)chr.glyphSize.y;
        info.mStartU = chr.uv1.x;
        info.mStartV = chr.uv1.y;
        info.mSizeU = chr.uv2.x - chr.uv1.x;
        info.mSizeV = chr.uv2.y - chr.uv1.y;
        info.xAdvance = chr.xAdvance;
        info.offset = chr.offset;

        m_Presets.Add(ch, info);
        return true;
    }
}
