/*
 * A right-side bordered board whose constructor fills it with one record panel, placed 55 units in
 * from the left edge and sized 700 by 450.
 */
using UnityEngine;
using gs;
using NetMessage;

public class UI_Record_TotalBoard : UI_RightBorder6
{
	public	UI_Record_TotalBoard( GuiControl parent, TextureMgr.AlignOPT alignOpt,
				 float marginx, float marginy, int loopCount )	:
		base( parent, alignOpt, marginx, marginy, loopCount )
	{
		CreateChildControl();
	}
	protected void	CreateChildControl()
	{	
		// parent, alignopt, x, y, w, h
		new UI_Record_Panel( this, TextureMgr.AlignOPT.LEFT_TOP, 55, 0, 700, 450 );
	}
}
