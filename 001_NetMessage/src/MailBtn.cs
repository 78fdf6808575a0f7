/*
 * Mail button that shows a new-mail mark and a mail-in animation while PostManager reports new
 * mail. The constructor sets the mark's first state. Update then asks PostManager to recheck about
 * once per 1000 units of elapsed time and refreshes the flag and the mark position. Draw paints
 * the button image and children itself, then the animation and mark on top.
 */
using UnityEngine;
using gs;

public class MailBtn : Gui2ImgBtn
{
    private int mForTimeCheck;
    private IKAniState mMailInAni;

    public MailBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType) : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType, 1f)
    {
        // The mark sits 15 by 26 scaled units from the button's top-left corner; the same offset
        // is set again whenever the mark turns on.
        base.InitDrawNewMark(Gui2ImgBtn.eNEW_MARK_STATE.NEW_MARK_ANI, new Vector2(this.mRect.x + (15f * TextureMgr.Instance.SCALE), this.mRect.y + (26f * TextureMgr.Instance.SCALE)));
        base.mDrawNewMark = Singleton<PostManager>.Instance.IsNewMail();
        this.mMailInAni = new IKAniState("TinyAni/mail_in", true);
        if (base.mDrawNewMark)
        {
            base.SetDrawNewMarkPos(new Vector2(this.mRect.x + (15f * TextureMgr.Instance.SCALE), this.mRect.y + (26f * TextureMgr.Instance.SCALE)));
        }
    }

    public override void ClickAction()
    {
        // Clears any friend selected for a present before the base click handling runs.
        Singleton<FriendManager>.Instance.SelectDataForPresent = null;
        base.ClickAction();
    }

    public override void Draw(Material mat)
    {
        // Draws the image itself instead of calling base.Draw, so the children are drawn here too,
        // and the animation and mark come last to sit on top.
        TexInfo imgName = this.GetImgName();
        TextureMgr.Instance.DrawInfo(imgName, new Vector2(this.mRect.x, this.mRect.y), new Vector2(this.mImgScale, this.mImgScale), new Color(1f, 1f, 1f, base.mAlpha), TextureMgr.AlignOPT.LEFT_TOP);
        for (int i = 0; i < base.mChildren.Count; i++)
        {
            base.mChildren[i].DrawControl(mat);
        }
        if (base.mDrawNewMark)
        {
            this.mMailInAni.Draw(new Vector2(this.mRect.x + (this.mRect.width / 2f), this.mRect.y + (this.mRect.height / 2f)));
            base.DrawNewMark(mat);
        }
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        // Time adds up on every call, but the animation only advances while the mark is on.
        this.mForTimeCheck += timeElapsed;
        if (base.mDrawNewMark)
        {
            this.mMailInAni.ToNext(timeElapsed);
        }
        // Fires once the sum exceeds 1000. Resetting to 0 drops the excess, so the period
        // stretches a little with longer frames.
        if (this.mForTimeCheck > 0x3e8)
        {
            this.mForTimeCheck = 0;
            Singleton<PostManager>.Instance.CheckNewMail();
            base.mDrawNewMark = Singleton<PostManager>.Instance.IsNewMail();
            if (base.mDrawNewMark)
            {
                base.SetDrawNewMarkPos(new Vector2(this.mRect.x + (15f * TextureMgr.Instance.SCALE), this.mRect.y + (26f * TextureMgr.Instance.SCALE)));
            }
            else
            {
                base.UpdateDrawNewMark();
            }
        }
    }
}
