using UnityEngine;

/// <summary>
/// The draw's particle effect over the result (the box's effect kind: gold, silver, red, ten
/// boxes): it plays for the given seconds, then calls afterFunc (ChanceMgr2.ChanceResult, which
/// lets the result's buttons work and removes this control). ChanceShopDataManager keeps it in
/// m_ParticleBase.
/// </summary>
public class UI_Chance2AniParticle : GuiControl
{
    private FuncAfterOneShotAni m_AfterFunc;
    private int m_nTime;
    private int m_nPlayTime;
    private bool m_bDone;

    public UI_Chance2AniParticle(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey,
        FuncAfterOneShotAni afterFunc, float seconds)
    {
        Init(parent, TextureMgr.AdjRect(new Rect(marginx, marginy, sizex, sizey)));
        SetLayer(3);
        m_AfterFunc = afterFunc;
        m_nPlayTime = (int)(seconds * 1000f);

        ChanceShopDataManager data = Singleton<ChanceShopDataManager>.Instance;
        if (data.m_ParticleBase != null)
        {
            data.m_ParticleBase.Destroy(false);
        }
        data.m_ParticleBase = this;
        Singleton<ChanceMgr2>.Instance.StartDrop();

        int effect = 0;
        if (data.m_PreDropInfo != null && data.m_PreDropInfo.m_ChanceDropType != null)
        {
            effect = (int)data.m_PreDropInfo.m_ChanceDropType.m_eEffectType;
        }
        if (effect >= 0 && effect < data.m_Particles.Length && data.m_Particles[effect] != null)
        {
            AddUIAnimation(Object.Instantiate(data.m_Particles[effect]));
        }
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        if (m_bDone)
        {
            return;
        }
        m_nTime += timeElapsed;
        if (m_nTime >= m_nPlayTime)
        {
            m_bDone = true;
            if (m_AfterFunc != null)
            {
                m_AfterFunc();
            }
        }
    }

    public override void onDestroy()
    {
        AllDestroyUIAnimation();
        base.onDestroy();
    }
}
