/*
 * Fills one scroll row for an archive entry: its title, mark image, description, points, reward
 * icon and count, and the percent done, shown on a slider and two texts. SetData stores the entry,
 * finds the slider and hold text inside the state objects, fills the view, and calls base.SetData
 * last so the state object matching GetCurrentState is shown. OnRecvItem is the reward button
 * handler. It passes only a cleared, not yet gained entry for an allowed character to
 * ShowRewardBox, which checks inventory room for item rewards before SendPacket requests
 * completion by data index.
 */
using UnityEngine;

public class ArchiveCell : DailyCellBase
{
	/// <summary>
	/// Set only by SetData from data[0]; every other method reads it, so SetData must run before
	/// any button handler.
	/// </summary>
	ArchiveData m_ArchiveData;

	// 뷰에서 쓰이는 요소들
	public UnityEngine.UI.Image	m_ArchiveImage;
	public UIText				m_ArchiveTitle;
	public UIText				m_ArchiveExplation;
	public UIText				m_ArchivePts;
	public UIText				m_ArchivePecent;
	public UnityEngine.UI.Image	m_RecvItemImage;
	public UIText				m_RecvItemCount;
	/// <summary>
	/// Neither of these two fields is set in the inspector. SetStateComponent finds them in the
	/// Start and Hold state objects on the first SetData and keeps them on later calls, because it
	/// returns early once a field is set.
	/// </summary>
	private UnityEngine.UI.Slider m_StartSlider;
	private UIText				  m_HoldText;

	public override void SetData(params object[] data)
	{
		// The caller must pass an ArchiveData first; the lines below read its fields with no null
		// check.
		m_ArchiveData = data[0] as ArchiveData;

		SetStateComponent<UnityEngine.UI.Slider>(ref m_StartSlider, eRecvRewardState.Start);
		SetStateComponent<UIText>(ref m_HoldText, eRecvRewardState.Hold);

		m_ArchiveTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText(m_ArchiveData.m_sTitle, true);
		m_ArchiveImage.sprite = UIManager.GetSprite(string.Format("Archive/{0}", gs.gsString.ArchiveMarkImg(m_ArchiveData.m_nDataIndex)));
		m_ArchiveExplation.text = Singleton<LocalizedMgr>.Instance.GetLocalText(m_ArchiveData.m_sDesc1, true);
		// Plain concatenation: an m_nAP of 30 shows "30" followed by the localized point text.
		m_ArchivePts.text = m_ArchiveData.m_nAP + Singleton<LocalizedMgr>.Instance.GetLocalText("Archive_Point");
		
		// An entry with reward type NONE hides both the icon and the count.
		if(m_ArchiveData.m_eRewardType != ArchiveStruct.eArchiveReward.eArchiveReward_NONE)
		{
			m_RecvItemImage.gameObject.SetActive(true);
			// 아카이브 보상에 따른
			m_RecvItemImage.sprite = GetRewardTex();

			// A count of 1 hides the "x1" label; a count of 5 shows "x5".
			if(m_ArchiveData.m_nRewardCount > 1) {
				m_RecvItemCount.gameObject.SetActive(true);
				m_RecvItemCount.text = string.Format("x{0}", m_ArchiveData.m_nRewardCount);
			} else {
				m_RecvItemCount.gameObject.SetActive(false);
			}
		}

		else
		{
			m_RecvItemImage.gameObject.SetActive(false);
			// a reused row keeps the last row's count
			m_RecvItemCount.gameObject.SetActive(false);
		}


		// With the maximum fixed at 100, GetPercent feeds the slider directly; a percent of 40
		// fills it to 40%.
		m_StartSlider.maxValue = 100;
		m_StartSlider.value = m_ArchiveData.GetPercent();
		m_ArchivePecent.text = string.Format("{0}%", m_ArchiveData.GetPercent());

		// The Hold text shows the same percent, so progress is visible whichever state object is
		// active.
		m_HoldText.text = string.Format("{0}%", m_ArchiveData.GetPercent());

		// Must come last: the base picks the visible state through GetCurrentState, which reads
		// m_ArchiveData.
		base.SetData(data);
	}

	public override eRecvRewardState GetCurrentState()
	{
		return Singleton<ArchiveManager>.Instance.GetArchiveCurrentState(m_ArchiveData);
	}

	/// <summary>
	/// Item and Package rewards both use the item sprite keyed by m_nRewardValue. A reward type
	/// with no case here returns null.
	/// </summary>
	private Sprite GetRewardTex()
	{
		Sprite sprite = null;
		switch(m_ArchiveData.m_eRewardType)
		{
		case ArchiveStruct.eArchiveReward.eArchiveReward_Exp:
			sprite = UIManager.GetPlusItemIconSprite(NetMessage.ePLUS_TYPE.PLUS_EXP);
			break;
		case ArchiveStruct.eArchiveReward.eArchiveReward_Gp:
			sprite = UIManager.GetPlusItemIconSprite(NetMessage.ePLUS_TYPE.PLUS_GP);
			break;
		case ArchiveStruct.eArchiveReward.eArchiveReward_Item:
		case ArchiveStruct.eArchiveReward.eArchiveReward_Package:
			sprite = UIManager.GetItemSprite(gs.eREWARD_TYPE.MON_ITEM, m_ArchiveData.m_nRewardValue);
			break;
		case ArchiveStruct.eArchiveReward.eArchiveReward_Coin:
			sprite = UIManager.GetPlusItemIconSprite(NetMessage.ePLUS_TYPE.PLUS_GAMECOIN);
			break;
		case ArchiveStruct.eArchiveReward.eArchiveReward_Drink:
			sprite = UIManager.GetPlusItemIconSprite(NetMessage.ePLUS_TYPE.PLUS_DRINK);
			break;
		case ArchiveStruct.eArchiveReward.eArchiveReward_Star:
			sprite = UIManager.GetPlusItemIconSprite(NetMessage.ePLUS_TYPE.PLUS_STAR);
			break;
		}
		
		return sprite;
	}

	/// <summary>
	/// For Item and Package rewards, NORMAL or PERIODICAL items need club inventory room.
	/// CONSUMABLE items, unless the reward is a package, need use-inventory room for
	/// m_nRewardCount. A failed check opens the inventory extension popup and returns before any
	/// request is sent.
	/// </summary>
	private void ShowRewardBox()
	{
		gs.eREWARD_TYPE rewardType = gs.eREWARD_TYPE.PLUS_NONE;
		switch(m_ArchiveData.m_eRewardType)
		{
		case ArchiveStruct.eArchiveReward.eArchiveReward_Exp:
			rewardType = gs.eREWARD_TYPE.USER_PLUS;
			break;
		case ArchiveStruct.eArchiveReward.eArchiveReward_Gp:
			rewardType = gs.eREWARD_TYPE.USER_GENERALPOINT;
			break;
		case ArchiveStruct.eArchiveReward.eArchiveReward_Item:
		case ArchiveStruct.eArchiveReward.eArchiveReward_Package:
			ItemBase item = Singleton<ItemManager>.Instance.GetItem(m_ArchiveData.m_nRewardValue);
			if(item.m_eItemType == gs.ITEM_TYPE.NORMAL || item.m_eItemType == gs.ITEM_TYPE.PERIODICAL)
			{
                if(!CUtil.Instance.CheckClubInventoryCondition())
                {
                    UIManager.Instance.Push<UIInvenExtension>("MessageBox/UIInvenExtension", false, false);
                    return;
                }
			}
			else if(item.m_eItemType == gs.ITEM_TYPE.CONSUMABLE && m_ArchiveData.m_eRewardType != ArchiveStruct.eArchiveReward.eArchiveReward_Package)
			{
				// The consumable item is read as ItemUse for the id passed to the room check.
				ItemUse itemUse = item as ItemUse;
				if(!CUtil.Instance.CheckUseInventoryCondition(itemUse.m_iID, m_ArchiveData.m_nRewardCount))
                {
                    UIManager.Instance.Push<UIInvenExtension>("MessageBox/UIInvenExtension", false, false);
                    return;
                }
			}
			rewardType = gs.eREWARD_TYPE.MON_ITEM;
			break;
		case ArchiveStruct.eArchiveReward.eArchiveReward_Coin:
			rewardType = gs.eREWARD_TYPE.USER_GAMECOIN;
			break;
		case ArchiveStruct.eArchiveReward.eArchiveReward_Drink:
			rewardType = gs.eREWARD_TYPE.PRODUCE_DRINK;
			break;
		case ArchiveStruct.eArchiveReward.eArchiveReward_Star:
			rewardType = gs.eREWARD_TYPE.PRODUCE_STAR;
			break;
		}
		
		// 보상 요청 패킷을 보낸다.
		SendPacket();	
	}

	private void SendPacket()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_ACHIEVE_COMPLETE(m_ArchiveData.m_nDataIndex);
	}

	/// <summary>
	/// Raises the recv item event.
	/// 보상 버튼 클릭시 호출
	/// </summary>
	public void OnRecvItem()
	{
		// Nothing happens unless the entry is cleared and not yet gained, so clicks after the
		// reward is taken do nothing.
		if(m_ArchiveData.m_bClear == true && m_ArchiveData.IsGainItem() == false)
		{
			// 허가된 캐릭터로부터 수령했는지 검사한다.
			if(m_ArchiveData.CheckCharGainItem(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType))
			{
				ShowRewardBox();
			}
			else
			{
				// The player's character may not take this reward, so the message names the
				// character returned by GetCharGainItem.
				string msg = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Archive_Reward_Get_5"), gs.gsString.CharName((NetMessage.eCHAR_NUMBER)m_ArchiveData.GetCharGainItem()));
				CUtil.Instance.CreateMessageBoxOK(msg, ConstEHeader.EHTYPE.UI_S_BASIC);
			}
		}
	}
}
