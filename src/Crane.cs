/*
 * Moves the crane from player input. FixedUpdate turns the body from the joystick and slides the
 * anchor and hook along local z by their lever values. Update then raises the motor pitch while
 * any control is active and clamps both parts into range. The hook's lowest point depends on
 * Anchor's ground height and on what Hook is carrying.
 */
using UnityEngine;

public class Crane : MonoBehaviour {

	public Joystick crane_joystick;
	public Transform body;
	public Transform hook;
	public Transform anchor;

	public Lever hook_lever;
	public Lever anchor_lever;

	AudioSource crane_sound;

	void Start () {

		crane_sound = GetComponent<AudioSource>();
	}
   
	void FixedUpdate () {
		// Joystick x (in pixels) turns the body by input.x/75 degrees per physics step.
		body.localRotation = Quaternion.Euler(0, body.localRotation.eulerAngles.y + crane_joystick.input.x / 75, 0);

		// Each physics step moves the anchor by the lever value divided by 15, so a value of 1.5
		// moves it 0.1 units.
		anchor.localPosition += new Vector3(0, 0, anchor_lever.GetValue() / 15);

		hook.localPosition += new Vector3(0, 0, hook_lever.GetValue() / 15);
	}

	void Update () 
	{
		if (new Vector2(Mathf.Round(crane_joystick.input.x),  Mathf.Round(crane_joystick.input.y)) == Vector2.zero && 
		Mathf.Round(hook_lever.GetValue()) == 0 && Mathf.Round(anchor_lever.GetValue()) == 0)
		{
			// The factor 10 * deltaTime eases the pitch back to 1 when idle; at 60 fps that closes
			// about 17% of the remaining gap each frame.
			crane_sound.pitch = Mathf.Lerp(crane_sound.pitch, 1, 10 * Time.deltaTime);
		}
		else 
		{
			crane_sound.pitch = Mathf.Lerp(crane_sound.pitch, 1.2f, 10 * Time.deltaTime);
		}


		// Clamping runs after FixedUpdate's moves, holding the anchor between 0.7 and 6.5 along z
		// and resetting x and y to 0.
		anchor.localPosition = new Vector3(0 , 0, Mathf.Clamp(anchor.localPosition.z, 0.7f, 6.5f));
		// The floor is min_y plus the empty hook's ground_offset, or else the carried Container's
		// offset, or a Fence's if it has no Container. With min_y 0 and offset 1, the hook stays
		// between 1 and 6.6.
		hook.position = new Vector3(hook.position.x, Mathf.Clamp(hook.position.y, 
		                                                            anchor.GetComponent<Anchor>().min_y + (hook.GetComponent<Hook>().hooked == false ? 
		                                                            hook.GetComponent<Hook>().ground_offset : hook.GetComponent<Hook>().cargo.GetComponent<Container>() != null ? 
		                                                            hook.GetComponent<Hook>().cargo.GetComponent<Container>().ground_offset : hook.GetComponent<Hook>().cargo.GetComponent<Fence>().ground_offset), 6.6f),
		                                                            hook.position.z);
		                                                            

	}
}
