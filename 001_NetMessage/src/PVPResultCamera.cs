/*
 * Extends the hole-out orbit for a PVP result. After the base entry steps it instantiates the
 * result camera prefab and finds its child transforms named Player and Rival. It then hands these
 * to room players: the local player gets Player and every other player gets Rival. Emotion receive
 * state is cleared before the loop.
 */
using gs;
using UnityEngine;
using System.Collections;

public class PVPResultCamera : HoleOutCamera
{
    GameObject PVPCamera = null;

    public PVPResultCamera()
    {
    }

    public override void OnEnter(State oldState)
    {
        base.OnEnter(oldState);

        GameObject Prefab = ResourceLoader.Load("PVP/ResultCamera") as GameObject;

        PVPCamera = (GameObject)GameObject.Instantiate(Prefab);

        Transform[] allChildren = PVPCamera.GetComponentsInChildren<Transform>();

        Transform PositionA = null;
        Transform PositionB = null;

        // The first child with a matching name is used. If no child matches, the position stays
        // null and is passed on as null.
        foreach (Transform child in allChildren)
        {
            if (child.name == "Player")
            {
                PositionA = child;
                break;
            }
        }

        foreach (Transform child in allChildren)
        {
            if (child.name == "Rival")
            {
                PositionB = child;
                break;
            }
        }

        int count = 0;

        System.Collections.IDictionaryEnumerator RoomPlayerEnum = CPlayerManager.GetRoomPlayerEnumerator();
        Singleton<EmotionMgr>.Instance.ClearEmotionRecv();

        while (RoomPlayerEnum.MoveNext())
        {
            // Entry values are cast to CPlayer, so a value of any other type throws
            // InvalidCastException.
            CPlayer curPlayer = (CPlayer)RoomPlayerEnum.Entry.Value;
           
            if (curPlayer.IsMyPlayer())
            {
                curPlayer.StartPVPResult(PositionA);
                count++;
            }
            else
            {
                curPlayer.StartPVPResult(PositionB);
                count++;
            }

            // At most two players get a position. Any room players after the second in enumeration
            // order get none.
            if (count >= 2)
            {
                break;
            }
        }
    }

    public override void Update()
    {
        base.Update();
    }

    public override void OnExit(State newState)
    {
        base.OnExit(newState);
    }
}
