/*
 * Friendly match button: its label shows the player's driver distance, which is the base value
 * from total ability and level plus the driver-ability effect of the equipped upper-part and body
 * items. A click sends the friendly-match lobby enter request.
 */
using UnityEngine;

using gs;
using NetMessage;

public class UI_MainGameModeBtnBase_FriendlyMatch : UI_MainGameModeBtnBase
{
    public UI_MainGameModeBtnBase_FriendlyMatch(GuiControl parent, float marginx, float marginy)
        : base(parent, "gamemode_s_friendlymatch_off", "gamemode_s_friendlymatch_on", "gamemode_text_friendlymatch", TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH)
    {
        m_strConpetitionTitle = LocalizedMgr.Instance.GetLocalText("SOURCECODE_569", false);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }

    public override void DrawText()
    {
        base.DrawText();

        float scale = TextureMgr.Instance.SCALE;

        short[] value = RoomManager.Instance.MyPlayer.GetTotalAbility();
        NetMessage.CHAR_INFO_ CharInfo = RoomManager.Instance.MyPlayer.m_MyInfo;
        // Base distance from the summed ability array and the character level.
        float totalValue = CStatData.Instance.GetAbilityDriverDistanceMeter(value, (int)CharInfo.level);

        // Each equipped slot adds its PSEffect_DriverAblity value, and an empty slot adds nothing;
        // e.g. base 230 with effects 5 and 3 gives 238.
        InvenUseItem AbilityData = InvenManager.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.ITEM_TYPE_UPPER_PART);
        if (AbilityData != null)
        {
            int resultValue = Singleton<PlayShopMgr>.Instance.GetEffectValue(PlayShopDataEffect.ePlayShopEffect.PSEffect_DriverAblity, AbilityData.m_iItemID);
            totalValue += resultValue;
        }

        InvenUseItem AbilityData2 = InvenManager.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.ITEM_TYPE_BODY);
        if (AbilityData2 != null)
        {
            int resultValue = Singleton<PlayShopMgr>.Instance.GetEffectValue(PlayShopDataEffect.ePlayShopEffect.PSEffect_DriverAblity, AbilityData2.m_iItemID);
            totalValue += resultValue;
        }

        // GetDistanceString turns the sum into display text using the format argument "n1".
        string strText = CUnitManager.Instance.GetDistanceString(totalValue, "n1");
        TextureMgr.Instance.DrawFont("font20", mRect.x + 91 * scale, mRect.y + 123 * scale,
            strText, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);
    }

    public override void ClickAction()
    {
        base.ClickAction();

        // The base click handling has already run before this gate.
        if (false == ModeConditionOK)
            return;

        if (NetworkStatusManager.Instance.IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH) == true)
        {
            new UI_NetworkStatusPopup(GuiManager.Instance.Canvas, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH);
        }
        else
        {
            // Unlike the other mode buttons, this path does not call ClickMode; it only records
            // the value 4 and sends the request.
            LobbyActionMgr.Instance.mLastPlayGameMode = 4;
            CNetwork.Instance.GAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER();
        }
    }
}
