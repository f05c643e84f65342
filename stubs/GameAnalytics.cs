// Stand-in for the GameAnalytics SDK: design events are logged, not sent.
namespace GameAnalyticsSDK;

public static class GameAnalytics
{
    public static void NewDesignEvent(string eventName, float eventValue) => UnityEngine.Debug.Log("Design event " + eventName + " " + eventValue);
}
