/*
 * Scrolling list that rebuilds its rows from SponsorManager's mSponsorList, one row per entry in
 * ascending key order, each row attaching itself to this list through its constructor.
 */
using UnityEngine;

public class UI_MainSponsor_Scroll : GuiListCtrl
{
    public UI_MainSponsor_Scroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float gap )
        :base(parent, alignOpt, marginx, marginy, sizex, sizey, gap)
    {
        ResetSponsorList();
    }

    public void ResetSponsorList()
    {
        DeleteAllChild();
        CreateSponsorList();
    }

    public void ResetSponsorList(int idx)
    {
        DeleteAllChild();
        CreateSponsorList();
    }

    public void CreateSponsorList()
    {
        // Building is skipped while rows exist, so both ResetSponsorList overloads delete the
        // children first to force a rebuild.
        if (mChildren.Count > 0) return;

        int i = 0;
        foreach (var info in Singleton<SponsorManager>.Instance.mSponsorList)
        {
            new UI_MainSponsor_Sponsor_Info_Base(this, info.Value);
        }

        mPosMgr.SetPos(LineHeight * i * -1);
    }
}
