/*
 * Sample controls. TestCol is a rectangle filled with a random opaque colour picked on its first
 * draw and labelled with its string, and it holds a UI_TextBtn whose event destroys the cell.
 * GuiHH fills a horizontal list with ten 170×220 cells and turns on snapping, and GuiHH2 creates
 * 1000 cells of 200×60 inside a GuiScrollY_EX2.
 */
using UnityEngine;

public class TestCol : GuiControl
{
	public TestCol(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, string str)
	{
		OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
		Init(parent, info);
		mStr = str;
		new UI_TextBtn(this, "ios_btn_archive_clear_receive", "ios_btn_archive_clear_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_362", false), "SendMail", TextureMgr.AlignOPT.RIGHT_TOP, 30, 18);
	}

	public override void Draw(Material mat)
	{
		// The colour is picked once, on the first draw, and kept afterwards, so a cell does not
		// flicker.
		if(checkFirst)
		{
			checkFirst = false;
			// Unity's integer Random.Range excludes its upper bound, so each channel is 0 to 254.
			ctrlColor = new Color32((byte)Random.Range(0,255), (byte)Random.Range(0, 255), (byte)Random.Range(0, 255), 255);
		}

		TextureMgr.Instance.DrawSolidRect(mRect, ctrlColor);
		TextureMgr.Instance.DrawFont("font20", mRect.x, mRect.y, mStr, Color.black, TextureMgr.AlignOPT.LEFT_TOP);
		base.Draw(mat);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		// Any event raised by a child, such as the button, destroys the whole cell.
		Destroy(false);
	}

	Color ctrlColor;
	string mStr;
	bool checkFirst = true;
}


public class GuiHH : GuiListCtrlX
{
	public GuiHH(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey)
	{
		for (int n = 0; n < 10; n++)
		{
			string str = "ctrl : " + n;
			// Each AddChild already re-places the items; the pitch is the cell width plus the
			// default gap of 0.
			AddChild(new TestCol(this, TextureMgr.AlignOPT.CENTER_MID, 0, 0, 170, 220, str));
		}
		SettingPosition();

		// With snapping on, a release settles the offset on a multiple of the cell pitch.
		mPosMgr.SetUseSnap(true);
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawSolidRect(mRect, Color.red);
		base.Draw(mat);
	}
}

public class GuiHH2 : GuiScrollY_EX2
{
	public GuiHH2(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
	{
		mHeightOffset = 4 * TextureMgr.Instance.SCALE;
		mDummyOffset = -mHeightOffset;

		for (int n = 0; n < 1000; n++)
		{
			string str = "ctrl : " + n;
			// The cells are created with this control as their parent and are not passed to
			// AddChild here.
			new TestCol(this, TextureMgr.AlignOPT.CENTER_MID, 0, 0, 200, 60, str);
		}
	}
}
