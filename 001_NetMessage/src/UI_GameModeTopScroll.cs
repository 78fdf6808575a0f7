using System.Collections.Generic;

/// <summary>
/// The list of the normal game modes: one button per mode, drawn from the prefab made for that
/// mode.
/// </summary>
public class UI_GameModeTopScroll : InfinityScrollViewController
{
    private List<GameModeInfo> m_Data = new List<GameModeInfo>();
    public List<GameModeInfo> Data
    {
        get { return m_Data; }
        set
        {
            m_Data = value;
            m_DataCount = m_Data.Count;
        }
    }

    public override void AddChild()
    {
        for (int i = 0; i < m_Data.Count; ++i)
            m_InfinityScrollView.AddChild(GetModePrefab(m_InfinityScrollView, m_Data[i]).gameObject, m_Data[i]);
    }

    /// <summary>
    /// The prefab whose button is set to the mode of info; the first prefab otherwise.
    /// </summary>
    public static InfinityCell GetModePrefab(InfinityScrollView view, GameModeInfo info)
    {
        for (int i = 0; i < view.m_Prefabs.Length; ++i)
        {
            UI_GameModeButtonCellBase button = view.m_Prefabs[i] as UI_GameModeButtonCellBase;
            if (button != null && button.m_eGameMode == info.m_mode)
                return view.m_Prefabs[i];
        }
        return view.m_Prefabs[0];
    }
}
