/*
 * Fills one line of the shot-result list. ShotGameInit shows a localized result name and the
 * shot's points, multiplied when a double-score effect applies. OverallInit shows the hole total
 * using rich-text size tags. UI_ResultPoint instantiates these cells and calls one of the two
 * methods on each.
 */
using UnityEngine;
using UnityEngine.UI;
using gs;

public class ResultPointCell : MonoBehaviour {
    public Image mBG;
    public UIText mType;          //파, 홀인원, 보기
    public UIText mPoint;
    public GameObject m_objDoublePoiont;

    public void ShotGameInit(CGamePoint gamepoint)
    {        
        // The text key number is the result type's enum value plus one, so type value 0 reads
        // NEW_SHOT_RESULT_1.
        string strType = Singleton<LocalizedMgr>.Instance.GetLocalText("NEW_SHOT_RESULT_" + (1 + (int)gamepoint.type), false).TrimEnd();
        mType.text = strType;

        CPlayer pCurPlayer = CPlayerManager.CurPlayerInstance();

        float fGamePoint = gamepoint.gamepoint;
        // An item's double-score value takes precedence; only when it is zero or negative does the
        // player's double-point flag supply a factor of 2.
        int nDoublePoint = pCurPlayer.GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE.eITEM_EFFECT_TYPE_DOUBLE_SCORE);
        if(nDoublePoint <= 0)
        {
            nDoublePoint = (pCurPlayer.IsDoublePoint() == true ? 2 : 0);
        }
        bool bActivePoint = false;

        // The factor applies only to hole-in-one, birdie and par; for example, 10 points on a par
        // with factor 2 display as +20 in red.
        if (nDoublePoint > 0 && (gamepoint.type == GPSHOTRESULTTYPE.HOLEINONE ||
                                 gamepoint.type == GPSHOTRESULTTYPE.BIRDIE ||
                                 gamepoint.type == GPSHOTRESULTTYPE.PAR))
        {
            fGamePoint *= nDoublePoint;
            mPoint.color = Color.red;
            bActivePoint = true;
        }      
        m_objDoublePoiont.SetActive(bActivePoint);

        // The sign test uses the unmultiplied points, and the factor is positive, so the sign
        // still matches. Zero takes the second background and shows 0.
        if (gamepoint.gamepoint > 0)
        {
            mBG.sprite = UIManager.GetSprite("Common/ios_ingame_point_bg_01");
            string strPoint = string.Format("{0}{1}", "+", fGamePoint);
            mPoint.text = strPoint;
        }
        else
        {
            mBG.sprite = UIManager.GetSprite("Common/ios_ingame_point_bg_02");
            mPoint.text = fGamePoint.ToString();
        }
    }

    public void OverallInit(float point)
    {
        if (Singleton<RoomManager>.Instance.IsGambleMatchMode())
        {
            mType.text = Singleton<LocalizedMgr>.Instance.GetLocalText("NEW_SHOT_RESULT_28", false);
        }
        else
        {
            int holeindex = Singleton<RoomManager>.Instance.GetHoleArrayIndex();
            mType.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("NEW_SHOT_RESULT_26", false), holeindex);
        }
        
        string str1 = string.Format("{0}{1}{2}", "<size=13>", Singleton<LocalizedMgr>.Instance.GetLocalText("NEW_SHOT_RESULT_27", false), "</size>");
        // Renders a size-34 plus sign, then the number, then the localized suffix at size 13.
        mPoint.text = string.Format("{0}{1}{2}", "<size=34>+</size>", point.ToString(), str1);
    }      
  }
