/*
 * Shows the result popup after an overflow (transcend) enhancement. It compares the item held in
 * EnchantManager.PreItem (before) with MainItem (after). InitPopup prepares the reveal animation
 * and turns off the item-model camera. Update then turns that camera on only while this popup is
 * the topmost UI. OnShowModeling builds the 3D model or sprite, the effect, the grade and the stat
 * texts, and the public sound and fade methods are called from the animation. Closing, by button
 * or back key, destroys the model and effect, pops the UI and then asks ArchiveManager to draw its
 * clear message.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using NetMessage;

public class UIOverflowCompleteMessageBox : UIBase
{
    public Image m_imgResultItem;
    public RawImage m_imgRawResultItem;
    public GameObject m_objRawResultItemLT;
    public GameObject m_objRawResultItemRB;
    public Image m_img;
    public UIText m_txtResultItemName;
    public UIGrade m_ResultGrade;
    public UIOverflowGrade m_OverflowGrade;
    public UIText m_txtOverflowDescription;
    public UIText m_txtPreStat;
    public UIText m_txtCurrStat;
    public GameObject m_L_ResetIcon;
    public GameObject m_R_ResetIcon;

    /// <summary>
    /// Filled by AddEffect through ref and destroyed on close. It is set to null afterwards so a
    /// second close does not destroy the object twice.
    /// </summary>
    public GameObject mParticle;

    private Vector3 CreatedPos = new Vector3(3220, 0, 0);

    public Fade m_fadeMask;
    public UI_OverflowRevisionResultAni m_UI_OverflowRevisionResultAni;

    /// <summary>
    /// The camera stays off here; Update enables it once this popup is the last UI base.
    /// </summary>
    public void InitPopup()
    {
        m_UI_OverflowRevisionResultAni.Init();
        SingletonMonoBehaviour<ItemModelingViewManager>.Instance.EnableCamera(false);
    }

    /// <summary>
    /// Checked every frame, so the item model stops rendering whenever another UI is pushed above
    /// this popup.
    /// </summary>
    private void Update()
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
    /// Needs PreItem; without it nothing is shown. If ItemManager has no item with PreItem's id,
    /// the whole display is skipped.
    /// </summary>
    public void OnShowModeling()
    {
        if (Singleton<EnchantManager>.Instance.PreItem == null) return;

        //이전 강화아이템 세팅
        ItemBase thisItem = Singleton<ItemManager>.Instance.GetItem(Singleton<EnchantManager>.Instance.PreItem.itemId);

        // Stays four zeros unless PreItem is a club, golf bag or cover, in which case the
        // wrapper's abilities replace it.
        int[] _aryAbility = new int[4];
        if (thisItem != null)
        {
            if (Singleton<EnchantManager>.Instance.PreItem is CLUBITEM)
            {
                InvenClubItem _invenClubItem = new InvenClubItem(Singleton<EnchantManager>.Instance.PreItem as CLUBITEM);
                _aryAbility = _invenClubItem.GetAbility();
            }
            else if (Singleton<EnchantManager>.Instance.PreItem is GOLFBAGITEM)
            {
                InvenGolfBagItem _invenGolfbagItem = new InvenGolfBagItem(Singleton<EnchantManager>.Instance.PreItem as GOLFBAGITEM);
                _aryAbility = _invenGolfbagItem.GetAbility();
            }
            else if (Singleton<EnchantManager>.Instance.PreItem is CORVERITEM)
            {
                InvenCoverItem _invenCoverItem = new InvenCoverItem(Singleton<EnchantManager>.Instance.PreItem as CORVERITEM);
                _aryAbility = _invenCoverItem.GetAbility();
            }

            //강화된 아이템 세팅
			var currItem = Singleton<EnchantManager>.Instance.MainItem;
            // Returns before any model or text is set when there is no enhanced item.
            if (currItem == null) return;
            var itemBase = currItem.m_Item;

            if (itemBase != null)
            {
                if (SingletonMonoBehaviour<ItemModelingViewManager>.Instance != null)
                {
                    // Clears any model left from an earlier display before a new one is created.
                    SingletonMonoBehaviour<ItemModelingViewManager>.Instance.DestoryModeling();
                }

                switch (Singleton<EnchantManager>.Instance.MainItem.m_ItemType)
                {
                    case eITEM_TYPE.eITEM_TYPE_DRIVER:
                        // The raw image is switched on only while SetRect reads the two corner
                        // objects, then hidden again. The 3D club is drawn in its place.
                        m_imgRawResultItem.gameObject.SetActive(true);
                        SingletonMonoBehaviour<ItemModelingViewManager>.Instance.SetRect(m_objRawResultItemLT, m_objRawResultItemRB);
                        m_imgRawResultItem.gameObject.SetActive(false);

                        InvenClubItem _InvenClubItem = Singleton<EnchantManager>.Instance.MainItem as InvenClubItem;
                        m_imgResultItem.gameObject.SetActive(false);
                        SingletonMonoBehaviour<ItemModelingViewManager>.Instance.ShowClub(_InvenClubItem.m_ItemBase.m_iMeshIndex, new Vector3(0.1f, 0.18f, 3f),
                           _InvenClubItem.m_ItemBase.m_iTextureIndex, _aryAbility, eCHECK_STATE_TRANSCEND.CHECK_STATE_TRANSCEND);

                        SingletonMonoBehaviour<ItemModelingViewManager>.Instance.AddEffect("prefabs/EFF_MixLoop_R001", ref mParticle, new Vector3(0.1f, 0.18f, 2.5f));
                        break;
                    case eITEM_TYPE.eITEM_TYPE_GOLFBAG:
                        m_imgRawResultItem.gameObject.SetActive(true);
                        SingletonMonoBehaviour<ItemModelingViewManager>.Instance.SetRect(m_objRawResultItemLT, m_objRawResultItemRB);
                        m_imgRawResultItem.gameObject.SetActive(false);

                        InvenGolfBagItem _InvenGolfBagItem = Singleton<EnchantManager>.Instance.MainItem as InvenGolfBagItem;
                        m_imgResultItem.gameObject.SetActive(false);
                        SingletonMonoBehaviour<ItemModelingViewManager>.Instance.ShowGolfBag(_InvenGolfBagItem.m_ItemBase.m_iMeshIndex, new Vector3(0, -0.55f, 3f),
                           _InvenGolfBagItem.m_ItemBase.m_iTextureIndex, _aryAbility, eCHECK_STATE_TRANSCEND.CHECK_STATE_TRANSCEND);
                        SingletonMonoBehaviour<ItemModelingViewManager>.Instance.AddEffect("prefabs/EFF_MixLoop_R001", ref mParticle, new Vector3(0.1f, 0.18f, 2.5f));
                        break;
                    case eITEM_TYPE.eITEM_TYPE_COVER:
                        // Covers get a 2D sprite instead of a model. The rect is still set so the
                        // effect has a place.
                        m_imgRawResultItem.gameObject.SetActive(false);

                        InvenCoverItem _InvenCoverItem = Singleton<EnchantManager>.Instance.MainItem as InvenCoverItem;
                        SingletonMonoBehaviour<ItemModelingViewManager>.Instance.SetRect(m_objRawResultItemLT, m_objRawResultItemRB);
                        m_imgResultItem.gameObject.SetActive(true);
                        m_imgResultItem.sprite = UIManager.GetItemSprite(_InvenCoverItem.m_ItemBase as ItemBase);

                        SingletonMonoBehaviour<ItemModelingViewManager>.Instance.AddEffect("prefabs/EFF_MixLoop_R001", ref mParticle, new Vector3(0.1f, 0.18f, 2.5f));
                        break;
                }

                m_txtResultItemName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(itemBase.m_strName, true);
                m_ResultGrade.SetGrade(itemBase.m_eItemGrade);

                m_OverflowGrade.SetGrade(Singleton<EnchantManager>.Instance.MainItem, false);

                m_OverflowGrade.SetEffect((int)Singleton<EnchantManager>.Instance.OverflowCurrentStep);
            }

            // Both stat totals use OVERFLOW_GRADE_STEP_NONE. The "before" total uses transcend
            // data rebuilt from PreItem and the "after" total uses MainItem's own data.
            TrancsendInfo preItemTrancsendInfo = new TrancsendInfo(Singleton<EnchantManager>.Instance.PreItem.transcendInfo);
            m_txtPreStat.text = string.Format("{0}", Singleton<EnchantManager>.Instance.GetTotalAbilityStatWithOverflow(Singleton<EnchantManager>.Instance.PreItem, preItemTrancsendInfo, eOVERFLOW_GRADE.OVERFLOW_GRADE_STEP_NONE));
            m_txtCurrStat.text = string.Format("{0}", Singleton<EnchantManager>.Instance.GetTotalAbilityStatWithOverflow(Singleton<EnchantManager>.Instance.MainItem, Singleton<EnchantManager>.Instance.MainItem.m_Trancsend, eOVERFLOW_GRADE.OVERFLOW_GRADE_STEP_NONE));

            // In a reset result, the stat texts are replaced by "count/limit" for the current
            // step. The array index is step minus one, so step 1 reads slot 0. For example, step 2
            // with count 3 and limit 5 shows "3/5".
            if (Singleton<EnchantManager>.Instance.OverflowResultType == eOVERFLOW_TYPE.eOVERFLOW_TYPE_RESET)
            {
                // The limit for the "before" side uses the type of thisItem, converted to an equip
                // type. The "after" side uses MainItem's item type directly.
                OverflowRenewalInfo overflowRenewalData = Singleton<EnchantManager>.Instance.GetRenewalInfo(Singleton<EnchantManager>.Instance.ConvertEquipItemType(thisItem.m_eItemType),
                                          (eITEM_RANK)Singleton<EnchantManager>.Instance.PreItem.itemRank, Singleton<EnchantManager>.Instance.OverflowCurrentStep);

                TrancsendInfo PreItemTranscend = new TrancsendInfo(Singleton<EnchantManager>.Instance.PreItem.transcendInfo);
                m_txtPreStat.text = string.Format("{0}/{1}", PreItemTranscend.m_bytTranscendRvsCount[(int)Singleton<EnchantManager>.Instance.OverflowCurrentStep - 1], overflowRenewalData.LimitCount);

                overflowRenewalData = Singleton<EnchantManager>.Instance.GetRenewalInfo(Singleton<EnchantManager>.Instance.MainItem.m_ItemType,
                                     (eITEM_RANK)Singleton<EnchantManager>.Instance.MainItem.m_EquipInven.itemRank, Singleton<EnchantManager>.Instance.OverflowCurrentStep);
                m_txtCurrStat.text = string.Format("{0}/{1}", Singleton<EnchantManager>.Instance.MainItem.m_Trancsend.m_bytTranscendRvsCount[(int)Singleton<EnchantManager>.Instance.OverflowCurrentStep - 1], overflowRenewalData.LimitCount);

                m_txtOverflowDescription.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2490");

                m_L_ResetIcon.SetActive(true);
                m_R_ResetIcon.SetActive(true);
            }
            else
            {
                m_txtOverflowDescription.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2489");

                m_L_ResetIcon.SetActive(false);
                m_R_ResetIcon.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fades in over 0.8 s, then fades out over 0.8 s from the completion callback, so the two
    /// fades run one after the other.
    /// </summary>
    public void OnFade()
    {
        m_fadeMask.FadeIn(0.8f, new Action(() =>
        {
            m_fadeMask.FadeOut(0.8f);
        }));
    }

    public void fadeTest()
    {
        m_fadeMask.FadeOut(0.8f, new Action(() =>
        {
        }));
    }
    public void fadeTest2()
    {
        m_fadeMask.FadeIn(0.8f, new Action(() =>
        {
        }));
    }
    public void OnEffectSoundFirst()
    {
        Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_TranscendRevision01", 1.0f);
    }
    /// <summary>
    /// Stops any playing effect sound before starting the second revision sound, so the two do not
    /// overlap.
    /// </summary>
    public void OnEffectSoundSecond()
    {
        Singleton<EffectSoundManager>.Instance.Stop();
        Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_TranscendRevision02", 1.0f);
    }
    public void OnEffectSoundStar()
    {
        Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_TranscendStar", 1.0f);
    }
    
    /// <summary>
    /// The model and particle are destroyed only when the view manager exists. The pop and the
    /// archive message happen in every case, in that order.
    /// </summary>
    public void OnClose()
    {
        if (SingletonMonoBehaviour<ItemModelingViewManager>.Instance != null)
        {
            SingletonMonoBehaviour<ItemModelingViewManager>.Instance.DestoryModeling();
            Destroy(mParticle);
            mParticle = null;
        }

        UIManager.Instance.Pop();

        Singleton<ArchiveManager>.Instance.DrawClearMsgBox();
    }

    /// <summary>
    /// While the result animation is still active, the back press is consumed and the popup stays
    /// open. Otherwise it closes exactly like OnClose. It returns true in both cases.
    /// </summary>
    public override bool OnBackButton()
    {
        if (m_UI_OverflowRevisionResultAni.m_thisAni.activeInHierarchy == true)
        {
            return true;
        }

        if (SingletonMonoBehaviour<ItemModelingViewManager>.Instance != null)
        {
            SingletonMonoBehaviour<ItemModelingViewManager>.Instance.DestoryModeling();
            Destroy(mParticle);
            mParticle = null;
        }

        UIManager.Instance.Pop();

        Singleton<ArchiveManager>.Instance.DrawClearMsgBox();

        return true;
    }
}
