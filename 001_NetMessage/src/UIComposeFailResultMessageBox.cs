/*
 * Shows the result popup for a failed compose of the item held in EnchantManager.MainItem.
 * InitPopup resets the result animation and turns the modeling camera off. OnShowModeling then
 * builds the 3D model or sprite, the loop effect, the name and the grades. Update keeps the camera
 * on only while this box is the top UI, and OnClose releases the model and particle and pops the
 * box. OnFade and the two sound methods are meant to be triggered from the result animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIComposeFailResultMessageBox : UIBase
{
	public Image m_imgResultItem;
	public RawImage m_imgRawResultItem;
	public GameObject m_objRawResultItemLT;
	public GameObject m_objRawResultItemRB;
	public Image	m_img;
	public UIText m_txtResultItemName;
    public UIGrade m_ResultGrade;
    public UIOverflowGrade m_OverflowGrade;

	/// <summary>
	/// Passed by ref to AddEffect, so it ends up holding the effect instance that OnClose destroys
	/// and clears.
	/// </summary>
	public GameObject mParticle;
	Vector3 CreatedPos = new Vector3 (3220, 0, 0);

	public UI_ComposeResultAni m_UI_ComposeResultAni;
	public Fade m_fadeMask;

	public void InitPopup()
	{
		m_UI_ComposeResultAni.Init ();

		SingletonMonoBehaviour<ItemModelingViewManager>.Instance.EnableCamera(false);
	}

	/// <summary>
	/// Runs every frame, so the camera simply follows whether this box is topmost: when another UI
	/// is pushed above it the 3D view switches off, and it comes back once that UI is popped.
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
    /// Leaves the view untouched when MainItem is null or its m_Item is null; otherwise any old
    /// model is cleared and the view is rebuilt for the current item type.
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
                    // Removes any model left from an earlier view before a new one is built for
                    // the current item.
                    SingletonMonoBehaviour<ItemModelingViewManager>.Instance.DestoryModeling();
                }
                
                switch (Singleton<EnchantManager>.Instance.MainItem.m_ItemType)
                {
                    case NetMessage.eITEM_TYPE.CLUBBASE:
                        {
                            // SetRect is called while the raw image object is active, and the
                            // object is hidden right after; clubs are drawn by the modeling view
                            // rather than by the sprite image.
                            m_imgRawResultItem.gameObject.SetActive(true);
                            SingletonMonoBehaviour<ItemModelingViewManager>.Instance.SetRect(m_objRawResultItemLT, m_objRawResultItemRB);
                            m_imgRawResultItem.gameObject.SetActive(false);

                            // The as-cast yields null if MainItem is not an InvenClubItem, so
                            // m_ItemType must agree with the item's runtime type for the member
                            // access below to work.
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
							// Covers get no 3D model: the sprite image is shown instead, and only
							// the loop effect is added to the modeling view.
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
                // The overflow grade is given the whole MainItem, while the plain grade above uses
                // only the base item's m_eItemGrade.
                m_OverflowGrade.SetGrade(Singleton<EnchantManager>.Instance.MainItem);
            }
        }
    }

	/// <summary>
	/// Fades the mask in over 0.8, and only when that finishes fades it out over 0.8, so the two
	/// steps run back to back.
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
		// Stop runs before the second clip so the first sound does not keep playing under it.
		Singleton<EffectSoundManager>.Instance.Stop();
		Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_TCCNormal02", 1.0f);
	}

	/// <summary>
	/// Model and particle are released only when the modeling manager exists; the box is popped
	/// first, and ArchiveManager's clear message is drawn after that.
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
	/// Back is always reported as handled; while the result animation object is active in the
	/// hierarchy the press is swallowed, so the box cannot be closed mid-animation.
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
