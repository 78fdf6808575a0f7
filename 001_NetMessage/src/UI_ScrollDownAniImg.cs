using UnityEngine;

/// <summary>
/// The bobbing down arrow under a scrolled list: its owner draws it (SubDraw) while the list has
/// more rows below; the arrow moves between its two offsets and a tap sends its event.
/// </summary>
public class UI_ScrollDownAniImg : Gui2ImgBtn
{
    private float m_fFromY;
    private float m_fToY;
    private float m_fTime;

    public UI_ScrollDownAniImg(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt,
        int marginx, int marginy, int toMarginx, int toMarginy, ConstEHeader.EHTYPE eType)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType)
    {
        m_fFromY = 0f;
        m_fToY = (toMarginy - marginy) * SCALE;
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        m_fTime += timeElapsed * 0.001f;
    }

    // Drawn by the owner only; the normal draw pass leaves it out.
    public override void Draw(Material mat)
    {
    }

    public void SubDraw()
    {
        // back and forth between the two offsets, once a second each way
        float t = m_fTime % 2f;
        if (t > 1f)
        {
            t = 2f - t;
        }
        float y = Mathf.Lerp(m_fFromY, m_fToY, t);
        TextureMgr.Instance.DrawInfo(GetImgName(), new Vector2(mRect.x, mRect.y + y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
    }
}
