using UnityEngine;
using gs;
using UnityEngine.UI;

/// <summary>
/// Preview of an enhancement: pending item EXP is animated into the bar step by step, levelling up
/// or down across thresholds, and is committed only by OnEnchantDoAction.
/// </summary>
public class TestSlider : MonoBehaviour
{
    private int m_iCurrLv = 0;
    private int m_iAddedLv = 0;
    public int m_iAddEXP = 0;

    /// <summary>
    /// 테스트용으로 추가된 EXP
    /// </summary>
    private int m_iAddedEXP = 0;
    public int m_iCurrEXP = 0;
    private int m_iShowCurrEXP = 0;
    private int m_iUpdateEXP = 0;
    private int m_iTotalUpdateEXP = 0;

    public UIText m_txtCurrLv;
    public GameObject m_objNextLv;
    public UIText m_txtNextLv;
    public UIText m_txtEXP;
    public Slider m_slideEXP;
    public Image m_imgFill;

    public Button m_btnAddItem;
    public Button m_btnRemoveItem;
    public Button m_btnEnchant;

    /// <summary>
    /// EXP needed per level, indexed by m_iCurrLv + m_iAddedLv, which must stay below the 21
    /// entries.
    /// </summary>
    int[] m_iArrayPurposeEXP = new int[] {100, 150, 250, 400, 600, 850, 1150, 1500, 1900, 2350, 2850
        , 3600, 4200, 4850, 5550, 6300, 7100, 7950, 8850, 9800, 10800 };

    void Start()
    {
        m_iAddedEXP = 0;
        m_iAddedLv = 0;
        m_iTotalUpdateEXP = 0;
        // Integer division, so anything below the requirement gives 0, e.g. 50/100*100 = 0.
        m_slideEXP.value = m_iCurrEXP / m_iArrayPurposeEXP[m_iCurrLv + m_iAddedLv] * 100;
    }

    void Update()
    {
        m_txtCurrLv.text = string.Format("LV.{0}", m_iCurrLv);
        if(m_iCurrLv < m_iArrayPurposeEXP.Length)
        {
            // The shown total chases m_iAddedEXP by 5 per frame while more than 5 apart, then by
            // 1, e.g. 0 toward 12 goes 5, 10, 11, 12.
            if (m_iTotalUpdateEXP < m_iAddedEXP)
            {
                if (System.Math.Abs(m_iTotalUpdateEXP - m_iAddedEXP) > 5)
                {
                    m_iTotalUpdateEXP += 5;
                    m_iUpdateEXP += 5;
                }
                else
                {
                    ++m_iTotalUpdateEXP;
                    ++m_iUpdateEXP;
                }

                // Reaching the requirement adds a preview level, while the table has one, and restarts
                // the bar at 0; the overshoot and m_iCurrEXP are dropped.
                if (m_iCurrLv + m_iAddedLv < m_iArrayPurposeEXP.Length - 1
                    && m_iCurrEXP + m_iUpdateEXP >= m_iArrayPurposeEXP[m_iCurrLv + m_iAddedLv])
                {
                    ++m_iAddedLv;
                    m_iUpdateEXP = 0;
                    m_iCurrEXP = 0;
                }
            }
            else if (m_iTotalUpdateEXP > m_iAddedEXP)
            {
                if (System.Math.Abs(m_iTotalUpdateEXP - m_iAddedEXP) > 5)
                {
                    m_iTotalUpdateEXP -= 5;
                    m_iUpdateEXP -= 5;
                }
                else
                {
                    --m_iTotalUpdateEXP;
                    --m_iUpdateEXP;
                }

                // Reaching 0 or below removes a preview level, if any, and refills the bar to that
                // level's full requirement.
                if (m_iUpdateEXP <= 0 && m_iAddedLv > 0)
                {
                    --m_iAddedLv;
                    m_iUpdateEXP = m_iArrayPurposeEXP[m_iCurrLv + m_iAddedLv];
                }
            }

            if (m_iAddedLv > 0)
            {
                m_objNextLv.SetActive(true);
                m_txtNextLv.text = string.Format("LV.{0}", m_iCurrLv + m_iAddedLv);
            }
            else
            {
                m_objNextLv.SetActive(false);
            }

            // E.g. 75 of 150 prints "75/150(50%)".
            m_txtEXP.text = string.Format("{0}/{1}({2:00}%)", m_iUpdateEXP, 
                m_iArrayPurposeEXP[m_iCurrLv + m_iAddedLv], (float)m_iUpdateEXP / (float)m_iArrayPurposeEXP[m_iCurrLv + m_iAddedLv] * 100);
        }

        m_slideEXP.value = (float)m_iUpdateEXP / (float)m_iArrayPurposeEXP[m_iCurrLv + m_iAddedLv] * 100;


        // The fill colour shows whether any item EXP is pending.
        if(m_iAddedEXP > 0)
        {
            m_imgFill.color = gsColor.Mellon;
        }
        else
        {
            m_imgFill.color = gsColor.Orange;
        }


        // MAX 레벨이면 조각아이템을 강화기에 올릴 수 없다
        if (m_iCurrLv < m_iArrayPurposeEXP.Length)
        {
            m_btnAddItem.interactable = true;
        }
        else
        {
            m_btnAddItem.interactable = false;
        }

		

        // 특정 조건에 따라서 Remove버튼과 Enchant버튼 활성화 여부 설정
        if(m_iAddedEXP - m_iAddEXP < 0)
        {
            m_btnRemoveItem.interactable = false;
        }
        else
        {
            m_btnRemoveItem.interactable = true;
        }

        // Enchant waits until the animation has caught up with the pending EXP.
        if(m_iTotalUpdateEXP != m_iAddedEXP)
        {
            m_btnEnchant.interactable = false;
        }
        else
        {
            m_btnEnchant.interactable = true;
        }
    }

    /// <summary>
    /// 조각 아이템 추가 (장착된 조각아이템의 보유EXP만큼 증가)
    /// </summary>
    public void OnAddItem()
    {
        // MAX 레벨이면 조각아이템을 강화기에 올릴 수 없다
        if (m_iCurrLv >= m_iArrayPurposeEXP.Length)
        {
            return;
        }

        // Each tap stacks another m_iAddEXP; Update animates toward the new total.
        m_iAddedEXP += m_iAddEXP;
    }

    /// <summary>
    /// 조각 아이템 장착 해제 (장착된 조각아이템의 보유EXP만큼 감소)
    /// </summary>
    public void OnRemoveItem()
    {
        if(m_iAddedEXP - m_iAddEXP < 0)
        {
            return;
        }

        m_iAddedEXP -= m_iAddEXP;
    }

    /// <summary>
    /// 강화 (슬라이더에 보여지는 EXP만큼 조각 아이템을 사용)
    /// </summary>
    public void OnEnchantDoAction()
    {
        // 슬라이더에서 보여지는 EXP만큼 조각 아이템을 사용
        if(m_iTotalUpdateEXP != m_iAddedEXP)
        {
            return;
        }

        // Commits the preview levels and clears the pending state; m_iUpdateEXP is kept, so the
        // bar stays where the animation left it.
        m_iCurrLv += m_iAddedLv;

        m_iAddedEXP = 0;
        m_iAddedLv = 0;
        m_iTotalUpdateEXP = 0;

        m_slideEXP.value = m_iCurrEXP / m_iArrayPurposeEXP[m_iCurrLv + m_iAddedLv] * 100;
    }


}
