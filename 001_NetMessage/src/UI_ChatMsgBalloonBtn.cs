/*
 * Lobby balloon that previews the latest global chat message. A click opens global chat, and the
 * balloon removes itself once more than 10 seconds have passed since the last message. onDestroy
 * tells ChatManager the balloon is gone.
 */
using UnityEngine;
using gs;

public class UI_ChatMsgBalloonBtn : Gui2ImgBtn
{
    private const int MAX_BALLOON_TEXT = 20;

    public UI_ChatMsgBalloonBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float vScale) : base(parent, "ios_lobby_new_chat_back", "ios_lobby_new_chat_back", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EMSG_OPEN_WEBPAGE, vScale)
    {
    }

    public override void ClickAction()
    {
        Singleton<LogManager>.Instance.LogUnity("chat : on");
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EMSG_GLOBAL_CHAT, string.Empty);
        // Destroys itself instead of calling base.ClickAction.
        this.Destroy(true);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        float scale = TextureMgr.Instance.SCALE;
        ChatManager.ChatInfo lastMsg = Singleton<ChatManager>.Instance.GetLastMsg(NetMessage.eCHAT_TYPE.GLOBAL);
        // The preview is drawn only when the last message has a non-empty title, even though the
        // text drawn is its msg.
        if (!string.IsNullOrEmpty(lastMsg.title))
        {
            string str = string.Empty;
            str = str + lastMsg.msg;
            // Messages over 20 characters are cut to 20 plus an ellipsis: a 25-character message
            // shows its first 20 characters followed by "...".
            if (str.Length > 20)
            {
                str = string.Format("{0}...", str.Substring(0, 20));
            }
            TextureMgr.Instance.DrawFont("font20", ((float) (this.mRect.x + (20f * scale))), ((float) (this.mRect.y + (30f * scale))), str, Color.black, TextureMgr.AlignOPT.LEFT_BOT, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH_UK);
        }
    }

    public override void onDestroy()
    {
        Singleton<ChatManager>.Instance.UpdateBallonState(false);
        base.onDestroy();
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        if ((Singleton<TimeManager>.Instance.GetCurrentTime() - Singleton<ChatManager>.Instance.lastMsgTime).TotalSeconds > 10.0)
        {
            this.Destroy(true);
        }
    }
}
