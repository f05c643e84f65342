/*
 * Awake stores it in a static field, exposing the inView flag.
 */
using UnityEngine;

public class AdvertisementManager : MonoBehaviour
{
    public static AdvertisementManager instance;

    public bool inView;

    private void Awake()
    {
        instance = this;
    }
}
