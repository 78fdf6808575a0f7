using UnityEngine;

/// <summary>
/// 모팝 광고 base
/// 포지셔닝을 위해 만들어놓은 클래스
/// </summary>
public class UI_MopubBase : GuiControl
{
    /// <summary>
    /// Ad banner area: 728x90 on iPad, 320x50 elsewhere, divided by the texture scale, centered
    /// horizontally with its vertical center at 482 / scale.
    /// </summary>
    public UI_MopubBase()
    {
        float width = 0;
        float height = 0;
        float scale = TextureMgr.Instance.SCALE;
        
        if (CUtil.Instance.IsIPad())
        {
            width = 728 / scale;
            height = 90 / scale;
        }
        else
        {
            width = 320 / scale;
            height = 50 / scale;
        }

        OriginalInfo li = TextureMgr.AdjRect(new Rect(Screen.width / 2 - width / 2.0f, 482f / scale - height / 2.0f, width, height));

        Init(GuiManager.Instance.Canvas, li);
    }

    /// <summary>
    /// 모팝 광고를 보여줄수 있는 영역의 유니티상 상대 좌표를 리턴
    /// </summary>
    public Rect GetMopubPosRect()
    {
        // Returns the rect computed in the constructor, used for placing the ad.
        return mRect;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }
}
