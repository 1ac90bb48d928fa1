/*
 * Draws the cable to the anchor's first child each frame, records the ground height below it as
 * min_y for Crane's hook clamp, and sets one camera pose.
 */
using UnityEngine;

public class Anchor : MonoBehaviour {

	LineRenderer line;
	public float min_y;

	void Start () {
		
		line = GetComponent<LineRenderer>();

	}

	void Update () {
		line.SetPosition(1, transform.GetChild(0).localPosition);

		RaycastHit hit;
		if (Physics.Raycast(transform.position, -Vector3.up, out hit))
			min_y = hit.point.y;

		// Overwrites pose 3 with a world position every frame, which is why CameraPos applies that
		// pose in world space.
		FindObjectOfType<CameraPos>().poses[3] = transform.position - transform.right/2;
	}
}
