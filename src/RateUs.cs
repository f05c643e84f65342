/*
 * Awake stores it in a static field, exposing IS_RATE_US_ACTIVE.
 */
using UnityEngine;

public class RateUs : MonoBehaviour
{
    public static RateUs instance;

    public bool IS_RATE_US_ACTIVE;

    private void Awake()
    {
        instance = this;
    }
}
