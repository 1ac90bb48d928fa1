/*
 * Trigger volume that slows any Car inside it by setting inBrakeZone on entry and clearing it on
 * exit.
 */
using UnityEngine;

public class BrakeZone : MonoBehaviour {

	void OnTriggerEnter (Collider coll) {
		if (coll.GetComponent<Car>())
			coll.GetComponent<Car>().inBrakeZone = true;
	}

	void OnTriggerExit (Collider coll) {
		if (coll.GetComponent<Car>())
			coll.GetComponent<Car>().inBrakeZone = false;
	}
}
