/*
 * Sets this object's Image to the sprite for a free reward type and index, finding the Image on
 * first use and caching it.
 */
using UnityEngine;
using UnityEngine.UI;
using gs;

public class UIFreeItem : MonoBehaviour 
{
    private Image m_ItemImage;

    private Image ItemImage
    {
        get
        {
            if (m_ItemImage == null)
            {
                m_ItemImage = GetComponent<Image>();
            }
            return m_ItemImage;
        }
        set { m_ItemImage = value; }

    }

    public void SetFreeItem(eREWARD_TYPE type, int Idx)
    {
        ItemImage.sprite = UIManager.GetFreeItemSprite(type, Idx);
    }
}
