/*
 * Event match button: at construction it counts the event-match competitions whose start and end
 * times enclose the current time, and it shows that count or a dash when there are none. On click
 * it selects the first EVENT_MATCH division and requests world-career and event-match data. The
 * count is never refreshed, so a competition that opens or closes while the button exists does not
 * change the label.
 */
using UnityEngine;
using System.Collections.Generic;

using gs;
using NetMessage;

public class UI_MainGameModeBtnBase_EventMatch : UI_MainGameModeBtnBase
{
    /// <summary>
    /// Set only in the constructor.
    /// </summary>
    int m_iEventMatchCount = 0;
    public UI_MainGameModeBtnBase_EventMatch(GuiControl parent, float marginx, float marginy)
        : base(parent, "gamemode_s_event_off", "gamemode_s_event_on", "gamemode_text_event", TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_EVENTMATCH)
    {
        m_strConpetitionTitle = LocalizedMgr.Instance.GetLocalText("SOURCECODE_569", false);

        SortedDictionary<int, EventMatchCompetitionInfo>.Enumerator iter = Singleton<EventMatchManager>.Instance.CompetitionDic.GetEnumerator();
        while (iter.MoveNext())
        {
            // Both bounds are strict, so a competition starting or ending at exactly the current
            // time is not counted.
            if (iter.Current.Value.m_StartTime < TimeManager.Instance.GetCurrentTime()
                    && iter.Current.Value.m_EndTime > TimeManager.Instance.GetCurrentTime())
            {
                m_iEventMatchCount++;
            }
        }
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
        float totalValue = CStatData.Instance.GetAbilityDriverDistanceMeter(value, (int)CharInfo.level);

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

        // The localized template receives the count, e.g. 2 open competitions fill its placeholder
        // with 2.
        if (m_iEventMatchCount > 0)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + 91 * scale, mRect.y + 123 * scale,
            string.Format(LocalizedMgr.Instance.GetLocalText("EventMode_Open_Count", false), m_iEventMatchCount), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);

        }
        else
        {
            // With no running competition only a dash is shown.
            TextureMgr.Instance.DrawFont("font20", mRect.x + 91 * scale, mRect.y + 123 * scale,
           "-", gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);
        }
    }

    public override void ClickAction()
    {
        base.ClickAction();

        // The base click handling has already run before this gate.
        if (false == ModeConditionOK)
            return;

        // While a network status applies to event match, only the popup is shown.
        if (NetworkStatusManager.Instance.IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_EVENTMATCH) == true)
        {
            new UI_NetworkStatusPopup(GuiManager.Instance.Canvas, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_EVENTMATCH);
        }
        else
        {
            LogManager.Instance.Log("Enter EventMatch");
            Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_EVENTMATCH);

            // Without an EVENT_MATCH division, ClickMode is the only effect of the click.
            Division div = DivisionManager.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.EVENT_MATCH);
            if (div != null)
            {
                LobbyActionMgr.Instance.DivisionID = div.ID;
                LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.EVENT_MATCH;
                LobbyActionMgr.Instance.mLastPlayGameMode = 6;
                // Saved after all three lobby fields are set, so the saved selection matches them.
                LobbyActionMgr.Instance.SaveSelectData();

                // Both requests go out, world career info first, only when a division was found.
                CNetwork.Instance.GAME_REQ_WORLD_CAREER_INFO();
                CNetwork.Instance.GAME_REQ_EVENTMATCH_INFO();
            }
        }
    }
}
