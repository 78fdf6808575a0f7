// Stand-in for the in-house active-user counter's script: there is no counting service here.
public static class DRATADEXActiveUserScript
{
    public static void InitActiveUser()
    {
    }
}
