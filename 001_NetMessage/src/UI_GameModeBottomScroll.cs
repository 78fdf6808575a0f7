/*
 * Fills the infinity scroll view with one mode prefab per game-mode info, keeping the base
 * m_DataCount in step with the list given to Data.
 */
using System.Collections.Generic;

/// <summary>
/// The list of the competition game modes, built like UI_GameModeTopScroll.
/// </summary>
public class UI_GameModeBottomScroll : InfinityScrollViewController
{
    private List<GameModeInfo> m_Data = new List<GameModeInfo>();
    public List<GameModeInfo> Data
    {
        get { return m_Data; }
        set
        {
            m_Data = value;
            // Only assignment updates the count; modes added to the list later are not counted,
            // and a null list throws here.
            m_DataCount = m_Data.Count;
        }
    }

    public override void AddChild()
    {
        for (int i = 0; i < m_Data.Count; ++i)
            m_InfinityScrollView.AddChild(UI_GameModeTopScroll.GetModePrefab(m_InfinityScrollView, m_Data[i]).gameObject, m_Data[i]);
    }
}
