using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// A single-player game: the round is played against the server alone (career, tour, free
/// rounding); the hole results are made on the client and the round result is sent at the end.
/// </summary>
public class GameTypeSingle : GameTypeBase
{
    // The time pattern each AI player plays this hole by, by login id.
    private Dictionary<string, AITimePatern> m_dicAITimePatern = new Dictionary<string, AITimePatern>();

    public GameTypeSingle()
    {
        m_eGameType = gs.Tournament.GAME_TYPE.GAME_TYPE_SINGLE;
    }

    public override void OnInitHole()
    {
        m_dicAITimePatern.Clear();
    }

    /// <summary>
    /// No server plays the AI players of a single game: each makes the shots its time pattern
    /// gives for the time the hole has run, up to its score on the hole.
    /// </summary>
    public override void Update(float deltatime)
    {
        SceneMainGame scene = CSceneMgr.Instance.CurrentScene as SceneMainGame;
        if (scene == null || !CEngine.Instance.IsHoleStart())
            return;

        int holeIndex = CEngine.Instance.m_nHoleNumber - 1;
        int par = CTerrain.Instance().GetParNumber();
        IDictionaryEnumerator e = CPlayerManager.GetRoomPlayerEnumerator();
        while (e.MoveNext())
        {
            CPlayer player = (CPlayer)e.Entry.Value;
            NetAIPlayer ai = player.GetNetPlayer() as NetAIPlayer;
            if (ai == null || holeIndex < 0 || holeIndex >= ai.m_iHoleScore.Length)
                continue;

            AITimePatern patern;
            if (!m_dicAITimePatern.TryGetValue(ai.LoginID, out patern))
            {
                patern = Singleton<NpcShotPaternManager>.Instance.GetTimePatern();
                m_dicAITimePatern[ai.LoginID] = patern;
            }
            if (patern == null)
                continue;

            int result = Mathf.Max(1, par + ai.m_iHoleScore[holeIndex]);
            player.SetAIShotCount(Mathf.Min(patern.GetShotCount((int)scene.GetHoleCurTime()), result), result);
        }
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
