using System.Collections.Generic;
using UnityEngine;

internal class UI_WorldRankingMapBase : GuiControl
{
    private List<UI_WorldRankingConpetitionInfoBase> m_lstUI_WorldRankingConpetitionInfoBase = new List<UI_WorldRankingConpetitionInfoBase>();
    private List<WorldRankConpetitionInfo> m_lstCurrentOpen = new List<WorldRankConpetitionInfo>();

    /// <summary>
    /// The background info is read in a field initializer, which runs before the constructor, so
    /// its Width and Height are ready for AdjRect.
    /// </summary>
    private TexInfo m_WorldMapBG = TaiManager.Instance.GetTexInfo(string.Empty);
    public UI_WorldRankingMapBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        OriginalInfo adjRect = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, m_WorldMapBG.Width, m_WorldMapBG.Height);
       

        Init(parent, adjRect);

        m_lstUI_WorldRankingConpetitionInfoBase.Clear();

        m_lstCurrentOpen.Clear();
        // The clear above is replaced by the manager's list; a null or empty result shows a
        // message box and leaves the map with no contest popups.
        m_lstCurrentOpen = Singleton<WorldRankManager>.Instance.GetProgressConpetition();

        if (m_lstCurrentOpen == null || m_lstCurrentOpen.Count <= 0)
        {
            CUtil.Instance.CreateMessageBoxOK("Current Processing Conpetitions is Empty.");
            return;
        }

        // Each open competition at its course's point on the world map, as the world career's map places its courses;
        // on the board, whose corner the map starts at, so that no map art hides them.
        foreach (WorldRankConpetitionInfo info in m_lstCurrentOpen)
        {
            Vector2 at = CCourseData.Instance.GetCourseIndexDatawithPresetID(info.m_Tournament.m_CoursePreset).m_nWorldPoint;
            m_lstUI_WorldRankingConpetitionInfoBase.Add(new UI_WorldRankingConpetitionInfoBase(parent, at.x, at.y, info));
        }
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(m_WorldMapBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);

        base.Draw(mat);
    }
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
    }
}
