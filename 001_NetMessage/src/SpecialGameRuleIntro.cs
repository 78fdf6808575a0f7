using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The round intro of a long putting or near pin hole; its sprites are chosen by the local
/// player's shot count. The animation's end unlocks the player's input.
/// </summary>
public class SpecialGameRuleIntro : UIAutoLinkBase
{
    public Image stage_num;
    public Image stage_num_line;

    public override void OnEnter()
    {
        base.OnEnter();
        if (CPlayerManager.MyPlayerInstance() == null)
            return;
        string path = string.Format("Custom_Match/Longputting_Movingon/Custom_long_ingame_movingon_text_{0}", CPlayerManager.MyPlayerInstance().GetShotCount());
        if (stage_num != null)
            stage_num.sprite = UIManager.GetSprite(path);

        path = string.Format("Custom_Match/Longputting_Movingon/Custom_long_ingame_movingon_text_{0}_Line", CPlayerManager.MyPlayerInstance().GetShotCount());
        if (stage_num_line != null)
            stage_num_line.sprite = UIManager.GetSprite(path);
    }

    /// <summary>
    /// Called by the animation when it ends.
    /// </summary>
    public void AnimationEndEvent()
    {
        UIManager.Instance.Pop(false);
        Singleton<SpecialGameRule>.Instance.m_CurrentIntro = null;
        if (CPlayerManager.MyPlayerInstance() != null)
            CPlayerManager.MyPlayerInstance().m_bLockSpecialGameInput = false;
    }
}
