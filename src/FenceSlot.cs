/*
 * Drop target for one fence. A Fence-tagged object of the same orientation that enters while the
 * joystick and anchor lever are still is released from the hook and set on the slot. It is then
 * counted on the shared counter zone, and the slot deactivates itself. Win fires once the counter
 * reaches cargos_to_win.
 */
using UnityEngine;

public class FenceSlot : UnloadZone {

	[SerializeField]
	private Global.Orientation orientation;

	[SerializeField]
	private UnloadZone counter;

	void OnTriggerEnter (Collider coll)
	{
		if (coll.gameObject.tag == "Fence" &&
		    new Vector2(Mathf.Round(FindObjectOfType<Joystick>().input.x),
		            Mathf.Round(FindObjectOfType<Joystick>().input.y)) == Vector2.zero &&
		    Mathf.Round(FindObjectOfType<Crane>().anchor_lever.GetValue()) == 0 &&
		    coll.gameObject.GetComponent<Fence>().orientation == orientation )
		  {
			counter.current_cargos++;
			
			// Expects the fence's parent to be the Hook, which is how Hook holds cargo after
			// picking it up.
			coll.transform.parent.GetComponent<Hook>().hooked = false;
			coll.transform.parent.GetComponent<Hook>().cargo = null;
			// Clearing the tag stops Hook from picking the placed fence up again.
			coll.gameObject.tag = "Untagged";
			coll.gameObject.layer = 0;

			coll.transform.parent = null;
			// The fence rests ground_offset / 1.5 above the slot, so an offset of 1.5 places it 1
			// unit up.
			coll.transform.position = transform.position + new Vector3(0, coll.GetComponent<Fence>().ground_offset / 1.5f, 0);
			

			if (counter.current_cargos >= counter.cargos_to_win)
				FindObjectOfType<GameManager>().Win();

			gameObject.SetActive(false);

		}
		
	}

	void Update() {
	}
}
