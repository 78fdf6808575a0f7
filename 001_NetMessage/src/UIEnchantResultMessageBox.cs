/*
 * Shows the enchant result for EnchantManager.MainItem against the pre-enchant state in PreItem.
 * InitPopup turns the modeling camera off, computes the old ability from PreItem, builds the new
 * model or sprite with name, grade and ability, and writes the gain of each ability. Update keeps
 * the camera on only while this box is topmost, and OnClose releases the model and particle before
 * popping.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIEnchantResultMessageBox : UIBase
{
	public UIText	m_txtPreEnchantLv;
	public UIText	m_txtResultEnchantLv;

	public Image m_imgResultItem;
	public RawImage m_imgRawResultItem;
	public GameObject m_objRawResultItemLT;
	public GameObject m_objRawResultItemRB;
	public Image m_img;
	public UIText m_txtResultItemName;
    public UIGrade m_ResultGrade;
    public UIAbility m_ResultAbility;

	public UIText m_txtPowerUP;
	public UIText m_txtImpactUP;
	public UIText m_txtControlUP;
	public UIText m_txtSteminaUP;

	/// <summary>
	/// Set by ref in AddEffect and destroyed in OnClose.
	/// </summary>
	public GameObject mParticle;
	Vector3 CreatedPos = new Vector3 (3220, 0, 0);

	/// <summary>
	/// The camera is re-evaluated every frame, so it turns off whenever another UI sits above this
	/// box.
	/// </summary>
	void Update()
	{
		if (UIManager.Instance.GetLastUIBase() == this)
		{
			SingletonMonoBehaviour<ItemModelingViewManager>.Instance.EnableCamera(true);
		}
		else
		{
			SingletonMonoBehaviour<ItemModelingViewManager>.Instance.EnableCamera(false);
		}
	}

    /// <summary>
    /// Returns early when PreItem or MainItem is null, leaving the earlier texts shown.
    /// </summary>
    public void InitPopup()
    {   
		SingletonMonoBehaviour<ItemModelingViewManager>.Instance.EnableCamera(false);
                
        // 강화 전 
        if (Singleton<EnchantManager>.Instance.PreItem == null)
        {
            return;
        }

        // The base item is looked up by PreItem's itemId; if none is found, the old enchant level
        // is not written and the old ability stays zero.
        ItemBase ibase = Singleton<ItemManager>.Instance.GetItem(Singleton<EnchantManager>.Instance.PreItem.itemId);

		// Starts as four zeros, so if no branch below matches, each gain shown equals the full new
		// ability value.
		int[] ability = new int[ 4 ];

		if (ibase != null)
		{
            // 강화 전 어빌
			m_txtPreEnchantLv.text = string.Format("+{0}", Singleton<EnchantManager>.Instance.PreItem.enchantInfo.enchantLevel);
			
			// The raw network item is wrapped in a temporary Inven item only to compute its
			// ability; the type checks pick club, golf bag or cover.
			if(Singleton<EnchantManager>.Instance.PreItem is NetMessage.CLUBITEM)
			{
				InvenClubItem cItem = new InvenClubItem(Singleton<EnchantManager>.Instance.PreItem as NetMessage.CLUBITEM);
				ability = cItem.GetAbility();
			}
			else if(Singleton<EnchantManager>.Instance.PreItem is NetMessage.GOLFBAGITEM)
			{
				InvenGolfBagItem cItem = new InvenGolfBagItem(Singleton<EnchantManager>.Instance.PreItem as NetMessage.GOLFBAGITEM);
				ability = cItem.GetAbility();
			}
			else if(Singleton<EnchantManager>.Instance.PreItem is NetMessage.CORVERITEM)
			{
				
				InvenCoverItem cItem = new InvenCoverItem(Singleton<EnchantManager>.Instance.PreItem as NetMessage.CORVERITEM);
				ability = cItem.GetAbility();
			}
		}

        // Without a main item there is nothing to show as the result, so the model, texts and
        // gains are skipped.
        if (Singleton<EnchantManager>.Instance.MainItem == null)
        {
            return;
        }
        
        // 강화 후
		{
			ItemBase iMainbase = Singleton<EnchantManager>.Instance.MainItem.m_Item;

			if (iMainbase != null)
			{
				// Shows the enchant level now on the main item, next to the pre-enchant level
				// written above.
				m_txtResultEnchantLv.text = string.Format("+{0}", Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.enchantInfo.enchantLevel);

				if (SingletonMonoBehaviour<ItemModelingViewManager>.Instance != null)
				{
					// Clears any earlier model before building the one for this item.
					SingletonMonoBehaviour<ItemModelingViewManager>.Instance.DestoryModeling();
				}

				switch (Singleton<EnchantManager>.Instance.MainItem.m_ItemType)
				{
				case NetMessage.eITEM_TYPE.CLUBBASE:
				{
					// SetRect runs while the raw image object is active and the object is hidden
					// again; clubs and bags are shown through the modeling view.
					m_imgRawResultItem.gameObject.SetActive(true);
					SingletonMonoBehaviour<ItemModelingViewManager>.Instance.SetRect(m_objRawResultItemLT, m_objRawResultItemRB);
					m_imgRawResultItem.gameObject.SetActive(false);

					InvenClubItem cItem = Singleton<EnchantManager>.Instance.MainItem as InvenClubItem;
					m_imgResultItem.gameObject.SetActive(false);
					
					SingletonMonoBehaviour<ItemModelingViewManager>.Instance.ShowClub(cItem.m_ItemBase.m_iMeshIndex, new Vector3(0.1f, 0.18f, 3), cItem.m_ItemBase.m_iTextureIndex, -1);
					SingletonMonoBehaviour<ItemModelingViewManager>.Instance.AddEffect("prefabs/EFF_MixLoop_R001", ref mParticle, new Vector3(0.1f, 0.18f, 2.5f));

				}
				break;
				case NetMessage.eITEM_TYPE.BAG:
				{
					m_imgRawResultItem.gameObject.SetActive(true);
					SingletonMonoBehaviour<ItemModelingViewManager>.Instance.SetRect(m_objRawResultItemLT, m_objRawResultItemRB);
					m_imgRawResultItem.gameObject.SetActive(false);

					InvenGolfBagItem cItem = Singleton<EnchantManager>.Instance.MainItem as InvenGolfBagItem;
					m_imgResultItem.gameObject.SetActive(false);

					SingletonMonoBehaviour<ItemModelingViewManager>.Instance.ShowGolfBag(cItem.m_ItemBase.m_iMeshIndex, new Vector3(0, -0.55f, 3), cItem.m_ItemBase.m_iTextureIndex);
					SingletonMonoBehaviour<ItemModelingViewManager>.Instance.AddEffect("prefabs/EFF_MixLoop_R001", ref mParticle, new Vector3(0.1f, 0.18f, 2.5f));
				}
				break;
				case NetMessage.eITEM_TYPE.COVER:
				{
					// Covers use the sprite image instead of a 3D model, plus the loop effect.
					m_imgRawResultItem.gameObject.SetActive(false);
					InvenCoverItem cItem = Singleton<EnchantManager>.Instance.MainItem as InvenCoverItem;
					SingletonMonoBehaviour<ItemModelingViewManager>.Instance.SetRect(m_objRawResultItemLT, m_objRawResultItemRB);

					m_imgResultItem.gameObject.SetActive(true);
					m_imgResultItem.sprite = UIManager.GetItemSprite(cItem.m_ItemBase);
					SingletonMonoBehaviour<ItemModelingViewManager>.Instance.AddEffect("prefabs/EFF_MixLoop_R001", ref mParticle, new Vector3(0.1f, 0.18f, 2.5f));

				}
				break;
				}
				// 이름
                m_txtResultItemName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(iMainbase.m_strName, true);
                // 등급
                m_ResultGrade.SetGrade(iMainbase.m_eItemGrade);
                // 어빌
                m_ResultAbility.SetAbility(Singleton<EnchantManager>.Instance.MainItem.GetAbility(), gs.gsColor.DarkRed);
			}
		}

		// Index 0 is power, 2 impact, 1 control, 3 stamina; new [30,20,25,10] against old
		// [25,18,22,10] shows power ▲5, impact ▲3, control ▲2, stamina ▲0.
		m_txtPowerUP.text		= string.Format("▲ {0}", Singleton<EnchantManager>.Instance.MainItem.GetAbility()[0] - ability[0] );
		m_txtImpactUP.text		= string.Format("▲ {0}", Singleton<EnchantManager>.Instance.MainItem.GetAbility()[2] - ability[2] );
		m_txtControlUP.text		= string.Format("▲ {0}", Singleton<EnchantManager>.Instance.MainItem.GetAbility()[1] - ability[1] );
		m_txtSteminaUP.text		= string.Format("▲ {0}", Singleton<EnchantManager>.Instance.MainItem.GetAbility()[3] - ability[3] );

    }

    /// <summary>
    /// Frees the model and particle only when the modeling manager exists, then pops the box and
    /// lets ArchiveManager draw its clear message.
    /// </summary>
    public void OnClose()
    {
		if (SingletonMonoBehaviour<ItemModelingViewManager>.Instance != null)
		{
			SingletonMonoBehaviour<ItemModelingViewManager>.Instance.DestoryModeling();
			Destroy(mParticle);
			mParticle = null;
		}

		UIManager.Instance.Pop(false);

        Singleton<ArchiveManager>.Instance.DrawClearMsgBox();
    }

	/// <summary>
	/// Back always closes the box and reports the press as handled.
	/// </summary>
	public override bool OnBackButton()
	{
		OnClose ();
		return true;
	}
}
