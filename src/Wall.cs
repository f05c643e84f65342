/*
 * Switches every object in colliders on or off together.
 */
using UnityEngine;

public class Wall : MonoBehaviour
{
    public GameObject[] colliders;

    public void setWallCollidersActiveOrDeactivate(bool status) {
        foreach (GameObject go in colliders) {
            go.SetActive(status);
        }
    }
}
