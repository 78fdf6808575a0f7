/*
 * Plays an IKAnimation at a fixed position beneath its children and destroys itself when the
 * animation ends; a tap sends a MONSTER_BOARD event to the current scene and is consumed.
 */
using UnityEngine;

public class GuiImage : GuiControl
{

	public GuiImage()
	{
	}

	public void InitGuiImage(string imgName, GuiControl parent, Rect rt, Vector2 aniPos)
	{
		Init(parent, TextureMgr.AdjRect(rt));
		mImageName = imgName;
		mAni = new IKAniState();
		var ani = new IKAnimation();
		// Every instance loads the same animation data regardless of imgName.
		ani.LoadData("hh");
		mAni.Init(ani, true);

		mAniPos = aniPos;
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		// Advances the animation by the frame time; when IsEnd reports the end, the control is
		// destroyed in the same Update.
		mAni.ToNext(timeElapsed);
		if (mAni.IsEnd())
		{
			Destroy(false);
		}
	}

	public override void Draw(Material mat)
	{				
		// Draws the animation before base.Draw so that the children render on top of it.
		mAni.Draw(mAniPos);
		base.Draw(mat);
	}

	public override bool onTap_1(Vector2 position)
	{
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MONSTER_BOARD, "aaavvv");
		return true;
	}

	protected string mImageName;
	protected IKAniState mAni;
	protected Vector2 mAniPos;
}
