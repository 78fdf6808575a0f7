/*
 * Sends game-server requests and handles their answers for the mail box, the recipient login-id
 * check, language choice, celebration shots, event buffs, tournament wait rooms, the review
 * reward, emoticons, server announcements and rewards, the event bar, and item composing and its
 * restore. Each request method builds a NetMessage send struct with OnError as its error handler,
 * fills its fields, and writes it to m_CClient through MakeByteStream. Each handler builds the
 * matching answer struct, parses packet.data into it, and most then check ack or err before
 * acting. Results go into shared singletons such as PostManager, FriendManager, RoomManager's
 * player info, EnchantManager and InvenManager, and the UI is refreshed afterwards. Some requests
 * call SetBlockReservation with an id and true, and the handler of the matching answer calls it
 * with false; most failures show Make_PacketErrorMessage's text in an OK message box.
 */
using System;
using System.Net.Sockets;
using UnityEngine;

public partial class CNetwork : Singleton<CNetwork>
{
	/////////////////////////////////우편/////////////////////////////////
	////////////////////////////////////클라 리스트 패킷 ///////////////////////////////
    public bool GAME_REQ_SEND_MAIL_INFO(int page = 0)
	{
        // OnGameAnsSendMailInfo ends with SetBlockReservation(false) on every path, whether or not
        // the answer's ack is 1.
        SetBlockReservation(22597, true);
        // The all-mail list is emptied before the request goes out, so PostManager holds no mails
        // for that box type until the answer arrives and OnGameAnsSendMailInfo adds the answered
        // posts with AddPost.
        Singleton<PostManager>.Instance.ListClear(NetMessage.eMAILBOX_TYPE.eTY_ALLMAIL);
        // OnGameAnsSendMailInfo reads this stored value, not a field of the answer, to work out
        // how many posts the requested page holds.
        Singleton<PostManager>.Instance.mCurPage = page;

        NetMessage.sGAME_REQ_SEND_MAIL_INFO sSend = new NetMessage.sGAME_REQ_SEND_MAIL_INFO(new Interface.AsyncSocketErrorEventHandler(this.OnError));

        // The page index is zero-based, as the (mCurPage + 1) * 3 test in the answer handler
        // assumes, so the default 0 asks for the first page.
        sSend.pageIndex = page;
        sSend.MakeByteStream(m_CClient);

        // The method always returns true; the value says nothing about whether the send succeeded.
        return true;
    }

    /// <summary>
    /// Adds the posts of one page to PostManager, reopens the post box if it exists, and releases
    /// the block set by GAME_REQ_SEND_MAIL_INFO.
    /// </summary>
    private void OnGameAnsSendMailInfo(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_SEND_MAIL_INFO recv = new NetMessage.sGAME_ANS_SEND_MAIL_INFO(OnError);
        recv.ParseByteStream(ref packet.data);

        // If ack is not 1, no post is added and no error box is shown, but the post box is still
        // reopened and the block released below.
        if (recv.ack == 1)
        {
			// The total mail count from the answer is stored before the page size is worked out,
			// because the test below reads it back from PostManager.
			Singleton<PostManager>.Instance.mCurTabAllPostCnt = recv.mailCount;
            // additional >>
            int nCnt = 0;
            // Pages hold three mails. If the total reaches the end of the current page, the page
            // is full; otherwise only the remainder after the full pages is taken. Example: with 7
            // mails on page 0, 7 >= 3 gives 3 posts; on page 2, 7 >= 9 fails and 7 % 3 gives 1
            // post.
            if (Singleton<PostManager>.Instance.mCurTabAllPostCnt >= (Singleton<PostManager>.Instance.mCurPage + 1) * 3)
            {
                nCnt = 3;
            }
            else
            {
                nCnt = Singleton<PostManager>.Instance.mCurTabAllPostCnt % 3;
            }

            // Only the first nCnt entries of sendMailInfo are read, so the answer must hold at
            // least that many.
            for (int i = 0; i < nCnt; i++)
            {
                Post sPost = new Post(recv.sendMailInfo[i]);
                Singleton<PostManager>.Instance.AddPost(sPost);
            }
        }

        // mPostBox can be null; the posts are then only kept in PostManager.
        if (Singleton<PostManager>.Instance.mPostBox != null)
        {
            Singleton<PostManager>.Instance.mPostBox.SetOpenMailBox();
        }

        SetBlockReservation(false);
    }

    public bool GAME_REQ_TINY_MAILINFO()
	{
        NetMessage.sGAME_REQ_TINY_MAILINFO sSend = new NetMessage.sGAME_REQ_TINY_MAILINFO(new Interface.AsyncSocketErrorEventHandler(this.OnError));

        // The reload byte is 1 when the mDBReloadFlag of either PostManager or
        // DRATADEXOfferwallScripts equals 1, and 0 otherwise. The flags are read here but not
        // reset.
        int nReload = ((Singleton<PostManager>.Instance.mDBReloadFlag == 1) || (DRATADEXOfferwallScripts.mDBReloadFlag == 1)) ? 1 : 0;
        sSend.reload = Convert.ToByte(nReload);
        // Unlike the mail-list request, this request sets no block reservation and its handler
        // releases none.
        sSend.MakeByteStream(m_CClient);

        return true;
    }

    private void OnGameAnsTinyMailinfo(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_TINY_MAILINFO recv = new NetMessage.sGAME_ANS_TINY_MAILINFO(OnError);
        recv.ParseByteStream(ref packet.data);

        if (recv.ack == 1)
        {
            // The tiny list is cleared only on ack 1, so a failed answer leaves the previous tiny
            // posts in place and shows the error instead.
            Singleton<PostManager>.Instance.TinyListClear();

            // recv.count bounds the loop, so mailInfo must hold at least count entries.
            for (int i = 0; i < recv.count; ++i)
            {
                Post kPost = new Post(recv.mailInfo[i]);
                Singleton<PostManager>.Instance.AddTinyPost(kPost);
            }
        }
        else
        {
            string kStr = Make_PacketErrorMessage(recv, recv.err);
            CUtil.Instance.CreateMessageBoxOK(kStr, ConstEHeader.EHTYPE.DEFAULT, null);
        }
    }

    //  우편함 전부 지우기
    public bool GAME_REQ_DELETE_MAIL_ALL(int boxType)
    {
        // OnGameAnsDeleteMailAll releases this block as its first step, before it parses, so the
        // block is released even if parsing then fails.
        SetBlockReservation(22599, true);
        NetMessage.sGAME_REQ_DELETE_MAIL_ALL sSend = new NetMessage.sGAME_REQ_DELETE_MAIL_ALL(new Interface.AsyncSocketErrorEventHandler(this.OnError));

        // Convert.ToByte throws OverflowException for a boxType outside 0 to 255. The exception
        // comes after the block above is set and before anything is sent.
        sSend.type = Convert.ToByte(boxType);
        sSend.MakeByteStream(m_CClient);

        return true;
    }

    void OnGameAnsDeleteMailAll(System.Object o, NetMessage.CPacketWrapper packet)
    {
        SetBlockReservation(false);
        NetMessage.sGAME_ANS_DELETE_MAIL_ALL recv = new NetMessage.sGAME_ANS_DELETE_MAIL_ALL(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        recv.ParseByteStream(ref packet.data);

        // A failed answer shows nothing; only ack 1 leads to a UI refresh.
        if (recv.ack == 1)
        {
            UIManager.Instance.OnReflesh();
        }
    }

    //  우편함 열기
    /// <summary>
    /// The answer holds every mail of the box; the post manager sorts them into the tabs and keeps
    /// the page shown of the current one.
    /// </summary>
    void OnGameAnsOpenMailbox(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_OPEN_MAILBOX recv = new NetMessage.sGAME_ANS_OPEN_MAILBOX(OnError);
        recv.ParseByteStream(ref packet.data);

        if (recv.ack == 1)
        {
            // Every mail of the answer becomes a Post first, and all of them go to SetMailBox in
            // one list, not one at a time through AddPost as in the page handler.
            System.Collections.Generic.List<Post> posts = new System.Collections.Generic.List<Post>();
            // recv.count bounds the loop, so mailInfo must hold at least count entries.
            for (int i = 0; i < recv.count; ++i)
            {
                posts.Add(new Post(recv.mailInfo[i]));
            }
            Singleton<PostManager>.Instance.SetMailBox(posts);

            if (Singleton<PostManager>.Instance.mPostBox != null)
            {
                Singleton<PostManager>.Instance.mPostBox.SetOpenMailBox();
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recv, recv.err), ConstEHeader.EHTYPE.DEFAULT, null);
        }
    }

    //  우편 읽기
    /// <summary>
    /// The whole mail read shows in its row in place of its summary.
    /// </summary>
    void OnGameAnsReadMail(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_READ_MAIL recv = new NetMessage.sGAME_ANS_READ_MAIL(OnError);
        recv.ParseByteStream(ref packet.data);

        if (recv.ack == 1)
        {
            // The post box is reopened only on success, and only if it exists.
            Singleton<PostManager>.Instance.SetReadPost(new Post(recv.mailInfo));
            if (Singleton<PostManager>.Instance.mPostBox != null)
            {
                Singleton<PostManager>.Instance.mPostBox.SetOpenMailBox();
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recv, recv.err), ConstEHeader.EHTYPE.DEFAULT, null);
        }
    }

    //  우편 삭제, 첨부 받기
    /// <summary>
    /// A mail deleted or taken leaves the box: the post box asks for its page again, the page kept
    /// inside the mails left.
    /// </summary>
    void OnGameAnsDeleteMail(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_DELETE_MAIL recv = new NetMessage.sGAME_ANS_DELETE_MAIL(OnError);
        recv.ParseByteStream(ref packet.data);
        // Delete and attachment-receive answers share OnMailLeft, which needs only the ack, the
        // err and the remaining mail count.
        OnMailLeft(recv, recv.ack, recv.err, recv.mailCount);
    }

    void OnGameAnsRecvMailItem(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_RECV_MAILITEM recv = new NetMessage.sGAME_ANS_RECV_MAILITEM(OnError);
        recv.ParseByteStream(ref packet.data);
        OnMailLeft(recv, recv.ack, recv.err, recv.mailCount);
    }

    /// <summary>
    /// recv is passed only so that Make_PacketErrorMessage can build the error text. Both answer
    /// types are passed here as Interface.AsyncSocketClass.
    /// </summary>
    void OnMailLeft(Interface.AsyncSocketClass recv, byte ack, ushort err, byte mailCount)
    {
        if (ack == 1)
        {
            // The remaining count replaces mCurTabAllPostCnt, and mIsDelete is set before
            // OnReflesh, so both are in place by the time the refresh runs.
            Singleton<PostManager>.Instance.mCurTabAllPostCnt = mailCount;
            Singleton<PostManager>.Instance.mIsDelete = true;
            UIManager.Instance.OnReflesh();
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recv, err), ConstEHeader.EHTYPE.DEFAULT, null);
        }
    }

    //  새 우편 알림
    void OnGameNotRecvMail(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_NOT_RECV_MAIL recv = new NetMessage.sGAME_NOT_RECV_MAIL(OnError);
        recv.ParseByteStream(ref packet.data);

        // A notice has no ack check: every parsed notice goes to OnRecvNewMail as a new Post.
        Singleton<PostManager>.Instance.OnRecvNewMail(new Post(recv.mailInfo));
    }

    //  우편 보내기
    public bool GAME_REQ_SEND_MAIL(string loginId, string content)
    {
        // This block id comes from the PM_GAME_ANS_SEND_MAIL constant, not from a literal.
        // OnGameAnsSendMail releases it as its first step, before it parses.
        SetBlockReservation((int)NetMessage.CONST_PACKITEM.PM_GAME_ANS_SEND_MAIL, true);
        NetMessage.sGAME_REQ_SEND_MAIL sSend = new NetMessage.sGAME_REQ_SEND_MAIL(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        // Both strings go out as char arrays. A null loginId or content throws here, after the
        // block is already set.
        sSend.loginId = loginId.ToCharArray();
        sSend.content = content.ToCharArray();
        sSend.MakeByteStream(m_CClient);

        return true;
    }

    /// <summary>
    /// A sent mail empties the draft and the chosen friend, and the post box shows it again.
    /// </summary>
    void OnGameAnsSendMail(System.Object o, NetMessage.CPacketWrapper packet)
    {
        SetBlockReservation(false);
        NetMessage.sGAME_ANS_SEND_MAIL recv = new NetMessage.sGAME_ANS_SEND_MAIL(OnError);
        recv.ParseByteStream(ref packet.data);

        if (recv.ack == 1)
        {
            // The draft and the selected friend are reset only on ack 1, so a failed send keeps
            // what the user wrote and whom they chose.
            Singleton<PostManager>.Instance.SetNick(string.Empty);
            Singleton<PostManager>.Instance.SetContent(string.Empty);
            Singleton<FriendManager>.Instance.SelectData = null;
            // This box uses EH_TYPE_MESSAGEBOX_POST_REFRESH, while the error boxes in this code
            // use DEFAULT.
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("Mailbox_Send_Complete"), ConstEHeader.EHTYPE.EH_TYPE_MESSAGEBOX_POST_REFRESH);
            UIManager.Instance.OnReflesh();
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recv, recv.err), ConstEHeader.EHTYPE.DEFAULT, null);
        }
    }

    //  우편 재화 모두 받기
    void OnGameAnsRecvAllMailMoney(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_RECV_ALL_MAIL_MONEY recv = new NetMessage.sGAME_ANS_RECV_ALL_MAIL_MONEY(OnError);
        recv.ParseByteStream(ref packet.data);

        if (recv.ack == 1)
        {
            if (Singleton<PostManager>.Instance.mPostBox != null)
            {
                // SetIsAllReceiveTrue runs before OnReflesh, so the flag is set when the refresh
                // happens. If no post box is open, only the refresh runs.
                Singleton<PostManager>.Instance.mPostBox.SetIsAllReceiveTrue();
            }
            UIManager.Instance.OnReflesh();
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recv, recv.err), ConstEHeader.EHTYPE.DEFAULT, null);
        }
    }

	public bool GAME_REQ_CHECK_LOGINID(string loginId)
	{
        // No block reservation is set for this lookup.
        NetMessage.sGAME_REQ_CHECK_LOGINID sSend = new NetMessage.sGAME_REQ_CHECK_LOGINID(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sSend.loginId = loginId.ToCharArray();
		sSend.MakeByteStream(m_CClient);

		return true;
	}

    void OnGameAnsCheckLoginid(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_CHECK_LOGINID recv = new NetMessage.sGAME_ANS_CHECK_LOGINID(OnError);
        recv.ParseByteStream(ref packet.data);

        // err is checked before ack. A nonzero err shows the error. With err 0 and an ack other
        // than 1, nothing happens.
        if (recv.err != 0)
        {
            string kStr = Make_PacketErrorMessage(recv, recv.err);
            CUtil.Instance.CreateMessageBoxOK(kStr, ConstEHeader.EHTYPE.DEFAULT, null);
        }
        else
        {
            if (recv.ack == 1)
            {
                // A FriendData built from the answer becomes SelectData, the selected friend that
                // OnGameAnsSendMail clears after a send. Its country comes from HubProfileTexMgr
                // by the returned hub id, and its nick from the returned loginId chars through
                // MakeString.
                FriendData data = new FriendData();
                data.uid = recv.hubUniqueId;
                data.strNatinalCode = Singleton<HubProfileTexMgr>.Instance.GetCountry(recv.hubUniqueId);
                data.strUserNick = CUtilPlugin.Instance.MakeString(recv.loginId);
                data.m_nIconId = recv.iconId;
				data.eGrade = (NetMessage.eCHAR_GRADE)recv.grade;
				data.nUserLevel = recv.level;
				
				Singleton<FriendManager>.Instance.SelectData = data; 
                // TabReset is called on the type itself, with no check for an open post box.
                UI_PostBox_UGUI.TabReset();
            }
        }
    }
	
    //언어 패킷
    public void GAME_REQ_SELECT_LANGUAGE(NetMessage.eLANGUAGE_CODE eCode)
	{
        NetMessage.sGAME_REQ_SELECT_LANGUAGE sSend = new NetMessage.sGAME_REQ_SELECT_LANGUAGE(new Interface.AsyncSocketErrorEventHandler(this.OnError));
		// The enum is cast straight to a byte. The answer handler applies the languageCode
		// returned in the answer, not this one.
		sSend.languageCode = (byte)eCode;
		sSend.MakeByteStream(m_CClient);
    }
    public void OnGameAnsSelectLanguage(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_SELECT_LANGUAGE recv = new NetMessage.sGAME_ANS_SELECT_LANGUAGE(OnError);
        recv.ParseByteStream(ref packet.data);

        // On a nonzero err, the handler returns before any locale, option or UI state is changed.
        if (recv.err != 0)
        {
            string kStr = Make_PacketErrorMessage(recv, recv.err);
            CUtil.Instance.CreateMessageBoxOK(kStr, ConstEHeader.EHTYPE.DEFAULT, null);
            return;
        }

        // The new locale is stored in LocalizedMgr and in the current options, and the options are
        // saved, all before the option window is rebuilt below.
        Singleton<LocalizedMgr>.Instance.LocalIndex = recv.languageCode;
        Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale = (NetMessage.eLANGUAGE_CODE)recv.languageCode;
        Singleton<OptionManager>.Instance.Save();
        // The window is rebuilt only when mOptionMain exists and is shown. The old window is
        // destroyed before a new UI_OptionBG is assigned, so mOptionMain ends up pointing at the
        // rebuilt one.
        if (Singleton<OptionManager>.Instance.mOptionMain != null && Singleton<OptionManager>.Instance.mOptionMain.IsShow())
        {
            TextureMgr.Instance.CommonTextureLoad();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.ReStartMusic, string.Empty);
            Singleton<OptionManager>.Instance.mOptionMain.DestroyCtrl(false);
            Singleton<OptionManager>.Instance.mOptionMain = new UI_OptionBG(GuiManager.Instance.Canvas);
        }

        // CUnitManager gets the locale read back from the saved options, which equals the answer's
        // languageCode cast to the enum.
        Singleton<CUnitManager>.Instance.SetOption(Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale);

        //하단 홈버튼 텍스트 초기화
        UI_InformationBnt kInformationBnt = GuiManager.Instance.Canvas.FindControl<UI_InformationBnt>();
        // The information button is refreshed only if the canvas has one.
        if (kInformationBnt != null)
        {
            kInformationBnt.Refresh();
        }

        // 에이전트에게 접속 종료
        Singleton<CNetwork>.Instance.DisconnetServer(5000);

        // Leave Session
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.LeaveSession, string.Empty);

        // This runs after the disconnect call and the LeaveSession event above, on every
        // successful language answer.
        Singleton<ChatManager>.Instance.InitVilificationList();

        UI_OptionPopup optionPopup = UIManager.Instance.GetLastUIBase<UI_OptionPopup>();
        // An open UI_OptionPopup means nothing is popped here and the intro tutorial steps below
        // are skipped.
        if (optionPopup != null)
        {
            //처음 실행시에는 optionPopup이 열리지 않기 때문에 옵션창에서 실행시 추가로 열린다.(web api)
        }
        else
        {
            UI_SelectLanguagePopup selLangPopup = UIManager.Instance.GetLastUIBase<UI_SelectLanguagePopup>();
            // The top UI is popped in every scene except the one whose SceneResourceName is
            // "TutorialMainMenu".
            if (CSceneMgr.Instance.CurrentScene.SceneResourceName != "TutorialMainMenu")
            {
                UIManager.Instance.Pop(true);
            }

            // Both conditions must hold: the language state equals NONE and
            // mCheckerFromIntroModeUI is true. The flag is cleared first, so a later language
            // answer does not take this path again.
            if (Singleton<IntroTutorialMgr>.Instance.GetLanguageState() == (ushort)NetMessage.eINTROTUTORIAL_STATE.NONE &&
                Singleton<IntroTutorialMgr>.Instance.mCheckerFromIntroModeUI == true)
            {
                Singleton<IntroTutorialMgr>.Instance.mCheckerFromIntroModeUI = false;
                Singleton<IntroTutorialMgr>.Instance.SetLanguage();

                // mUseStartPopup chooses between two paths: push the intro start popup, or delete
                // the two intro tutorial records and start the game at once.
                if (Singleton<IntroTutorialMgr>.Instance.mUseStartPopup)
                {
                    UIManager.Instance.Push<UI_IntroStartPopup>("IntroTutorial/IntroTutorialStart", false, false);
                }
                else
                {   //커피, 빠른에서 최초 진입시. 스트립트 시작으로 함.
                    Singleton<TutorialManager>.Instance.DelData((int)NetMessage.TutorialDefine.eINTROTUTORIALMODE);
                    Singleton<TutorialManager>.Instance.DelData((int)NetMessage.TutorialDefine.eINTROTUTORIALPOINT);
                    UI_IntroStartPopup.StartGame();
                }
            }
        }

        // ui refresh
        UIManager.Instance.OnReflesh();
        // Both refreshes run on every successful answer, in this order, whichever branch above was
        // taken.
        UIManager.Instance.OnLocalizeRefesh();
    }

    //골프황제 기념샷 화면 노출(결과에서 나오는 퍼포먼스)
    public void GAME_REQ_GAME_SHOT_CELEBRATION(ushort uniqueId, int score)
    {
        NetMessage.sGAME_REQ_GAME_SHOT_CELEBRATION sSend = new NetMessage.sGAME_REQ_GAME_SHOT_CELEBRATION(new Interface.AsyncSocketErrorEventHandler(OnError));
        sSend.playerUniqueId = uniqueId;
        // Convert.ToByte throws OverflowException for a score outside 0 to 255, so nothing is sent
        // in that case.
        sSend.score = Convert.ToByte(score);
        sSend.MakeByteStream(m_CClient);
    }
    void OnGAMENOTGAMESHOTCELEBRATION(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_NOT_GAME_SHOT_CELEBRATION recv = new NetMessage.sGAME_NOT_GAME_SHOT_CELEBRATION(OnError);
        recv.ParseByteStream(ref packet.data);

        // Only other players' celebrations are queued, each paired with the local player's
        // condition from GetMyCondition. A notice carrying the local player's own unique id does
        // nothing.
        if (recv.celebratorUniqueId != CPlayerManager.MyPlayerInstance().GetUniqueId())
        {
            Singleton<InGameCelebrateMgr>.Instance.AddCelebrateRecvList(recv.celebratorUniqueId, Singleton<InGameCelebrateMgr>.Instance.GetMyCondition());
        }
        else
        {

        }
    }

    //이벤트 아이템 모드 버프 스킬
    public void GAME_REQ_EVENT_BUFF_INFO()
    {
        NetMessage.sGAME_REQ_EVENT_BUFF_INFO sSend = new NetMessage.sGAME_REQ_EVENT_BUFF_INFO(new Interface.AsyncSocketErrorEventHandler(OnError));
        sSend.MakeByteStream(m_CClient);
    }

    public void OnGameAnsEventBuffDBInfo(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_EVENT_BUFF_INFO recv = new NetMessage.sGAME_ANS_EVENT_BUFF_INFO(OnError);
        recv.ParseByteStream(ref packet.data);

        // On a nonzero err, the stored event buff stays as it was and no control is refreshed.
        if (recv.err != 0)
        {
            string kStr = Make_PacketErrorMessage(recv, recv.err);
            CUtil.Instance.CreateMessageBoxOK(kStr, ConstEHeader.EHTYPE.DEFAULT, null);
            return;
        }

        Singleton<EventManager>.Instance.SetEventBuff(recv.eventBuffInfo);

        // The game mode window is refreshed only if it exists. RefreshControls runs either way.
        UI_GameMode_UGUI gameMode = UIManager.Instance.GetUIBase<UI_GameMode_UGUI>();
        if(gameMode != null)
            gameMode.OnReflesh();

		Singleton<EventManager>.Instance.RefreshControls();
    }

    //X창 대회방 리스트 요청
    public void GAME_REQ_WAIT_CONVENTION_ROOM_LIST()
    {
        NetMessage.sGAME_REQ_WAIT_CONVENTION_ROOM_LIST sSend = new NetMessage.sGAME_REQ_WAIT_CONVENTION_ROOM_LIST(new Interface.AsyncSocketErrorEventHandler(OnError));
        sSend.MakeByteStream(m_CClient);
    }

    void OnGameAnsWaitConventionRoomList(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_WAIT_CONVENTION_ROOM_LIST recv = new NetMessage.sGAME_ANS_WAIT_CONVENTION_ROOM_LIST(OnError);
        recv.ParseByteStream(ref packet.data);

        if (recv.err != 0)
        {
            string kStr = Make_PacketErrorMessage(recv, recv.err);
            CUtil.Instance.CreateMessageBoxOK(kStr, ConstEHeader.EHTYPE.DEFAULT, null);
            return;
        }


        // The list is cleared only after the err check passes, so a failed answer keeps the
        // previous rooms.
        Singleton<DivisionManager>.Instance.m_kTournamentManager.ListWaitRoomList.Clear();

        // The answer is read as 10 fixed slots. Any slot whose Tournament_Index is 0 is skipped,
        // so the list keeps only the other slots, in slot order. Example: indices 5, 0, 7 and then
        // zeros give two rooms.
        for (int i = 0; i < 10; ++i)
        {
            if (recv.waitRoomList[i].Tournament_Index != 0)
            {
                sRoomList RoomData = new sRoomList();
                RoomData.m_TournamentIndex = recv.waitRoomList[i].Tournament_Index;
                RoomData.m_nwaitCount = recv.waitRoomList[i].currPlayerCnt;
                Singleton<DivisionManager>.Instance.m_kTournamentManager.ListWaitRoomList.Add(RoomData);
            }
        }
    }

    //기본 지급 리뷰 보상 받기
    public void GAME_REQ_REVIEW_REWARD()
    {
        NetMessage.sGAME_REQ_REVIEW_REWARD sSend = new NetMessage.sGAME_REQ_REVIEW_REWARD(new Interface.AsyncSocketErrorEventHandler(OnError));
        sSend.MakeByteStream(m_CClient);
    }
    public void OnGameAnsReviewReward(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_REVIEW_REWARD recv = new NetMessage.sGAME_ANS_REVIEW_REWARD(OnError);
        recv.ParseByteStream(ref packet.data);
    }

    //이모티콘 전송
    public void GAME_REQ_SEND_EMOTICON(int emotionId)
    {
        Singleton<LogManager>.Instance.LogWarning("Emotion Send : " + emotionId);
        NetMessage.sGAME_REQ_SEND_EMOTICON sSend = new NetMessage.sGAME_REQ_SEND_EMOTICON(new Interface.AsyncSocketErrorEventHandler(OnError));
        sSend.emotionId = emotionId;
        sSend.MakeByteStream(m_CClient);
    }
    public void OnGameAnsSendEMOTICON(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_SEND_EMOTICON recv = new NetMessage.sGAME_ANS_SEND_EMOTICON(OnError);
        recv.ParseByteStream(ref packet.data);

        if (recv.err != 0)
        {
            string kStr = Make_PacketErrorMessage(recv, recv.err);
            CUtil.Instance.CreateMessageBoxOK(kStr, ConstEHeader.EHTYPE.DEFAULT, null);
            return;
        }
        Singleton<LogManager>.Instance.Log("My Unique Id : " + Singleton<RoomManager>.Instance.MyPlayer.UniqueID);

        // On success, the emoticon is shown on the local player, using the emotionId returned in
        // the answer.
        Singleton<EmotionMgr>.Instance.ChangeRecvEmotion(Singleton<RoomManager>.Instance.MyPlayer.UniqueID, recv.emotionId);

        if (Singleton<RoomManager>.Instance.IsMultiGame() && CSceneMgr.Instance.IsSceneMainGame())
        {
        }
    }

    //이모티콘 전송 노티 패킷
    public void OnGameNotSendEMOTICON(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_NOT_SEND_EMOTICON recv = new NetMessage.sGAME_NOT_SEND_EMOTICON(OnError);
        recv.ParseByteStream(ref packet.data);

        // In the main game scene, with a local player whose IsShowEmoticonCelebrate is false, the
        // notice is logged and dropped. Outside the main game, or with no local player, it is
        // always shown.
        if (CSceneMgr.Instance.IsSceneMainGame() && CPlayerManager.MyPlayerInstance() != null && 
            CPlayerManager.MyPlayerInstance().IsShowEmoticonCelebrate() == false)
        {
            Singleton<LogManager>.Instance.LogWarning("Emotion Receive, skipped by game state : " + CSceneMgr.Instance.IsSceneMainGame() + ", " + CPlayerManager.MyPlayerInstance());
            return;
        }
        Singleton<LogManager>.Instance.LogWarning("Emotion Receive : " + recv.uniqueId + ", " + recv.emotionId);

        Singleton<EmotionMgr>.Instance.ChangeRecvEmotion(recv.uniqueId, recv.emotionId);
    }

    //한명에게만 가능한 이모티콘
    public void GAME_REQ_SEND_EMOTICON_TO_USER(ushort uniqueId, int emotionId)
    {
        NetMessage.sGAME_REQ_SEND_EMOTICON_TO_USER sSend = new NetMessage.sGAME_REQ_SEND_EMOTICON_TO_USER(new Interface.AsyncSocketErrorEventHandler(OnError));
        sSend.recvUniqueId = uniqueId;
        sSend.emotionId = emotionId;
        sSend.MakeByteStream(m_CClient);
    }
    public void OnGameAnsSendEmoticonToUser(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_SEND_EMOTICON_TO_USER recv = new NetMessage.sGAME_ANS_SEND_EMOTICON_TO_USER(OnError);
        recv.ParseByteStream(ref packet.data);

        if (recv.err != 0)
        {
            string kStr = Make_PacketErrorMessage(recv, recv.err);
            CUtil.Instance.CreateMessageBoxOK(kStr, ConstEHeader.EHTYPE.DEFAULT, null);
            return;
        }

        // The emoticon shown is EmotionMgr's nEmotionBtnClickIndex, not a field of the answer, and
        // it is shown on the local player, not on the receiver.
        Singleton<EmotionMgr>.Instance.ChangeRecvEmotion(Singleton<RoomManager>.Instance.MyPlayer.UniqueID, 
            Singleton<EmotionMgr>.Instance.nEmotionBtnClickIndex);
    }

    //Server Alarm
    void OnGameNotAnnounce(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_NOT_ANNOUNCE recv = new NetMessage.sGAME_NOT_ANNOUNCE(OnError);
        recv.ParseByteStream(ref packet.data);

        // The announcement opens only when a scene is loaded and its ToString() equals
        // "SceneMainMenu". Elsewhere the notice is dropped.
        if (CSceneMgr.Instance.CurrentScene != null &&  "SceneMainMenu" == CSceneMgr.Instance.CurrentScene.ToString())
        {
            Singleton<ServerAlarmMgr>.Instance.OpenWindow(recv.announceInfo);
        }
    }

    void OnGameAnsCelebServAlarm(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_CELEB_SERV_ALARM recv = new NetMessage.sGAME_ANS_CELEB_SERV_ALARM(OnError);
        recv.ParseByteStream(ref packet.data);

        // The reward type picks which cached currency rewardCount is added to; any other type
        // changes nothing. These are additions, unlike the compose answers, which overwrite
        // totals. In the drink case rewardCount is cast to ushort, so only its low 16 bits count.
        if (recv.rewardType == (byte)NetMessage.eSERVERWIDE_REWARD_TYPE.eSERVERWIDE_REWARD_TYPE_GP)
        {
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney += recv.rewardCount;
        }
        else if (recv.rewardType == (byte)NetMessage.eSERVERWIDE_REWARD_TYPE.eSERVERWIDE_REWARD_TYPE_DRINK)
        {
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink += (ushort)recv.rewardCount;
        }
        else if (recv.rewardType == (byte)NetMessage.eSERVERWIDE_REWARD_TYPE.eSERVERWIDE_REWARD_TYPE_STAR)
        {
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star += recv.rewardCount;
        }
    }

    public void GAME_REQ_CELEB_SERV_ALARM(byte type, uint key)
    {
        NetMessage.sGAME_REQ_CELEB_SERV_ALARM sSend = new NetMessage.sGAME_REQ_CELEB_SERV_ALARM(new Interface.AsyncSocketErrorEventHandler(OnError));
        // type and key are sent exactly as given.
        sSend.type = type;
        sSend.key = key;
        sSend.MakeByteStream(m_CClient);
    }

    //2016.07.06 이벤트 버튼
    public void GAME_REQ_EVENTBAR_INFO()
    {
        NetMessage.sGAME_REQ_EVENTBAR_INFO sSend = new NetMessage.sGAME_REQ_EVENTBAR_INFO(new Interface.AsyncSocketErrorEventHandler(OnError));
        sSend.MakeByteStream(m_CClient);
    }

    void OnGameAnsEventBarInfo(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_EVENTBAR_INFO recv = new NetMessage.sGAME_ANS_EVENTBAR_INFO(OnError);
        recv.ParseByteStream(ref packet.data);
        
        if (recv.ack == 1)
        {
            // Init receives the whole answer. Open runs only when UI_MainLobbyIconHUB.Instance
            // exists.
            Singleton<EventBarMgr>.Instance.Init(recv);

            if (UI_MainLobbyIconHUB.Instance != null)
                Singleton<EventBarMgr>.Instance.Open();
        }
        else if (recv.ack == 0 && recv.err != 0)
        {
            Singleton<LogManager>.Instance.Log("EventBarInfo Error!!! " + recv.err);
        }
    }

    public void GAME_REQ_EVENTBAR_REWARD_RECEIVE(int step)
    {
        NetMessage.sGAME_REQ_EVENTBAR_REWARD_RECEIVE sSend = new NetMessage.sGAME_REQ_EVENTBAR_REWARD_RECEIVE(new Interface.AsyncSocketErrorEventHandler(OnError));
        sSend.reqRewardStepNum = step;
        sSend.MakeByteStream(m_CClient);
    }

    public void OnGameAnsEventBarRewardReceive(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_EVENTBAR_REWARD_RECEIVE recv = new NetMessage.sGAME_ANS_EVENTBAR_REWARD_RECEIVE(OnError);
        recv.ParseByteStream(ref packet.data);

        // ack and err are checked separately. An ack of 1 builds the get popup and reports
        // progress for the step to the eEventbar archive.
        if (recv.ack == 1)
        {
            UI_EventBarGetPopup kBox = new UI_EventBarGetPopup(GuiManager.Instance.Canvas);
            Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eEventbar, recv.reqRewardStepNum, false, false);
        }

        if (recv.err != 0)
        {
            // A full inventory opens the inventory extension prompt instead of an error box. It
            // uses GOLFWARE_BEGIN when CheckClubInventoryCondition is false and GOLFWARE_END when
            // it is true.
            if (recv.err ==  (ushort)NetMessage.eERROR_CODE.EERROR_ALLREADY_FULL_INVENTORY)
            {
                if (!CUtil.Instance.CheckClubInventoryCondition())
                {
                    UIManager.Instance.CreateInvenExtensionType(gs.ITEM_TYPE.GOLFWARE_BEGIN);
                }
                else
                {
                    UIManager.Instance.CreateInvenExtensionType(gs.ITEM_TYPE.GOLFWARE_END);
                }
            }
            else
            {
                string kStr = Make_PacketErrorMessage(recv, recv.err);
                CUtil.Instance.CreateMessageBoxOK(kStr, ConstEHeader.EHTYPE.DEFAULT, null);
            }
            return;
        }
    }

    // 도장 합성
    public void GAME_REQ_CORVER_COMPOSE(short invenIndex, short materialIndex, int costType, byte composeIdx = 0)
    {
        // OnGameAnsCorverCompose releases this block after it parses the answer, on success and
        // failure alike.
        SetBlockReservation(22386, true);
        NetMessage.sGAME_REQ_CORVER_COMPOSE sSend = new NetMessage.sGAME_REQ_CORVER_COMPOSE(new Interface.AsyncSocketErrorEventHandler(OnError));
        // The (sbyte) casts keep only the low 8 bits of each short index: 127 stays 127, but 200
        // becomes -56.
        sSend.baseInvenIndex = (sbyte)invenIndex;
        sSend.materialInvenIndex = (sbyte)materialIndex;
        sSend.costType = costType;
        // composeIdx defaults to 0 when the caller leaves it out.
        sSend.composeIndex = composeIdx;
        sSend.MakeByteStream(m_CClient);
    }
    public void OnGameAnsCorverCompose(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_CORVER_COMPOSE recv = new NetMessage.sGAME_ANS_CORVER_COMPOSE(OnError);
        recv.ParseByteStream(ref packet.data);
        SetBlockReservation(false);

        if (recv.ack == 1)
        {
            // The corver item goes in the fourth argument of ComposeRecvResult. The club and
            // golf-bag handlers pass their items in the second and third.
            Singleton<EnchantManager>.Instance.ComposeRecvResult((int)recv.result, null, null, recv.corverItem);
            // The costType echoed in the answer picks the currency. A GP cost overwrites gpMoney
            // and paidGpMoney; any other cost type overwrites star and paidStar. Both use the
            // remaining totals from the answer.
            if (recv.costType == (int)NetMessage.GODDESS_COST_TYPE.GODDESS_COSTTYPE_GP)
            {
                Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = recv.remainMoney;
                Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney = recv.remainPaidMoney;
            }
            else
            {
                Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star = recv.remainMoney;
                Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar = recv.remainPaidMoney;
            }
        }
        else
        {
            string kStr = Make_PacketErrorMessage(recv, recv.err);
            CUtil.Instance.CreateMessageBoxOK(kStr, ConstEHeader.EHTYPE.DEFAULT, null);
        }
    }

    //클럽 합성
    public void GAME_REQ_CLUB_COMPOSE(short invenIndex, short materialIndex, int costType, byte composeIdx = 0)
    {
        // OnGameAnsClubCompose releases this block after it parses the answer.
        SetBlockReservation(22356, true);
        NetMessage.sGAME_REQ_CLUB_COMPOSE sSend = new NetMessage.sGAME_REQ_CLUB_COMPOSE(new Interface.AsyncSocketErrorEventHandler(OnError));
        sSend.baseInvenIndex = (sbyte)invenIndex;
        sSend.materialInvenIndex = (sbyte)materialIndex;
        sSend.costType = costType;
        sSend.composeIndex = composeIdx;
        sSend.MakeByteStream(m_CClient);
    }
    public void OnGameAnsClubCompose(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_CLUB_COMPOSE recv = new NetMessage.sGAME_ANS_CLUB_COMPOSE(OnError);
        recv.ParseByteStream(ref packet.data);
        SetBlockReservation(false);

        if (recv.ack == 1)
        {
            // This follows the same flow as the corver compose, with the club item in the second
            // argument and the same currency overwrite by costType.
            Singleton<EnchantManager>.Instance.ComposeRecvResult((int)recv.result, recv.clubItem, null, null);
            if (recv.costType == (int)NetMessage.GODDESS_COST_TYPE.GODDESS_COSTTYPE_GP)
            {
                Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = recv.remainMoney;
                Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney = recv.remainPaidMoney;
            }
            else
            {
                Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star = recv.remainMoney;
                Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar = recv.remainPaidMoney;
            }
        }
        else
        {
            string kStr = Make_PacketErrorMessage(recv, recv.err);
            CUtil.Instance.CreateMessageBoxOK(kStr, ConstEHeader.EHTYPE.DEFAULT, null);
        }
    }


    //클럽 합성 복원
    public void GAME_REQ_CLUB_COMPOSE_RESTORE(short invenIndex, byte choice, byte composeIdx)
    {
        // Restore requests set no block reservation, unlike the compose requests.
        NetMessage.sGAME_REQ_CLUB_COMPOSE_RESTORE sSend = new NetMessage.sGAME_REQ_CLUB_COMPOSE_RESTORE(new Interface.AsyncSocketErrorEventHandler(OnError));
        sSend.invenIndex = (sbyte)invenIndex;
        sSend.choice = choice;
        sSend.composeIndex = composeIdx;
        sSend.MakeByteStream(m_CClient);
    }
    public void OnGameAnsClubComposeRestore(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_CLUB_COMPOSE_RESTORE recv = new NetMessage.sGAME_ANS_CLUB_COMPOSE_RESTORE(OnError);
        recv.ParseByteStream(ref packet.data);

        if (recv.ack == 1)
        {
            // The restored club replaces the inventory entry at the index carried in the item
            // itself, not the index that was sent. The item maker windows refresh only if
            // m_UI_ItemMaker exists.
            Singleton<InvenManager>.Instance.SetClubItem(recv.clubItem.inventoryIndex, recv.clubItem);
            if (Singleton<EnchantManager>.Instance.m_UI_ItemMaker != null)
            {
                Singleton<EnchantManager>.Instance.m_UI_ItemMaker.mComposeWindow.RefreshRevision();
                Singleton<EnchantManager>.Instance.m_UI_ItemMaker.m_InvenWindow.OnRefresh();
            }
        }
        else
        {
            string kStr = Make_PacketErrorMessage(recv, recv.err);
            CUtil.Instance.CreateMessageBoxOK(kStr, ConstEHeader.EHTYPE.DEFAULT, null);
        }
    }

    // 골프백 합성
    public void GAME_REQ_GOLFBAG_COMPOSE(short invenIndex, short materialIndex, int costType, byte composeIdx = 0)
    {
        // OnGameAnsGolfbagCompose releases this block after it parses the answer.
        SetBlockReservation(22357, true);
        NetMessage.sGAME_REQ_GOLFBAG_COMPOSE sSend = new NetMessage.sGAME_REQ_GOLFBAG_COMPOSE(new Interface.AsyncSocketErrorEventHandler(OnError));
        sSend.baseInvenIndex = (sbyte)invenIndex;
        sSend.materialInvenIndex = (sbyte)materialIndex;
        sSend.costType = costType;
        sSend.composeIndex = composeIdx;
        sSend.MakeByteStream(m_CClient);
    }
    public void OnGameAnsGolfbagCompose(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_GOLFBAG_COMPOSE recv = new NetMessage.sGAME_ANS_GOLFBAG_COMPOSE(OnError);
        recv.ParseByteStream(ref packet.data);
        SetBlockReservation(false);

        if (recv.ack == 1)
        {
            // The golf-bag item goes in the third argument of ComposeRecvResult. The currency is
            // then overwritten as in the other compose answers.
            Singleton<EnchantManager>.Instance.ComposeRecvResult((int)recv.result, null, recv.golfbagItem, null);
            if (recv.costType == (int)NetMessage.GODDESS_COST_TYPE.GODDESS_COSTTYPE_GP)
            {
                Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = recv.remainMoney;
                Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney = recv.remainPaidMoney;
            }
            else
            {
                Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star = recv.remainMoney;
                Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar = recv.remainPaidMoney;
            }
        }
        else
        {
            string kStr = Make_PacketErrorMessage(recv, recv.err);
            CUtil.Instance.CreateMessageBoxOK(kStr, ConstEHeader.EHTYPE.DEFAULT, null);
        }
    }

    //도장 합성 복원
    public void GAME_REQ_CORVER_COMPOSE_RESTORE(short invenIndex, byte choice, byte composeIdx)
    {
        NetMessage.sGAME_REQ_CORVER_COMPOSE_RESTORE sSend = new NetMessage.sGAME_REQ_CORVER_COMPOSE_RESTORE(new Interface.AsyncSocketErrorEventHandler(OnError));
        // As in the club restore, (sbyte) keeps only the low 8 bits of invenIndex, and no block is
        // set.
        sSend.invenIndex = (sbyte)invenIndex;
        sSend.choice = choice;
        sSend.composeIndex = composeIdx;
        sSend.MakeByteStream(m_CClient);
    }
    public void OnGameAnsCorverComposeRestore(System.Object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_CORVER_COMPOSE_RESTORE recv = new NetMessage.sGAME_ANS_CORVER_COMPOSE_RESTORE(OnError);
        recv.ParseByteStream(ref packet.data);

        if (recv.ack == 1)
        {
            // The restored corver item replaces the entry at its own inventoryIndex through
            // SetCoverItem. The item maker windows refresh only if m_UI_ItemMaker exists.
            Singleton<InvenManager>.Instance.SetCoverItem(recv.corverItem.inventoryIndex, recv.corverItem);
            if (Singleton<EnchantManager>.Instance.m_UI_ItemMaker != null)
            {
                Singleton<EnchantManager>.Instance.m_UI_ItemMaker.mComposeWindow.RefreshRevision();
                Singleton<EnchantManager>.Instance.m_UI_ItemMaker.m_InvenWindow.OnRefresh();
            }
        }
        else
        {
            string kStr = Make_PacketErrorMessage(recv, recv.err);
            CUtil.Instance.CreateMessageBoxOK(kStr, ConstEHeader.EHTYPE.DEFAULT, null);
        }
    }


    //골프백 합성 복원
    public void GAME_REQ_GOLFBAG_COMPOSE_RESTORE(short invenIndex, byte choice, byte composeIdx)
    {
        NetMessage.sGAME_REQ_GOLFBAG_COMPOSE_RESTORE sSend = new NetMessage.sGAME_REQ_GOLFBAG_COMPOSE_RESTORE(new Interface.AsyncSocketErrorEventHandler(OnError));
        // The fields match the club and corver restore requests: an sbyte index with only its low
        // 8 bits kept, then choice and composeIndex sent as given.
        sSend.invenIndex = (sbyte)invenIndex;
        sSend.choice = choice;
        sSend.composeIndex = composeIdx;
        sSend.MakeByteStream(m_CClient);
    }
}
