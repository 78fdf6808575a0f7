// Stand-in for com.unity3d.player.UnityPlayer, the Java side of Unity's Android player: UnitySendMessage, with which
// native plugins answer the scripts. A message reaches its GameObject by name on a later frame, as on a device.
namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static void UnitySendMessage(string gameObjectName, string methodName, string message)
        {
            UnitySendMessageQueue.Add(gameObjectName, methodName, message);
        }
    }
}
