/*
 * Holds one key of a track read from a binary stream, and through Mix fills a frame between two
 * keys. Mix runs each of the six numbers (x, y, scale x, scale y, turn, alpha) through an easing
 * function picked by the earlier key. Draw places the image at the given point plus the offset
 * times TextureMgr's SCALE and leaves out the turn; only DrawRotate passes the turn on. Each
 * easing function returns start plus the change times a curve that runs from 0 to 1, except that
 * the Expo curves stop about a thousandth short.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// Key frame of one animation track: the image, its offset, scale, turn and alpha at FrameNumber,
/// and the easing (an ActionType number) used towards the next key. The static easing functions
/// take (start, end, value) with value running from 0 to 1.
/// </summary>
public class IKFrame
{
    protected int mFrameNumber;
    protected string mImgName;
    /// <summary>
    /// Looked up once by name when the key is read; ChangeImg can replace it later without touching
    /// mImgName.
    /// </summary>
    protected TexInfo mTexInfo;
    protected float mPosX;
    protected float mPosY;
    protected float mScaleX = 1f;
    protected float mScaleY = 1f;
    protected float mRotate;
    protected float mAlpha = 1f;
    protected int mActionType;

    public int FrameNumber
    {
        get { return mFrameNumber; }
    }

    public float ScaleX
    {
        get { return mScaleX; }
        set { mScaleX = value; }
    }

    public float ScaleY
    {
        get { return mScaleY; }
        set { mScaleY = value; }
    }

    // Layout: frame number, image name, x, y, scale x, scale y, turn in degrees, alpha, easing.
    public void LoadKeyFrame(BinaryReader br)
    {
        mFrameNumber = br.ReadInt32();
        mImgName = br.ReadString();
        mPosX = br.ReadSingle();
        mPosY = br.ReadSingle();
        mScaleX = br.ReadSingle();
        mScaleY = br.ReadSingle();
        mRotate = br.ReadSingle();
        mAlpha = br.ReadSingle();
        mActionType = br.ReadInt32();

        mTexInfo = TaiManager.Instance.GetInfo(mImgName);
    }

    public void ChangeImg(string oldImg, TexInfo newImg)
    {
        // Only the texture changes; mImgName keeps the old name, so a later call with the same
        // oldImg still matches, and DrawRotate, which draws by name, is unaffected.
        if (mImgName == oldImg)
            mTexInfo = newImg;
    }

    // Blends the keys on each side of frameNumber with the easing of the earlier key.
    public void Mix(IKFrame prev, IKFrame next, int frameNumber)
    {
        // Example: keys at frames 10 and 20 with frameNumber 15 give rate 0.5, so linear easing of
        // x from 0 to 100 gives 50. The Max(1, ...) keeps two keys on the same frame from dividing
        // by zero.
        float rate = (float)(frameNumber - prev.mFrameNumber) / Mathf.Max(1, next.mFrameNumber - prev.mFrameNumber);
        aniActionType func = ActionType.Instance.ActionFunc(prev.mActionType);

        mFrameNumber = frameNumber;
        // Image and easing come from the earlier key, so the picture switches only when the next
        // key is reached.
        mImgName = prev.mImgName;
        mTexInfo = prev.mTexInfo;
        mActionType = prev.mActionType;
        mPosX = func(prev.mPosX, next.mPosX, rate);
        mPosY = func(prev.mPosY, next.mPosY, rate);
        mScaleX = func(prev.mScaleX, next.mScaleX, rate);
        mScaleY = func(prev.mScaleY, next.mScaleY, rate);
        mRotate = func(prev.mRotate, next.mRotate, rate);
        mAlpha = func(prev.mAlpha, next.mAlpha, rate);
    }

    public void Draw(float fX, float fY, TextureMgr.AlignOPT align)
    {
        float scale = TextureMgr.Instance.SCALE;
        // Only the offset is multiplied by SCALE; the key's own scale is passed through unchanged.
        TextureMgr.Instance.DrawInfo(mTexInfo, new Vector2(fX + mPosX * scale, fY + mPosY * scale), new Vector2(mScaleX, mScaleY),
            new Color(1f, 1f, 1f, mAlpha), align);
    }

    public void DrawRotate(float fX, float fY, TextureMgr.AlignOPT align)
    {
        float scale = TextureMgr.Instance.SCALE;
        // Unlike Draw, this draws by image name, and the align argument is not passed on.
        TextureMgr.Instance.DrawImageRotate(mImgName, new Vector2(fX + mPosX * scale, fY + mPosY * scale), new Vector2(mScaleX, mScaleY),
            new Color(1f, 1f, 1f, mAlpha), mRotate);
    }

    #region easing
    public static float linear(float start, float end, float value)
    {
        return Mathf.Lerp(start, end, value);
    }

    public static float spring(float start, float end, float value)
    {
        // Only the two spring functions clamp; the others take value as given and extrapolate
        // beyond 0..1.
        value = Mathf.Clamp01(value);
        // At 0 this is 0; at 1 the sine term is multiplied by 0 and the last factor is 1, so it
        // lands exactly on end. Between those points it overshoots: at 0.5 it is about 1.05 of the
        // way.
        value = (Mathf.Sin(value * Mathf.PI * (0.2f + 2.5f * value * value * value)) * Mathf.Pow(1f - value, 2.2f) + value) * (1f + (1.2f * (1f - value)));
        return start + (end - start) * value;
    }

    // A spring that overshoots half as far.
    public static float spring2(float start, float end, float value)
    {
        value = Mathf.Clamp01(value);
        // The end points are the same as in spring, but at value 0.5 this gives about 0.75 of the
        // way, where spring gives about 1.05.
        value = (Mathf.Sin(value * Mathf.PI * (0.2f + 2.5f * value * value * value)) * Mathf.Pow(1f - value, 2.2f) * 0.5f + value) * (1f + (0.6f * (1f - value)));
        return start + (end - start) * value;
    }

    // Jumps between start and end ten times over the run and rests at end.
    public static float blink(float start, float end, float value)
    {
        if (value >= 1f)
            return end;
        // Example: value 0.05 is step 0 and gives start, 0.15 is step 1 and gives end, and 0.95 is
        // step 9 and gives end.
        return (Mathf.FloorToInt(value * 10f) % 2 == 0) ? start : end;
    }

    public static float easeInQuad(float start, float end, float value)
    {
        end -= start;
        // end now holds the change, so (0, 100, 0.5) returns 25; easeOutQuad returns 75 for the
        // same input.
        return end * value * value + start;
    }

    public static float easeOutQuad(float start, float end, float value)
    {
        end -= start;
        return -end * value * (value - 2) + start;
    }

    public static float easeInOutQuad(float start, float end, float value)
    {
        // Doubling value splits the run: below 1 is the first half, which ends at the midpoint,
        // and after value-- the second half mirrors it up to end. Example: (0, 100, 0.25) makes
        // value 0.5 and returns 50 * 0.25 = 12.5.
        value /= .5f;
        end -= start;
        if (value < 1) return end / 2 * value * value + start;
        value--;
        return -end / 2 * (value * (value - 2) - 1) + start;
    }

    public static float easeInCubic(float start, float end, float value)
    {
        end -= start;
        return end * value * value * value + start;
    }

    public static float easeOutCubic(float start, float end, float value)
    {
        // After value--, (value^3 + 1) is 0 at the original 0 and 1 at the original 1, so the
        // curve starts fast and settles on end.
        value--;
        end -= start;
        return end * (value * value * value + 1) + start;
    }

    public static float easeInOutCubic(float start, float end, float value)
    {
        value /= .5f;
        end -= start;
        // Same half split as easeInOutQuad; the quart, quint, expo and circ in-out forms below
        // split the same way.
        if (value < 1) return end / 2 * value * value * value + start;
        value -= 2;
        return end / 2 * (value * value * value + 2) + start;
    }

    public static float easeInQuart(float start, float end, float value)
    {
        end -= start;
        return end * value * value * value * value + start;
    }

    public static float easeOutQuart(float start, float end, float value)
    {
        value--;
        end -= start;
        return -end * (value * value * value * value - 1) + start;
    }

    public static float easeInOutQuart(float start, float end, float value)
    {
        value /= .5f;
        end -= start;
        if (value < 1) return end / 2 * value * value * value * value + start;
        value -= 2;
        return -end / 2 * (value * value * value * value - 2) + start;
    }

    public static float easeInQuint(float start, float end, float value)
    {
        end -= start;
        return end * value * value * value * value * value + start;
    }

    public static float easeOutQuint(float start, float end, float value)
    {
        value--;
        end -= start;
        return end * (value * value * value * value * value + 1) + start;
    }

    public static float easeInOutQuint(float start, float end, float value)
    {
        value /= .5f;
        end -= start;
        if (value < 1) return end / 2 * value * value * value * value * value + start;
        value -= 2;
        return end / 2 * (value * value * value * value * value + 2) + start;
    }

    public static float easeInSine(float start, float end, float value)
    {
        end -= start;
        // Dividing by 1 leaves value as it is. At 0 the cosine is 1 and the result is start; at 1
        // it is 0 and the result is end.
        return -end * Mathf.Cos(value / 1 * (Mathf.PI / 2)) + end + start;
    }

    public static float easeOutSine(float start, float end, float value)
    {
        end -= start;
        return end * Mathf.Sin(value / 1 * (Mathf.PI / 2)) + start;
    }

    public static float easeInOutSine(float start, float end, float value)
    {
        end -= start;
        return -end / 2 * (Mathf.Cos(Mathf.PI * value / 1) - 1) + start;
    }

    public static float easeInExpo(float start, float end, float value)
    {
        end -= start;
        // At value 0 this gives start plus the change times 2^-10, about a thousandth, not start
        // exactly; at 1 it gives end. easeOutExpo mirrors this and stops that far short of end.
        return end * Mathf.Pow(2, 10 * (value / 1 - 1)) + start;
    }

    public static float easeOutExpo(float start, float end, float value)
    {
        end -= start;
        return end * (-Mathf.Pow(2, -10 * value / 1) + 1) + start;
    }

    public static float easeInOutExpo(float start, float end, float value)
    {
        value /= .5f;
        end -= start;
        if (value < 1) return end / 2 * Mathf.Pow(2, 10 * (value - 1)) + start;
        value--;
        return end / 2 * (-Mathf.Pow(2, -10 * value) + 2) + start;
    }

    public static float easeInCirc(float start, float end, float value)
    {
        end -= start;
        // A value outside -1..1 makes the square root NaN.
        return -end * (Mathf.Sqrt(1 - value * value) - 1) + start;
    }

    public static float easeOutCirc(float start, float end, float value)
    {
        value--;
        end -= start;
        return end * Mathf.Sqrt(1 - value * value) + start;
    }

    public static float easeInOutCirc(float start, float end, float value)
    {
        value /= .5f;
        end -= start;
        if (value < 1) return -end / 2 * (Mathf.Sqrt(1 - value * value) - 1) + start;
        value -= 2;
        return end / 2 * (Mathf.Sqrt(1 - value * value) + 1) + start;
    }

    public static float easeInBounce(float start, float end, float value)
    {
        end -= start;
        float d = 1f;
        // Runs easeOutBounce backwards in time and flips it, so the bounces come at the start.
        return end - easeOutBounce(0, end, d - value) + start;
    }

    public static float easeOutBounce(float start, float end, float value)
    {
        value /= 1f;
        end -= start;
        // Four parabolas, split at 1/2.75, 2/2.75 and 2.5/2.75: the first rises from 0 to 1, and
        // each later one dips to .75, .9375 and .984375 and climbs back. Example: at value 1 the
        // last piece gives 7.5625 * (0.125/2.75)^2 + .984375 = 1, ending on end.
        if (value < (1 / 2.75f))
        {
            return end * (7.5625f * value * value) + start;
        }
        else if (value < (2 / 2.75f))
        {
            value -= (1.5f / 2.75f);
            return end * (7.5625f * (value) * value + .75f) + start;
        }
        else if (value < (2.5 / 2.75))
        {
            value -= (2.25f / 2.75f);
            return end * (7.5625f * (value) * value + .9375f) + start;
        }
        else
        {
            value -= (2.625f / 2.75f);
            return end * (7.5625f * (value) * value + .984375f) + start;
        }
    }

    public static float easeInOutBounce(float start, float end, float value)
    {
        end -= start;
        float d = 1f;
        // The first half plays easeInBounce in half the time and over half the change; the second
        // half adds end/2 and plays easeOutBounce the same way.
        if (value < d / 2) return easeInBounce(0, end, value * 2) * 0.5f + start;
        else return easeOutBounce(0, end, value * 2 - d) * 0.5f + end * 0.5f + start;
    }

    public static float easeInBack(float start, float end, float value)
    {
        end -= start;
        value /= 1;
        // s sets how far the curve dips below start before it rises; at value 1, (s + 1) - s is 1,
        // so it ends on end.
        float s = 1.70158f;
        return end * (value) * value * ((s + 1) * value - s) + start;
    }

    public static float easeOutBack(float start, float end, float value)
    {
        float s = 1.70158f;
        end -= start;
        value = (value / 1) - 1;
        return end * ((value) * value * ((s + 1) * value + s) + 1) + start;
    }

    public static float easeInOutBack(float start, float end, float value)
    {
        float s = 1.70158f;
        end -= start;
        value /= .5f;
        if ((value) < 1)
        {
            // A larger s is used for the half-time form; the first half dips below start, and the
            // second half overshoots end before it settles.
            s *= (1.525f);
            return end / 2 * (value * value * (((s) + 1) * value - s)) + start;
        }
        value -= 2;
        s *= (1.525f);
        return end / 2 * ((value) * value * (((s) + 1) * value + s) + 2) + start;
    }
    #endregion
}
