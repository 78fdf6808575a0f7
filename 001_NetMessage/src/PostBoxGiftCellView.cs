/// <summary>
/// One gift of the post box's gift chooser (PostBoxGiftScrollViewController): the pack's count and price. A tap
/// chooses it for the mail being written, the recipient and the draft kept (UI_PostBox_UGUI.TabReset).
/// </summary>
public class PostBoxGiftCellView : InfinityCell
{
    public UIText m_txtCount;
    public UIText m_txtPrice;

    private InAppData m_Data;

    public override void SetData(params object[] data)
    {
        base.SetData(data);

        m_Data = data[0] as InAppData;
        if (m_Data == null)
            return;

        int count = 0;
        foreach (PlusItem plus in m_Data._lstPlusItem)
            count += plus._nPlusCount;
        m_txtCount.text = string.Format("x{0:n0}", count);

        string price, prePrice;
        Singleton<InAppManager>.Instance.GetPrice(m_Data, out price, out prePrice);
        m_txtPrice.text = price;
    }

    public void OnSelectBtn()
    {
        UIManager.Instance.GetUIBase<UI_PostBox_UGUI>().mGiftData = m_Data;
        UI_PostBox_UGUI.TabReset();
    }
}
