/*
 * Shows the result of a successful overflow attempt. PreItem and MainItem from EnchantManager
 * drive the model or sprite, name, grade and overflow effect. The box shows ability totals without
 * the overflow part and option slot counts, each before and after. The model camera follows
 * whether this box is the top UI, as Update checks each frame. Closing, by button or back key,
 * removes the model and particle. It then moves the overflow window's selected step one past the
 * new transcend grade and scrolls the step list to match. Finally it pops the box and calls
 * ArchiveManager.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIOverflowSuccessResultMessageBox : UIBase
{
	private Vector3 CreatedPos = new Vector3(3220, 0, 0);

	public Image m_imgResultItem;
	public RawImage m_imgRawResultItem;
	public GameObject m_objRawResultItemLT;
	public GameObject m_objRawResultItemRB;
	public Image m_imgFade;

	public UIText m_txtResultItemName;
	public UIGrade m_ResultGrade;
	public UIOverflowGrade m_OverflowGrade;

	public UIText m_txtPreStat;
	public UIText m_txtCurrStat;

	public UIText m_txtPreComposeSlotCount;
	public UIText m_txtCurrComposeSlotCount;

	public GameObject mParticle;

	public Fade m_fadeMask;

	public UI_OverflowResultAni m_UI_OverflowResultAni;

	public void InitPopup()
	{
		ItemModelingViewManager.Instance.EnableCamera(false);
		m_UI_OverflowResultAni.Init ();
	}

	/// <summary>
	/// The camera is enabled only while this box is the last UI base, so popups shown over it hide
	/// the model.
	/// </summary>
	void Update() {
		if (UIManager.Instance.GetLastUIBase() == this) {
			ItemModelingViewManager.Instance.EnableCamera (true);
		} else {
			ItemModelingViewManager.Instance.EnableCamera (false);
		}
	}

	public void OnShowModeling()
	{
		// Returns with nothing set if PreItem is missing, because the stat and slot texts below
		// read it without further checks.
		if(EnchantManager.Instance.PreItem == null)
		{
			return;
		}

		ItemBase itemBase = ItemManager.Instance.GetItem(EnchantManager.Instance.PreItem.itemId);

		int[] ability = new int[4];

		if (itemBase != null)
		{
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

		// MainItem is also read unchecked later, including in OnClose and OnBackButton, so this
		// box needs it from display through close.
		if (EnchantManager.Instance.MainItem == null)
		{
			return;
		}

		// A null m_Item skips the model, name and grade, but the stat texts below are still
		// filled.
		ItemBase item2 = EnchantManager.Instance.MainItem.m_Item;
		if (item2 != null)
		{
			if (ItemModelingViewManager.Instance != null)
			{
				// The old model is removed first so repeated calls do not stack models.
				ItemModelingViewManager.Instance.DestoryModeling();
			}

			switch (EnchantManager.Instance.MainItem.m_ItemType)
			{
			case NetMessage.eITEM_TYPE.eITEM_TYPE_CLUB:

				// The raw image is switched on only while SetRect takes the corner markers, then
				// hidden.
				m_imgRawResultItem.gameObject.SetActive(true);
				ItemModelingViewManager.Instance.SetRect(m_objRawResultItemLT, m_objRawResultItemRB);
				m_imgRawResultItem.gameObject.SetActive(false);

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

				// The golf bag sits at y -0.55, lower than the club at y 0.18; the effect position
				// is the same for all three types.
				ItemModelingViewManager.Instance.ShowGolfBag(golfBagItem.m_ItemBase.m_iMeshIndex, new Vector3(0.0f, -0.55f, 3), golfBagItem.m_ItemBase.m_iTextureIndex);

				ItemModelingViewManager.Instance.AddEffect("prefabs/EFF_MixLoop_R001", ref mParticle, new Vector3(0.1f, 0.18f, 2.5f));

				break;
			case NetMessage.eITEM_TYPE.eITEM_TYPE_COVER:

				// Covers show a sprite in m_imgResultItem and no 3D model, but they still get the
				// loop effect.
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
			// Here the effect index is the current overflow step cast to int, so the effect shown
			// changes with the step reached; the failure box always passes 0.
			m_OverflowGrade.SetEffect((int)EnchantManager.Instance.OverflowCurrentStep);
		}

		// The raw network transcend data of PreItem is wrapped so both totals take an item and a
		// TrancsendInfo; the current side passes MainItem.m_Trancsend directly.
		TrancsendInfo pre = new TrancsendInfo(EnchantManager.Instance.PreItem.transcendInfo);
		m_txtPreStat.text = string.Format (@"{0}", EnchantManager.Instance.GetTotalAbilityStatWithOverflow (EnchantManager.Instance.PreItem, pre, eOVERFLOW_GRADE.OVERFLOW_GRADE_STEP_NONE)); // 오버플로우 제외 어빌 수치

		m_txtCurrStat.text = string.Format (@"{0}", EnchantManager.Instance.GetTotalAbilityStatWithOverflow (EnchantManager.Instance.MainItem, EnchantManager.Instance.MainItem.m_Trancsend, eOVERFLOW_GRADE.OVERFLOW_GRADE_STEP_NONE)); // 오버플로우 제외 어빌 수치

		OverflowBaseInfo info = EnchantManager.Instance.GetMainBaseInfo ();
		// When no base info is found, both slot count texts keep whatever they showed before.
		if (info == null) {
			return;
		}

		// The old count comes from the network message, and the new one from the inventory data
		// held by MainItem.
		m_txtPreComposeSlotCount.text = string.Format (@"{0}", EnchantManager.Instance.PreItem.optionSlotCount);
		m_txtCurrComposeSlotCount.text = string.Format (@"{0}", EnchantManager.Instance.MainItem.m_EquipInven.optionSlotCount);
	}

	public void OnFade() {
		// Fades in over 0.8 s, and only then starts a 0.8 s fade out.
		this.m_fadeMask.FadeIn (0.8f, () => {
			this.m_fadeMask.FadeOut(0.8f);
		});
	}

	public void OnEffectSoundFirst() {
		EffectSoundManager.Instance.PlayOneShot("ES_TCCNormal01");
	}

	public void OnEffectSoundSecond() {
		// Stopping first cuts off the first cue before the second one plays.
		EffectSoundManager.Instance.Stop ();
		EffectSoundManager.Instance.PlayOneShot("ES_TCCNormal02");
	}

	public void OnEffectSoundStar() {
		EffectSoundManager.Instance.PlayOneShot("ES_TranscendStar");
	}

	public void OnClose()
	{
		if (ItemModelingViewManager.Instance != null)
		{
			ItemModelingViewManager.Instance.DestoryModeling();
			Object.Destroy (mParticle);
			mParticle = null;
		}

		// Selects the step after the grade just reached, and the scroll below uses the grade
		// itself as the index. For example, grade 3 sets step (eOVERFLOW_GRADE)4 and scrolls to
		// index 3.
		EnchantManager.Instance.SetStep ((eOVERFLOW_GRADE)(EnchantManager.Instance.MainItem.m_Trancsend.m_bytTranscendGrade + 1));
		// This chain requires the item maker's overflow window and its step scroll view to exist
		// when the box closes.
		EnchantManager.Instance.m_UI_ItemMaker.mOverflowWindow.m_UI_ItemOverflowStepScrollView.ScrollView.MoveIndex(EnchantManager.Instance.MainItem.m_Trancsend.m_bytTranscendGrade, true);

		// The step window is updated before the box is popped.
		UIManager.Instance.Pop ();

		ArchiveManager.Instance.DrawClearMsgBox ();
	}

	public override bool OnBackButton()
	{
		// Back presses are consumed and ignored while the result animation is still active.
		if (m_UI_OverflowResultAni.m_thisAni.activeInHierarchy) {
			return true;
		}

		// These steps repeat OnClose inline, so any change to the closing sequence has to be made
		// in both places.
		if (ItemModelingViewManager.Instance != null)
		{
			ItemModelingViewManager.Instance.DestoryModeling();
			Object.Destroy (mParticle);
			mParticle = null;
		}

		EnchantManager.Instance.SetStep ((eOVERFLOW_GRADE)(EnchantManager.Instance.MainItem.m_Trancsend.m_bytTranscendGrade + 1));
		EnchantManager.Instance.m_UI_ItemMaker.mOverflowWindow.m_UI_ItemOverflowStepScrollView.ScrollView.MoveIndex(EnchantManager.Instance.MainItem.m_Trancsend.m_bytTranscendGrade, true);

		UIManager.Instance.Pop ();

		ArchiveManager.Instance.DrawClearMsgBox ();
		return true;
	}
}
