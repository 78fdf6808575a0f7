/*
 * A button sized to its image and placed at a caller-chosen anchor and margin inside its parent. A
 * tap opens a web page through Application.OpenURL and logs that address.
 */
using UnityEngine;

public class UI_OfficialCafeLink : GuiControl
{
    /// <summary>
    /// This value is static, so every instance shares the scale of 1.
    /// </summary>
    static private float mImgScale = 1.0f;
    private TexInfo mLeftupBox;

    public UI_OfficialCafeLink( GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginX, float marginY)
    {            
        mLeftupBox = TaiManager.Instance.GetInfo("main_cafebtn");

        // Sizing the rect to the image makes the tap area match what Draw renders at scale 1.
        OriginalInfo orgInfo = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginX, marginY, (float)mLeftupBox.Width, (float)mLeftupBox.Height);
        Init(parent, orgInfo);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(mLeftupBox, new Vector2(mRect.x,mRect.y), new Vector2(mImgScale, mImgScale), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        base.Draw(mat);
    }

    public override bool onTap_1(Vector2 position)
    {
        Application.OpenURL("http://cafe.example/official");
        Singleton<LogManager>.Instance.LogUnity("Open OfficialCafe : http://cafe.example/official");
        // Returning true consumes the tap.
        return true;
    }
}
