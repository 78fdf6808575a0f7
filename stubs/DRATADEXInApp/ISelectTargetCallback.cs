// Stand-in for the in-app billing plugin's script side (DRATADEX in-app plugin): the callback for the choice of billing target.
public interface ISelectTargetCallback
{
    void TARGETING_SUCCESS(int target);
    void TARGETING_FAILED(int error);
}
