/*
 * Skins-match lobby screen. The constructor builds the standard lobby menu, a hidden countdown
 * start button and an info panel, and hides the pin slot, ball slot and lobby effect. When a rival
 * enters, the info panel receives that rival's login ID. Update shows the start button when there
 * are two or more players. Only while the 1vs1_MATCH_Popup function is active, it also hides the
 * game-mode button at that point. RunEvent has an empty body, so no events reach the base class.
 */
using UnityEngine;

public class UI_LobbySkinsMatch : UI_LobbyPVPBase
{
	UI_LobbyPVPStartGameBtn mStartBtn;
	UI_GoToTheSelectGameMode mHomeBtn;
	bool m_bUsePreventAbusing;
    UI_SkinsMatch_Info mUI_SkinsMatch_Info;

    public UI_LobbySkinsMatch(GuiControl parent)
        : base(parent)
	{
        Singleton<PVPLobbyManager>.Instance.RivalEntered = false;

        Singleton<LogManager>.Instance.LogUnity("UI_LobbySkinsMatch");

		UI_LobbyMenuTop MenuTop = new UI_LobbyMenuTop(this);
        mHomeBtn = MenuTop.FindControl<UI_GoToTheSelectGameMode>();

		// This is evaluated once against the current time, so later changes to the function's
		// active state are not picked up by this screen.
		m_bUsePreventAbusing = CFunctionScript.Instance.GetActive("1vs1_MATCH_Popup", Singleton<TimeManager>.Instance.GetCurrentTime());

        mPlayerBtn.mDrawPVPRecord = false;

        mStartBtn = new UI_LobbyPVPStartGameBtn(this, TextureMgr.AlignOPT.CENTER_BOT, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_148", false),
            "font30", Color.black, Color.white, 0f, 8f, ConstEHeader.EHTYPE.UI_BT_Start);
        mStartBtn.Hide();

        mUI_SkinsMatch_Info = new UI_SkinsMatch_Info(this);

		Singleton<PVPLobbyManager>.Instance.isShowVS = true;

        mUI_SkinsMatch_Info.Show();
        Singleton<PVPLobbyManager>.Instance.HideEffect();

        m_Pinslot.Hide();
        m_Ballslot.Hide();

	}

    public override void OnShow()
    {
        base.OnShow();
    }

    public override void OnEnterRival(NetPlayerBase kPlayer)
    {
        base.OnEnterRival(kPlayer);
        mUI_SkinsMatch_Info.SetPoint(kPlayer.LoginID);
    }

    public override void OnLeaveRival()
    {
        base.OnLeaveRival();
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        // Back keys are always consumed, but they leave the screen only while the game-mode button
        // is visible.
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            if (mHomeBtn != null && mHomeBtn.IsShow())
            {
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_BT_Back, string.Empty);
            }

            return true;
        }

        return false;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
    } 

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (mStartBtn != null)
        {
            if (Singleton<RoomManager>.Instance.GetPlayerCount() >= 2)
            {
                mStartBtn.Show();
            }
            else
                mStartBtn.Hide();
        }

		if (mHomeBtn != null && m_bUsePreventAbusing)
		{
			if (Singleton<RoomManager>.Instance.GetPlayerCount() >= 2)
			{
				mHomeBtn.Hide();
			}
			else
				mHomeBtn.Show();
		}
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
    }
}
