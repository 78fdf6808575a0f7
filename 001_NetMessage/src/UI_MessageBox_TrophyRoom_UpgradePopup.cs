/*
 * Shows a confirmation popup that upgrades a trophy by buying a trophy shop entry. Initialize must
 * be called first with the trophy and its shop data. It looks up the trophy's static data, formats
 * the current and next waiting times, and puts the money icon and price on the upgrade button. It
 * then calls OnReflesh, which colours the price by an affordability check. OnOK repeats that
 * check, stores the purchase context on TrophyShopMgr, sends the buy request by shop id and
 * closes. OnCancel only closes.
 */
using UnityEngine;
using UnityEngine.UI;

using gs;

public class UI_MessageBox_TrophyRoom_UpgradePopup : UIBase
{
    TrophyBase m_TrophyBase;
    TrophyShopData m_TrophyShopData;
    TrophyXmlData m_Xmldata;

    // 객체
    public UIText m_txtBeforeTime;
    public UIText m_txtUpgradeTime;
    public Button m_btnUpgrade;

    // 객체 셋팅
    public override bool IsPopup { get { return true; } }

    public void Initialize(TrophyBase trophy, TrophyShopData shopData)
    {
        m_TrophyBase = trophy;
        m_TrophyShopData = shopData;

        // The trophy's static data is looked up by trophy id only when a trophy was passed.
        if (m_TrophyBase != null)
        {
            m_Xmldata = Singleton<TrophyMgr>.Instance.GetData(m_TrophyBase.mTrophyInfo.trophyId);
        }

        // The waiting time is divided by 60 for the first field and the remainder kept for the
        // second, each zero-padded. A value of 125 gives "02:05".
        string BeforeTimeText = string.Format("{0:00}" + ":" + "{1:00}",
                        m_Xmldata.GetWaitingTime(m_TrophyBase.mTrophyInfo.trophyCount) / 60,
                        m_Xmldata.GetWaitingTime(m_TrophyBase.mTrophyInfo.trophyCount) % 60);

        // The same formatting is applied to trophyCount + 1, the next upgrade level.
        string UpgradeTimeText = string.Format("{0:00}" + ":" + "{1:00}",
                m_Xmldata.GetWaitingTime(m_TrophyBase.mTrophyInfo.trophyCount+1) / 60,
                m_Xmldata.GetWaitingTime(m_TrophyBase.mTrophyInfo.trophyCount + 1) % 60);


        // The shop data's money string is mapped to an enum by GetMoneyType, which picks both the
        // icon and the currency checked later.
        NetMessage.eMONEY_TYPE MoneyType = GetMoneyType(m_TrophyShopData.strMoneyType);
        // 구매 버튼//
        // 아이콘
        m_btnUpgrade.transform.Find("Icon").GetComponent<Image>().sprite = UIManager.GetMoneySprite(MoneyType);
        // 금액 
        m_btnUpgrade.transform.Find("Price").GetComponent<UIText>().text = m_TrophyShopData.nMoneyCount.ToString();

        // OnReflesh is called here so the price colour is right as soon as the popup opens.
        OnReflesh();
    }

    public override void OnReflesh()
    {
        base.OnReflesh();

        // Any result other than NONE tints the price red, otherwise it is black. This call passes
        // false as the last argument, where OnOK passes true for the same check.
        eErrorType type = UIManager.Instance.ErrorCheck(GetMoneyType(m_TrophyShopData.strMoneyType), m_TrophyShopData.nMoneyCount, false);
        if (type != eErrorType.eErrorType_NONE)
        {
            // 레드
            m_btnUpgrade.transform.Find("Price").GetComponent<UIText>().color = gsColor.SmoothRed2;
        }
        else
        {
            m_btnUpgrade.transform.Find("Price").GetComponent<UIText>().color = Color.black;
        }
    }

    // 버튼 이벤트
    public void OnOK()
    {
        eErrorType type = UIManager.Instance.ErrorCheck(GetMoneyType(m_TrophyShopData.strMoneyType), m_TrophyShopData.nMoneyCount, true);
        if (type == eErrorType.eErrorType_NONE)
        {
            // 우승컵 상점에 데이터가있는지 파악한후 서버에게 구매를 요청
            if (m_TrophyShopData != null)
            {
                Singleton<LogManager>.Instance.LogWarning("trophy id : " + m_TrophyShopData.nTrophyID +
                            " shopid : " + m_TrophyShopData.nShopID);

                // The category and shop data are set on the shared TrophyShopMgr before the buy
                // request is sent.
                Singleton<TrophyShopMgr>.Instance.buyTrophyType = TrophyShopMgr.eTrophyCategory.TROPHYROOM;
                Singleton<TrophyShopMgr>.Instance.buyTrophyShopData = m_TrophyShopData;

                Singleton<CNetwork>.Instance.GAME_REQ_TROPHY_BUY(m_TrophyShopData.nShopID);
            }
            // The popup closes only when the check passes. A failed check leaves it open with no
            // request sent.
            Pop(true);
        }
    }
    public void OnCancel()
    {
        Pop(true);
    }

    /// <summary>
    /// Matching ignores case through ToUpper. "star" maps to ETC and "Gp" to MONEY. Any other
    /// string, including an empty one, falls through to CREDIT, and a null string throws on
    /// ToUpper.
    /// </summary>
    public NetMessage.eMONEY_TYPE GetMoneyType(string strMoneyType)
    {
        if (strMoneyType.ToUpper().Equals("STAR"))
        {
            return NetMessage.eMONEY_TYPE.ETC;
        }
        else if (strMoneyType.ToUpper().Equals("GP"))
        {
            return NetMessage.eMONEY_TYPE.MONEY;
        }

        return NetMessage.eMONEY_TYPE.CREDIT;
    }
}
