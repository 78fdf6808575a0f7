/*
 * Shows the result popup for a successful compose of EnchantManager.MainItem, adding the compose
 * rank and its title to the model, name and grade display. InitPopup resets the animation, turns
 * the modeling camera off and records which option slot to show. OnShowModeling builds the model
 * or sprite, the loop effect and the texts, then looks up the compose option for that slot. Update
 * keeps the camera on only while this box is topmost, and OnClose releases the model and particle
 * before popping.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIComposeSuccessResultMessageBox : UIBase
{
	public Image m_imgResultItem;
    public RawImage m_imgRawResultItem;
    public GameObject m_objRawResultItemLT;
    public GameObject m_objRawResultItemRB;
    public Image	m_img;
	public UIText m_txtResultItemName;
    public UIGrade m_ResultGrade;
    public UIOverflowGrade m_OverflowGrade;
	public UIItemEnchantRank	m_ComposeRank;

	public UIText		m_txtComposeInfo;

	/// <summary>
	/// Index into the main item's option array; it is set from EnchantManager.ComposeIndex in
	/// InitPopup and read in OnShowModeling, so InitPopup has to run first.
	/// </summary>
	int m_iResultIdx = 0;

	/// <summary>
	/// Filled through the ref argument of AddEffect and destroyed in OnClose.
	/// </summary>
	public GameObject mParticle;
	Vector3 CreatedPos = new Vector3 (3220, 0, 0);

	public Fade m_fadeMask;
	public UI_ComposeResultAni m_UI_ComposeResultAni;

	/// <summary>
	/// Each frame the camera is enabled only when UIManager reports this box as the last UI, so a
	/// UI opened above it hides the 3D model.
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

	public void InitPopup()
	{
		m_UI_ComposeResultAni.Init ();
		
		SingletonMonoBehaviour<ItemModelingViewManager>.Instance.EnableCamera(false);

		// Copied here rather than read when the model is shown, so the slot shown is the one
		// current when the popup opened.
		m_iResultIdx = Singleton<EnchantManager>.Instance.ComposeIndex;
	}

    /// <summary>
    /// Returns early when MainItem is null; a null m_Item skips the model and texts but the compose
    /// rank below still runs.
    /// </summary>
    public void OnShowModeling()
    {
        if (Singleton<EnchantManager>.Instance.MainItem == null)
        {
            return;
        }

        {
            ItemBase ibase = Singleton<EnchantManager>.Instance.MainItem.m_Item;

            if (ibase != null)
            {
                if (SingletonMonoBehaviour<ItemModelingViewManager>.Instance != null)
                {
                    // Clears any model from a previous view before building one for this item.
                    SingletonMonoBehaviour<ItemModelingViewManager>.Instance.DestoryModeling();
                }
                
                switch (Singleton<EnchantManager>.Instance.MainItem.m_ItemType)
                {
                    case NetMessage.eITEM_TYPE.CLUBBASE:
                        {
                            // SetRect runs while the raw image object is active and the object is
                            // hidden right after; the club itself is shown through the modeling
                            // view.
                            m_imgRawResultItem.gameObject.SetActive(true);
                            SingletonMonoBehaviour<ItemModelingViewManager>.Instance.SetRect(m_objRawResultItemLT, m_objRawResultItemRB);
                            m_imgRawResultItem.gameObject.SetActive(false);

                            // The cast gives null if MainItem is not an InvenClubItem, so
                            // m_ItemType must match the runtime type.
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
                            // Covers show a sprite in m_imgResultItem instead of a 3D model; only
                            // the effect goes to the modeling view.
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
                m_txtResultItemName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(ibase.m_strName, true);
                // 등급
                m_ResultGrade.SetGrade(ibase.m_eItemGrade);
                // The overflow grade takes the whole MainItem, the plain grade only the base
                // item's grade.
                m_OverflowGrade.SetGrade(Singleton<EnchantManager>.Instance.MainItem);
            }
        }

		// Out-of-range slot clears the rank and the info text: with 3 options and m_iResultIdx 3,
		// 3 >= 3 so nothing is looked up.
		if(m_iResultIdx >= Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.option.Length)
		{
			m_ComposeRank.SetEnchantRank((ComposeOptionList)null);
            m_txtComposeInfo.text = string.Empty;
		}
		else
		{
			// The option is found by item type plus the slot's currentIndex, e.g. slot 1 of a bag
			// uses (BAG, option[1].currentIndex).
			ComposeOptionList CompseRankOption = Singleton<EnchantManager>.Instance.GetComposeOption(Singleton<EnchantManager>.Instance.MainItem.m_ItemType
				                                                                                        ,Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.option[m_iResultIdx ].currentIndex);
          	
			m_ComposeRank.SetEnchantRank( CompseRankOption);
            // A null option still reaches SetEnchantRank, but the info text is then left as it
            // was.
            if(CompseRankOption != null)
			    m_txtComposeInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText(CompseRankOption.mTitleKey, true);
		}
	}

	/// <summary>
	/// Mask fades in over 0.8 and fades out over 0.8 only from the fade-in completion callback.
	/// </summary>
	public void OnFade()
	{
		m_fadeMask.FadeIn(0.8f, ()=>{
			m_fadeMask.FadeOut(0.8f);		
		});
	}
	
	/// <summary>
	/// AnimationEvent
	/// </summary>
	public void OnEffectSoundFirst()
	{
		Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_TCCNormal01", 1.0f);
	}
	
	/// <summary>
	/// AnimationEvent
	/// </summary>
	public void OnEffectSoundSecond()
	{
		// The first effect sound is stopped so the second clip does not overlap it.
		Singleton<EffectSoundManager>.Instance.Stop();
		Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_TCCNormal02", 1.0f);
	}

	/// <summary>
	/// Model and particle are freed only if the modeling manager exists; then the box is popped and
	/// ArchiveManager draws its clear message.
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
	/// Always returns true; while the result animation object is active the back press is consumed
	/// without closing.
	/// </summary>
	public override bool OnBackButton()
	{
		if (m_UI_ComposeResultAni.m_thisAni.activeInHierarchy == true)
		{
			return true;
		}
		
		OnClose ();
		
		return true;
	}
}
