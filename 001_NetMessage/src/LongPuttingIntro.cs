/*
 * Shows the long-putting round intro. On entry it loads the number and outline sprites named after
 * the local player's shot count, and leaves them unchanged when there is no local player. When its
 * animation ends it pops the top UI and clears the reference LongPutting keeps to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LongPuttingIntro : UIAutoLinkBase
{
    public Image stage_num;
    public Image stage_num_line;

    public override void OnEnter()
    {
        base.OnEnter();
        if (!(CPlayerManager.MyPlayerInstance() != null))
            return;
        string path = string.Format("Custom_Match/Longputting_Movingon/Custom_long_ingame_movingon_text_{0}", (object)CPlayerManager.MyPlayerInstance().GetShotCount());
        stage_num.sprite = UIManager.GetSprite(path);

        path = string.Format("Custom_Match/Longputting_Movingon/Custom_long_ingame_movingon_text_{0}_Line", (object)CPlayerManager.MyPlayerInstance().GetShotCount());
        stage_num_line.sprite = UIManager.GetSprite(path);
    }

    public void AnimationEndEvent()
    {
        Singleton<LogManager>.Instance.Log("<color=red>LongPuttingIntro - AnimationEndEvent</color>");
        UIManager.Instance.Pop(false);
        Singleton<LongPutting>.Instance.m_CurrentLongPuttingIntro = (LongPuttingIntro) null;
    }
}
