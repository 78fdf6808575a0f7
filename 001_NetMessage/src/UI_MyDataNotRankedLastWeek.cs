/*
 * Ranking row for the player's own entry, using the user highlight image for both normal and
 * pressed states; clicking does nothing.
 */
using UnityEngine;

public class UI_MyDataNotRankedLastWeek : UI_MainFriendRankingBase{
    public UI_MyDataNotRankedLastWeek(GuiControl parent, FriendData data):base(parent,data)
    {
        mImageName = TaiManager.Instance.GetTexInfo("ios_btn_main_ranking_list_user");
        mDownImageName = TaiManager.Instance.GetTexInfo("ios_btn_main_ranking_list_user");
    }

    public override void ClickAction ()
    {
    }
}
