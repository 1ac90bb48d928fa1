/*
 * Picks up cargo. When a Container- or Fence-tagged collider enters an empty hook while the
 * joystick and anchor lever are still, the cargo is parented to the hook at its origin and stored
 * in cargo. It is also marked transported, and a fence that came from a truck lowers that truck's
 * count. FenceSlot clears hooked and cargo again on drop.
 */
using UnityEngine;

public class Hook : MonoBehaviour {

	public bool hooked = false;
	public GameObject cargo;
	public float ground_offset;

	void OnTriggerEnter (Collider coll) {

		if (!hooked)
		{
			if (coll.tag == "Container" || coll.tag == "Fence")
			{
				if (new Vector2(Mathf.Round(FindObjectOfType<Joystick>().input.x),
				                Mathf.Round(FindObjectOfType<Joystick>().input.y)) == Vector2.zero
				    &&  Mathf.Round(FindObjectOfType<Crane>().anchor_lever.GetValue()) == 0)
				{
					coll.transform.parent = transform;
					coll.transform.localPosition = Vector3.zero;
					cargo = coll.gameObject;
					hooked = true;

					// Fence-tagged objects reach this line too, which works because Fence derives
					// from Container.
					coll.GetComponent<Container>().transported = true;
					if (coll.tag == "Fence" && coll.GetComponent<Fence>().truck != null)
						coll.GetComponent<Fence>().truck.fences--;
				}
			}
		}
	}
}
