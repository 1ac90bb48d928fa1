/*
 * Keeps the label facing the camera each frame and hides it once fences reaches zero.
 */
using UnityEngine;

public class Truck : MonoBehaviour {

    public int fences;
    [SerializeField]
    private Transform text;

    void Update()
    {
        if(fences <= 0)
        {
            text.gameObject.SetActive(false);
        }
        text.rotation = Camera.main.transform.rotation;
    }
}
