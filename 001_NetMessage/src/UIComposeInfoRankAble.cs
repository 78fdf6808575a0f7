using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows which result grades a compose can reach for a given main item type, material rank and
/// currency.
/// </summary>
public class UIComposeInfoRankAble : UIBase {

    public Image[] m_imgPossiableRank = new Image[5];
    
    /// <summary>
    /// 합성 리스트 셋팅
    /// </summary>
    /// <param name="mainItemType">메인 아이템 타입</param>
    /// <param name="materialItemRank">재료 아이템 등급</param>
    /// <param name="moneyType">재화 타입</param>
    public void SetRankAble(NetMessage.eITEM_TYPE mainItemType, NetMessage.eITEM_RANK materialItemRank, NetMessage.eMONEY_TYPE moneyType)
    {
        ComposePrice priceRaw = Singleton<EnchantManager>.Instance.GetComposePrice(mainItemType, materialItemRank, moneyType);

        // With no price data every grade icon keeps its current active state.
        for (int i = 0; i < m_imgPossiableRank.Length; i++)
        {
            if (priceRaw == null)
                continue;

            // Icon i stands for option grade i + 1, so the grade enum is taken to start at 1; it
            // is shown only when that grade's rate is above zero.
            if(priceRaw.mGradeRate[(EnchantManager.eComposeOptionGrade)(i+1) ] > 0) //등급확률이 0% 초과일 경우,  //여기는 합성의 등급.
            {
                m_imgPossiableRank[i].gameObject.SetActive(true);
            }
            else//0%
            {
                m_imgPossiableRank[i].gameObject.SetActive(false);
            }
        } 
    }
}
