/*
 * Turns a dragged UI knob into a 2D input vector. Pointer events set the pressed flag and move the
 * knob, and each frame its local offset becomes input, easing back to zero once released.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour
{
    public Vector2 input;
    public bool isPressed;

    void Update()
    {
        if(!isPressed)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, 20 * Time.deltaTime);
        }
        input = new Vector2(transform.localPosition.x, transform.localPosition.y);
    }

    public void Down()
    {
        isPressed = true;
    }

    public void Up()
    {
        isPressed = false;
    }

    public void Drag(BaseEventData eventData)
    {
        Vector2 pos = ((PointerEventData)eventData).position;
        Vector2 dir = pos - new Vector2(transform.parent.position.x, transform.parent.position.y);

        // The limit is 8% of screen width and is compared squared; on a 1000-pixel-wide screen the
        // knob stops 80 pixels from the parent's centre.
        if(dir.sqrMagnitude > 0.08f * Screen.width * (0.08f * Screen.width))
        {
            dir.Normalize();
            transform.position = new Vector2(transform.parent.position.x, transform.parent.position.y) + dir * 0.08f * Screen.width;
        }
        else
        {
            transform.position = new Vector3(pos.x, pos.y, 0);
        }
       
    }
}
