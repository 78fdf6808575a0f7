/*
 * Shows the per-turn point breakdown. On enter, init stacks a ResultPointCell for each non-zero
 * shot point of this turn. After holing out with a positive hole total, it adds one total cell
 * below them.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_ResultPoint : UIBase {

    public GameObject mShotGamePoint;
    public GameObject mShotTotalPoint;

    public override void OnEnter() {
        base.OnEnter();

        init();
    }

    public override void OnUpdate() {
        base.OnUpdate();
    }

    public override void OnExit() {
        base.OnExit();
    }

    public void init() {
        CPlayer myPlayer = CPlayerManager.MyPlayerInstance();
        CPlayer curPlayer = CPlayerManager.CurPlayerInstance();
        // The screen closes itself at once when there is no current player or the current player
        // is not the local one.
        if(curPlayer == null) {
            UIManager.Instance.Pop();
            return;
        }

        if(myPlayer != curPlayer) {
            UIManager.Instance.Pop();
            return;
        }
        List<CGamePoint> pointlst = curPlayer.GetGamePointThisTurn();
        float posy = -20.0f;
        // Cells start at y -20 and step down by 45. Two non-zero points sit at -20 and -65,
        // leaving posy at -110, so a total cell goes at -140.
        foreach(CGamePoint epoint in pointlst) {
            if((epoint.gamepoint > 0) || (epoint.gamepoint < 0)) {
                GameObject obj = (GameObject)Instantiate(mShotGamePoint, new Vector3(0, posy, 0), Quaternion.identity);
                // Passing false keeps the instantiation coordinates as the local position under
                // this object.
                obj.transform.SetParent(this.gameObject.transform, false);

                obj.GetComponent<ResultPointCell>().ShotGameInit(epoint);

                posy -= (45);
            }
        }

        if(curPlayer.GetHoleOut() == true) {
            float totalpoint = curPlayer.GetGamePointThisHole();
            if(totalpoint > 0) {
                GameObject obj = (GameObject)Instantiate(mShotTotalPoint, new Vector3(0, posy - 30, 0), Quaternion.identity);
                obj.transform.SetParent(this.gameObject.transform, false);
                obj.GetComponent<ResultPointCell>().OverallInit(totalpoint);
            }           
        }
    }
}
