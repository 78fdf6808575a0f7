/*
 * A refresh button with a five-second cooldown. Clicking disables it, records the real time, and
 * either raises a refresh_guild_memberlist event in guild matches or requests the connecting
 * friends list from the server. Update re-enables it once the wait has passed. Until then, Draw
 * overlays the remaining whole seconds and the label is faded.
 */
using UnityEngine;
using NetMessage;

public class UI_LobbyRefreshBtn : Gui2ImgBtnType5
{
    const float REFRESHWAITTIME = 5f;
    float m_fRefreshTime = 0f;

    public UI_LobbyRefreshBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, string btnText, string fontName,
        Color color, Color downColor, float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, alignOpt, btnText, fontName, color, downColor, marginx, marginy, eType, 1.0f)
    {
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (mEnable == false && Time.realtimeSinceStartup > m_fRefreshTime + REFRESHWAITTIME)
        {
            mEnable = true;
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        // 리프레시 시간 카운트
        if (mEnable == false)
        {
            // For example, clicked at 10.0 with the time now 11.8 gives ceil(3.2) = 4. Max keeps a
            // late frame from showing a negative count.
            int nCount = Mathf.Max(0, (int)Mathf.Ceil(m_fRefreshTime + REFRESHWAITTIME - Time.realtimeSinceStartup));

            TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width / 2f), mRect.y + (mRect.height / 2f) + (2.0f * GuiControl.SCALE),
                nCount.ToString(), new Color(1f, 0.75f, 0f), TextureMgr.AlignOPT.CENTER_MID);
        }
    }

    protected override Color GetTextColor()
    {
        Color BaseColor = new Color(mTextColor.r, mTextColor.g, mTextColor.b, mTextColor.a);
        if (!mEnable)
        {
            // An alpha of 0.3 dims the label while disabled. A pressed button still returns the
            // down colour unchanged.
            BaseColor.a = 0.3f;
        }
    
        return mMouseDown ? mTextDownColor : BaseColor ;
    }

    public override void ClickAction()
    {
        base.ClickAction();

        mEnable = false;
        m_fRefreshTime = Time.realtimeSinceStartup;

        if (Singleton<RoomManager>.Instance.IsGuildMatchGame())
        {
            RunEvent(this, "refresh_guild_memberlist");
        }
        else
        {
            Singleton<CNetwork>.Instance.GAME_REQ_CONNECTING_FRIENDS_LIST();
        }
    }
}
