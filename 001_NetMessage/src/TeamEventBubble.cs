/*
 * Fills a pop-up bubble in one of three modes: a plain title, an item's name, description, grade
 * and four ability numbers, or a goods entry's name, description and grade. Each SetData overload
 * stores the transform's world position in mPriorPos before it changes the content. ResetPos then
 * keeps the rect's local x between -260 and 260.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamEventBubble : MonoBehaviour
{
    public RectTransform mRect;

    public UIText mTitle;
    public UIText mEx;

    public GameObject mItemInfo;
    public Image mGrade;
    public UIText mGradeCaption;

    public GameObject mAbility;
    public UIText mAbilityP;
    public UIText mAbilityI;
    public UIText mAbilityC;
    public UIText mAbilityS;

    public Vector3 mPriorPos = Vector3.zero;

    public void SetData(string str)
    {
        mPriorPos = transform.position;

        // In text-only mode the description and item-info blocks are hidden, so only the title
        // shows.
        mEx.gameObject.SetActive(false);
        mItemInfo.gameObject.SetActive(false);
        mTitle.text = str;
    }

    public void SetData(ItemBase itemBase)
    {
        mPriorPos = transform.position;

        mEx.gameObject.SetActive(true);
        mItemInfo.gameObject.SetActive(true);

        if (itemBase != null)
        {
            mTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText(itemBase.m_strName, true);
            mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText(itemBase.m_strDesc2, true);

            // Only weapon, wear and globes items show the ability row. Every other item type shows
            // its grade alone.
            if (itemBase.m_eItemType == gs.ITEM_TYPE.WEAPON || itemBase.m_eItemType == gs.ITEM_TYPE.WEAR || itemBase.m_eItemType == gs.ITEM_TYPE.GLOBES)
            {
                mGrade.gameObject.SetActive(true);
                mAbility.SetActive(true);
                mGradeCaption.text = gs.gsString.GetItemRank((int)itemBase.m_eItemGrade);
                mGrade.sprite = UIManager.Instance.GetGradeSprite(itemBase.m_eItemGrade);
                mAbilityP.text = itemBase.m_iABT_Value[0].ToString();
                mAbilityI.text = itemBase.m_iABT_Value[2].ToString();
                mAbilityC.text = itemBase.m_iABT_Value[1].ToString();
                mAbilityS.text = itemBase.m_iABT_Value[3].ToString();
            }
            else
            {
                mGrade.gameObject.SetActive(true);
                mAbility.SetActive(false);
                mGradeCaption.text = gs.gsString.GetItemRank((int)itemBase.m_eItemGrade);
                mGrade.sprite = UIManager.Instance.GetGradeSprite(itemBase.m_eItemGrade);
            }
        }

        // This is reached even when itemBase is null, so the localized sprites under the bubble
        // are set up on every call.
        UIManager.Instance.InitLocalizeSprite(gameObject);
    }

    public void SetData(GoodsBase goodsBase)
    {
        mPriorPos = transform.position;

        mEx.gameObject.SetActive(true);
        mItemInfo.gameObject.SetActive(true);

        // Goods always show their grade and never the ability row. All of their text and the grade
        // come from the wrapped m_Item.
        if (goodsBase != null)
        {
            mTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText(goodsBase.m_Item.m_strName, true);
            mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText(goodsBase.m_Item.m_strDesc2, true);

            mGrade.gameObject.SetActive(true);
            mAbility.SetActive(false);
            mGradeCaption.text = gs.gsString.GetItemRank((int)goodsBase.m_Item.m_eItemGrade);
            mGrade.sprite = UIManager.Instance.GetGradeSprite(goodsBase.m_Item.m_eItemGrade);
        }

        UIManager.Instance.InitLocalizeSprite(gameObject);
    }

    public void ResetPos()
    {
        float x = mRect.localPosition.x;
        float y = mRect.localPosition.y;

        // For example, a local x of 300 becomes 260 and a local x of -400 becomes -260, with y
        // kept and z forced to 0. An x inside the range leaves the whole position as it was, z
        // included.
        if (x > 260f)
        {
            mRect.localPosition = new Vector3(260f, mRect.localPosition.y, 0f);
        }
        else if (x < -260f)
        {
            mRect.localPosition = new Vector3(-260f, mRect.localPosition.y, 0f);
        }
    }
}
