/*
 * Base for quest reward popups. On execution it loads the quest's localized title and shortens it
 * to fit 375 scaled units as questDesc for subclasses to draw. It closes immediately unless the
 * game is in play or result state. Update waits for QuestManager's _rewardDelay and then plays the
 * clear sound once. The back or gamepad key, and onDestroy, remove the quest from the manager's
 * pending reward list.
 */
using UnityEngine;
using gs;
using NetMessage;

public class UI_RewardBase : PopupBase
{
    protected UI_RewardAniParticle particle;

    protected string questDesc = string.Empty;

    private bool _bCheck;

    private int _questIndex;

    public UI_RewardBase(int questIndex)
    {
        _questIndex = questIndex;
    }

    public override void Excute()
    {
        base.Excute();

        string questText = Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<QuestManager>.Instance.GetDataIndex(_questIndex)._questTextKey);
        questDesc = CUtil.Instance.StringReduece("font20", questText, 375 * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.CENTER_MID, 0);

		if (CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.PLAY && CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.GAMESTATE_RESULT)
		{
			Singleton<PopUpQueMgr>.Instance.DestoryCurpopup();
		}
    }

    public override void Update(int timeElapsed)
    {
        // _rewardDelay is compared with real time since startup, and nothing updates until that
        // moment.
        if (Time.realtimeSinceStartup < Singleton<QuestManager>.Instance._rewardDelay)
            return;
        
        // _bCheck makes the clear sound play once per popup.
        if (!_bCheck)
        {
            Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_QuestClear", 1.0f);
            _bCheck = true;
        }

        base.Update(timeElapsed);
    }

    public override void onDestroy()
    {
		Singleton<QuestManager>.Instance.RemoveCreateRewardList(_questIndex);

		base.onDestroy ();
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
			if(Singleton<PopUpQueMgr>.Instance.CurPopup != null)
			{
				Singleton<PopUpQueMgr>.Instance.CurPopup.Confirm();
				Singleton<PopUpQueMgr>.Instance.CurPopup.DestroyCtrl(false);

				Singleton<PopUpQueMgr>.Instance.Dequeue();
			}
			else
			{
				Singleton<PopUpQueMgr>.Instance.Dequeue();
			}

            Singleton<QuestManager>.Instance.RemoveCreateRewardList(_questIndex);

            return true;
        }
        return false;
    }
}
