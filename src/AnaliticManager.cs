/*
 * Exposes the last-awakened instance statically and sends a score as a GameAnalytics design event.
 */
using GameAnalyticsSDK;
using UnityEngine;

public class AnaliticManager : MonoBehaviour
{
    public static AnaliticManager instance;

    private void Awake()
    {
        instance = this;
    }

    public void MaxScores(int score){
        GameAnalytics.NewDesignEvent("MaxScores:" + score.ToString(), 1f);
    }
}
