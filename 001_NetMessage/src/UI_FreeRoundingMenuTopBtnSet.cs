/*
 * Builds the top-bar button set for free-round play: the constructor creates eight buttons, each
 * with this set as its parent, and keeps no reference to any of them in this class. Each label
 * comes from the localized text manager.
 */
using UnityEngine;
///////////////////////////////////////////////////
/// 자유라운딩에서 쓰이는 메뉴탑바 버튼셋
public class UI_FreeRoundingMenuTopBtnSet : UI_MenuTopBtnSet
{
    public UI_FreeRoundingMenuTopBtnSet(GuiControl parent) : base(parent)
    {
        // The back button is the only one given the free-round return event. The locker and chance
        // buttons carry their move events, and my-info, friend, ranking, option and help all pass
        // EH_UNKNOWN.
        new UI_MainMenuTopBackBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_234"), ConstEHeader.EHTYPE.EH_BACK_FROM_FREEROUNDING);
        new UI_MainMenuTopMyInfoBtn(this, "ios_icon_myinfo_normal", "ios_icon_myinfo_click",
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_74"),
            TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_UNKNOWN);
        new UI_MainMenuTopGolfShopBtn(this, "ios_icon_locker_normal", "ios_icon_locker_click",
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_80"),
            TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_MOVE_LOCKER);
        new UI_MainMenuTopBtn(this, "ios_icon_chance", "ios_icon_chance_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_82"),
            TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_MOVE_CHANCE);
        new UI_MainMenuTopFriendBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_237"),
            TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_UNKNOWN);
        new UI_MainMenuTopRankingBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_77"), TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_UNKNOWN);
        new UI_MainMenuTopOptionBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_235"),
            TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_UNKNOWN);
        new UI_MainMenuTopHelpBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_236"),
            TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_UNKNOWN);
    }
}
