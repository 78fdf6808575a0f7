/*
 * Shows a waiting room before a match. The base class fills in the local player's own card,
 * registers AddUser and DelUser with RoomManager on enter, and releases RoomManager on exit. The
 * grand championship room keeps a list of waiting users keyed by unique id, moves the local player
 * to the front, and redraws a fixed row of slot widgets from that list after every change. A
 * coroutine counts down from the room creation time plus the configured waiting time, and when it
 * runs out the room master asks the server to start. The ball equip widget shows the equipped ball
 * with its count, or a pulsing empty background.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using NetMessage;

public class UI_WaitingRoomBase : UIBase
{
	public WaitingUserInfoUI m_MyInfo;

	public override void OnEnter()
	{
		base.OnEnter();

        // The equipped icon held by IconManager wins; the equipIconId from the player's own info
        // is used only when no icon data is set.
        int iconIndex = 0;

        if (Singleton<IconManager>.Instance.m_EquipedIconData != null)
        {
            iconIndex = Singleton<IconManager>.Instance.m_EquipedIconData.m_Index;
        }
        else
        {
            iconIndex = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipIconId;
        }


        m_MyInfo.SetInfo(Singleton<RoomManager>.Instance.MyPlayer.GetJoinInfo().hubUniqueId, Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode, Singleton<RoomManager>.Instance.MyPlayer.LoginID, iconIndex);
		
		// Hands this screen's AddUser and DelUser overrides to RoomManager as its join and leave
		// callbacks; OnExit calls Release, so each OnEnter should be paired with an OnExit.
		Singleton<RoomManager>.Instance.Init(AddUser, DelUser);
    }

    /// <summary>
    /// Join callback invoked through RoomManager; the base does nothing, so a subclass decides how
    /// users are tracked and shown.
    /// </summary>
    public virtual void AddUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, JOIN_INFO kInfo)
    {
    }

    public virtual void DelUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, JOIN_INFO kInfo)
    {
        
    }

    public override void OnExit()
    {
        Singleton<RoomManager>.Instance.Release();
        base.OnExit();        
    }
}

////////////////////////////////////////////////////////////////////////////////////
// 챔피언쉽
////////////////////////////////////////////////////////////////////////////////////

public class UI_WaitingRoom_GrandChampionShip : UI_WaitingRoomBase
{
    /// <summary>
    /// Users in the room in display order: entry i drives m_WaitingInfoUI[i] in SetUI. Uid is the
    /// key, so each uid appears at most once.
    /// </summary>
    private List<WaitUserInfo> m_RoomWaitUser = new List<WaitUserInfo>();

    public UIText				m_StartTimer;

    /// <summary>
    /// Fixed slot widgets; their count caps how many users are shown, and any users past that count
    /// stay in the list without a slot.
    /// </summary>
    public WaitingInfoUI_GrandChampionShip[] m_WaitingInfoUI;

    public WaitingEquipItem_Pin m_EquipPin;
    public WaitingEquipItem_Ball m_EquipBall;

    /// <summary>
    /// Read-only record of the arguments of one AddUser call, kept so SetUI can redraw the slot at
    /// any later time.
    /// </summary>
    public class WaitUserInfo
    {
        private string m_Name;
        private byte m_Level;
        private int m_Grade;
        private ushort m_Uid;
        private long m_Hubid;
        private string m_Natinalcode;
        private JOIN_INFO m_Info;

        public WaitUserInfo(string name, byte level, int grade, ushort uid, long hubid, string natinalcode, JOIN_INFO info)
        {
            m_Name = name;
            m_Level = level;
            m_Grade = grade;
            m_Uid = uid;
            m_Hubid = hubid;
            m_Natinalcode = natinalcode;
            m_Info = info;
        }

        public string Name { get { return m_Name; } }
        public byte Level { get { return m_Level; } }
        public int Grade { get { return m_Grade; } }
        public ushort Uid { get { return m_Uid; } }
        public long Hubid { get { return m_Hubid; } }
        public string Natinalcode { get { return m_Natinalcode; } }
        public JOIN_INFO Info { get { return m_Info; } }
    }

    public override void OnEnter()
    {
        base.OnEnter();

        Singleton<OutGameEntityManager>.Instance.ShowAvatar(null, null);

        // Draws the slots from whatever the list holds at this point; every slot without a user
        // shows WAIT.
        SetUI();
        SetEquip();

        // Starts the countdown as a coroutine by its method name.
        StartCoroutine("SetTimer");


        Singleton<HelpManager>.Instance.CurrHelpBtn = HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_WORLDCHAMPION;
    }

    private void SetEquip()
    {
        m_EquipPin.SetUI();
        m_EquipBall.SetUI();
    }

    public override void OnExit()
    {
        // Clearing the list and calling SetUI puts every slot back to WAIT before the emotion
        // cleanup.
        m_RoomWaitUser.Clear();
        SetUI();

        for (int i = 0; i < m_WaitingInfoUI.Length; ++i)
        {
            if (m_WaitingInfoUI[i].Info == null)
                continue;

            // Only slots with non-null Info and a nonzero PreUid release the received emotion
            // resources for that uid.
            if (m_WaitingInfoUI[i].PreUid != 0)
            {
                // 이모션 리소스 삭제
                Singleton<EmotionMgr>.Instance.RemoveRecvEmotion(m_WaitingInfoUI[i].PreUid);
            }
        }

        base.OnExit();
    }

    private void SetUI()
    {
        // Example: with 4 slots and 2 users, slots 0 and 1 get JOIN with those users' data, and
        // slots 2 and 3 get WAIT with nulls and zeros.
        for (int i = 0; i < m_WaitingInfoUI.Length; ++i)
        {
            if (i < m_RoomWaitUser.Count)
            {
                WaitUserInfo kInfo = m_RoomWaitUser[i];
                m_WaitingInfoUI[i].SetUI(WaitingInfoUI_GrandChampionShip.eUIState.JOIN, kInfo.Name, kInfo.Level, kInfo.Grade, kInfo.Uid, kInfo.Hubid, kInfo.Natinalcode, kInfo.Info);
            }
            else
            {		
                m_WaitingInfoUI[i].SetUI(WaitingInfoUI_GrandChampionShip.eUIState.WAIT, null, 0, 0, 0, 0, null, null);
            }
        }
    }

    public override void AddUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, JOIN_INFO Info)
    {
        // A repeat join for a uid already in the list adds nothing, but the sort and the redraw
        // still run.
        if (m_RoomWaitUser.Exists(rx => rx.Uid == uniqueid) == false)
        {
            WaitUserInfo newInfo = new WaitUserInfo(name, level, grade, uniqueid, hubid, natinalcode, Info);
            m_RoomWaitUser.Add(newInfo);
        }

        // 앞으로 정렬
        m_RoomWaitUser.Sort(delegate(WaitUserInfo xInfo, WaitUserInfo yInfo)
        {
            // Any comparison involving the local player's uid puts that entry first. All other
            // pairs compare equal, and List.Sort is not stable, so the order among other users may
            // change.
            if (xInfo.Uid == Singleton<RoomManager>.Instance.MyPlayer.UniqueID)
                return -1;

            if (yInfo.Uid == Singleton<RoomManager>.Instance.MyPlayer.UniqueID)
                return 1;

            return 0;
        });
        SetUI();

        Tournament selectTour = Singleton<GrandChampionShipManager>.Instance.GetSelectMatchTournament();

        if ( m_RoomWaitUser.Count == selectTour.m_byJoinMax)
        {
        }
    }

    public override void DelUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, JOIN_INFO Info)
    {
        // Removes every entry with that uid; an unknown uid leaves the list as it is and only
        // redraws.
        m_RoomWaitUser.RemoveAll(rx => rx.Uid == uniqueid);
        SetUI();
    }


    private IEnumerator SetTimer()
    {
        // End = room creation time converted by TimeManager plus the manager's waiting time.
        // Example: a room created at 10:00:00 with a 3 minute wait ends at 10:03:00.
        System.DateTime EndTime = Singleton<TimeManager>.Instance.SetTime(Singleton<RoomManager>.Instance.RoomInfo.roomCreatTime) + Singleton<GrandChampionShipManager>.Instance.RoomWaitingTime;

        while (true)
        {
            System.TimeSpan remainTime = EndTime - Singleton<TimeManager>.Instance.GetCurrentTime();

            // Leaves the loop once the end time is reached or passed; the label keeps its last
            // value.
            if (remainTime.Ticks <= 0)
            {
                break;
            }

            // Shows the minute and second components, e.g. 2 min 5.7 s shows 02:05. Minutes is
            // only the minute component, so a span of an hour or more drops the hours.
            m_StartTimer.text = string.Format("{0:D2}:{1:D2}", remainTime.Minutes, remainTime.Seconds);
            // Refreshing twice a second keeps the shown second from lagging behind by up to a full
            // second.
            yield return new WaitForSeconds(0.5f);
        }

        // Only the room master sends the start request; on other clients the timer only counts
        // down.
        if (Singleton<RoomManager>.Instance.IsMaster(Singleton<RoomManager>.Instance.MyPlayer.UniqueID) == true)
        {
            Debug.LogError("ROOM START");
            Singleton<CNetwork>.Instance.GAME_REQ_ROOM_START();
        }
    }
}

/// <summary>
/// Base for the equip slot widgets; each item type overrides SetUI to fill the shared image, count
/// and empty background.
/// </summary>
public class WaitingEquipItem : MonoBehaviour
{
    public GameObject			m_ItemObj;
    public Image				m_ItemImg;
    public UIText				m_ItemCount;
    public Image				m_EmptyBG;

    public virtual void SetUI()
    {

    }
}

public class WaitingEquipItem_Ball : WaitingEquipItem
{
    /// <summary>
    /// Looping fade on the empty background, created when no ball is equipped.
    /// </summary>
    private DG.Tweening.Tweener tween;

    public override void SetUI()
    {
        // Inventory item equipped in the ball slot; null means nothing is equipped there.
        InvenItemBase equipItem = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.ITEM_TYPE_BALL);

        if (equipItem == null)
        {
            m_EmptyBG.gameObject.SetActive(true);
            m_ItemObj.SetActive(false);

            // Fades the empty background to transparent white over one second and back, repeating
            // forever (-1 loops, Yoyo).
            tween = m_EmptyBG.DOColor(new Color(1, 1, 1, 0), 1.0f).SetLoops(-1, DG.Tweening.LoopType.Yoyo);

            return;
        }

        // Pauses the pulse before the equipped item is shown.
        tween.Pause();

        m_EmptyBG.gameObject.SetActive(false);
        m_ItemObj.SetActive(true);

        ItemBase itemInfo = Singleton<ItemManager>.Instance.GetItem(equipItem.m_iItemID);
        m_ItemImg.sprite = UIManager.GetItemSprite(itemInfo);

        // Only an InvenUseItem carries a stack count; any other item type shows x0.
        InvenUseItem invenUse = equipItem as InvenUseItem;
        if (invenUse != null)
        {
            m_ItemCount.text = string.Format("x{0}", invenUse.m_Inven.itemCount);
        }
        else
        {
            m_ItemCount.text = "x0";
        }
    }
}
