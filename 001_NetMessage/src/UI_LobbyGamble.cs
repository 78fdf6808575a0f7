/*
 * The gamble match waiting lobby, kept to one live instance through the static Instance. The
 * constructor builds the child controls: top menu, counter, pin and ball slots, and bottom bar. In
 * multi games it adds the emotion background. It then registers AddUser and DelUser with
 * RoomManager, lays out the seats and selects the local player's seat. Player seats live in a
 * dictionary keyed by hub id. RefrashBtn places up to four of them in a 2x2 grid and fills the
 * remaining seats, up to the tournament's JoinMax, with freshly built placeholders.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using NetMessage;

public class UI_LobbyGamble : GuiControl
{
    public static UI_LobbyGamble Instance = null;
    private int mUserCount;

    /// <summary>
    /// Player seat buttons keyed by hub unique id.
    /// </summary>
    private Dictionary<long, UI_LobbyBaseBtn> mLobbyGambleBtnList;
    /// <summary>
    /// Placeholder seats for empty slots, rebuilt from scratch on each RefrashBtn.
    /// </summary>
    private List<UI_LobbyBaseBtn> mLobbyGambleDefaultBtnList;

    private UI_LobbyBaseBtn myBtn;
    private bool Am_I_Master;
    private int dummyUserNum = 1;

    public UI_LobbyGamble(GuiControl parent)
    {
        // An older lobby instance is destroyed before this one takes the static slot.
        if (true == (Instance != null))
        {
            Instance.Destroy(false);
        }

		Instance = this; 

        OriginalInfo info;
        info = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(parent, info);

        mLobbyGambleBtnList = new Dictionary<long, UI_LobbyBaseBtn>();
        mLobbyGambleBtnList.Clear();


        mLobbyGambleDefaultBtnList = new List<UI_LobbyBaseBtn>();
        mLobbyGambleDefaultBtnList.Clear();
        

		new UI_LobbyGambleMatchMenuTop(this);
        new UI_GambleMatchCounter(this, TextureMgr.AlignOPT.CENTER_MID, 180, -170);

        new UI_PVP_PinSlot(this, TextureMgr.AlignOPT.LEFT_TOP, 0, 133);
        new UI_PVP_BallSlot(this, TextureMgr.AlignOPT.LEFT_TOP, 0, 236);

        new UI_LobbyBottom(this);

        // Am_I_Master is still false at this point, so it simply mirrors whether the local player
        // is room master.
        if (Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID) && (Am_I_Master == false))
        {
            Am_I_Master = true;
        }
        else
        {
            Am_I_Master = false;
        }
        if (Singleton<RoomManager>.Instance.IsMultiGame() == true)
        {
            EmotionPosInfo buttoninfo = Singleton<EmotionMgr>.Instance.GetEmotionInfo(EmotionPosInfo.EMTION_STATE.eMULTI_LOBBY);
            if (buttoninfo != null)
            {
                Singleton<EmotionUIMgr>.Instance.CreateEmotion2Bg(buttoninfo);
            }
        }

        // From here on, RoomManager reports joins and leaves through AddUser and DelUser.
        Singleton<RoomManager>.Instance.Init(new tempFunc(this.AddUser), new tempFunc(this.DelUser));

        RefrashBtn();
        // myBtn is assigned only in AddUser, when the local player's unique id arrives, so this
        // call depends on that player having been reported by now.
        myBtn.ClickAction();


		Singleton<OutGameEntityManager>.Instance.HideGolfBag();
    }

    public void RefrashBtn()
    {
        // Grid origin and spacing: slot 1 is at (ValX, ValY), slot 2 is 270 scaled units right,
        // slot 3 is 145 down, and slot 4 is both.
        float ValX = this.mRect.center.x + (-80 * GuiControl.SCALE);
        float ValY = this.mRect.center.y + (-100 * GuiControl.SCALE);

        float BtnX = 270 * GuiControl.SCALE;
        float BtnY = 145 * GuiControl.SCALE;

        ushort index = 0;

        // Player seats take slots in the dictionary's enumeration order. index counts them, and
        // seats past the fourth are not moved.
        Dictionary<long, UI_LobbyBaseBtn>.Enumerator iter = mLobbyGambleBtnList.GetEnumerator();

        while (iter.MoveNext())
        {
            UI_LobbyGambleUserBtn obj = iter.Current.Value as UI_LobbyGambleUserBtn;

            if (obj == null)
                continue;

            index++;

            if (index == 1)
            {
                obj.MovePosition(new Vector2(ValX, ValY));
            }
            else if (index == 2)
            {
                obj.MovePosition(new Vector2(ValX + BtnX, ValY));
            }
            else if (index == 3)
            {
                obj.MovePosition(new Vector2(ValX, ValY + BtnY));
            }
            else if (index == 4)
            {
                obj.MovePosition(new Vector2(ValX + BtnX, ValY + BtnY));
            }
        }

        //기본셋을 지워보자.
        foreach (UI_LobbyBaseBtn obj in mLobbyGambleDefaultBtnList)
        {
            if (obj == null)
                continue;
            obj.Destroy(false);

        }
        mLobbyGambleDefaultBtnList.Clear();

        //다시 돌면서 빈좌석에 기본셋을 만든다.
        for (ushort i = index; i < Singleton<RoomManager>.Instance.CurTournament.m_byJoinMax; ++i)
        {
            UI_LobbyGambleDefaultBtn obj = new UI_LobbyGambleDefaultBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 0, 0);

            if (obj == null)
                continue;

            index++;

            if (index == 1)
            {
                obj.MovePosition(new Vector2(ValX, ValY));
            }
            else if (index == 2)
            {
                obj.MovePosition(new Vector2(ValX + BtnX, ValY));
            }
            else if (index == 3)
            {
                obj.MovePosition(new Vector2(ValX, ValY + BtnY));
            }
            else if (index == 4)
            {
                obj.MovePosition(new Vector2(ValX + BtnX, ValY + BtnY));
            }

            mLobbyGambleDefaultBtnList.Add(obj);

        }
    }

    /// <summary>
    /// Each call makes a dummy player from an incremented counter and hands it to RoomManager like
    /// a real join. The first call gives uniqueId 102, loginId Dummy2, level 2 and charType 2.
    /// </summary>
    public void TestAddUser()
    {
        dummyUserNum++;

        NetMessage.JOIN_INFO _joinInfo = new NetMessage.JOIN_INFO();
        _joinInfo.uniqueId = (ushort)(100 + dummyUserNum);
        _joinInfo.loginId = ("Dummy" + dummyUserNum.ToString()).ToCharArray();
        _joinInfo.level = (byte)dummyUserNum;
        _joinInfo.grade = 2;
        _joinInfo.hubUniqueId = 1000 + dummyUserNum;
        _joinInfo.charType = (byte)(dummyUserNum % 4);
        _joinInfo.ladderPoint = 2000 + dummyUserNum;

        Singleton<LogManager>.Instance.Log("uniqueId : " + _joinInfo.uniqueId);

        NetPlayerBase _netPlayerBase = new NetPlayerBase(_joinInfo);

        Singleton<RoomManager>.Instance.AddPlayer(_netPlayerBase);        
    }

    public void TestDelUser(ushort n)
    {
        Singleton<RoomManager>.Instance.DelPlayer(n);
    }

    public void AddUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, JOIN_INFO kInfo)
    {
        // A hub id already present is ignored, so repeated reports of the same player never make a
        // second seat.
        if (false == mLobbyGambleBtnList.ContainsKey(hubid))
        {
            Singleton<LogManager>.Instance.Log("AddUser : " + name + ", " + hubid + ", " + uniqueid);

            UI_LobbyGambleUserBtn _btn = new UI_LobbyGambleUserBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 0.0f, 0.0f,
                                                                    ConstEHeader.EHTYPE.UIFRIENLYMATCH_ROOM, mUserCount, name, level, grade, uniqueid, hubid, natinalcode,
                                                                    kInfo);

            // mUserCount was passed to the new seat as its index before being incremented here.
            mLobbyGambleBtnList.Add(hubid, _btn);
            mUserCount++;
            RefrashBtn();

            // Keeps the local player's seat so that selection can return to it.
            if (Singleton<RoomManager>.Instance.MyPlayer.UniqueID == uniqueid)
            {
                myBtn = _btn;
            }
        }
    }

    public void DelUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, JOIN_INFO kInfo)
    {
        long key = 0L;

        Dictionary<long, UI_LobbyBaseBtn>.Enumerator iter = mLobbyGambleBtnList.GetEnumerator();

        while (iter.MoveNext())
        {
            UI_LobbyGambleUserBtn obj = iter.Current.Value as UI_LobbyGambleUserBtn;

            // Matching is by unique id; the hub id used for removal is read from the seat's join
            // info.
            if (obj != null && obj.mUniqueId == uniqueid)
            {
                Singleton<LogManager>.Instance.LogUnity("DelUser nick : " + obj.mJoinInfo.loginId);

                key = obj.JoinInfo.hubUniqueId;

                // If the leaving player's seat was selected, selection goes back to the local
                // player's seat.
                if (obj.Clicked == true)
                {
                    myBtn.ClickAction();
                }

                obj.Destroy(false);
            }
        }

        // Removal waits until after the loop, because changing a Dictionary while enumerating it
        // throws.
        mLobbyGambleBtnList.Remove(key);
        mUserCount--;

        RefrashBtn();
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        // Releasing the back key or gamepad button 0 leaves for the lobby and consumes the event;
        // other keys pass through.
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            // (the skins lobby has no team set window to close first)
            CSceneMgr.Instance.UIEvent( ConstEHeader.EHTYPE.EVT_BACK_LOBBY, string.Empty );
            return true;
        }

        return false;
    }

    public override void onDestroy()
    {
        // Clears the static slot so that a later constructor does not try to destroy this finished
        // instance.
        Instance = null;
        base.onDestroy();
    }
}
