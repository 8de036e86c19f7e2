// A stand-in for the Java class com.unity3d.player.UnityPlayer of Unity's Android player, which
// holds the running activity.
namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static UnityPlayer currentActivity = new UnityPlayer();
    }
}
