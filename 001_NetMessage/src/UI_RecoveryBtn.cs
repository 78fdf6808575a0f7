using System;
using UnityEngine;

/// <summary>
/// The compose restore button: until the composed option's restore time ends it shows the time
/// left, and a tap asks the server to give the item its option before the compose back (the
/// restore request of the item's kind, choice 1). The workshop's main item is restored when the
/// button sits on the compose board, the mix panel's item otherwise. The last button made is kept
/// in Instance.
/// </summary>
public class UI_RecoveryBtn : Gui2ImgBtn
{
    public const byte CHOICE_RESTORE = 1;

    public static UI_RecoveryBtn Instance;

    private DateTime m_EndTime;

    public UI_RecoveryBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, DateTime endTime)
        : base(parent, "ios_btn_compose_recovery_normal", "ios_btn_compose_recovery_click", alignOpt, marginx, marginy)
    {
        m_EndTime = endTime;
        Instance = this;
    }

    public DateTime EndTime
    {
        get { return m_EndTime; }
    }

    public void ResetTime(DateTime endTime)
    {
        m_EndTime = endTime;
        Show();
    }

    public TimeSpan RemainTime()
    {
        TimeSpan left = m_EndTime - Singleton<TimeManager>.Instance.GetCurrentTime();
        return left.TotalSeconds > 0 ? left : TimeSpan.Zero;
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        if (IsShow() && RemainTime() == TimeSpan.Zero)
        {
            Hide();
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        TimeSpan left = RemainTime();
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.yMax, string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds),
            Color.white, TextureMgr.AlignOPT.CENTER_TOP);
    }

    public override void ClickAction()
    {
        base.ClickAction();
        if (RemainTime() == TimeSpan.Zero)
        {
            return;
        }
        InvenItemBase item;
        byte composeIndex = 0;
        if (mParentControl is UI_ComposeMainItem)
        {
            item = Singleton<EnchantManager>.Instance.MainItem;
            composeIndex = (byte)Singleton<EnchantManager>.Instance.ComposeIndex;
        }
        else
        {
            item = Singleton<MixItemMgr>.Instance.Item;
        }
        if (item == null)
        {
            return;
        }
        if (item is InvenClubItem)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_CLUB_COMPOSE_RESTORE(item.m_shInvenIndex, CHOICE_RESTORE, composeIndex);
        }
        else if (item is InvenGolfBagItem)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_GOLFBAG_COMPOSE_RESTORE(item.m_shInvenIndex, CHOICE_RESTORE, composeIndex);
        }
        else if (item is InvenCoverItem)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_CORVER_COMPOSE_RESTORE(item.m_shInvenIndex, CHOICE_RESTORE, composeIndex);
        }
    }

    public override void onDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
        base.onDestroy();
    }
}
