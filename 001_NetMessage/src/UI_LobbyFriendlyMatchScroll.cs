/*
 * Holds the friendly match seat buttons in a scroll list. SortBtn moves filled seats ahead of
 * empty ones by detaching each button with DelChild and reattaching it with SetParent(this):
 * filled ones first, then empty ones, each group in its current order.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_LobbyFriendlyMatchScroll : UI_LobbyBaseScroll
{
    public UI_LobbyFriendlyMatchScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, 
                                float sizex, float sizey, float heightOffset )
        : base( parent, alignOpt, marginx, marginy, sizex, sizey, heightOffset)
    {
    	
		// The height offset is stored in scaled units.
		mHeightOffset = heightOffset * TextureMgr.Instance.SCALE;
    }

    public void AddBtn( UI_LobbyFriendlyMatchBtn btn )
    {
        AddChild( btn );
    }
	
	public void SortBtn()
	{
		List<UI_LobbyFriendlyMatchBtn> lFilledControl = new List<UI_LobbyFriendlyMatchBtn>();
		List<UI_LobbyFriendlyMatchBtn> lEmptyControl = new List<UI_LobbyFriendlyMatchBtn>();
		
		
		// Buttons are collected into two lists first, so mChildren is not changed while it is
		// being enumerated; children that are not seat buttons are skipped and never moved.
		foreach( GuiControl tmpGuiControl in mChildren )
		{
			UI_LobbyFriendlyMatchBtn tmpUI_LobbyFriendlyMatchBtn = tmpGuiControl as UI_LobbyFriendlyMatchBtn;
			
			if( tmpUI_LobbyFriendlyMatchBtn != null )
			{
				if( tmpUI_LobbyFriendlyMatchBtn.IsEmptyBtn == true )
				{
					lEmptyControl.Add( tmpUI_LobbyFriendlyMatchBtn );
				}
				else
				{
					lFilledControl.Add( tmpUI_LobbyFriendlyMatchBtn );
				}
			}
		}

		foreach(UI_LobbyFriendlyMatchBtn aBtn in lFilledControl)
		{
			DelChild( aBtn );
			aBtn.SetParent( this );
		}
		
		foreach(UI_LobbyFriendlyMatchBtn aBtn in lEmptyControl)
		{
			DelChild( aBtn );
			aBtn.SetParent( this );
		}
	}
}
