using UnityEngine;

/// <summary>
/// An NPC's speech bubble in the round: the NPC's name and line beside the NPC (isLeft: the
/// bubble's tail is on the left). A touch closes it and the next line of the talk follows.
/// </summary>
public class UI_NpcTalk : GuiControl
{
	private const float WIDTH = 300f;
	private const float HEIGHT = 90f;

	private NpcTalkData mTalk;
	private TextureMgr.AlignOPT mAlign;
	private bool mIsLeft;

	public UI_NpcTalk(GuiControl parent, NpcTalkData talk, float x, float y, TextureMgr.AlignOPT opt, bool isLeft)
	{
		mTalk = talk;
		mAlign = opt;
		mIsLeft = isLeft;
		mUseGesture = true;

		float scale = TextureMgr.Instance.SCALE;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, opt, x / scale, y / scale, WIDTH, HEIGHT));
	}

	public void MoveUIPosition(string nickName, Vector2 pos)
	{
		if (mTalk == null || mTalk._npcNameKey != nickName)
			return;

		float scale = TextureMgr.Instance.SCALE;
		mOriginalInfo = TextureMgr.AdjRect(mParentControl.ControlRt, mAlign, pos.x / scale, pos.y / scale, WIDTH, HEIGHT);
		ResetPosition();
	}

	public void DestroyNpcTalk()
	{
		Destroy(false);
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		NpcTalkManager manager = Singleton<NpcTalkManager>.Instance;
		manager._curTalkListIndex++;
		manager.UIReset();
		manager.ShowTalk = true;
		return true;
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawSolidRect(mRect, new Color(1f, 1f, 1f, 0.9f));
		TextureMgr.Instance.DrawFont("font20", mIsLeft ? mRect.x + 10f * scale : mRect.xMax - 10f * scale, mRect.y + 16f * scale, mTalk._npcName,
			gs.gsColor.Orange, mIsLeft ? TextureMgr.AlignOPT.LEFT_MID : TextureMgr.AlignOPT.RIGHT_MID);
		TextureMgr.Instance.DrawFont("font20", new Rect(mRect.x + 10f * scale, mRect.y + 32f * scale, mRect.width - 20f * scale, mRect.height - 40f * scale),
			Singleton<NpcTalkManager>.Instance.ReplaceNpcTalkMacro(mTalk._npcTalk), Color.black, TextureMgr.AlignOPT.LEFT_TOP);
		base.Draw(mat);
	}
}
