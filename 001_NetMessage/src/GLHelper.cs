using UnityEngine;

/// <summary>
/// Keeps one GL primitive batch open across draws: a batch is closed only when the primitive mode
/// or the texture changes, and TextureMgr.DrawEnd closes the last one.
/// </summary>
public class GLHelper
{
    private const int NONE = -1;

    private static int mMode = NONE;

    public static void Init()
    {
        mMode = NONE;
    }

    public static void Begin(int mode)
    {
        if (mMode == mode)
            return;

        if (mMode != NONE)
            GL.End();

        GL.Begin(mode);
        mMode = mode;
    }

    public static void End()
    {
    }

    // A material pass may only be set outside a batch.
    public static void ChangeTexture()
    {
        if (mMode == NONE)
            return;

        GL.End();
        mMode = NONE;
    }
}
