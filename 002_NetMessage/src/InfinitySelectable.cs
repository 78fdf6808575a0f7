/*
 * Forwards UI select events to m_ParentCell's OnSelect, doing nothing when no cell is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InfinitySelectable : MonoBehaviour, ISelectHandler
{
    public InfinityCell m_ParentCell;

    public void OnSelect(BaseEventData eventData)
    {
        if (m_ParentCell != null)
        {
            m_ParentCell.OnSelect();
        }
    }
}
