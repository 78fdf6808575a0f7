/*
 * Fame tab of the hall of fame, listing members in a scroll view that loads pages. Init resets the
 * manager's request sequence and state, clears the player panel and models, sets the background
 * and asks for page 0. Reflesh binds the manager's member list to the scroll view. OnEndScroll
 * asks for the next page while fewer members are loaded than the total.
 */
using UnityEngine;

#region Exception
public class UI_HallofFame_FameMain : UIBase
{
    #region Data
    public UI_HallofFame_FameScrollView m_UI_HallofFame_FameScrollView;
    public UI_HallofFame_FamePlayerInfo m_UI_HallofFame_FamePlayerInfo;
    #endregion

    #region Init
    public void Init(int index = 0)
    {
        Singleton<HallOfFameManager>.Instance.m_HallOfFameMainReqSequence = index;
        Singleton<HallOfFameManager>.Instance.m_HallOfFameState = HallOfFameState.MAIN;

        m_UI_HallofFame_FamePlayerInfo.Init();
        // The callback is assigned only when none is set, so repeated Init calls keep the existing
        // one.
        if (m_UI_HallofFame_FameScrollView.ScrollView.EndScrollCallback == null)
        {
            m_UI_HallofFame_FameScrollView.ScrollView.EndScrollCallback = OnEndScroll;
        }

        Singleton<HallOfFameManager>.Instance.DelModels();
        Singleton<BGUIMgr>.Instance.SetBG(TaiManager.Instance.GetInfo("ui_main_back_halloffame"), -4);
        Singleton<HallOfFameManager>.Instance.InitHallOfFameMainData();
        Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_FAME_MEMBER_LIST(0);
    }

    public void Reflesh()
    {
        m_UI_HallofFame_FameScrollView.Data = Singleton<HallOfFameManager>.Instance.m_ListHallOfFameMainMemberListdata;
        m_UI_HallofFame_FameScrollView.ReLoadData(false);
        // PickOne runs only while the sequence is on the first page; later pages just extend the
        // list.
        if (Singleton<HallOfFameManager>.Instance.m_HallOfFameMainReqSequence == 0)
            m_UI_HallofFame_FameScrollView.PickOne();
    }

    #endregion

    #region UIBase
    public override void OnReflesh()
    {
        m_UI_HallofFame_FameScrollView.ReLoadData(false);

        base.OnReflesh();
    }
    #endregion

    #region Logic
    private void OnEndScroll()
    {
        // With a total of 50 and 20 loaded, the sequence goes from 0 to 1 and page 1 is requested;
        // once the loaded count reaches the total, scrolling to the end asks for nothing.
        if (Singleton<HallOfFameManager>.Instance.m_HallOfFameMainTotalCount > Singleton<HallOfFameManager>.Instance.m_ListHallOfFameMainMemberListdata.Count)
        {
            Singleton<HallOfFameManager>.Instance.m_HallOfFameMainReqSequence++;
            Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_FAME_MEMBER_LIST(Singleton<HallOfFameManager>.Instance.m_HallOfFameMainReqSequence);
            Singleton<LogManager>.Instance.LogWarning("############### HallOfFameManager.Instance.m_HallOfFameMainReqSequence : " + Singleton<HallOfFameManager>.Instance.m_HallOfFameMainReqSequence);
        }
    }

    #endregion
}
#endregion
