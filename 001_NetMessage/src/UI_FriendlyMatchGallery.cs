/*
 * One watcher's tile in a button list: the button base draws the images and raises the given event
 * type, and Draw writes the level and name over its centre.
 */
using UnityEngine;

/// <summary>
/// A watcher of the friendly room in the lobby's gallery list.
/// </summary>
public class UI_FriendlyMatchGallery : Gui2ImgBtn
{
    public ushort mUniqueId;
    private string mName;
    private byte mLevel;

    public UI_FriendlyMatchGallery(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        ConstEHeader.EHTYPE eType, string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType)
    {
        mUniqueId = uniqueid;
        mName = name;
        mLevel = level;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        // The text goes over the image after the base draws it; level 12 and name Ace give "Lv.12
        // Ace".
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, string.Format("Lv.{0} {1}", mLevel, mName), Color.white, TextureMgr.AlignOPT.CENTER_MID);
    }
}
