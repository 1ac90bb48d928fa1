/*
 * Cargo that keeps its label turned toward the camera and hides the label once it has been picked
 * up. Hitting a Building costs the level only while the joystick or anchor lever is still in use.
 */
using UnityEngine;

public class Container : MonoBehaviour {

	public float ground_offset;

	[SerializeField]
	protected Transform text;

	[HideInInspector]
	public bool transported = false;

	void Update () {

		text.rotation = Camera.main.transform.rotation;

		if (transported)
			text.gameObject.SetActive(false);
	}

	void OnCollisionEnter (Collision coll) {

		if (coll.gameObject.tag == "Building")
		{
			// Inputs are rounded, so small values count as still: input (0.4, -0.3) rounds to
			// zero, and lever 0.4 rounds to 0.
			if (new Vector2(Mathf.Round(FindObjectOfType<Joystick>().input.x),
			                Mathf.Round(FindObjectOfType<Joystick>().input.y))
			                 != Vector2.zero ||
			    Mathf.Round(FindObjectOfType<Crane>().anchor_lever.GetValue()) != 0)

			   FindObjectOfType<GameManager>().Lose();
		    }
	}
}
