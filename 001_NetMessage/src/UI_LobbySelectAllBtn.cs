/*
 * A toggle for the friend/AI lobby list. If the room is at its limit, clicking releases the
 * selected players; otherwise it selects enough more to reach the limit. The limit is the smaller
 * of the random-match reward group's room maximum and the list's entry count. While the room is
 * full, the image and label switch to the "on" state.
 */
using UnityEngine;
using NetMessage;

public class UI_LobbySelectAllBtn : Gui2ImgBtn
{
    TexInfo m_sOnTexInfo;
    int m_nMaxPlayerCount;


    public UI_LobbySelectAllBtn(GuiControl parent, string imgName, string downImage,
    string onImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float scale)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UI_BT_Sel_10, scale)
    {
        m_sOnTexInfo = TaiManager.Instance.GetInfo(onImage);
        FriendRewardGroup iFriendRewardGroup = FriendRewardInfo.Instance.GetFriendRewardGroup((int)NetMessage.eGAME_MODE_.GM_RANDOMMATCH);

        // A room maximum of 4 with 3 list entries gives a limit of 3. The list size is read only
        // here, so later changes to the list are not reflected.
        m_nMaxPlayerCount = Mathf.Min(iFriendRewardGroup.m_nMaxRoomPlayerCount, UI_LobbyFriendAIScroll.Instance.m_sLobbyFriendAIBtnDic.Count);
    }

    public override void ClickAction()
    {
        base.ClickAction();

        if (Singleton<RoomManager>.Instance.PlayerCount >= m_nMaxPlayerCount)
            UI_LobbyFriendAIScroll.Instance.ReleasePlayers();
        else
            UI_LobbyFriendAIScroll.Instance.SelectPlayers(m_nMaxPlayerCount - Singleton<RoomManager>.Instance.PlayerCount);
    }

    protected override TexInfo GetImgName()
    {
        if (mMouseDown || mClicked)
            return mDownImageName;

        if (Singleton<RoomManager>.Instance.PlayerCount >= m_nMaxPlayerCount)
            return m_sOnTexInfo;

        return mImageName;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        string LocalText = (Singleton<RoomManager>.Instance.PlayerCount >= m_nMaxPlayerCount) ? Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1282", false) : Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1281", false);
        TextureMgr.Instance.DrawFont("font20", mRect.x + (mRect.width / 2), mRect.y + (mRect.height / 2), 
            LocalText, Color.black, TextureMgr.AlignOPT.CENTER_MID);
    }
}
