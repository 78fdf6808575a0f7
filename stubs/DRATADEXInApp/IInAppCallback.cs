// Stand-in for the in-app billing plugin's script side (DRATADEX in-app plugin): the callback the program gives it for
// store results; stateValue is what the plugin script made of the store's answer.
public interface IInAppCallback
{
    void GET_ITEM_LIST(string pid, int quantity, string uid, string additionalInfo, object stateValue);
    void BUY_SUCCESS(string pid, int quantity, string uid, string additionalInfo, object stateValue);
    void BUY_FAILED(string pid, int quantity, string uid, string additionalInfo, object stateValue);
    void BUY_CANCELED(string pid, int quantity, string uid, string additionalInfo, object stateValue);
    void RESTORE_SUCCESS(string pid, int quantity, string uid, string additionalInfo, object stateValue);
    void PURCHASE_UPDATED(string pid, int quantity, string uid, string additionalInfo, object stateValue);
}
