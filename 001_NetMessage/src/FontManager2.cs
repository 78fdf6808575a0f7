/*
 * GetFont builds each font once. It checks the cache first, then gives a new ExFont its size from
 * the name and fills it from the description if Resources has one. The font is then cached and its
 * textures are loaded by TextureMgr. Load reads the description line by line and keeps the scale
 * from the common line to turn each char's pixel rectangle into UVs, so common has to come before
 * the char lines.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the bitmap fonts by name ("font20", "font30_Main", ...). A font is read once from its
/// BMFont text description in Resources/Font; its size is the number in its name until the
/// description gives the line height. A font without a description draws blank glyphs (ExFont).
/// </summary>
public class FontManager2 : Singleton<FontManager2>
{
    private const string FONT_PATH = "Font/";

    private Dictionary<string, ExFont> mFonts = new Dictionary<string, ExFont>();

    public ExFont GetFont(string fontName, NetMessage.eLANGUAGE_CODE lang)
    {
        if (string.IsNullOrEmpty(fontName))
            return null;

        ExFont font;
        if (mFonts.TryGetValue(fontName, out font))
            return font;

        font = new ExFont();
        font.mName = fontName;
        font.fontSize = SizeOfName(fontName);

        // The asset path is FONT_PATH plus the name, e.g. Font/font20. Without the asset, mImages
        // stays empty and ExFont falls back to blank glyphs.
        TextAsset desc = Resources.Load<TextAsset>(FONT_PATH + fontName);
        if (desc != null)
            Load(font, desc.text);

        mFonts.Add(fontName, font);
        TextureMgr.Instance.LoadFontTexture(font);
        return font;
    }

    // Reads the "common", "page" and "char" lines of a BMFont text description.
    private static void Load(ExFont font, string text)
    {
        float scaleW = 1f;
        float scaleH = 1f;
        foreach (string raw in text.Split('\n'))
        {
            // The first word is the line kind, and each later key=value word becomes an entry with
            // its quotes trimmed. Words with no '=' or starting with it are skipped.
            string[] parts = raw.Trim().Split(' ');
            Dictionary<string, string> keys = new Dictionary<string, string>();
            for (int i = 1; i < parts.Length; ++i)
            {
                int eq = parts[i].IndexOf('=');
                if (eq > 0)
                    keys[parts[i].Substring(0, eq)] = parts[i].Substring(eq + 1).Trim('"');
            }

            if (parts[0] == "common")
            {
                font.fontSize = Number(keys, "lineHeight", font.fontSize);
                // Max(1, …) keeps a missing or zero scale from dividing by zero below.
                scaleW = Mathf.Max(1, Number(keys, "scaleW", 1));
                scaleH = Mathf.Max(1, Number(keys, "scaleH", 1));
            }
            else if (parts[0] == "page")
            {
                string file = keys.ContainsKey("file") ? keys["file"] : string.Empty;
                // Folder and extension are dropped: file="font20_0.png" gives Font/font20_0. Pages
                // go in listed order, so a char's page number indexes this list.
                font.mImages.Add(FONT_PATH + System.IO.Path.GetFileNameWithoutExtension(file));
            }
            else if (parts[0] == "char")
            {
                float x = Number(keys, "x", 0);
                float y = Number(keys, "y", 0);
                float w = Number(keys, "width", 0);
                float h = Number(keys, "height", 0);

                ExChrInfo chr = new ExChrInfo();
                chr.subMesh = Number(keys, "page", 0);
                // With x=64, width=32 and scaleW=256, u runs from 0.25 to 0.375.
                chr.uv1 = new Vector2(x / scaleW, y / scaleH);
                chr.uv2 = new Vector2((x + w) / scaleW, (y + h) / scaleH);
                chr.offset = new Vector2(Number(keys, "xoffset", 0), Number(keys, "yoffset", 0));
                chr.glyphSize = new Vector2(w, h);
                // Without xadvance, the glyph width is used as the advance.
                chr.xAdvance = Number(keys, "xadvance", (int)w);
                // A later char with the same id replaces the earlier one.
                font.mChrInfos[(char)Number(keys, "id", 0)] = chr;
            }
        }
    }

    private static int Number(Dictionary<string, string> keys, string key, int defaultValue)
    {
        int value;
        // A missing or non-numeric value gives the default.
        if (keys.ContainsKey(key) && int.TryParse(keys[key], out value))
            return value;
        return defaultValue;
    }

    /// <summary>
    /// Uses the first run of digits, so font30_Main gives 30; a name with no digits gives 20.
    /// </summary>
    private static int SizeOfName(string fontName)
    {
        string digits = string.Empty;
        foreach (char c in fontName)
        {
            if (char.IsDigit(c))
                digits += c;
            else if (digits.Length > 0)
                break;
        }

        int size;
        return int.TryParse(digits, out size) ? size : 20;
    }
}
