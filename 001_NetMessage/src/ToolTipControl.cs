/*
 * Fills a reward tooltip's texts and badges. If m_ItemBase is set, its name and description are
 * shown and the grade badge is always shown. The ability panel appears only for equipment, club
 * sets and characters. Without an item, m_NotBaseItemType chooses a trophy or icon lookup by
 * m_NotBaseItemId, and both badges are hidden. The fields must be assigned before SetData is
 * called. Clicking the tooltip hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using gs;
using NetMessage;

public class ToolTipControl : UIAutoLinkBase {
    public Image m_ImgBg;

    public ItemBase m_ItemBase;
    public UIText m_TextItemTitle;
    public UIText m_TextItemDescription;

    public GameObject m_Grade;
    public UIText m_TextGradeCaption;

    public GameObject m_Ability;
    public UIText m_TextP;
    public UIText m_TextI;
    public UIText m_TextC;
    public UIText m_TextS;

    /// <summary>
    /// These are read only when m_ItemBase is null. The type is compared against eQUEST_REWARD
    /// values cast to byte.
    /// </summary>
    public int m_NotBaseItemId;
    public byte m_NotBaseItemType;

    public override void OnEnter()
    {
        base.OnEnter();
    }

    public void OnClick()
    {
        if ( this.gameObject.activeSelf )
        {
            this.gameObject.SetActive( false );
        }
    }

    public void SetData()
    {
        // Texts are cleared first, so a missing item or a failed lookup leaves them empty and not
        // stale.
        m_TextItemTitle.text = string.Empty;
        m_TextItemDescription.text = string.Empty;

        if ( null != m_ItemBase )
        {
            m_TextItemTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText( m_ItemBase.m_strName );
            m_TextItemDescription.text = Singleton<LocalizedMgr>.Instance.GetLocalText( m_ItemBase.m_strDesc2 );

            // 아이템 체크
            if ( m_ItemBase.m_eItemType == ITEM_TYPE.ET_EQUIP ||
                 m_ItemBase.m_eItemType == ITEM_TYPE.ET_CLUBSET ||
                 m_ItemBase.m_eItemType == ITEM_TYPE.ET_CHARACTER )
            {
                // Rare 표시
                m_Grade.SetActive( true );

                // actbility
                m_Ability.SetActive( true );

                // RANK Text
                m_TextGradeCaption.text = gsString.GetItemRank( (int)m_ItemBase.m_eItemGrade );

                // RANK
                m_Grade.GetComponent<Image>().sprite = UIManager.Instance.GetGradeSprite( m_ItemBase.m_eItemGrade );

                m_TextP.text = m_ItemBase.m_iABT_Value[0].ToString();
                m_TextI.text = m_ItemBase.m_iABT_Value[2].ToString();
                m_TextC.text = m_ItemBase.m_iABT_Value[1].ToString();
                m_TextS.text = m_ItemBase.m_iABT_Value[3].ToString();
            }
            else
            {
                // Rare 표시
                m_Grade.SetActive( true );

                // actbility
                m_Ability.SetActive(false);

                // RANK Text
                m_TextGradeCaption.text = gsString.GetItemRank((int)m_ItemBase.m_eItemGrade);

                // RANK
                m_Grade.GetComponent<Image>().sprite = UIManager.Instance.GetGradeSprite( m_ItemBase.m_eItemGrade );
            }
        }
        else
        {
            // Reward types other than trophy and icon leave both texts empty.
            switch( m_NotBaseItemType )
            {
            case ( byte )eQUEST_REWARD.QUEST_REWARD_TROPHY:
                {
                    TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData( m_NotBaseItemId );
                    if( null != data )
                    {
                        m_TextItemTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText( data.trophyName, false );
                        m_TextItemDescription.text = Singleton<LocalizedMgr>.Instance.GetLocalText( data.trophyDesc );
                    }
                }
                break;
            case ( byte )eQUEST_REWARD.QUEST_REWARD_ICON:
                {
                    IconData data = Singleton<IconManager>.Instance.GetIconData( m_NotBaseItemId );
                    if( null != data )
                    {
                        m_TextItemTitle.text = Singleton<LocalizedMgr>.Instance.GetLocalText( data.m_strTitle, false );
                        m_TextItemDescription.text = Singleton<LocalizedMgr>.Instance.GetLocalText( data.m_strDetail );
                    }
                }
                break;
            }

            // Without an item base, grade and ability are hidden for every type, including
            // unmatched ones.
            m_Grade.SetActive( false );
            m_Ability.SetActive( false );
        }

        // Runs on every path, after all texts and sprites are set.
        UIManager.Instance.InitLocalizeSprite( this.gameObject );
    }
}
