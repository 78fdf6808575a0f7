using UnityEngine;
using ConstEHeader;

using TextureID = ConstTexId.TEXID;

public class UI_TourRoundDesc : GuiControl
{
}
