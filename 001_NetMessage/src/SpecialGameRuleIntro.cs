using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Round intro of the special-rule modes; its sprites follow the local player's shot count. The
/// animation calls AnimationEndEvent when it ends.
/// </summary>
public class SpecialGameRuleIntro : UIAutoLinkBase
{
    public Image stage_num;
    public Image stage_num_line;

    public override void OnEnter()
    {
        base.OnEnter();
        CPlayer me = CPlayerManager.MyPlayerInstance();
        if (me == null)
            return;
        if (stage_num != null)
            stage_num.sprite = UIManager.GetSprite(string.Format("Custom_Match/Longputting_Movingon/Custom_long_ingame_movingon_text_{0}", me.GetShotCount()));
        if (stage_num_line != null)
            stage_num_line.sprite = UIManager.GetSprite(string.Format("Custom_Match/Longputting_Movingon/Custom_long_ingame_movingon_text_{0}_Line", me.GetShotCount()));
    }

    public void AnimationEndEvent()
    {
        UIManager.Instance.Pop(false);
        Singleton<SpecialGameRule>.Instance.m_CurrentIntro = null;
        // the player's input, locked while the intro shows (CPlayer.PlayIntro), is unlocked at its end
        CPlayer me = CPlayerManager.MyPlayerInstance();
        if (me != null)
            me.m_bLockSpecialGameInput = false;
    }
}
