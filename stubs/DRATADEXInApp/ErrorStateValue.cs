// Stand-in for the in-app billing plugin's script side (DRATADEX in-app plugin): the error of a failed purchase.
public class ErrorStateValue
{
    public string errorCode;
    public string errorValue;
    public string errorMsg;
}
