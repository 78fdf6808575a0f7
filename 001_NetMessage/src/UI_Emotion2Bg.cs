/*
 * Places the emoticon board at the position from EmotionPosInfo. It creates one send button per
 * listed emoticon in a row, and draws the board image behind them.
 */
using UnityEngine;

/// <summary>
/// Old GUI: the emoticon board of a multiplayer lobby, one button per emoticon it offers.
/// </summary>
public class UI_Emotion2Bg : GuiControl
{
    private const float BTN_SPACE = 64f;

    private TexInfo mBG;

    public UI_Emotion2Bg(GuiControl parent, EmotionPosInfo info)
    {
        mBG = TaiManager.Instance.GetInfo("ios_img_emoticon_board_bg");
        // Without a board image, the size comes from the buttons: 5 emoticons give 320 by 64.
        float w = (mBG != null) ? mBG.Width : BTN_SPACE * info._listEmotions.Count;
        float h = (mBG != null) ? mBG.Height : BTN_SPACE;
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, info._fPosX, info._fPosY, w, h));

        for (int i = 0; i < info._listEmotions.Count; i++)
        {
            // Button i sits i * 64 units from the board's left edge.
            new UI_EmotionSendBtn(this, info._listEmotions[i], TextureMgr.AlignOPT.LEFT_TOP, i * BTN_SPACE, 0f);
        }
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(mBG, mRect.x, mRect.y, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        base.Draw(mat);
    }
}
