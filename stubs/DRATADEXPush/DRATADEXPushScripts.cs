// Stand-in for the in-house push module's script: push is not available here, so it has no plugin
// (m_DRATADEXPushPlugin stays null, which the program checks before each push call).
public static class DRATADEXPushScripts
{
    public static DRATADEXPushPlugin m_DRATADEXPushPlugin = null;
}
