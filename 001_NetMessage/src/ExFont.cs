using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bitmap font: its texture pages (mImages), its size in pixels and a glyph per character. The
/// glyphs come from the font's BMFont text description; a character the description lacks is
/// drawn as a blank glyph of half the font size from the first page.
/// </summary>
public class ExFont
{
    public string mName;
    public int fontSize;
    public List<string> mImages = new List<string>();

    private Dictionary<char, FontTexInfo> mGlyphs = new Dictionary<char, FontTexInfo>();
    private int mScaleW = 1;
    private int mScaleH = 1;

    public ExFont(string name, int size)
    {
        mName = name;
        fontSize = size;
    }

    // Reads the "common", "page" and "char" lines of a BMFont text description.
    public void Load(string text, string path)
    {
        foreach (string raw in text.Split('\n'))
        {
            string line = raw.Trim();
            Dictionary<string, string> keys = new Dictionary<string, string>();
            string[] parts = line.Split(' ');
            for (int i = 1; i < parts.Length; ++i)
            {
                int eq = parts[i].IndexOf('=');
                if (eq > 0)
                    keys[parts[i].Substring(0, eq)] = parts[i].Substring(eq + 1).Trim('"');
            }

            if (parts[0] == "common")
            {
                fontSize = Number(keys, "lineHeight", fontSize);
                mScaleW = Mathf.Max(1, Number(keys, "scaleW", 1));
                mScaleH = Mathf.Max(1, Number(keys, "scaleH", 1));
            }
            else if (parts[0] == "page")
            {
                string file = keys.ContainsKey("file") ? keys["file"] : string.Empty;
                mImages.Add(path + System.IO.Path.GetFileNameWithoutExtension(file));
            }
            else if (parts[0] == "char")
            {
                FontTexInfo info = new FontTexInfo();
                int page = Number(keys, "page", 0);
                info.TextureName = page < mImages.Count ? mImages[page] : mName;
                info.Width = Number(keys, "width", 0);
                info.Height = Number(keys, "height", 0);
                info.StartU = (float)Number(keys, "x", 0) / mScaleW;
                info.StartV = (float)Number(keys, "y", 0) / mScaleH;
                info.SizeU = (float)info.Width / mScaleW;
                info.SizeV = (float)info.Height / mScaleH;
                info.offset = new Vector2(Number(keys, "xoffset", 0), Number(keys, "yoffset", 0));
                info.xAdvance = Number(keys, "xadvance", info.Width);
                mGlyphs[(char)Number(keys, "id", 0)] = info;
            }
        }
    }

    private static int Number(Dictionary<string, string> keys, string key, int defaultValue)
    {
        int value;
        if (keys.ContainsKey(key) && int.TryParse(keys[key], out value))
            return value;
        return defaultValue;
    }

    public bool GetPreset(char c, out FontTexInfo info)
    {
        if (!mGlyphs.TryGetValue(c, out info))
        {
            info = new FontTexInfo();
            info.TextureName = mImages.Count > 0 ? mImages[0] : mName;
            info.Width = fontSize / 2;
            info.Height = fontSize;
            info.xAdvance = fontSize / 2;
            info.offset = Vector2.zero;
            mGlyphs[c] = info;
        }
        return true;
    }
}
