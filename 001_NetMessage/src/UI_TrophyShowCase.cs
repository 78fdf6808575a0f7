/*
 * Card list for the trophy room. It is filled once when created, with a card for each active
 * trophy sorted by the definitions' locationTrophy, then positioned with snapping on, so it shows
 * no later changes until it is rebuilt.
 */
using System.Collections.Generic;
using gs;

public class UI_TrophyShowCase : GuiListCtrlX
{
    public UI_TrophyShowCase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey) : base(parent, alignOpt, marginx, marginy, sizex, sizey, 0f)
    {
        List<TrophyBase> list = new List<TrophyBase>();
        foreach (KeyValuePair<int, TrophyBase> pair in Singleton<TrophyMgr>.Instance.mTrophyList)
        {
            if (pair.Value.IsActive())
            {
                list.Add(pair.Value);
            }
        }
        list.Sort(new TrophyOrderComparer());
        for (int i = 0; i < list.Count; i++)
        {
            AddChild(new UI_TrophyBase(this, TextureMgr.AlignOPT.CENTER_MID, list[i]));
        }
        SettingPosition();
        mPosMgr.SetUseSnap(true);
    }

    public override void Draw(UnityEngine.Material mat)
    {
        base.Draw(mat);
    }
}
