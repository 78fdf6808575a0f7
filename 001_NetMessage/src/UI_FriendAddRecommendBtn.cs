/*
 * A friend-popup type button for the recommend list. It places an animated new-mark near its
 * top-left corner when built. Update refreshes that mark once enough elapsed time has built up,
 * then hands on to the base update. A click stores the recommend popup type, the hub invite type
 * and the general-friend platform before the base click handling runs.
 */
using UnityEngine;

public class UI_FriendAddRecommendBtn : UI_FriendAddPopupTypeBtnBase
{
	int mForTimeCheck = 0;

	public UI_FriendAddRecommendBtn( GuiControl parent , TextureMgr.AlignOPT alignOpt , string strImgName , string strDesc , float marginx , float marginy )
	: base( parent , alignOpt , strImgName , strDesc , marginx , marginy )
	{
		// New Mark
		InitDrawNewMark(Gui2ImgBtn.eNEW_MARK_STATE.NEW_MARK_ANI, new UnityEngine.Vector2(mRect.x + (15f * TextureMgr.Instance.SCALE), mRect.y + (26f * TextureMgr.Instance.SCALE)));
		mDrawNewMark = false;
		if(mDrawNewMark)
		{
			this.SetDrawNewMarkPos(new UnityEngine.Vector2(mRect.x + (15f * TextureMgr.Instance.SCALE), mRect.y + (26f * TextureMgr.Instance.SCALE)));
		}
	}

	public override void Update(int timeElapsed)
	{
		// Elapsed time builds up until it passes 1000. For example, 600 then 500 gives 1100, which
		// resets the counter to 0 and runs the mark update. The mark work therefore runs at most
		// once per 1000 units, not every frame.
		mForTimeCheck += timeElapsed;
		if( 1000 < mForTimeCheck )
		{
			mForTimeCheck = 0;
			mDrawNewMark = false;
			if(mDrawNewMark)
			{
				this.SetDrawNewMarkPos(new UnityEngine.Vector2(mRect.x + (15f * TextureMgr.Instance.SCALE), mRect.y + (26f * TextureMgr.Instance.SCALE)));
			}
			else
			{
				// mDrawNewMark was cleared just above, so this branch is the one taken on each
				// tick.
				this.UpdateDrawNewMark();
			}
		}
		base.Update(timeElapsed);
	}

	public override void ClickAction()
	{
		// All three shared settings are written before base.ClickAction, so the base handling
		// already sees the recommend selection.
		Singleton<FriendUIManager>.Instance.PopupType = FriendUIManager.eFRIEND_POPUP_TYPE.RECOMMEND;
		Singleton<FriendUIManager>.Instance.InviteType = FriendUIManager.eFRIEND_POPUP_INVITE_TYPE.eHUB;
		Singleton<CommunityMgr>.Instance.PlatformType = gs.eFRIEND_PLAFORM_TYPE.GENERAL_FRIEND;
		base.ClickAction();
	}
}
