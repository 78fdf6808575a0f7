/// <summary>
/// The monthly payment limit of the store (PaymentLimitData): after a purchase fails, the player
/// is told the limit when one is set.
/// </summary>
public class PaymentLimitMgr : Singleton<PaymentLimitMgr>
{
    private PaymentLimitData m_LimitData = new PaymentLimitData();

    public PaymentLimitData LimitData
    {
        get { return m_LimitData; }
    }

    public void ShowPaymentLimitPopup()
    {
        if (m_LimitData.MaxCashValue <= 0f)
        {
            return;
        }
        CUtil.Instance.CreateMessageBoxOK(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_Payment_Limit"), m_LimitData.MaxCashValue),
            ConstEHeader.EHTYPE.ETYPE_INAPPLICABLES);
    }
}
