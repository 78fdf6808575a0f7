using UnityEngine;
using NetMessage;
using gs;

/// <summary>
/// How a kind of game runs (single, multi, friend ...): the steps of the round and the
/// network events the in-round scene hands on. The base does what every game type does.
/// </summary>
public class GameTypeBase
{
    public gs.Tournament.GAME_TYPE m_eGameType;

    // 이어하기 정보 (이어하기가 아니면 null)
    public Restart Restart = null;

    public virtual void OnRoomLeave()
    {
        Singleton<RoomManager>.Instance.Reset();
    }

    public virtual void OnStartGame()
    {
        Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.ClearHistory();
    }

    public virtual void OnPreInitHole()
    {
    }

    public virtual void OnInitHole()
    {
    }

    public virtual void OnPostInitHole()
    {
    }

    public virtual void OnEndGame()
    {
    }

    public virtual void Update(float deltatime)
    {
    }

    public virtual void onNetworkClose(int iServerType)
    {
    }

    public virtual void onNetworkConnected(int iServerType, bool bSuccess)
    {
    }

    public virtual void onNetworkEvent(int iMessageID, CPacketWrapper packet)
    {
    }

    /// <summary>
    /// How many of the item this round has used up so far.
    /// </summary>
    public virtual int GetUseItemReduce(int nItemId)
    {
        return Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.GetUseItemReduceCountSingle(nItemId);
    }

    public virtual int GetUseItemRemain(int nItemId)
    {
        InvenUseItem use = Singleton<InvenManager>.Instance.GetUseItemByItemID(nItemId);
        if (use == null)
            return 0;
        return use.m_Inven.itemCount - GetUseItemReduce(nItemId);
    }
}
