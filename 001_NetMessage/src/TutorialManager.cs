/*
 * Loads tutorial step data from the intro and tutorial XML scripts, decides whether a tutorial may
 * start, builds the on-screen object for each step, and keeps per-account progress in PlayerPrefs.
 * Parse and ParseIntro feed AddData, which indexes every step twice: by its start position in a
 * fixed array of 43 slots, and by its tutorial type. MakeTutorial_Start and makeTutorial check a
 * type with CheckCondition and show its first step. NextTutorial and JumpTutorial then move a
 * per-type step index and record completion. The step is shown either as a legacy GuiManager
 * control or as a UGUI view, depending on UIManager.CurrentGUI. Completion flags and view counts
 * go through Save and Load, and the last tournament played goes through SaveLastTournament and
 * LoadLastTournament.
 */
using gs;
using System.Collections.Generic;

using System;
using System.Xml;
using System.Text;
using System.IO;
using UnityEngine;

public class TutorialManager : Singleton<TutorialManager> {

    /// <summary>
    /// Step list of the type being run. It stays null until makeTutorial, NextTutorial or
    /// JumpTutorial assigns it. CheckHubJoinInduction indexes it with the recent type's current
    /// step index.
    /// </summary>
    private List<TutorialDataInfo> m_listTutorialData;

    /// <summary>
    /// gs.MultiSortedDictionary<int : 튜토리얼 스타트 타입, List<int> : 튜토리얼시작시 진행되는 튜토리얼의 타입들. >
    /// </summary>
    private gs.MultiSortedDictionary<TutorialStruct.TUTORIAL_TYPE, TutorialDataInfo>[] m_dicTutoriaStartlData =
         new gs.MultiSortedDictionary<TutorialStruct.TUTORIAL_TYPE, TutorialDataInfo>[43];

    /// <summary>
    /// gs.MultiSortedDictionary<int : 튜토리얼 타입, TutorialData : 튜토리얼 데이터 스트럭쳐>
    /// </summary>
    private gs.MultiSortedDictionary<TutorialStruct.TUTORIAL_TYPE, TutorialDataInfo> m_dicTotalData
        = new gs.MultiSortedDictionary<TutorialStruct.TUTORIAL_TYPE, TutorialDataInfo>();


    /// <summary>
    /// Dictionary<int : 튜토리얼 타입, 인덱스>
    /// </summary>
    private Dictionary<TutorialStruct.TUTORIAL_TYPE, int> m_CurTutorialIndexDic =
         new Dictionary<TutorialStruct.TUTORIAL_TYPE, int>(new TUTORIAL_TYPEComparer());

    /// <summary>
    /// 현재 진행중인 튜토리얼
    /// </summary>
    public UI_Tutorial m_pCurTutorial;

    /// <summary>
    /// eTUTORIAL_TYPE_MAX means no step has been shown yet. It is set only after a step's UI has
    /// been built, and the parameterless NextTutorial and Update advance this type.
    /// </summary>
    TutorialStruct.TUTORIAL_TYPE m_eRecentType = TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_MAX;

    /// <summary>
    /// Set when NextTutorial or JumpTutorial finds the popup queue not executing. Update then calls
    /// NextTutorial(m_eRecentType) on every call until the advance goes through, so a deferred jump
    /// is retried as a plain one-step advance.
    /// </summary>
    private bool m_bWaitTutorial = false;
    public TutorialStruct.TUTORIAL_TYPE eRecentType { get { return m_eRecentType; } }

    /// <summary>
    /// Gates MakeTutorial_Start and StartTutorial. It can only be written, through
    /// SetTutorialModeOn.
    /// </summary>
    private bool m_bTutorialModeOn = true;

    /// <summary>
    /// Tournament ID of the last play, or -1 for none. CheckCondition uses it for play-mode join
    /// conditions. Every completion path resets it to -1 and saves it under its own key.
    /// </summary>
    private int m_iLastTournament = -1;

	public UI_Tutorial_UGUI m_UGuiCurTutorial;

    public Vector3 m_DragPreTargetPos;

    /// <summary>
    /// 직전 플레이 모드
    /// </summary>
    public int LastTournament
    {
        get { return m_iLastTournament; }
        // The setter writes to PlayerPrefs at once. Code that sets the field directly calls
        // SaveLastTournament itself to get the same effect.
        set 
        { 
            m_iLastTournament = value;
            SaveLastTournament();
        }
    }


    /// <summary>
    /// Completion flag per tutorial type. A missing key counts as not complete, so IsClearTutorial
    /// returns false and CheckCondition does not block the type.
    /// </summary>
    Dictionary<TutorialStruct.TUTORIAL_TYPE, bool> m_dicComplete = new Dictionary<TutorialStruct.TUTORIAL_TYPE, bool>();

    /// <summary>
    /// Completion flags and view counts are stored under this prefix plus the login ID, so each
    /// account keeps its own progress. The tournament key is built through SaveManager.MakeSaveKey
    /// instead.
    /// </summary>
    const string mSaveKey = "TutorialV3_";
    const string mSaveTournamentKey = "TutorialV3_Tournament";

    public bool SetTutorialModeOn { set { m_bTutorialModeOn = value; } }
    /// <summary>
    /// Views left per step, keyed by GetTutorialKey. Only steps whose m_ViewCount is not -1 get an
    /// entry.
    /// </summary>
    private Dictionary<string, int> m_dicViewCount = new Dictionary<string, int>();

    /// <summary>
    /// Returns false without doing anything while any tutorial UI is on screen, or when tutorial
    /// mode is off. The start type's integer value indexes the 43-slot array, so a slot that has
    /// never had a step added means there is no tutorial for that start point.
    /// </summary>
    public bool MakeTutorial_Start(TutorialStruct.TUTORIAL_START_TYPE eType, bool bStart = true, TutorialStruct.TUTORIAL_TYPE eTutorialType = TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_MAX)
    {
        if (IsTutorialPlaying() || !m_bTutorialModeOn)
        {
            return false;
        }

        // 튜토리얼 타입을 갖고있지 않은 기준값이라면 거짓을 리턴해준다. 
        if (m_dicTutoriaStartlData[(int)eType] == null)
        {
            return false;
        }

        // 튜토리얼 타입을 지정하지 않았다면 해당 스타트 지점부터 검색해준다.
        if (eTutorialType == TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_MAX)
        {
            // 해당 스타트 지점에 걸려있는 튜토리얼타입.
            var temp = m_dicTutoriaStartlData[(int)eType];

            // Each list holds the entries added under one tutorial type. Only the first entry is
            // used to name the type to try, and types are tried in the dictionary's iteration
            // order until makeTutorial accepts one.
            List<TutorialDataInfo> kDataList = temp.GetFirstData();
            while (kDataList != null && kDataList.Count != 0)
            {
                if (makeTutorial(kDataList[0].m_TutorialType, bStart))
                {
                    string sTutor_Type = string.Empty;
                    gs.XMLUtil.EnumToString<TutorialStruct.TUTORIAL_START_TYPE>((int)eType, ref sTutor_Type, "TUTORIAL_START_TYPE_");
                    string sStart_Type = string.Empty;
                    gs.XMLUtil.EnumToString<TutorialStruct.TUTORIAL_TYPE>((int)kDataList[0].m_TutorialType, ref sStart_Type, "TUTORIAL_TYPE_");
                    LogManager.Instance.Log("<color=blue> jdoe] makeTutorial : " + sTutor_Type + " / " + sStart_Type + "</color>");
                    return true;
                }
                else
                {
                    kDataList = temp.GetNextData();
                }
            }
        }
        else 
        {
            // 특정 타입이 넘어왔다면, 해당 데이터 고심안하고 바로 make 값을 리턴해준다. 
            string sTutor_Type = string.Empty;
            gs.XMLUtil.EnumToString<TutorialStruct.TUTORIAL_START_TYPE>((int)eType, ref sTutor_Type, "TUTORIAL_START_TYPE_");
            string sStart_Type = string.Empty;
            gs.XMLUtil.EnumToString<TutorialStruct.TUTORIAL_TYPE>((int)eTutorialType, ref sStart_Type, "TUTORIAL_TYPE_");
            // With an explicit type the join conditions are still checked inside makeTutorial, but
            // this branch returns true whatever makeTutorial returned.
            makeTutorial(eTutorialType, bStart);
            LogManager.Instance.Log("<color=blue> jdoe] makeTutorial : " + sTutor_Type + " / " + sStart_Type + "</color>");
            return true;
        }

        return false;
    }

    ///////////////////////////////////////////////////////////
    private bool makeTutorial(TutorialStruct.TUTORIAL_TYPE type, bool bStart = true)
    {
        if (!CheckCondition(type))
            return false;

        // A legacy tutorial that is still referenced is ended before the new type's UI replaces
        // it.
        if (m_pCurTutorial != null)
        {
            SetCurTutorialIndex(type, 999);
            m_pCurTutorial.End();
        }

        int nNextIdx = 0;

        // SetCurTutorialIndex only writes types that AddData registered, so an unregistered type
        // keeps reading 999 from GetCurTutorialIndex.
        SetCurTutorialIndex(type, nNextIdx);

        // Clears any pending deferred advance, so that Update does not push the freshly made
        // tutorial past its first step.
        m_bWaitTutorial = false;

        // m_listTutorialData is shared by all methods and always points at the steps of the
        // tutorial made, advanced or jumped to last.
        m_listTutorialData = m_dicTotalData[type];
        if (m_listTutorialData == null || m_listTutorialData.Count == 0)
            return false;

        //튜토리얼 초기 셋팅.
        TutorialStartSetting();

		// On UGUI only m_UGuiCurTutorial is set and m_pCurTutorial keeps its old value. The
		// legacy-only queries such as IsControlEx and IsShotTutorial read m_pCurTutorial, so they
		// only see legacy steps.
		if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.UGUI)
		{
			m_UGuiCurTutorial = TutorialUGUIFactory(m_listTutorialData[nNextIdx], bStart);
		}
		else
		{
			m_pCurTutorial = TutorialUIFactory(m_listTutorialData[nNextIdx], bStart);
			m_pCurTutorial.Init();
		}
        m_eRecentType = type;

        return true;
    }
    /////////////////////////////////////////////////////////
    private void TutorialStartSetting()
    {
        UI_MainMenuTopBtnSet.mPage = 0;
        GolfShopActionMgr.Instance.InitSelectLockerTap();
        GolfShopActionMgr.Instance.mLockerTapScrollPage = 0;
        GolfShopActionMgr.Instance.mSelectLockerFashionScrollPage = 0;
    }

    /////////////////////////////////////////////////////////
    public void NextTutorial(TutorialStruct.TUTORIAL_TYPE type, bool bStart = true, int nNextCount = 1)
    {
        if (!Singleton<PopUpQueMgr>.Instance.Excute)
        {
            m_bWaitTutorial = true;
            m_pCurTutorial = null;
            return;
        }


        m_bWaitTutorial = false;

        // For a type with no index entry this starts from 999, and SetCurTutorialIndex then
        // ignores the write.
        int nNextIdx = GetCurTutorialIndex(type);
        nNextIdx += nNextCount;

        SetCurTutorialIndex(type, nNextIdx);

        m_listTutorialData = m_dicTotalData[type];
        if (nNextIdx < m_listTutorialData.Count)
        {
            // A step flagged m_bComplete marks the whole type complete and saves as soon as it is
            // reached, before it is shown. Steps after it still play, but the type will no longer
            // pass CheckCondition.
            if (m_listTutorialData[nNextIdx].m_bComplete)
            {
              
                if (m_dicComplete.ContainsKey(type))
                {
                    m_dicComplete[type] = true;
                }
                else
                {
                    m_dicComplete.Add(type, true);
                }

                m_iLastTournament = -1;
                SaveLastTournament();

                Save();
            }

            // IsViewCount uses up one view and saves. A step with no views left is skipped by
            // recursing with a one-step advance, and that repeats until a viewable step or the end
            // of the list is reached.
            eViewCountState ViewCount_State = IsViewCount(m_listTutorialData[nNextIdx]);
            if (ViewCount_State == eViewCountState.MAX_VIEW_COUNT)
            {
                NextTutorial(type);
                return;
            }
			
			if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.UGUI)
			{
				m_UGuiCurTutorial = TutorialUGUIFactory(m_listTutorialData[nNextIdx], bStart);
			}
			else
			{
				m_pCurTutorial = TutorialUIFactory(m_listTutorialData[nNextIdx], bStart);
				m_pCurTutorial.Init();
			}

            m_eRecentType = type;
        }
        else
        {
            if (m_dicComplete.ContainsKey(type))
            {
                m_dicComplete[type] = true;
            }
            else
            {
                m_dicComplete.Add(type, true);
            }


            m_iLastTournament = -1;
            SaveLastTournament();

            m_pCurTutorial = null;

            Save();
        }
    }

    /// <summary>
    /// Clears the flags in memory only. The cleared state reaches PlayerPrefs on the next Save.
    /// </summary>
    public void CompleteListClear()
    {
        m_dicComplete.Clear();
    }

    /// <summary>
    /// 튜토리얼 넘버로 튜토리얼 점프하기.
    /// </summary>
    public void JumpTutorial(TutorialStruct.TUTORIAL_TYPE type, int JumpNumber, bool bStart = true)
    {
        if (!Singleton<PopUpQueMgr>.Instance.Excute)
        {
            m_bWaitTutorial = true;
            m_pCurTutorial = null;
            return;
        }


        m_bWaitTutorial = false;

        // The index is looked up in the step list of the given type, which m_listTutorialData is
        // set to first. FindIndex returns -1 when no step has the given number.
        m_listTutorialData = m_dicTotalData[type];
        int nNextIdx = m_listTutorialData.FindIndex(rx => rx.m_nTutorialIndex == JumpNumber);

        SetCurTutorialIndex(type, nNextIdx);

        if (0 <= nNextIdx && nNextIdx < m_listTutorialData.Count)
        {
            if (m_listTutorialData[nNextIdx].m_bComplete)
            {

                if (m_dicComplete.ContainsKey(type))
                {
                    m_dicComplete[type] = true;
                }
                else
                {
                    m_dicComplete.Add(type, true);
                }

                m_iLastTournament = -1;
                SaveLastTournament();

                Save();
            }

            // An exhausted step is skipped by calling NextTutorial, which advances one position
            // from the jumped-to index.
            eViewCountState ViewCount_State = IsViewCount(m_listTutorialData[nNextIdx]);
            if (ViewCount_State == eViewCountState.MAX_VIEW_COUNT)
            {
                NextTutorial(type);
                return;
            }
 
			if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.UGUI)
			{
				m_UGuiCurTutorial = TutorialUGUIFactory(m_listTutorialData[nNextIdx], bStart);
			}
			else
			{
				m_pCurTutorial = TutorialUIFactory(m_listTutorialData[nNextIdx], bStart);
				m_pCurTutorial.Init();
			}

            m_eRecentType = type;
        }
        else
        {
            // The indexer assignment adds the key if it is absent, which matches the
            // ContainsKey-then-Add form used in NextTutorial.
            m_dicComplete[type] = true;
            m_pCurTutorial = null;

            m_iLastTournament = -1;
            SaveLastTournament();

            Save();
        }
    }

    /// <summary>
    /// A step with m_ViewCount of -1 is unlimited and gets no counter. Otherwise the counter is
    /// seeded from the data the first time the step is seen, and a value loaded from the save takes
    /// precedence. With m_ViewCount 2, the first and second showings return VIEW, leaving 1 and
    /// then 0, and the third returns MAX_VIEW_COUNT. A value of 0 means the step is never shown.
    /// </summary>
    private eViewCountState IsViewCount(TutorialDataInfo data)
    {
        if (data.m_ViewCount == -1)
        {
            return eViewCountState.NONE;
        }

        string Key = GetTutorialKey(data);

        if (m_dicViewCount.ContainsKey(Key) == false)
        {
            m_dicViewCount.Add(Key, data.m_ViewCount);
        }

        if (m_dicViewCount[Key] <= 0)
        {
            return eViewCountState.MAX_VIEW_COUNT;
        }

        m_dicViewCount[Key]--;
        Save();

        return eViewCountState.VIEW;
    }

    /// <summary>
    /// Builds the type's enum name, a comma, then the step number. These strings are written to the
    /// save, so renaming an enum member or renumbering steps detaches the stored counts.
    /// </summary>
    private string GetTutorialKey(TutorialDataInfo data)
    {
        return string.Format("{0},{1}", data.m_TutorialType, data.m_nTutorialIndex);
    }

    /////////////////////////////////////////////////////////
    public void NextTutorial()
    {
        if (!IsTutorialPlaying())
            return;

        NextTutorial(m_eRecentType);
    }



    /// <summary>
    /// NONE means unlimited views, MAX_VIEW_COUNT means no views are left, and VIEW means the step
    /// was shown and one view was used up. IsViewCount never returns MAX.
    /// </summary>
    enum eViewCountState
    {
        NONE,
        MAX_VIEW_COUNT,
        VIEW,
        MAX,
    }
    /////////////////////////////////////////////////////////
    private int GetCurTutorialIndex(TutorialStruct.TUTORIAL_TYPE type)
    {
        if (m_CurTutorialIndexDic.ContainsKey(type) == false)
            return 999;
        return m_CurTutorialIndexDic[type];
    }
    /////////////////////////////////////////////////////////
    private void SetCurTutorialIndex(TutorialStruct.TUTORIAL_TYPE type, int Idx)
    {
        if (m_CurTutorialIndexDic.ContainsKey(type) == false)
            return;

        m_CurTutorialIndexDic[type] = Idx;
    }
    /////////////////////////////////////////////////////////
    public void Skip(TutorialStruct.TUTORIAL_TYPE eTutorialType)
    {

        m_dicComplete[eTutorialType] = true;
        ClearAssociatedTutorial(eTutorialType);
        Save();

        if (CheckHubJoinInduction() == true)
            Singleton<HubJoinInductionManager>.Instance.OnHubJoin();

        DestroyTutorial();
    }
    /////////////////////////////////////////////////////////
    public void DestroyTutorial()
    {
        if (m_pCurTutorial != null)
            m_pCurTutorial = null;

        if (!IsTutorialPlaying())
        {
            return;
        }

        int nCtrlCnt = GuiManager.Instance.Canvas.GetChildControlCount();
        for (int i = nCtrlCnt - 1; i >= 0; i--)
        {
            GuiControl pCtrl = GuiManager.Instance.Canvas.GetChildControl(i);
            UI_Tutorial pTuttorial = pCtrl as UI_Tutorial;
            if (pTuttorial != null)
            {
                pTuttorial.DestroyCtrl(false);
            }
        }

        // UGUI
        // 삭제
        UIBase UI_TutorialUGUI = UIManager.Instance.GetLastUIBase<UI_Tutorial_UGUI>();
        if(UI_TutorialUGUI != null)
        {
            UI_TutorialUGUI.Pop(true);
        }
    }
    /////////////////////////////////////////////////////////
    protected UI_Tutorial TutorialUIFactory(TutorialDataInfo kTutorialInfo, bool bStart)
    {
        string sTutor_Type = string.Empty;
        gs.XMLUtil.EnumToString<TutorialStruct.TUTORIAL_TYPE>((int)kTutorialInfo.m_TutorialType, ref sTutor_Type, "TUTORIAL_TYPE_");
        LogManager.Instance.Log("jdoe] Tutorial - UIFactory : TutorialDataInfo : " + sTutor_Type);
        switch (kTutorialInfo.m_EventType)
        {
            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_CLICK:
                return new UI_Tutorial_ClickBtn(kTutorialInfo, bStart);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_DRAG_LEFT:
                return new UI_Tutorial_LeftDrag(kTutorialInfo, bStart);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_DRAG_RIGHT:
                return new UI_Tutorial_RightDrag(kTutorialInfo, bStart);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_CLICK_CANVAS:
                return new UI_Tutorial_Click_Canvas(kTutorialInfo, bStart);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_CLICK_VIEW:
                return new UI_Tutorial_Click_View(kTutorialInfo, bStart);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_CLICK_TEXTBOX:
            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_CLICK_TEXTBOX_IMG1:
                return new UI_Tutorial_Click_TextBox(kTutorialInfo, bStart);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_DRAG_CTRLZONE_START:
                return new UI_Tutorial_ControlZone_Start(kTutorialInfo, bStart);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_DRAG_CTRLZONE_END:
                return new UI_Tutorial_ControlZone_End(kTutorialInfo, bStart);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_CLICK_SHOT:
                return new UI_Tutorial_ClickShot(kTutorialInfo, bStart);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_NPC_SHOT:
                return new UI_Tutorial_NPCShot(kTutorialInfo, bStart);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_SHOT:
                return new UI_Tutorial_CustomShot(kTutorialInfo, bStart);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_DRAG_LEFT_INGAME:
                return new UI_Tutorial_LeftDragInGame(kTutorialInfo, bStart);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_DRAG_RIGHT_INGAME:
                return new UI_Tutorial_RightDragInGame(kTutorialInfo, bStart);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_WAIT_SHOT:
                return new UI_Tutorial_WaitShot(kTutorialInfo, bStart, true);
            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_WAIT_PUT:
                return new UI_Tutorial_WaitPut(kTutorialInfo, bStart, true);
            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_WAIT_CTRLZONE:
                return new UI_Tutorial_WaitCtrlZone(kTutorialInfo, bStart, true);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_CLICK_NEXT:
                return new UI_Tutorial_ClickNext(kTutorialInfo, bStart);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_CLICK_NEXT2:
                return new UI_Tutorial_ClickNext2(kTutorialInfo, bStart);
            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_QUEST_START:
                return new UI_Tutorial_QuestStart(kTutorialInfo, bStart);
            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_QUEST_SUCCESS:
                return new UI_Tutorial_QuestSuccess(kTutorialInfo, bStart);
            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_QUEST_FAIL:
                return new UI_Tutorial_QuestFail(kTutorialInfo, bStart);
            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_QUEST_CLEAR:
                return new UI_Tutorial_QuestClear(kTutorialInfo, bStart);
            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_QUEST_CONCED:
                return new UI_Tutorial_QuestConced(kTutorialInfo, bStart);
            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_QUEST_COMPLETE:
                return new UI_Tutorial_QuestComplete(kTutorialInfo, bStart);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_CLICK_TEXTBOX_JUMP_TUTORIAL:
                return new UI_Tutorial_Click_TextBox_JumpTutorial(kTutorialInfo, bStart);

            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_TARGET_VIEW:
                return new UI_Tutorial_TargetView(kTutorialInfo, bStart);
            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_SHOT_END:
                return new UI_Tutorial_ShotEnd(kTutorialInfo, bStart, true);
            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_CONTROL_EX:
                return new UI_Tutorial_ControlEx(kTutorialInfo, bStart);
            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_PUTT_CONTROL_EX:
                return new UI_Tutorial_PuttControlEx(kTutorialInfo, bStart);
            case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_WAIT_QUEST_COMPLTE:
                return new UI_Tutorial_WaitQuestComplete(kTutorialInfo, bStart);
			case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_RETURN_SHOT:
				return new UI_Tutorial_Return_Shot(kTutorialInfo, bStart);
			default:
                return new UI_Tutorial_Click(kTutorialInfo, bStart);
        }
    }

	/// <summary>
	/// UGUI 튜토리얼 초기화.
	/// </summary>
	protected UI_Tutorial_UGUI TutorialUGUIFactory(TutorialDataInfo kTutorialInfo, bool bStart)
	{
		string sTutorType = string.Empty;
		XMLUtil.EnumToString<TutorialStruct.TUTORIAL_TYPE>((int)kTutorialInfo.m_TutorialType, ref sTutorType, "TUTORIAL_TYPE_");
		LogManager.Instance.Log("jdoe] Tutorial - UGUIFactory : TutorialDataInfo : " + sTutorType);

        UI_Tutorial_UGUI tt = null;
		switch (kTutorialInfo.m_EventType)
		{
		case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_CLICK:
			tt = UIManager.Instance.Push<UI_Tutorial_UGUI>("Tutorial/TutorialFocus", false, false);
			tt.Initalize(kTutorialInfo);
			return tt;

		case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_CLICK_TEXTBOX:
			tt = UIManager.Instance.Push<UI_Tutorial_UGUI_Click_TextBox>("Tutorial/TutorialFocus", false, false);
			tt.Initalize(kTutorialInfo);
			return tt;

		// The stage-select and scroll cases break out instead of returning, so the caller stores
		// null in m_UGuiCurTutorial for these steps while the pushed view stays on screen.
		case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_STAGE_START_TARGET:
			UI_Tutorial_UGUI_StageSelect tt2 = UIManager.Instance.Push<UI_Tutorial_UGUI_StageSelect>("Tutorial/TutorialFocus", false, false);
			tt2.Initalize(kTutorialInfo);
			break;

		case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_DRAG_LEFT:
		case TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_DRAG_RIGHT:
			UI_Tutorial_UGUI_Scroll tt3 = UIManager.Instance.Push<UI_Tutorial_UGUI_Scroll>("Tutorial/TutorialFocus", false, false);
			tt3.Initalize(kTutorialInfo);
			break;
		default:
            tt = UIManager.Instance.Push<UI_Tutorial_UGUI>("Tutorial/TutorialFocus", false, false);
            tt.Initalize(kTutorialInfo);
            return tt;
		}
		return null;
    }
    /////////////////////////////////////////////////////////
    protected bool CheckCondition(TutorialStruct.TUTORIAL_TYPE type)
    {
        // 클럽과 케디백 두개 다 갖고 있지 않을 경우 해당 튜토리얼은 실행되지 않게 한다.
        if (type == TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_COMPOSE1)
        {
            InvenClubItem kClubItem = Singleton<InvenManager>.Instance.GetFirstClubItem(true);
            InvenClubItem kEquipClub = Singleton<InvenManager>.Instance.GetEquipClub();

            InvenGolfBagItem kFisrtBagItem = Singleton<InvenManager>.Instance.GetFirstGolfBagItem();
            InvenGolfBagItem kEquipGolfBag = Singleton<InvenManager>.Instance.GetEquipGolfBag();

            if (kClubItem == null && kEquipClub == null && kFisrtBagItem == null && kEquipGolfBag == null)
            {
                return false;
            }
        }

        if (!Singleton<PopUpQueMgr>.Instance.Excute)
        {
            return false;
        }

        List<TutorialDataInfo> tempList = m_dicTotalData[type];
        if (tempList.Count == 0)
        {
            return false;
        }

        // -1 means no quest-clear condition. When the named tournament's quests are not all
        // cleared, a type already marked complete is reset to not complete and saved, so it can
        // run again.
        if (tempList[0].m_JoinCondition.m_nTournamentAllQuestClear != -1)
        {
            if (!Singleton<QuestManager>.Instance.IsAllQuestClearTournament(tempList[0].m_JoinCondition.m_nTournamentAllQuestClear))
            {
                if (m_dicComplete.ContainsKey(type))
                {
                    if (m_dicComplete[type])
                    {
                        m_dicComplete[type] = false;
                        Save();
                    }

                }
            }
       
        }

        // With no last tournament this asks for ID -1. A type with a play-mode condition then
        // fails as soon as no tournament comes back.
        Tournament kPreTour = Singleton<DivisionManager>.Instance.GetTournament(m_iLastTournament);

        if (tempList[0].m_JoinCondition.IsCheckPlayModeCondition())
        {
            if (kPreTour == null)
                return false;
            if (!tempList[0].m_JoinCondition.IsLastPlayMode(kPreTour.m_eGameMode))
            {
                return false;
            }
        }

        if (m_dicComplete.ContainsKey(type))
        {
            if (m_dicComplete[type])
            {
                return false;
            }
        }

        if (!m_dicTotalData.ContainsKey(type))
        {
            return false;
        }

        int playerlevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
        byte playergrade = (byte)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
        return tempList[0].m_JoinCondition.IsEnable(playerlevel, (NetMessage.eCHAR_GRADE)playergrade); 
    }

    /////////////////////////////////////////////////////////
    public void StartTutorial()
    {
        if (!IsTutorialPlaying() || Singleton<PopUpQueMgr>.Instance.CurPopup != null || !m_bTutorialModeOn)
            return;

        m_pCurTutorial.StartTutorial();
    }
    /////////////////////////////////////////////////////////
    public bool IsTutorialPlaying()
    {
        int nCtrlCnt = GuiManager.Instance.Canvas.GetChildControlCount();
        for (int i = nCtrlCnt - 1; i >= 0; i--)
        {
            GuiControl pCtrl = GuiManager.Instance.Canvas.GetChildControl(i);
            UI_Tutorial pTuttorial = pCtrl as UI_Tutorial;
            if (pTuttorial != null)
            {
                return true;
            }
        }
		// UGUI 
        if(UIManager.Instance.GetUIBase<UI_Tutorial_UGUI>() != null)
        {
            return true;
        }
        return false;
    }
    /////////////////////////////////////////////////////////
    public bool IsTutorialPlaying(TutorialStruct.TUTORIAL_TYPE eType)
    {
        int nCtrlCnt = GuiManager.Instance.Canvas.GetChildControlCount();
        for (int i = nCtrlCnt - 1; i >= 0; i--)
        {
            GuiControl pCtrl = GuiManager.Instance.Canvas.GetChildControl(i);
            UI_Tutorial pTuttorial = pCtrl as UI_Tutorial;
            if (pTuttorial != null && m_eRecentType == eType)
            {
                return true;
            }
        }

        return false;
    }
    /////////////////////////////////////////////////////////
    public bool IsControlEx()
    {
        if (!IsTutorialPlaying() || m_pCurTutorial == null)
        {
            return false;
        }

        if (m_pCurTutorial.GetEventType() == TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_CONTROL_EX ||
            m_pCurTutorial.GetEventType() == TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_PUTT_CONTROL_EX)
        {
            return true;
        }
        return false;
    }

    /////////////////////////////////////////////////////////
    public bool IsCustomShotTutorial()
    {
        if (!IsTutorialPlaying() || m_pCurTutorial == null)
        {
            return false;
        }

        if (m_pCurTutorial.GetEventType() == TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_SHOT)
        {
            return true;
        }
        return false;
    }
    /////////////////////////////////////////////////////////
    public bool IsShotTutorial()
    {
        if (!IsTutorialPlaying() || m_pCurTutorial == null)
        {
            return false;
        }

        if (m_pCurTutorial.GetEventType() == TutorialStruct.TUTORIAL_EVENT_TYPE.eTUTORIAL_EVENT_TYPE_CLICK_SHOT)
        {
            return true;
        }
        return false;
    }
    /////////////////////////////////////////////////////////
    public UI_Tutorial_ClickShot GetShotTutorial()
    {
        return m_pCurTutorial as UI_Tutorial_ClickShot;
    }
    /////////////////////////////////////////////////////////
    public float GetCurTutorialValue(int Idx = 0)
    {
        if (!IsTutorialPlaying() || m_pCurTutorial == null)
            return -1.0f;

        return m_pCurTutorial.GetValue(Idx);
    }
    /////////////////////////////////////////////////////////
    public void AddData(TutorialDataInfo kData)
    {
        if (m_dicTutoriaStartlData[(int)kData.m_TutorialStartPos] == null)
        {
            m_dicTutoriaStartlData[(int)kData.m_TutorialStartPos] 
                = new gs.MultiSortedDictionary<TutorialStruct.TUTORIAL_TYPE, TutorialDataInfo>();            
        }

        m_dicTutoriaStartlData[(int)kData.m_TutorialStartPos].Add(kData.m_TutorialType, kData);
        m_dicTotalData.Add(kData.m_TutorialType, kData);

        if (!m_CurTutorialIndexDic.ContainsKey(kData.m_TutorialType))
        {
            m_CurTutorialIndexDic.Add(kData.m_TutorialType, 0);
        }

    }
    /// <summary>
    /// Removes steps of the given difficulty from both indexes. Each list is walked backwards so
    /// that removing an entry does not skip the one after it. Index entries and completion flags
    /// are left unchanged.
    /// </summary>
    public void DelData(int difficult)
    {
        for (int i = 0; i < 43; ++i)
        {
            var temp = m_dicTutoriaStartlData[i];
            if (temp == null)
            {
                continue;
            }

            List<TutorialDataInfo> kList = temp.GetFirstData();
            while (kList != null && kList.Count != 0)
            {
                for (int j = kList.Count - 1; j >= 0; --j)
                {
                    if (kList[j].m_Difficult == difficult)
                    {
                        kList.Remove(kList[j]);
                    }
                }

                kList = temp.GetNextData();
            }
        }

        var p = m_dicTotalData.GetFirstData();
        while(p != null && p.Count != 0)
        {
            for(int i = p.Count-1; i>=0 ; --i )
            {
                if(p[i].m_Difficult == difficult)
                {
                    p.Remove(p[i]);
                }
            }
            p = m_dicTotalData.GetNextData();
        }


    }
    /// <summary>
    /// Empties every start-position slot and the per-type index. m_CurTutorialIndexDic keeps its
    /// entries.
    /// </summary>
    public void InitData()
    {
        for (int i = 0; i < 43; ++i)
        {
            var temp = m_dicTutoriaStartlData[i];
            if (temp != null)
            {
                temp.DestroyAll();
                m_dicTutoriaStartlData[i] = null;
            }
        }
        m_dicTotalData.DestroyAll();
    }
    /////////////////////////////////////////////////////////
    public bool ParseIntro()
    {
        string tFilePath = "GAMEDATA/IntroScript";
        XMLDoc xmlDoc = new XMLDoc(tFilePath, false);

        

        XmlNodeList cuts = xmlDoc.SelectNodes("/db/Intro_Set/Intro_Info");
        foreach (XmlNode node_cut in cuts)
        {
            var elem_cut = node_cut as XmlElement;
            TutorialDataInfo obj = new TutorialDataInfo();
            if (obj.Parse(elem_cut))
            {
                AddData(obj);
            }
        }
        return true;
    }

    /////////////////////////////////////////////////////////
    public bool Parse()
    {
        // Same flow as ParseIntro, reading Tutorial_Info elements from the tutorial script.
        string tFilePath = "GAMEDATA/TutorialScript";
        XMLDoc xmlDoc = new XMLDoc(tFilePath, false);

        

        XmlNodeList cuts = xmlDoc.SelectNodes("/db/Tutorial_Set/Tutorial_Info");
        foreach (XmlNode node_cut in cuts)
        {
            var elem_cut = node_cut as XmlElement;
            TutorialDataInfo obj = new TutorialDataInfo();
            if (obj.Parse(elem_cut))
            {
                AddData(obj);
            }
        }
        return true;
    }
    /// <summary>
    /// Stores completion flags and view counts as one XML string under mSaveKey plus the login ID.
    /// It runs on every completion and every counted view.
    /// </summary>
    public void Save()
    {
        string strData = string.Empty;

        SaveData(ref strData);

        string _key = mSaveKey + Singleton<LoginData>.Instance.GetLoginID();
        PlayerPrefs.SetString(_key, strData);
    }

    /// <summary>
    /// The root is TutorialSet. It holds one TutorialCompleteInfo element per flag, with
    /// Tutorial_Type as the enum name and Complete as "True" or "False", and one TutorialViewInfo
    /// element per view counter.
    /// </summary>
    private void SaveData(ref string strData)
    {
        XmlDocument doc = new XmlDocument();
        XmlNode docNode = doc.DocumentElement;
        XmlDeclaration node = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
        XmlElement Root = doc.CreateElement("TutorialSet");
        doc.AppendChild(Root);

        Dictionary<TutorialStruct.TUTORIAL_TYPE, bool>.Enumerator kComplete = m_dicComplete.GetEnumerator();
        while (kComplete.MoveNext())
        {
            
            XmlElement subNode = doc.CreateElement("TutorialCompleteInfo");
            Root.AppendChild(subNode);

            subNode.SetAttribute("Tutorial_Type", kComplete.Current.Key.ToString());
            subNode.SetAttribute("Complete", kComplete.Current.Value.ToString());
        }

        Dictionary<string, int>.Enumerator kViewCount = m_dicViewCount.GetEnumerator();
        while (kViewCount.MoveNext())
        {
            XmlElement subNode = doc.CreateElement("TutorialViewInfo");
            Root.AppendChild(subNode);

            subNode.SetAttribute("TutorialKey", kViewCount.Current.Key.ToString());
            subNode.SetAttribute("ViewCount", kViewCount.Current.Value.ToString());
        }


        StringWriter sw = new StringWriter();
        XmlTextWriter xw = new XmlTextWriter(sw);
        doc.Save(xw);
        strData = sw.ToString();
    }

    /// <summary>
    /// PlayerPrefs.GetString returns an empty string when the key is missing, which LoadData treats
    /// as a new account.
    /// </summary>
    public void Load()
    {
        string _key = mSaveKey + Singleton<LoginData>.Instance.GetLoginID();
        LoadData(PlayerPrefs.GetString(_key));
    }

    /// <summary>
    /// Always reloads the last tournament first. An empty string resets every flag to not complete.
    /// Malformed XML returns without touching the current flags. Completion flags are replaced as a
    /// whole, and entries whose type name no longer parses are dropped. View counts are merged, so
    /// counters already in memory keep their values.
    /// </summary>
    public void LoadData(string strData)
    {
        LoadLastTournament();

        if (strData == string.Empty)
        {
            MakeCompleteInfo();
            return;
        }

        XmlDocument doc = new XmlDocument();
        try
        {
            doc.LoadXml(strData);
        }
        catch(System.Xml.XmlException)
        {
            return;
        }

        m_dicComplete.Clear();

        XmlNodeList cut_list = doc.SelectNodes("TutorialSet/TutorialCompleteInfo");

        foreach (XmlNode cut_node in cut_list)
        {
            var cut = cut_node as XmlElement;

            if (cut == null)
            {
                Debug.Log(" Tutorial LoadData Null ");
                continue;
            }

            TutorialStruct.TUTORIAL_TYPE eTutorialType = TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_MAX;

            if (XMLUtil.StringToEnum<TutorialStruct.TUTORIAL_TYPE>(cut.GetAttribute("Tutorial_Type"), ref eTutorialType))
            {
                bool bComplete = XMLUtil.ParseBool(cut.GetAttribute("Complete"));

                m_dicComplete.Add(eTutorialType, bComplete);
            }
        }

        cut_list = doc.SelectNodes("TutorialSet/TutorialViewInfo");
        foreach (XmlNode cut_node in cut_list)
        {
            var cut = cut_node as XmlElement;

            if (cut == null)
            {
                Debug.Log(" Tutorial LoadData Null ");
                continue;
            }

            string Key = cut.GetAttribute("TutorialKey");
            int _view_count = int.Parse(cut.GetAttribute("ViewCount"));

            if (m_dicViewCount.ContainsKey(Key) == false)
            {
                m_dicViewCount.Add(Key, _view_count);
            }
        }
    }

    #region 직전 튜토리얼 플레이 토너식 저장
    /// <summary>
    /// Writes a TutorialTournament root with one Tournament element whose ID attribute holds
    /// m_iLastTournament, -1 included.
    /// </summary>
    public void SaveLastTournament()
    {
        string strData = string.Empty;

        XmlDocument doc = new XmlDocument();
        XmlNode docNode = doc.DocumentElement;
        XmlDeclaration node = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
        XmlElement Root = doc.CreateElement("TutorialTournament");
        doc.AppendChild(Root);

        XmlElement subNode = doc.CreateElement("Tournament");
        Root.AppendChild(subNode);

        subNode.SetAttribute("ID", m_iLastTournament.ToString());

        StringWriter sw = new StringWriter();
        XmlTextWriter xw = new XmlTextWriter(sw);
        doc.Save(xw);
        strData = sw.ToString();

        PlayerPrefs.SetString(Singleton<SaveManager>.Instance.MakeSaveKey(mSaveTournamentKey), strData);
    }

    /// <summary>
    /// The value is reset to -1 first, so every early return leaves it at -1.
    /// </summary>
    public void LoadLastTournament()
    {
        ResetLocalLastTournament();

        XmlDocument doc = new XmlDocument();

        try
        {
            doc.LoadXml(PlayerPrefs.GetString(Singleton<SaveManager>.Instance.MakeSaveKey(mSaveTournamentKey), string.Empty));
        }
        catch (Exception)
        {
            // 빈스트링이 들어가 있었을경우 넘어가게 된다. 
            ResetLocalLastTournament();
            return;
        }

        var TutorialTournament = doc.SelectSingleNode("TutorialTournament/Tournament") as XmlElement;
        if (TutorialTournament == null)
        {
            LogManager.Instance.LogError(" TutorialTournament LoadData Version is Null ");
            ResetLocalLastTournament();
            return;
        }
        // int.TryParse writes 0 on failure, so an unreadable ID attribute becomes tournament 0
        // rather than -1.
        int.TryParse(TutorialTournament.GetAttribute("ID"), out m_iLastTournament);
    }

    public bool ResetLocalLastTournament()
    {
        m_iLastTournament = -1;
        return true;
    }
    #endregion
    /////////////////////////////////////////////////////////
    public void MakeCompleteInfo()
    {
        m_dicComplete.Clear();
        for (int i = 0; i < 79; ++i)
        {
            m_dicComplete.Add((TutorialStruct.TUTORIAL_TYPE)i, false);
        }
    }
    /////////////////////////////////////////////////////////
    public void DrawRenderTarget()
    {
        if (m_pCurTutorial != null)
        {
            m_pCurTutorial.DrawRenderTarget();
        }
    }

    /////////////////////////////////////////////////////////
    public void AddCancelCount(int nCount = 1)
    {
        UI_Tutorial_WaitShot kTutorial = m_pCurTutorial as UI_Tutorial_WaitShot;
        if (kTutorial != null)
        {
            kTutorial.AddFailCount(1);
        }
    }
    /////////////////////////////////////////////////////////
    public void Update()
    {
        if (m_bWaitTutorial)
        {
            NextTutorial(m_eRecentType);
        }
    }
    /////////////////////////////////////////////////////////
    public bool cheatTutorial = false;

    public void ResetCheat()
    {
    }

    /// <summary>
    /// Returns false for types that have no flag.
    /// </summary>
    public bool IsClearTutorial(TutorialStruct.TUTORIAL_TYPE eType)
    {
        if(m_dicComplete.ContainsKey(eType))
        {
            return m_dicComplete[eType];
        }

        return false;
    }

    /// <summary>
    /// Marks only types that already have a flag, along with their associated types. Nothing is
    /// saved here.
    /// </summary>
    public void ClearTutorial(int nIndex)
    {
        if(m_dicComplete.ContainsKey((TutorialStruct.TUTORIAL_TYPE)nIndex))
        {
            m_dicComplete[(TutorialStruct.TUTORIAL_TYPE)nIndex] = true;
            ClearAssociatedTutorial((TutorialStruct.TUTORIAL_TYPE)nIndex);
        }
    }

    /// <summary>
    /// Guest logins only. The current step of the recent type supplies the tutorial type, and the
    /// result is true when any step of that type has m_bLeadJoinHub set.
    /// </summary>
    public bool CheckHubJoinInduction()
    {
        if (Singleton<LoginData>.Instance.IsGuestLogin() == false)
            return false;

        var Index = GetCurTutorialIndex(m_eRecentType);

        if (m_listTutorialData.Count > Index && 0 <= Index)
        {
            TutorialDataInfo kTutorialData = m_listTutorialData[Index];

            if (kTutorialData != null )
            {
                if(m_dicTotalData.ContainsKey(kTutorialData.m_TutorialType))
                {
                    List<TutorialDataInfo> TutorialList = m_dicTotalData[kTutorialData.m_TutorialType];

                    for (int i = 0, nCount = TutorialList.Count; i < nCount; ++i)
                    {
                        if (TutorialList[i] != null && TutorialList[i].m_bLeadJoinHub)
                            return true;
                    }
                }
                
            }
        }

        return false;
    }

    /// <summary>
    /// Associated tutorials are listed as enum names without the "eTUTORIAL_TYPE_" prefix. Names
    /// that do not parse are skipped, and only types already present in m_dicComplete are marked.
    /// Nothing is saved here, so Skip saves afterwards.
    /// </summary>
    public void ClearAssociatedTutorial(TutorialStruct.TUTORIAL_TYPE eTutorialType)
    {
        List<string> associatedTutorialList = new List<string>();

        // The associated tutorials of every step of the given type are gathered; a type with no
        // steps returns without clearing anything.
        List<TutorialDataInfo> kStepList = m_dicTotalData.ContainsKey(eTutorialType) ? m_dicTotalData[eTutorialType] : null;
        if (kStepList == null)
        {
            return;
        }

        foreach (TutorialDataInfo kStep in kStepList)
        {
            if (kStep != null && kStep.m_listAssociatedTutorial != null)
                associatedTutorialList.AddRange(kStep.m_listAssociatedTutorial);
        }

        if (associatedTutorialList == null)
        {
            return;
        }

        TutorialStruct.TUTORIAL_TYPE type = TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_MAX;

        foreach(string value in associatedTutorialList)
        {
            if (gs.XMLUtil.StringToEnum<TutorialStruct.TUTORIAL_TYPE>("eTUTORIAL_TYPE_" + value, ref type) == false)
                continue;

            if(m_dicComplete.ContainsKey(type))
            {
                m_dicComplete[type] = true;
            }
        }
    }

    /// <summary>
    /// 해당 타입, 토너먼트의 튜토리얼 데이터가 있는지 반환
    /// </summary>
    public TutorialDataInfo GetTutorialData(TutorialStruct.TUTORIAL_START_TYPE type, int tournamentIdx)
    {
        if (m_dicTutoriaStartlData[(int)type] == null)
        {
            return null;
        }

        TutorialDataInfo data = null;

        var temp = m_dicTutoriaStartlData[(int)type];

        List<TutorialDataInfo> kDataList = temp.GetFirstData();
        while (data == null)
        {
            if (kDataList == null)
                break;

            data = kDataList.Find(rx => rx.m_nTutorialIndex == 0 && rx.m_JoinCondition != null && rx.m_JoinCondition.m_nTournament == tournamentIdx);

            if (data == null)
                kDataList = temp.GetNextData();
        }

        return data;
    }

    /// <summary>
    /// 지역 정보에서 실제 필요한 값 (튜토리얼 대리 시나리오 체크 필수)
    /// </summary>
    public string GetLocalText(TutorialDataInfo data)
    {
        string localText = string.Empty;

        switch (data.m_TutorialType)
        {
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_INTRO_CAREER_SELECT:
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_CAREER_SELECT:
            case TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_CAREER_MAIN_SELECT:
                List<Tournament> tnList = new List<Tournament>();
                Division division = Singleton<DivisionManager>.Instance.GetDivision(1);
                if (division != null)
                {
                    List<int> tournamentOrderList = Singleton<DivisionManager>.Instance.m_kTournamentManager.GetTournamentOrder(division.ID);
                    if (tournamentOrderList != null)
                    {
                        for (int i = 0; i < tournamentOrderList.Count; ++i)
                        {
                            Tournament tempTournament = division.GetTournament((int)tournamentOrderList[i]);
                            if (tempTournament == null)
                                continue;

                            // Personal and basic tournaments are always kept. Any other game type
                            // is kept only when the player's level and grade meet its join
                            // condition, and inactive tournaments are dropped next.
                            if (tempTournament.m_eGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_PERSONAL &&
                                tempTournament.m_eGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_BASIC &&
                                tempTournament.m_JoinCondition.IsEnable(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, (NetMessage.eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade) !=
                                 JoinCondition.eConditionError.eConditionError_NONE)
                                continue;

                            if (tempTournament.m_bActive)
                                tnList.Add(tempTournament);
                        }
                    }
                }

                // 가능한 토너먼트 리스트중 퀘스트가 모두 클리어되지 않은 경우 문열리는 튜토리얼로 이동
                Tournament id = tnList.Find(rx => !rx.m_bSpecialMembershipTournament && rx.CheckJoinCondition() && !Singleton<QuestManager>.Instance.IsAllQuestClearTournament(rx.ID));
                if (id != null)
                {
                    // The ID is zero-padded to three digits, so tournament 7 fills the format as
                    // "007". If no tournament qualifies, localText stays empty.
                    localText = Singleton<LocalizedMgr>.Instance.GetLocalText(string.Format(data.m_sText, id.ID.ToString("D3")), false);
                }
                break;
            default:
                localText = Singleton<LocalizedMgr>.Instance.GetLocalText(data.m_sText, true);
                break;
        }

        return localText;
    }
}
