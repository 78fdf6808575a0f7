/*
 * HUB lobby icon that shows an animated new-mark while HUB2.ms_iMessageCount is nonzero. The count
 * is checked at construction and then about once a second in Update. Guest logins get the hub join
 * window on click instead of the base action. The static Instance holds the live icon until
 * onDestroy clears it.
 */
using UnityEngine;

public class UI_MainLobbyIconHUB : UI_MainLobbyIconBase
{
    public static UI_MainLobbyIconHUB Instance = null;

    public UI_MainLobbyIconHUB(GuiControl parent, string IconText, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_icon_c2shub_normal", "ios_icon_c2shub_click", IconText, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.HUB)
    {
        InitDrawNewMark(eNEW_MARK_STATE.NEW_MARK_ANI, new Vector2(mRect.x + 80 * TextureMgr.Instance.SCALE, mRect.y + 18 * TextureMgr.Instance.SCALE));

        mDrawNewMark = (HUB2.ms_iMessageCount == 0) ? false : true;

        if (mDrawNewMark)
        {
            SetDrawNewMarkPos(new Vector2(mRect.x + 80 * TextureMgr.Instance.SCALE, mRect.y + 18 * TextureMgr.Instance.SCALE));
        }

        Instance = this; 
    }

    private int mForTimeCheck = 0;

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        mForTimeCheck += timeElapsed;

        // The check runs after more than 1000 ms. Any time beyond that is discarded when the
        // counter resets.
        if (mForTimeCheck > 1000)
        {
            mForTimeCheck = 0;

            mDrawNewMark = (HUB2.ms_iMessageCount == 0) ? false : true;

            if (mDrawNewMark)
            {
                SetDrawNewMarkPos(new Vector2(mRect.x + 80 * TextureMgr.Instance.SCALE, mRect.y + 18 * TextureMgr.Instance.SCALE));
            }
            else
            {
                // When the count drops to zero, only UpdateDrawNewMark runs; the mark position is
                // not set.
                UpdateDrawNewMark();
            }
        }
    }

    public override void ClickAction()
    {
        if (Singleton<LoginData>.Instance.IsGuestLogin())
        {
            Singleton<HubJoinInductionManager>.Instance.OpenHubJoinWindow();
            return;
        }

        base.ClickAction();
    }

    public override void onDestroy()
    {
        Instance = null;
        base.onDestroy();
    }
}
