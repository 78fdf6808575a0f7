/*
 * Builds a control placed by TextureMgr.AdjRect against the parent's center, using fixed offsets
 * and size. On touch release, guest logins open the hub join window and other logins ask HUB2 for
 * the inquiry dialog.
 */
using UnityEngine;
using static ConstEHeader;

public class UI_OptionGameInfoURL : GuiControl
{
    public UI_OptionGameInfoURL(GuiControl parent) : base()
    {
        OriginalInfo tInfo = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_MID,
            +105.0f, -80.0f, 524.0f, 235.0f);
        Init(parent, tInfo);
    }

    public override bool onTouchUp_1( Vector2 position)
    {
        // 로그인을 하지 않은 상태라면
        if (Singleton<LoginData>.Instance.IsGuestLogin())
        {
            Singleton<HubJoinInductionManager>.Instance.OpenHubJoinWindow();
        }
        else
        {			
			HUB2.RequestShowDialog("inquiry");
        }
        return base.onTouchUp_1(position);
    }
}
