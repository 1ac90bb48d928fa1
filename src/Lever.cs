/*
 * Wraps a UI slider that springs back to zero. Pointer down and up toggle a flag, and while
 * released Update eases the value toward zero each frame; callers read it through GetValue.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Lever : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private bool is_pressed;

    void Update()
    {
        if (!is_pressed)
        {
            
            GetComponent<Slider>().value = Mathf.Lerp(GetComponent<Slider>().value, 0, 20 * Time.deltaTime);
        }
    }

    public float GetValue()
    {
        return GetComponent<Slider>().value;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        is_pressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        is_pressed = false;
    }
}
