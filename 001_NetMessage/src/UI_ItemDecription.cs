/*
 * A description panel that shows an item's localized name and text. Init places it at a world or
 * local position, and a click destroys its own game object.
 */
using UnityEngine;
using NetMessage;

public class UI_ItemDecription : UIBase
{
	public UIText		m_txtItemName;
	public UIText		m_txtDesc;
	private ItemBase	m_item;

	public ItemBase Item
	{
		get { return m_item; }
	}

	public void Init(ItemBase item, Vector3 pos, bool IsWorldPos = false)
	{
		SetItem(item);
		if( IsWorldPos )
		{
			this.gameObject.transform.position = pos;
		}
		else
		{
			this.gameObject.transform.localPosition = pos;
		}
	}

	public void SetItem(ItemBase item)
	{
		m_item				= item;
		// item must not be null.
		m_txtItemName.text  = LocalizedMgr.Instance.GetLocalText(item.m_strName, true);
		m_txtDesc.text		= LocalizedMgr.Instance.GetLocalText(item.m_strDesc, true);
	}

	public void OnClick()
	{
		Destroy(this.gameObject);
	}
}
