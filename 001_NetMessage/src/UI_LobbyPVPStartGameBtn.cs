/*
 * A start button for PVP lobbies that replaces clicking with an automatic countdown. Show restarts
 * the vs_count animation when the button becomes visible, and Update advances it. When the
 * animation ends, the room master sends the room-start request once. Draw renders only the
 * countdown, above the parent's bottom edge.
 */
using UnityEngine;

public class UI_LobbyPVPStartGameBtn : UI_LobbyStartGameBtn
{
    IKAniState m_kCountDown;
    bool m_bSendStart;

    public UI_LobbyPVPStartGameBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, string btnText, string fontName,
        Color color, Color downColor, float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, alignOpt, btnText, fontName, color, downColor, marginx, marginy, eType)
    {
        m_kCountDown = new IKAniState("TinyAni/vs_count", false);
        m_kCountDown.SetAlign(TextureMgr.AlignOPT.CENTER_BOT);
    }

    public override void Show()
    {
        // Only a hidden-to-shown transition restarts the countdown and clears m_bSendStart, so the
        // lobby calling Show every frame leaves the countdown running.
        bool bShow = IsShow();
        if (!bShow)
        {
            if (Singleton<RoomManager>.Instance.IsGambleMatchMode())
                m_kCountDown.StepBeginTimeSet(Singleton<GambleMatchManager>.Instance.mStartCount);
            else
                m_kCountDown.StepBegin();

            m_bSendStart = false;
        }

        base.Show();
    }

    public override void ClickAction()
    {
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (IsShow())
        {
            // Time is scaled by 100/80, so an elapsed value of 80 advances the animation by 100.
            m_kCountDown.ToNext(100 * timeElapsed / 80);

            if (m_kCountDown.IsEnd() && m_bSendStart == false)
            {
                m_bSendStart = true;
                // Restarting the animation while m_bSendStart stays true stops further drawing and
                // requests until the next Show.
                m_kCountDown.StepBegin();

                if (Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID))
                {
                    Singleton<CNetwork>.Instance.GAME_REQ_ROOM_START();

                    Singleton<LogManager>.Instance.Log("SendStart");
                }
            }
        }
    }

    public override void Draw(Material mat)
    {
        if (!m_kCountDown.IsEnd() && m_bSendStart == false)
            m_kCountDown.Draw(Parent.ControlRt.center.x, Parent.ControlRt.bottom - (360f * TextureMgr.Instance.SCALE));
    }
}
