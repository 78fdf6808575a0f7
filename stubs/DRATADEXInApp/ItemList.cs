// Stand-in for the in-app billing plugin's script side (DRATADEX in-app plugin): one product of the store's item list.
public class ItemList
{
    public string productID;
    public string formattedString;
    public string localizedTitle;
    public string localizedDescription;
    public string currencyCode;
    public long amountMicros;
}
