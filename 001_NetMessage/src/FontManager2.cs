using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the bitmap fonts by name ("font20", "font30_Main", ...). A font is read once from its
/// description in Resources/Font; the size is the number in its name until the description says
/// otherwise.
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

        font = new ExFont(fontName, SizeOfName(fontName));
        TextAsset desc = Resources.Load<TextAsset>(FONT_PATH + fontName);
        if (desc != null)
            font.Load(desc.text, FONT_PATH);
        if (font.mImages.Count == 0)
            font.mImages.Add(FONT_PATH + fontName);

        mFonts.Add(fontName, font);
        TextureMgr.Instance.LoadFontTexture(font);
        return font;
    }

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
