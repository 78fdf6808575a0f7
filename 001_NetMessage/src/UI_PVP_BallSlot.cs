/*
 * Sized to the locker slot texture, the slot asks InvenManager for the equipped ball on every
 * draw, so it changes with equipment without being rebuilt. The frame is drawn first. Then comes
 * either the empty mark or the ball's texture with its count, centred in the slot.
 */
using UnityEngine;

/// <summary>
/// Old GUI: the lobby's slot of the equipped ball, its picture and count, or an empty slot when
/// no ball is equipped.
/// </summary>
public class UI_PVP_BallSlot : GuiControl
{
	private TexInfo mBG;
	private TexInfo mEmptyTex;

	public UI_PVP_BallSlot(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		mBG = TaiManager.Instance.GetInfo("ios_img_locker_slot");
		mEmptyTex = TaiManager.Instance.GetInfo("ios_img_locker_slot_empty");
		OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, (float)mBG.Width, (float)mBG.Height);
		Init(parent, info);
	}

	public override void Draw(Material mat)
	{
		Vector2 center = new Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2);
		TextureMgr.Instance.DrawInfo(mBG, new Vector2(mRect.x, mRect.y), Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);

		InvenUseItem item = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_BALL);
		// A null item means no ball is equipped, so only the empty mark is drawn.
		if (item == null)
		{
			TextureMgr.Instance.DrawInfo(mEmptyTex, center, Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
		}
		else
		{
			TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(item.m_iItemID)), center, Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
			// The count sits 8 scaled units in from the bottom-right corner; for example, 12 balls
			// read x12.
			TextureMgr.Instance.DrawFont("font20", mRect.xMax - 8f * SCALE, mRect.yMax - 8f * SCALE, string.Format("x{0}", item.m_Inven.itemCount), Color.white, TextureMgr.AlignOPT.RIGHT_BOT);
		}
		base.Draw(mat);
	}
}
