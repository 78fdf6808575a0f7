/*
 * Shows the result of a failed overflow attempt. It reads the item before the attempt (PreItem)
 * and the current item (MainItem) from EnchantManager. For clubs and golf bags it draws a 3D model
 * through ItemModelingViewManager, and for covers it shows a sprite. It also prints the transcend
 * bonus before and after. InitPopup resets the result animation and switches the model camera off,
 * and Update then turns the camera on only while this box is the top UI. OnClose and the back
 * button remove the model and particle, pop the box, and then call ArchiveManager.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIOverflowFailResultMessageBox : UIBase
{
	private Vector3 CreatedPos = new Vector3(3220, 0, 0);

	public Image m_imgResultItem;
	public RawImage m_imgRawResultItem;
	public GameObject m_objRawResultItemLT;
	public GameObject m_objRawResultItemRB;
	public Image m_img;

	public UIText m_txtResultItemName;
	public UIGrade m_ResultGrade;
	public UIOverflowGrade m_OverflowGrade;

	public UIText m_txtPreBonus;
	public UIText m_txtCurBonus;

	/// <summary>
	/// Filled by AddEffect through its ref parameter; OnClose destroys this object and clears the
	/// reference so a later close does not touch it again.
	/// </summary>
	public GameObject mParticle;

	public UI_OverflowResultAni m_UI_OverflowResultAni;

	public Fade m_fadeMask;

	public void InitPopup()
	{
		m_UI_OverflowResultAni.Init ();

		// The camera starts off here; the next Update turns it back on once this box is the last
		// UI base.
		ItemModelingViewManager.Instance.EnableCamera(false);
	}

	void Update() {
		// This check runs every frame, so a popup pushed over this box stops the model rendering,
		// and the model shows again once that popup is popped.
		if (UIManager.Instance.GetLastUIBase() == this) {
			ItemModelingViewManager.Instance.EnableCamera (true);
		}
		else {
			ItemModelingViewManager.Instance.EnableCamera (false);
		}
	}

	public void OnShowModeling()
	{
		// The bonus texts at the end read both PreItem and MainItem, so a missing PreItem returns
		// before any field is set.
		if(EnchantManager.Instance.PreItem == null)
		{
			return;
		}

		ItemBase itemBase = ItemManager.Instance.GetItem(EnchantManager.Instance.PreItem.itemId);
		
		int[] ability = new int[4];

		if (itemBase != null)
		{
			// PreItem is a network message object, so it is wrapped in the inventory class that
			// matches its concrete type before GetAbility is called.
			if (EnchantManager.Instance.PreItem is NetMessage.CLUBITEM)
			{
				InvenClubItem item = new InvenClubItem(EnchantManager.Instance.PreItem as NetMessage.CLUBITEM);
				ability = item.GetAbility();
			}
			else if (EnchantManager.Instance.PreItem is NetMessage.GOLFBAGITEM)
			{
				InvenGolfBagItem item = new InvenGolfBagItem(EnchantManager.Instance.PreItem as NetMessage.GOLFBAGITEM);
				ability = item.GetAbility();
			}
			else if (EnchantManager.Instance.PreItem is NetMessage.CORVERITEM)
			{
				InvenCoverItem item = new InvenCoverItem(EnchantManager.Instance.PreItem as NetMessage.CORVERITEM);
				ability = item.GetAbility();
			}
		}

		if (EnchantManager.Instance.MainItem == null)
		{
			return;
		}

		ItemBase item2 = EnchantManager.Instance.MainItem.m_Item;
		if (item2 != null)
		{
			if (ItemModelingViewManager.Instance != null)
			{
				// The previous model is cleared before any Show call, so calling this method twice
				// does not leave two models in the view.
				ItemModelingViewManager.Instance.DestoryModeling();
			}

			switch (EnchantManager.Instance.MainItem.m_ItemType)
			{
			case NetMessage.eITEM_TYPE.eITEM_TYPE_CLUB:

				// The raw image is active only while SetRect receives the top-left and
				// bottom-right marker objects, and it is hidden again right after.
				m_imgRawResultItem.gameObject.SetActive(true);
				ItemModelingViewManager.Instance.SetRect(m_objRawResultItemLT, m_objRawResultItemRB);
				m_imgRawResultItem.gameObject.SetActive(false);

				// m_ItemType must match the runtime type of MainItem; if it does not, this cast
				// gives null and the ShowClub line throws.
				InvenClubItem clubItem = EnchantManager.Instance.MainItem as InvenClubItem;
				m_imgResultItem.gameObject.SetActive(false);
			
				ItemModelingViewManager.Instance.ShowClub(clubItem.m_ItemBase.m_iMeshIndex, new Vector3(0.1f, 0.18f, 3), clubItem.m_ItemBase.m_iTextureIndex);

				ItemModelingViewManager.Instance.AddEffect("prefabs/EFF_MixLoop_R001", ref mParticle, new Vector3(0.1f, 0.18f, 2.5f));

				break;
			case NetMessage.eITEM_TYPE.eITEM_TYPE_GOLFBAG:

				m_imgRawResultItem.gameObject.SetActive(true);
				ItemModelingViewManager.Instance.SetRect(m_objRawResultItemLT, m_objRawResultItemRB);
				m_imgRawResultItem.gameObject.SetActive(false);

				InvenGolfBagItem golfBagItem = EnchantManager.Instance.MainItem as InvenGolfBagItem;
				m_imgResultItem.gameObject.SetActive(false);

				// The golf bag model sits lower (y -0.55) than the club (y 0.18), but both use the
				// same effect position.
				ItemModelingViewManager.Instance.ShowGolfBag(golfBagItem.m_ItemBase.m_iMeshIndex, new Vector3(0.0f, -0.55f, 3), golfBagItem.m_ItemBase.m_iTextureIndex);

				ItemModelingViewManager.Instance.AddEffect("prefabs/EFF_MixLoop_R001", ref mParticle, new Vector3(0.1f, 0.18f, 2.5f));

				break;
			case NetMessage.eITEM_TYPE.eITEM_TYPE_COVER:

				// Covers get no 3D model. The sprite image shows the item, but SetRect and the
				// loop effect are still set up.
				m_imgRawResultItem.gameObject.SetActive(false);

				InvenCoverItem coverItem = EnchantManager.Instance.MainItem as InvenCoverItem;

				ItemModelingViewManager.Instance.SetRect(m_objRawResultItemLT, m_objRawResultItemRB);
				m_imgResultItem.gameObject.SetActive(true);
				m_imgResultItem.sprite = UIManager.GetItemSprite(coverItem.m_ItemBase);

				ItemModelingViewManager.Instance.AddEffect("prefabs/EFF_MixLoop_R001", ref mParticle, new Vector3(0.1f, 0.18f, 2.5f));

				break;
			}

			m_txtResultItemName.text = LocalizedMgr.Instance.GetLocalText(item2.m_strName, true);
			m_ResultGrade.SetGrade(item2.m_eItemGrade);

			m_OverflowGrade.SetGrade(EnchantManager.Instance.MainItem, false);
			// A failed attempt always passes effect 0 here, where the success box passes the
			// current overflow step.
			m_OverflowGrade.SetEffect(0);
		}

		// If item2 is null, execution still reaches this point. The raw transcendInfo is wrapped
		// to read its bonus, and a bonus of 12.5 prints as 12.50%.
		TrancsendInfo pre = new TrancsendInfo(EnchantManager.Instance.PreItem.transcendInfo);
		m_txtPreBonus.text = string.Format (@"{0:0.00}%", pre.m_dTranscendBonus);
		m_txtCurBonus.text = string.Format (@"{0:0.00}%", EnchantManager.Instance.MainItem.m_Trancsend.m_dTranscendBonus);
	}

	public void OnFade() {
		// The fade out starts only in the fade-in callback, so the mask takes 0.8 s to show and
		// another 0.8 s to clear.
		this.m_fadeMask.FadeIn (0.8f, () => {
			this.m_fadeMask.FadeOut(0.8f);
		});
	}

	public void OnEffectSoundFirst() {
		EffectSoundManager.Instance.PlayOneShot("ES_TCCNormal01");
	}

	public void OnEffectSoundSecond() {
		// Stops whatever effect sound is playing, including the first cue, before the second cue
		// starts.
		EffectSoundManager.Instance.Stop ();
		EffectSoundManager.Instance.PlayOneShot("ES_TCCNormal02");
	}

	public void OnClose()
	{
		// The model and particle are cleaned up only when the modeling manager exists, but the box
		// is popped either way.
		if (ItemModelingViewManager.Instance != null)
		{
			ItemModelingViewManager.Instance.DestoryModeling();
			Object.Destroy (mParticle);
			mParticle = null;
		}

		UIManager.Instance.Pop ();

		ArchiveManager.Instance.DrawClearMsgBox ();
	}

	public override bool OnBackButton()
	{
		// While the result animation is still active, the back key is consumed and nothing
		// happens. After that it does the same as OnClose.
		if (m_UI_OverflowResultAni.m_thisAni.activeInHierarchy) {
			return true;
		} else {
			OnClose ();
			return true;
		}
	}
}
