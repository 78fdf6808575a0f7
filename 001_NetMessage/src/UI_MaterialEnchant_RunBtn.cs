/*
 * Draws a two-image button that shows a GP cost next to the GP icon, in red when the player's free
 * plus paid GP is below the cost. Clicking it passes the stored argument string to RunEvent.
 */
using NetMessage;
using UnityEngine;

public class UI_MaterialEnchant_RunBtn : Gui2ImgBtn
{
    string mArgs;
    string mTitle;
    float   mScale;

    TexInfo mGPIcon;

    NetMessage.eITEM_TYPE mItemType;
    int                   mCost;
    public UI_MaterialEnchant_RunBtn(
        GuiControl          parent,
        string              img,
        string              img2,
        int                 cost,
        string              args,
        TextureMgr.AlignOPT alignOpt,
        float               marginx,
        float               marginy,
        NetMessage.eITEM_TYPE itemType,
        float               scale = 1.0f)
        : base(parent, img, img2, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.MAX, 1.0f)
    {
        mArgs = args;
        mCost = cost;
        mScale = scale;
        mGPIcon = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
        mItemType = itemType;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        // GP
        Rect r = TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f + mGPIcon.Width * 0.5f * GuiControl.SCALE, mRect.y + mRect.height * 0.5f, mCost.ToString(),
                                   ((Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney < mCost) ? Color.red : Color.black),
                                   TextureMgr.AlignOPT.CENTER_MID, 0, mScale);
        // The cost text is centred half an icon width right of the button centre. The icon is then
        // right-aligned to the text's left edge using the rect DrawFont returned, so text and icon
        // sit centred together.
        TextureMgr.Instance.DrawInfo(mGPIcon, r.x, r.center.y, TextureMgr.AlignOPT.RIGHT_MID);
    }

    public override void ClickAction()
    {
        RunEvent(this, mArgs);
    }
}
