/// <summary>
/// Texture info for an image addressed by URL, with a placeholder TexInfo to show while it
/// downloads. Each getter answers from the placeholder whenever it is set, and from this object's
/// own fields only when it is null. Setters always write the own fields, so values set here show
/// only once the placeholder is cleared. The constructor stores the URL as the texture name and
/// resets the UV rectangle to the whole image.
/// </summary>
public class WWWTexInfo : TexInfo
{
    public TexInfo mDefaultImg;

    /// <summary>
    /// WWW용 이미지
    /// </summary>
    /// <param name="url">다운로드 URL</param>
    /// <param name="defaultImg">다운로드 하는 동안 보여줄 이미지</param>
    public WWWTexInfo(string url, TexInfo defaultImg)
    {
        mTextureName = url;
        mDefaultImg = defaultImg;
        mStartU = 0f;
        mStartV = 0f;
        mSizeU = 1f;
        mSizeV = 1f;
    }

    public override string TextureName
    {
        get { return mDefaultImg != null ? mDefaultImg.TextureName : mTextureName; }
        set { mTextureName = value; }
    }

    public override float EndU
    {
        get { return mDefaultImg != null ? mDefaultImg.EndU : StartU + SizeU; }
    }

    public override float EndV
    {
        get { return mDefaultImg != null ? mDefaultImg.EndV : StartV + SizeV; }
    }

    public override int Width
    {
        get { return mDefaultImg != null ? mDefaultImg.Width : mWidth; }
        set { mWidth = value; }
    }

    public override int Height
    {
        get { return mDefaultImg != null ? mDefaultImg.mHeight : mHeight; }
        set { mHeight = value; }
    }

    public override float StartU
    {
        get { return mDefaultImg != null ? mDefaultImg.StartU : mStartU; }
        set { mStartU = value; }
    }

    public override float StartV
    {
        get { return mDefaultImg != null ? mDefaultImg.StartV : mStartV; }
        set { mStartV = value; }
    }

    public override float SizeU
    {
        get { return mDefaultImg != null ? mDefaultImg.SizeU : mSizeU; }
        set { mSizeU = value; }
    }

    public override float SizeV
    {
        get { return mDefaultImg != null ? mDefaultImg.SizeV : mSizeV; }
        set { mSizeV = value; }
    }
}
