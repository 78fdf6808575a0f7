using UnityEngine;

/// <summary>The workshop inventory's item info panel; while it shows, the cells take no taps.</summary>
public class UIInvenItemInfo : UIBase
{
    public bool IsActive()
    {
        return gameObject.activeSelf;
    }
}
