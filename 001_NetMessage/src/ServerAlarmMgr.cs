/*
 * Loads a table of success-announcement settings from XML when the singleton is created, then uses
 * it to decide whether, and how, to pop up an alarm window for a server announcement
 * (ANNOUNCE_INFO). Each OpenWindow method runs a chain of gates and returns at the first one that
 * fails. The gates include the notice option or invite switches, open guild or custom-lobby
 * screens, the UIControl field and, on the general path, a hold on the local player's own
 * announcements. When all gates pass, UIManager.CurrentGUI picks the window: the old GUI builds
 * one directly on GuiManager's canvas, while UGUI pushes a prefab through UIManager and calls Init
 * on it. The table is read only through GetData. SetUserInfo and ClearUserInfo keep a reset flag
 * and a nation code for other callers.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using NetMessage;
using gs;
using UnityEngine.Events;

public class ServerAlarmMgr : Singleton<ServerAlarmMgr> 
{
    /// <summary>
    /// Any non-null value makes every OpenWindow method here return without showing anything;
    /// nothing in this class assigns it.
    /// </summary>
    public GuiControl UIControl;
    /// <summary>
    /// Settings keyed by success category, filled only by Parse, so each category holds the one XML
    /// row that named it.
    /// </summary>
    Dictionary<eSUCCESS_CATEGORY, AlarmData> mDic = new Dictionary<eSUCCESS_CATEGORY, AlarmData>();
    UI_AlarmFriendsInvite m_sUIAlarmFriendsInvite = null;

    /// <summary>
    /// Set true by SetUserInfo and false by ClearUserInfo; not read anywhere in this class.
    /// </summary>
    public bool isReset = false;
    public string Nation;

    public ServerAlarmMgr()
    {
        // The table is loaded when the singleton is created; a parse failure is only logged, and
        // any rows read before it stay in mDic.
        Parse("GAMEDATA/" + "SuccessReportScript");
    }

    /// <summary>
    /// Reads each SuccessInfo row into an AlarmData and adds it under its category, returning false
    /// at the first row that throws. A missing attribute (Attributes[...] gives null), or an Index,
    /// View_Time or Delay_Time that is not an integer, throws and ends parsing with earlier rows
    /// kept. Only the row loop is inside the try, so errors from building the XMLDoc or selecting
    /// nodes reach the caller.
    /// </summary>
    public bool Parse(string strFile)
    {
        XMLDoc kDoc = new XMLDoc(strFile);

        // No matching rows leaves mDic empty and still returns true.
        XmlNodeList kList = kDoc.SelectNodes("/db/NoticeInfo/SuccessInfo");

        try
        {
            foreach (XmlNode kNode in kList)
            {
                int index = int.Parse(kNode.Attributes["Index"].Value);
                // Only the exact string "True" counts, here and for Guide_Active; "true" or "TRUE"
                // read as false, and OpenWindow treats an inactive row as no alarm.
                bool activeye = kNode.Attributes["Active"].Value == "True" ? true : false;
                string color = kNode.Attributes["Success_Category"].Value;
                string type = kNode.Attributes["Success_Type"].Value;
                string text = kNode.Attributes["Notice_Text_KEY"].Value;
                string rw_type = kNode.Attributes["Reward_Type"].Value;
                string rw_count = kNode.Attributes["Reward_Count"].Value;
                bool guildactive = kNode.Attributes["Guide_Active"].Value == "True" ? true : false;
                int viewtime = int.Parse(kNode.Attributes["View_Time"].Value);
                int delaytime = int.Parse(kNode.Attributes["Delay_Time"].Value);
                string text2 = kNode.Attributes["Guide_Text_KEY"].Value;
                string bt = kNode.Attributes["Button_Text_KEY"].Value;

                // Placeholder that StringToEnum overwrites on success; a row whose category
                // matches neither spelling is skipped and never reaches mDic.
                eSUCCESS_CATEGORY eCategory = eSUCCESS_CATEGORY.SUCCESS_CATEGORY_MAX;
                AlarmData kData = new AlarmData();
                kData.text1 = text;
                kData.viewTime = viewtime;
                kData.delayTime = delaytime;
                kData.guideActive = guildactive;
                kData.text2 = text2;
                kData.btnText = bt;

                kData.active = activeye;


                // The key is the upper-cased category, so a row value of "Success_Category_Combine"
                // gives SUCCESS_CATEGORY_COMBINE, the kind OpenWindow shows; the older kinds take an "e".
                if (XMLUtil.StringToEnum(color.ToUpper(), ref eCategory) || XMLUtil.StringToEnum(string.Format("e{0}", color.ToUpper()), ref eCategory))
                {
                    // Dictionary.Add throws ArgumentException for a category already added, which
                    // the catch turns into a false return with the rest of the file unread.
                    mDic.Add(eCategory, kData);
                }
            }
        }
        catch (System.Exception ex)
        {
            Singleton<LogManager>.Instance.LogUnity("ServerAlarmMgr : " + ex);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reports whether an open guild screen should block alarms. When UI_GuildMain exists, only its
    /// board, mission and shop states count, and GuildManager is not consulted at all.
    /// </summary>
    public bool IsGuildUgui()
    {
        if (UI_GuildMain.Instance != null)
        {
            if (UI_GuildMain.Instance.mState == UI_GuildMenuTop.eGuildState.GUILD_STATE_BOARD 
                || UI_GuildMain.Instance.mState == UI_GuildMenuTop.eGuildState.GUILD_STATE_MISSION 
                || UI_GuildMain.Instance.mState == UI_GuildMenuTop.eGuildState.GUILD_STATE_SHOP)
            {
                return true;
            }
        }
        else
        {
            // Without UI_GuildMain, an open guild shop or mission base UI blocks instead.
            if (GuildManager.Instance.m_CurrentGuildShopBaseUI != null)
            {
                return true;
            }
            if (GuildManager.Instance.m_CurrentGuildMissionBaseUI != null)
            {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// True when UIManager finds a UI_CustomLobby; OpenWindow and OpenWindowGuildMatchInvite stay
    /// silent while it is found.
    /// </summary>
    public bool IsCustomLobby()
    {
        if (UIManager.Instance.GetUIBase<UI_CustomLobby>())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns null for a category with no loaded row, including rows Parse skipped or never
    /// reached, so callers must check before reading fields.
    /// </summary>
    public AlarmData GetData(eSUCCESS_CATEGORY idx)
    {
        if (!mDic.ContainsKey(idx))
        {
            return null;
        }
        return mDic[idx];
    }

    /// <summary>
    /// Shows the guild match invite unless a guild screen or the custom lobby is open or UIControl
    /// is set. There is no UGUI branch here: the old-GUI window is built whatever CurrentGUI is.
    /// </summary>
    public void OpenWindowGuildMatchInvite(ANNOUNCE_INFO info)
    {
        if (IsGuildUgui())
        {
            return;
        }
        if (IsCustomLobby())
        {
            return;
        }
        // myself is true when the announcement's login ID, turned into a string by MakeString,
        // equals the local player's login ID; each window gets it, and OpenWindow also feeds it to
        // AlramShowCondition.
        string strLoginID = CUtilPlugin.Instance.MakeString(info.loginId);
        bool myself = Singleton<RoomManager>.Instance.MyPlayer.LoginID == strLoginID ? true : false;

        if (UIControl != null)
        {
            return;
        }

        // The window is created on GuiManager's canvas and no reference to it is kept here.
        new UI_AlarmGuildMatchInvite(GuiManager.Instance.Canvas, info, myself);
    }

    /// <summary>
    /// Shows a friend invite. Its on/off switch comes from the tournament in LoginProcManager's
    /// stored invite login, not from info: a custom-match tournament uses
    /// CustomConpetitionMgr.InviteSwitch, anything else FriendlyMatchRemakeMgr.InviteSwitch. The
    /// custom-lobby check is not made on this path. host goes to the window unchanged.
    /// </summary>
    public void OpenWindowFriendsInvite(ANNOUNCE_INFO info, string host = "")
    {
        Tournament pTourInfo = Singleton<DivisionManager>.Instance.GetTournament(LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex);

        // An unknown tournament index is gated as a friendly match invite.
        if(pTourInfo != null && Singleton<RoomManager>.Instance.IsCustomMatch(pTourInfo.m_eGameType))
        {
            if(!Singleton<CustomConpetitionMgr>.Instance.InviteSwitch)
            {
                return;
            }
        }
        else
        {
            if (!Singleton<FriendlyMatchRemakeMgr>.Instance.InviteSwitch)
            {
                return;
            }
        }
        

        if (IsGuildUgui())
        {
            return;
        }

        string strLoginID = CUtilPlugin.Instance.MakeString(info.loginId);
        bool myself = Singleton<RoomManager>.Instance.MyPlayer.LoginID == strLoginID ? true : false;

        if (UIControl != null)
        {
            return;
        }

        // The old GUI builds the window directly; the UGUI path pushes the "Alarm/AlarmInvite"
        // prefab and, only if Push returns a window, initialises it with info, myself and host,
        // passing null for the other two Init arguments.
        if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
        {
            new UI_AlarmFriendsInvite(GuiManager.Instance.Canvas, info, myself, host);
        }
        else
        {
            UI_AlarmInviteBase alarm = UIManager.Instance.Push<UI_AlarmInviteBase>("Alarm/AlarmInvite", false, true);
            if (alarm != null)
            {
                alarm.Init(info, myself, null, null, host);
            }
        }
    }

    /// <summary>
    /// Same gates and GUI branch as OpenWindowFriendsInvite, ending in the gallery invite windows
    /// instead.
    /// </summary>
    public void OpenWindowGallaryInvite(ANNOUNCE_INFO info, string host = "")
    {
        Tournament pTourInfo = Singleton<DivisionManager>.Instance.GetTournament(LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex);

        if (pTourInfo != null && Singleton<RoomManager>.Instance.IsCustomMatch(pTourInfo.m_eGameType))
        {
            if (!Singleton<CustomConpetitionMgr>.Instance.InviteSwitch)
            {
                return;
            }
        }
        else
        {
            if (!Singleton<FriendlyMatchRemakeMgr>.Instance.InviteSwitch)
            {
                return;
            }
        }

        if (IsGuildUgui())
        {
            return;
        }

        string strLoginID = CUtilPlugin.Instance.MakeString(info.loginId);
        bool myself = Singleton<RoomManager>.Instance.MyPlayer.LoginID == strLoginID ? true : false;

        if (UIControl != null)
        {
            return;
        }

        if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
        {
            new UI_AlarmGallaryInvite(GuiManager.Instance.Canvas, info, myself, host);
        }
        else
        {
            UI_AlarmInviteGallary_UGUI alarm = UIManager.Instance.Push<UI_AlarmInviteGallary_UGUI>("Alarm/AlarmInviteGallary", false, true);
            if (alarm != null)
            {
                alarm.Init(info, myself, null, null, host);
            }
        }
    }

    /// <summary>
    /// Gated only by the guild check and UIControl, so the invite switches, the custom lobby and
    /// the notice option never suppress a room-require notice.
    /// </summary>
    public void OpenWindowRoomRequire(ANNOUNCE_INFO info)
    {
        if (IsGuildUgui())
        {
            return;
        }

        var strLoginID = CUtilPlugin.Instance.MakeString(info.loginId);
        var myself = Singleton<RoomManager>.Instance.MyPlayer.LoginID == strLoginID ? true : false;

        if (UIControl != null)
        {
            return;
        }

        if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
        {
            new UI_AlarmRoomRequire(GuiManager.Instance.Canvas, info, myself);
        }
        else
        {
            UI_AlarmRoomRequire_UGUI alarm = UIManager.Instance.Push<UI_AlarmRoomRequire_UGUI>("Alarm/AlarmRoomRequire", false, true);
            if (alarm != null)
            {
                alarm.Init(info, myself);
            }
        }

    }

    /// <summary>
    /// Shows a success announcement. The gates run in order: the invite-notice option, open guild
    /// screens, the custom lobby, the own-announcement hold, UIControl, and an active row in the
    /// loaded table. info.type is cast to eSUCCESS_CATEGORY to pick the window; an active category
    /// with no branch below shows nothing.
    /// </summary>
    public void OpenWindow(ANNOUNCE_INFO info)
    {
        if (!Singleton<OptionManager>.Instance.m_kCurOption.m_bInviteNotice)
        {
            return;
        }

        if (IsGuildUgui())
        {
            return;
        }

        if(IsCustomLobby())
        {
            return;
        }

        string strLoginID = CUtilPlugin.Instance.MakeString(info.loginId);
        bool myself = Singleton<RoomManager>.Instance.MyPlayer.LoginID == strLoginID? true : false;

        // Only announcements about the local player can be held back here.
        if (AlramShowCondition(myself) == false)
        {
            return;
        }

        if(UIControl != null)
        {
            return;
        }

        // A category missing from SuccessReportScript, or one whose Active is not "True", shows
        // nothing.
        AlarmData kData = GetData((eSUCCESS_CATEGORY)info.type);
        if (kData == null || kData.active == false)
        {
            return;
        }

        // Both alba categories, this one and SPECIALBALL_ALBA below, open the same hole-in-one
        // alba windows.
        if ((eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_HOLEINONE_ALBA)
        {
            if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
            {
                new UI_AlarmHoleInOneAlba(GuiManager.Instance.Canvas, info, myself);
            }
            else
            {
                UI_AlarmInfoBase alarm = UIManager.Instance.Push<UI_AlarmInfoBase>("Alarm/AlarmHoleInOneAlba", false, true);
                if (alarm != null)
                {
                    alarm.Init(info, myself);
                }
            }
        }
        else if ((eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_SPECIALBALL_ALBA)
        {
            if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
            {
                new UI_AlarmHoleInOneAlba(GuiManager.Instance.Canvas, info, myself);
            }
            else
            {
                UI_AlarmInfoBase alarm = UIManager.Instance.Push<UI_AlarmInfoBase>("Alarm/AlarmHoleInOneAlba", false, true);
                if (alarm != null)
                {
                    alarm.Init(info, myself);
                }
            }
        }
        else if ((eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_CHANCESHOP_DIS ||
            (eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_CHANCESHOP_BESTPAR ||
            (eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_CHANCESHOP_LUCKYSHOT ||
            (eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_CHANCESHOP_COUNTRY ||
            (eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_CHANCESHOP_HOLECUP ||
            (eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_CHANCESHOP_HOLEINONE ||
            (eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_CHANCESHOP_WINNINGSTREAK ||
            (eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_CHANCESHOP_EAGLE ||
            (eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_CHANCESHOP_WINNINGSTREAK2)
        {
            // All nine chance-shop categories in the condition above share one window type in each
            // GUI.
            if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
            {
                new UI_AlarmChanceShop(GuiManager.Instance.Canvas, info, myself);
            }
            else
            {
                UI_AlarmChanceShop_UGUI alarm = UIManager.Instance.Push<UI_AlarmChanceShop_UGUI>("Alarm/AlarmChanceShop", false, true);
                if (alarm != null)
                {
                    alarm.Init(info, myself);
                }
            }
        }
        else if ((eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_WAREHOUSE_ENCHANT)
        {
            if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
            {
                new UI_AlarmEnchant(GuiManager.Instance.Canvas, info, myself);
            }
            else
            {
                UI_AlarmEnchant_UGUI alarm = UIManager.Instance.Push<UI_AlarmEnchant_UGUI>("Alarm/AlarmEnchant", false, true);
                if (alarm != null)
                {
                    alarm.Init(info, myself);
                }
            }

            // Besides the window, an enchant posts a system notice to chat. The row's text1 is a
            // localization key whose text is used as a format string: {0} gets the localized name
            // of item info.index1, and {1} gets info.index2. For example, a text of "{0} reached
            // +{1}" with index2 equal to 7 reads "<item> reached +7".
            AlarmData data = Singleton<ServerAlarmMgr>.Instance.GetData((eSUCCESS_CATEGORY)info.type);
            string strText = data.text1;
            ItemBase itemBase = Singleton<ItemManager>.Instance.GetItem(info.index1);
            string itemName = Singleton<LocalizedMgr>.Instance.GetLocalText(itemBase.m_strName);
            int value = info.index2;

            Singleton<ChatManager>.Instance.AddMessage(
                Singleton<LocalizedMgr>.Instance.GetLocalText("Chat_Category_Notice"),
                string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(strText), itemName, value),
                ChatManager.eCHAT_MSG_TYPE.MSG_NOTICE,
                NetMessage.eCHAT_TYPE.CHAT_SYSTEM);
            return;
        }
        else if ((eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_VSBATTLE_WIN)
        {
            if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
            {
                new UI_AlarmMatchWin(GuiManager.Instance.Canvas, info, myself);
            }
            else
            {
                UI_AlarmPVPMatchWin_UGUI alarm = UIManager.Instance.Push<UI_AlarmPVPMatchWin_UGUI>("Alarm/AlarmPVPMatchWin", false, true);
                if (alarm != null)
                {
                    alarm.Init(info, myself);
                }
            }
        }
        else if ((eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_FITTING_COMPOSE)
        {
            if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
            {
                new UI_AlarmCompose(GuiManager.Instance.Canvas, info, myself);
            }
            else
            {
                UI_AlarmCompose_UGUI alarm = UIManager.Instance.Push<UI_AlarmCompose_UGUI>("Alarm/AlarmCompose", false, true);
                if (alarm != null)
                {
                    alarm.Init(info, myself);
                }
            }
        }
        else if ((eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_HOLEINONE_LEGEND)
        {
            if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
            {
                new UI_AlarmHoleLegend(GuiManager.Instance.Canvas, info, myself);
            }
            else
            {
                UI_AlarmHoleLegend_UGUI alarm = UIManager.Instance.Push<UI_AlarmHoleLegend_UGUI>("Alarm/AlarmHoleLegend", false, true);
                if (alarm != null)
                {
                    alarm.Init(info, myself);
                }
            }
        }
        else if ((eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_HOLEINONE_UNIQUE)
        {
            if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
            {
                new UI_AlarmHoleUnique(GuiManager.Instance.Canvas, info, myself);
            }
            else
            {
                // The old GUI has its own unique window, but the UGUI path pushes the legend
                // prefab and type, so the legend window also receives unique announcements.
                UI_AlarmHoleLegend_UGUI alarm = UIManager.Instance.Push<UI_AlarmHoleLegend_UGUI>("Alarm/AlarmHoleLegend", false, true);
                if (alarm != null)
                {
                    alarm.Init(info, myself);
                }
            }
        }
        else if ((eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_WAREHOUSE_OVERFLOW)
        {
            if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
            {
                new UI_AlarmOverflow(GuiManager.Instance.Canvas, info, myself);
            }
            else
            {
                UI_AlarmOverflow_UGUI alarm = UIManager.Instance.Push<UI_AlarmOverflow_UGUI>("Alarm/AlarmOverflow", false, true);
                if (alarm != null)
                {
                    alarm.Init(info, myself);
                }
            }
        }
		else if((eSUCCESS_CATEGORY)info.type == eSUCCESS_CATEGORY.SUCCESS_CATEGORY_COMBINE)
		{
			if(UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
			{
				new UI_AlarmCombine(GuiManager.Instance.Canvas, info, myself);
			}
			else
			{
				UI_AlarmCombine_UGUI alarm = UIManager.Instance.Push<UI_AlarmCombine_UGUI>("Alarm/AlarmCombine", false, true);
				if(alarm != null)
				{
					alarm.Init(info, myself);
				}
			}
		}
    }

    /// <summary>
    /// Decides whether an announcement about the local player may show now; announcements about
    /// other players always pass.
    /// </summary>
    bool AlramShowCondition(bool IsMy)
    {
        if (IsMy)
        {
            if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.LOCAL)
            {
                // In a LOCAL game state, a pending multi-type UI_Chance2MultiResult holds the
                // player's own announcement back; with no chance result, the check falls through
                // to IsShowUI.
                if (ChanceShopDataManager.Instance.m_ChanceResult != null)
                {
                    if (ChanceShopDataManager.Instance.m_ChanceResult is UI_Chance2MultiResult)
                    {
                        if (ChanceShopDataManager.Instance.m_PreDropInfo.m_MultiType == ChanceDropType.eMULTI_TYPE.MULTI)
                        {
                            return false;
                        }
                    }
                }
            }

            // Any UI that UIManager reports as shown also holds it back, in every game state.
            if(UIManager.Instance.IsShowUI())
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Clears only the flag; Nation keeps the last code given to SetUserInfo.
    /// </summary>
    public void ClearUserInfo()
    {
        isReset = false;
    }

    /// <summary>
    /// Stores the nation code and raises isReset; neither value is read in this class.
    /// </summary>
    public void SetUserInfo(string naCode)
    {
        isReset = true;
        Nation = naCode;
    }
}
