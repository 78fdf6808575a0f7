using UnityEngine;
using NetMessage;
using gs;

/// <summary>
/// A single-player game: the round is played against the server alone (career, tour, free
/// rounding); the hole results are made on the client and the round result is sent at the end.
/// </summary>
public class GameTypeSingle : GameTypeBase
{
    public GameTypeSingle()
    {
        m_eGameType = gs.Tournament.GAME_TYPE.GAME_TYPE_SINGLE;
    }

    public override void OnStartGame()
    {
        base.OnStartGame();

        Singleton<GameHistoryManager>.Instance.MakeHoleResultHistory();
        // A continued game gets back the holes it had played.
        if (Restart != null)
        {
            Singleton<GameHistoryManager>.Instance.SetRecordInfo(Restart);
            Singleton<GameHistoryManager>.Instance.AddHoleResult(Restart);
        }
    }

    public override void OnEndGame()
    {
        Singleton<RoomManager>.Instance.Reset();
    }
}
