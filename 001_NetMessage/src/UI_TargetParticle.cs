using UnityEngine;

/// <summary>
/// A one-shot effect at a screen point: the prefab plays at (x, y) on the effect camera (offset
/// by offsetX, offsetY in its units), for lifeTime seconds; then endFunc runs and the effect goes
/// (bLoop keeps it playing until its owner removes it).
/// </summary>
public class UI_TargetParticle : UI_Particle
{
    private FuncAfterOneShotAni m_EndFunc;
    private int m_nLifeTime;
    private int m_nTime;
    private bool m_bLoop;
    private bool m_bEnd;

    public UI_TargetParticle(GuiControl parent, string prefabName, float x, float y, FuncAfterOneShotAni endFunc, float lifeTime, bool bLoop, float offsetX, float offsetY)
        : base(parent, prefabName, ScreenToEffect(x, y, offsetX, offsetY))
    {
        SetLayer(3);
        m_EndFunc = endFunc;
        m_nLifeTime = (int)(lifeTime * 1000f);
        m_bLoop = bLoop;
    }

    /// <summary>
    /// A screen point in the effect camera's units: the camera's half height is ORTHO_SIZE and
    /// the screen's centre is 0.
    /// </summary>
    public static Vector3 ScreenToEffect(float x, float y, float offsetX, float offsetY)
    {
        float unit = ORTHO_SIZE * 2f / Mathf.Max(1, Screen.height);
        return new Vector3((x - Screen.width * 0.5f) * unit + offsetX, (Screen.height * 0.5f - y) * unit + offsetY, 0f);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        if (m_bEnd || m_bLoop)
        {
            return;
        }
        m_nTime += timeElapsed;
        if (m_nTime >= m_nLifeTime)
        {
            m_bEnd = true;
            if (m_EndFunc != null)
            {
                m_EndFunc();
            }
            Destroy(false);
        }
    }
}
