/*
 * Picks and shows NPC talk lines during a round. Parse loads the talk script rows for one
 * tournament into _listCurTournamentTalkData. SetCurrentNpcTalk then filters those rows against
 * the current hole, shot count, ball distance, terrain, score and quests into _queCurNpcTalk,
 * sorted by _talkIndex. GetNPCTalk hands out the queued line at _curTalkListIndex, and Update
 * builds one UI_NpcTalk from it once ShowTalk is set and _bSetNpcTalkPos is false, placing it at a
 * position registered per NPC name by SetNpcTalkUIPos. ReplaceNpcTalkMacro fills distance, height,
 * club and slope tokens in message text while a talk box is active.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System;

public class NpcTalkManager : Singleton<NpcTalkManager>
{

    UI_InGameMain _InGameMainUI;
    /// <summary>
    /// Script rows for the current tournament, plus rows marked -1 that apply to any tournament;
    /// rebuilt by Parse.
    /// </summary>
    List<NpcTalkData> _listCurTournamentTalkData = new List<NpcTalkData>();

    NpcTalkData _curNpcTalk;
    /// <summary>
    /// A List read by position through _curTalkListIndex, holding the lines that passed the last
    /// SetCurrentNpcTalk filter, ordered by _talkIndex.
    /// </summary>
    List<NpcTalkData> _queCurNpcTalk = new List<NpcTalkData>();
    bool _showTalk = false;
    public int _curTalkListIndex = 0;    
    /// <summary>
    /// Screen position per NPC name key, recorded by SetNpcTalkUIPos; Update uses it to place the
    /// talk box.
    /// </summary>
    Dictionary<string, Vector2> _dicNpcTalkPos = new Dictionary<string, Vector2>();

    
    UI_NpcTalk _uiNpcTalk;

    /// <summary>
    /// Update shows nothing while this is true. The field is public and this class only ever sets
    /// it to true, so outside code has to clear it before a talk box can appear.
    /// </summary>
    public bool _bSetNpcTalkPos = true;

	public UI_NpcTalk NpcTalkUI
	{
		get {
			return _uiNpcTalk;
		}
		set {
			_uiNpcTalk = value;
		}
	}

    public void InitParent(UI_InGameMain parent)
    {
        _InGameMainUI = parent;
    }
    //========================================================= UI 클래스 생성

	public bool ShowTalk
	{
		//UpdateNpcTalk에서 캐릭터의 머리 위에 말허줄을 생성할때 UI에 조건문을 걸어주는 bool
		get {
			return _showTalk;
		}
		set {
			_showTalk = value;
		}
	}

    /// <summary>
    /// Clears all state through DestoryData first, so the previous tournament's lines and positions
    /// are dropped. Always returns true; a row whose Tournament_Index is not an integer is logged
    /// and skipped.
    /// </summary>
    public bool Parse(int iTounamentID)    //대회에 맞는 NPC의 데이타를 파싱한다.
    {
        DestoryData();
        // 캐릭터 시선 및 대화 관련 처리
        XMLDoc xmlDoc = new XMLDoc("GAMEDATA/NpcTalkScript", false);
        int n;
        System.Xml.XmlNodeList TALK_Set_list = xmlDoc.SelectNodes("/db/TALK_Set/TALK_Info");
        foreach (XmlNode node in TALK_Set_list)
        {
            // Only entries whose Tournament_Index equals the given ID or is -1 are kept, since
            // SetCurrentNpcTalk treats -1 as a wildcard.
            if (int.TryParse((node.Attributes["Tournament_Index"]).Value, out n))
            {
                if (n != iTounamentID && n != -1)
                {
                    continue;
                }
                else
                {
                    NpcTalkData data = new NpcTalkData();
                    data.Parse(node);
                    _listCurTournamentTalkData.Add(data);
                }
            }
            else
            {
                Singleton<LogManager>.Instance.LogCrash("NpcTalkScript error:" + node.Value);
                continue;
            }
        }

        return true;
    }
    /// <summary>
    /// Returns null when nothing is queued. Otherwise NpcTalkSelect runs first; if
    /// _curTalkListIndex has passed the end, the talk UI and the queue are cleared and null is
    /// returned.
    /// </summary>
    public NpcTalkData GetNPCTalk()     //RefreshUI에서 호출
    {
        if(_queCurNpcTalk.Count <= 0)
        {
            return null;
        }
        NpcTalkSelect();
        return _curNpcTalk;
    }
    /// <summary>
    /// Resets the queue, index, show flag, positions and loaded lines, and sets _bSetNpcTalkPos so
    /// that Update waits for a fresh position. The UI object itself is left to UIReset or
    /// RemoveCurTalkUI.
    /// </summary>
    public void DestoryData()           //다음 대회 장소로 넘어갈때나, NpcTalkManager를 다시 호출할때 호출한다.
    {
        _queCurNpcTalk.Clear();
        _curTalkListIndex = 0;
        _showTalk = false;
        _curNpcTalk = null;
        
        _dicNpcTalkPos.Clear();
        _bSetNpcTalkPos = true;
        _listCurTournamentTalkData.Clear();
    }
    /// <summary>
    /// Unlike ResetNpcTalkUIPos, this forgets the stored positions, so NPCs fall back to Update's
    /// default spot until they are registered again.
    /// </summary>
    public void ClearTalkPos()          //툴에서 대화 위치를 초기화 해야 할 때 호출한다.
    {
        if(_dicNpcTalkPos.Count <= 0)
        {
            return;
        }
        _dicNpcTalkPos.Clear();
        _bSetNpcTalkPos = true;
    }

	/// <summary>
	/// Destroys the talk UI with Destroy(false) and drops the reference so that Update can build a
	/// new one; the queue state is kept.
	/// </summary>
	public void UIReset()
	{
		if( NpcTalkUI != null )
		{
			NpcTalkUI.Destroy(false);
			NpcTalkUI = null;
		}
	}

    /// <summary>
    /// An index past the end is treated as the end of the conversation, and everything is torn down
    /// through RemoveCurTalkUI.
    /// </summary>
    void NpcTalkSelect()                //GetNPCTalk에서 _conNpcTalk를 하나만 반환하지만 실질적으로 대회가 진행되는 ViewUpdate에서는 _queCurNpcTalk
    {
        if(_queCurNpcTalk.Count <= 0 || _curTalkListIndex >= _queCurNpcTalk.Count)
        {
            RemoveCurTalkUI();
            return;
        }
		_curNpcTalk = _queCurNpcTalk[_curTalkListIndex];
    }

    /// <summary>
    /// Does nothing unless ShowTalk is set, the room is not free rounding, and _bSetNpcTalkPos has
    /// been cleared.
    /// </summary>
    public void Update(int timeElesped) // UI Class의 Draw()에서 호출된다.
    {
        if (!ShowTalk)
        {
            return;
        }
        if( Singleton<RoomManager>.Instance.IsFreeRounding() == true )
        {
            //PrivateMatch에서 연습 경기일때는 대화 창(캐디, NPC)을 보여줄 필요가 없다.
            return;
        }
        if (GetNPCTalk() != null && _showTalk && !_bSetNpcTalkPos)
        {
            //==========================================================생성
            NpcTalkData talk = GetNPCTalk();
            // The display name is localized again from its key each time a box is built.
            talk._npcName = Singleton<LocalizedMgr>.Instance.GetLocalText(talk._npcNameKey);
            //==========================================================LocalText 처리

            float fScale = TextureMgr.Instance.SCALE;
            float fMarginX = GuiManager.Instance.MarginX;
            float fMarginY = GuiManager.Instance.MarginY;

            Vector2 vPos;
            TextureMgr.AlignOPT opt = TextureMgr.AlignOPT.LEFT_TOP;
            bool isLeft = true;
            //NPC의 대화 위치를 찾는다.
            if (_dicNpcTalkPos.ContainsKey(talk._npcNameKey))
            {
				vPos = _dicNpcTalkPos[talk._npcNameKey];
                opt = TextureMgr.AlignOPT.LEFT_TOP;
                isLeft = true;
            }
            else
            {
                vPos = new Vector2(61f * fScale, 100 * fScale);
                opt = TextureMgr.AlignOPT.RIGHT_TOP;
                isLeft = false;
            }
            if (NpcTalkUI == null)
            {
                // Built only when no talk UI exists. Example at scale 1: a stored position (300,
                // 200) places the box at (239, 226), and the default (61, 100) gives (0, 126).
                NpcTalkUI = new UI_NpcTalk(_InGameMainUI, talk, vPos.x - 61f * fScale, vPos.y + 26f * fScale, opt, isLeft);
            }
            
            // Cleared so that the box is built once per request; ShowTalk has to be set again for
            // the next one.
            ShowTalk = false;
        }
    }

    public void MoveNpcTalkUIPos(string nickName, float x, float y) //Npc의 위치를 변경해야 하는 RefreshObject에서 호출
    {
        float fScale = TextureMgr.Instance.SCALE;
		if( _uiNpcTalk == null )
        {
            return;
        }
        // Example at scale 1: a position of (300, 200) moves the box to (195, 226). Nothing
        // happens when no talk UI exists.
        _uiNpcTalk.MoveUIPosition(nickName, new Vector2(x - 105f * fScale, y + 26f * fScale));
    }

    /// <summary>
    /// A known name is overwritten and the live box is moved to it; a new name is only stored, and
    /// nothing is moved.
    /// </summary>
    public void SetNpcTalkUIPos(string nickName, float x, float y)              //RefreshObjet에서 NPC의 위치정하는데 그 위치를 NpcManager에서 저장해둔다. (게임 시작후 한번만 호출됨)
    {
        if (_dicNpcTalkPos.ContainsKey(nickName))
        {
            _dicNpcTalkPos[nickName] = new Vector2(x, y);
            MoveNpcTalkUIPos(nickName, x, y);
            return;
        }
        _dicNpcTalkPos.Add(nickName, new Vector2(x, y));
        
    }
    /// <summary>
    /// Keeps the stored positions but sets _bSetNpcTalkPos, which holds back Update until the flag
    /// is cleared again; does nothing when no position is stored.
    /// </summary>
    public void ResetNpcTalkUIPos()     //툴에서 대화 위치를 초기화 해야 할 때 호출한다.
    {
        if(_dicNpcTalkPos.Count <= 0)
        {
            return;
        }
        _bSetNpcTalkPos = true;
    }
    
    /// <summary>
    /// Ends the current conversation: destroys the box, empties the queue, rewinds the index and
    /// clears the current line.
    /// </summary>
    public void RemoveCurTalkUI()
    {
        if( _uiNpcTalk != null )
        {
			_uiNpcTalk.DestroyNpcTalk();
			_uiNpcTalk = null;
		}
        if(_queCurNpcTalk.Count > 0)
        {
            _queCurNpcTalk.Clear();
            _curTalkListIndex = 0;
        }
        _curNpcTalk = null;
    }

    /// <summary>
    /// Checks the state that GetNPCTalk would use without advancing it or tearing it down: both a
    /// queued line and a current line must be present.
    /// </summary>
    public bool IsShowTalkBox() //ReplaceMacro에서 System메세지내의 매크로 변횐시 해당 데이타가 있는지 체크하는데 사용한다. (GetNPCTalk한번 호출하는 횟수 줄이기 위한 함수)
    {
        if(_queCurNpcTalk.Count == 0)
        {
            return false;
        }
        if (_curNpcTalk == null)
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Rebuilds the queue from scratch for the current moment. Returns early and leaves the old
    /// queue in place when there is no tournament, no local player, or the quest list is null.
    /// </summary>
    public void SetCurrentNpcTalk(NpcTalkData.eTALK_TYPE eType)     //PlayerProcessNormal에서 호출
    {
        if (Singleton<RoomManager>.Instance.CurTournament == null ||
            null == CPlayerManager.MyPlayerInstance())
        {
            return;
        }

        int iTournamentID;
        int holeNumber;
        float dist;
        int hitCount;
        int parNum;
        int holeScore;
        iTournamentID = Singleton<RoomManager>.Instance.CurTournament.ID;
        holeNumber = CTerrain.Instance().GetHoleNumber();
        dist = CUtilPlugin.Instance.GetDistXZ(CPlayerManager.MyPlayerInstance().GetBallPos(), CTerrain.Instance().GetHolePos());
        hitCount = CPlayerManager.MyPlayerInstance().GetShotCount();
        parNum = CTerrain.Instance().GetParNumber();
        // Example: 5 shots on a par 4 gives 1. This value is replaced below whenever a hole result
        // exists.
        holeScore = hitCount - parNum;
        
        Singleton<LogManager>.Instance.LogUnity("hole Score : " + holeScore);

        HoleResult holeResult = Singleton<GameHistoryManager>.Instance.GetHoleResult();
        if (holeResult != null)
        {
            // The player's recorded score replaces the computed one. If a result exists but the
            // player has no row, 1000 is used, so only a HOLEOUT line with value 1000 could match.
            HoleResultData myHoleResultData = holeResult.FindDataByloginID(Singleton<RoomManager>.Instance.MyPlayer.LoginID);
            if (myHoleResultData != null)
            {
                holeScore = myHoleResultData.score;
            }
            else
            {
                holeScore = 1000;
            }
        }


        List<QuestData> listCurQeust = Singleton<QuestManager>.Instance.GetCurQuestList();

        //==========================================================File에서 필요한 정보 가져온다.
        if (listCurQeust == null)
        {
            return;
        }

        if (_curNpcTalk != null)
            _curNpcTalk = null;
        // A blank placeholder, so that IsShowTalkBox finds a current line once the queue fills;
        // GetNPCTalk replaces it with a queued entry.
        _curNpcTalk = new NpcTalkData();
        _queCurNpcTalk.Clear();
        _curTalkListIndex = 0;
        foreach (NpcTalkData curTalk in _listCurTournamentTalkData)
		{
            // Quest index -1 means the line needs no quest. Otherwise the line needs a listed
            // quest with that index that is not yet confirmed as cleared.
            bool isQuest = curTalk._questIndex == -1;

            foreach (QuestData quest in listCurQeust)
            {
                // && binds tighter than ||: a line with quest index -1 passes whatever the quest
                // list holds, including an empty list.
                if (quest.mIndex == curTalk._questIndex && quest._clearQuestConfirm == false || curTalk._questIndex == -1)
                {
                    isQuest = true;
                    break;
                }
            }

            // Playing lines: type TALK_PLAYING, value equal to the shot count, distance in [min,
            // max), and a matching terrain.
            if(curTalk._tournamentIndex == iTournamentID || curTalk._tournamentIndex == -1)
            {
                if(curTalk._hole == holeNumber || curTalk._hole == -1)
                {

                    if (isQuest == true && eType == curTalk._type && eType == NpcTalkData.eTALK_TYPE.TALK_PLAYING
                    && curTalk._value == hitCount && curTalk._holeDistMin <= dist && curTalk._holeDistMax > dist
                        && CheckTerrain(curTalk))
                    {
                        _queCurNpcTalk.Add(curTalk);
                    }
                }
            }
            

			// Hole-out lines: type TALK_HOLEOUT and value equal to holeScore. In both blocks, a
			// tournament or hole of -1 acts as a wildcard.
			if(curTalk._tournamentIndex == iTournamentID || curTalk._tournamentIndex == -1)
			{

                if (curTalk._hole == holeNumber || curTalk._hole == -1)
                {
                    if (isQuest == true && curTalk._type == eType && eType == NpcTalkData.eTALK_TYPE.TALK_HOLEOUT
                     && curTalk._value == holeScore)
                    {
                         _queCurNpcTalk.Add(curTalk);
                    }
                }
			}
			
            // Runs after every row, so the queue is ordered by _talkIndex when the loop ends.
            // List.Sort is not stable, so lines with equal indices have no fixed order.
            _queCurNpcTalk.Sort(
                delegate(NpcTalkData p1, NpcTalkData p2)
                {
                    return p1._talkIndex.CompareTo(p2._talkIndex);
                });
            
		}
    }
    /// <summary>
    /// True when the ball's current object type is listed, or the list holds COUNT as a catch-all.
    /// An empty list or a missing UI_InfoBall3D gives false.
    /// </summary>
    bool CheckTerrain(NpcTalkData curTalk)
    {
        foreach (gs.BALLANGLEOBJECTTYPE curTerrain in curTalk._terrain)
        {
            if (UI_InfoBall3D.Instance == null)
            {
                return false;
            }

            if (UI_InfoBall3D.Instance.GetBallObjType() == curTerrain || curTerrain == gs.BALLANGLEOBJECTTYPE.COUNT)
            {
                return true;
            }
        }	
        return false;
    }
    
    /// <summary>
    /// Returns the message unchanged outside the in-game state or when no talk box is active.
    /// Otherwise every occurrence of each token is replaced.
    /// </summary>
    public string ReplaceNpcTalkMacro(string message) //UIlobby에서 호출
    {
        String strResult = message;

        if (!CEngine.Instance.IsInGameState())  return strResult;

        if (!Singleton<NpcTalkManager>.Instance.IsShowTalkBox())
        {
            return strResult;
        }

        Vector3 vec3Hole = CTerrain.Instance().GetHolePos();
        Vector3 vec3Ball = CPlayerManager.MyPlayerInstance().GetBallPos();

        // The horizontal ball-to-hole distance is truncated to an int before formatting. The
        // height is positive when the hole lies above the ball.
        int iDist = (int)CUtilPlugin.Instance.GetDistXZ(vec3Hole, vec3Ball);
        float fHeigt = vec3Hole.y - vec3Ball.y;

        strResult = strResult.Replace("###D##", Singleton<CUnitManager>.Instance.GetDistanceString(iDist, "n0"));
        strResult = strResult.Replace("###H##", Singleton<CUnitManager>.Instance.GetHeightString(fHeigt, "n1"));

        //-------------클럽
        //1번 우드 거리
        strResult = strResult.Replace("##1W##", string.Format("{0:0.#}", CPlayerManager.MyPlayerInstance().GetClubDist(gs.CLUBTYPE.CT_1W)));
        //3번 우드 거리
        strResult = strResult.Replace("##3W##", string.Format("{0:0.#}", CPlayerManager.MyPlayerInstance().GetClubDist(gs.CLUBTYPE.CT_3W)));
        //5번 우드 거리
        strResult = strResult.Replace("##5W##", string.Format("{0:0.#}", CPlayerManager.MyPlayerInstance().GetClubDist(gs.CLUBTYPE.CT_5W)));
        //3번 아이언 거리
        strResult = strResult.Replace("##3I##", string.Format("{0:0.#}", CPlayerManager.MyPlayerInstance().GetClubDist(gs.CLUBTYPE.CT_3I)));
        //4번 아이언 거리
        strResult = strResult.Replace("##4I##", string.Format("{0:0.#}", CPlayerManager.MyPlayerInstance().GetClubDist(gs.CLUBTYPE.CT_4I)));
        //5번 아이언 거리
        strResult = strResult.Replace("##5I##", string.Format("{0:0.#}", CPlayerManager.MyPlayerInstance().GetClubDist(gs.CLUBTYPE.CT_5I)));
        //6번 아이언 거리
        strResult = strResult.Replace("##6I##", string.Format("{0:0.#}", CPlayerManager.MyPlayerInstance().GetClubDist(gs.CLUBTYPE.CT_6I)));
        //7번 아이언 거리
        strResult = strResult.Replace("##7I##", string.Format("{0:0.#}", CPlayerManager.MyPlayerInstance().GetClubDist(gs.CLUBTYPE.CT_7I)));
        //8번 아이언 거리
        strResult = strResult.Replace("##8I##", string.Format("{0:0.#}", CPlayerManager.MyPlayerInstance().GetClubDist(gs.CLUBTYPE.CT_8I)));
        //9번 아이언 거리
        strResult = strResult.Replace("##9I##", string.Format("{0:0.#}", CPlayerManager.MyPlayerInstance().GetClubDist(gs.CLUBTYPE.CT_9I)));


        //------LR계산 현재 캐디의 기울기 방향 : 오르막 경사 = '-'s
        float fLR = CGauge.Instance.GetSlopeLR();
        // Zero counts as right; only the sign picks the L or R prefix.
        if (fLR < 0)
            strResult = strResult.Replace("##LR##", string.Format("L{0:0.#}", fLR.ToString()));
        else
            strResult = strResult.Replace("##LR##", string.Format("R{0:0.#}", fLR.ToString()));
        //-------------

        //------UD계산 현재 캐디의 기울기 방향 오르막 경사 : EvelUP, 내리막 경사 : EvelDown
        float fUD = CGauge.Instance.GetSlopeFB();
        // Zero counts as UP; negative values give DOWN.
        if (fUD < 0)
            strResult = strResult.Replace("##UD##", string.Format("DOWN{0:0.#}", fUD.ToString()));
        else
            strResult = strResult.Replace("##UD##", string.Format("UP{0:0}", fUD.ToString()));
        //-------------

        return strResult;

    }
}
