// Stand-in for the in-app billing plugin's script side (DRATADEX in-app plugin): the callback for the licence check.
public interface ILicenseCallback
{
    void AUTHORIZE_LICENSE_SUCCESS(object stateValue);
    void AUTHORIZE_LICENSE_FAILED(object stateValue);
}
