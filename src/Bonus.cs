using UnityEngine;

public class Bonus : MonoBehaviour
{
    public GameObject square1;
    public GameObject square2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void setBonusCollidersActiveOrDeactivate(bool status) {
        square1.SetActive(status);
        square2.SetActive(status);
    }

    /// <summary>
    /// Only square1 is checked, since both squares are always toggled together.
    /// </summary>
    public bool areCollidersActive() {
        return square1.activeInHierarchy;
    }
}
