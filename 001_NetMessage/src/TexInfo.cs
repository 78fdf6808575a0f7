/*
 * Describes a texture region by name, pixel size and a UV rectangle given as start plus size; the
 * default covers the whole texture, 0,0 to 1,1. Every accessor is virtual so a subclass can answer
 * from another source, as WWWTexInfo does with its default image.
 */
using UnityEngine;

public class TexInfo
{
    public string mTextureName;
    public int mWidth;
    public int mHeight;

    public float mStartU = 0f;
    public float mStartV = 0f;
    public float mSizeU = 1f;
    public float mSizeV = 1f;

    public bool mUseScale = true;

    #region Public Methods

    public TexInfo()
    {
        
    }

    public virtual string TextureName
    {
        get { return mTextureName; }
        set { mTextureName = value; }
    }

    /// <summary>
    /// Computed through the StartU and SizeU properties, so overriding those changes the end too.
    /// Start 0.25 and size 0.5 give 0.75.
    /// </summary>
    public virtual float EndU
    {
        get { return StartU + SizeU; }
    }

    public virtual float EndV
    {
        get { return StartV + SizeV; }
    }

    public virtual int Width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    public virtual int Height
    {
        get { return mHeight; }
        set { mHeight = value; }
    }

    public virtual float StartU
    {
        get { return mStartU; }
        set { mStartU = value; }
    }

    public virtual float StartV
    {
        get { return mStartV; }
        set { mStartV = value; }
    }

    public virtual float SizeU
    {
        get { return mSizeU; }
        set { mSizeU = value; }
    }

    public virtual float SizeV
    {
        get { return mSizeV; }
        set { mSizeV = value; }
    }

    #endregion
}
