/*
 * Cycles the main camera through preset views. Switch advances pos_id and wraps to 0 after the
 * last pose, and Update applies the matching poses and euler_angles entry every frame.
 */
using UnityEngine;

public class CameraPos : MonoBehaviour {

	private int pos_id = 0;
	public Vector3[] poses;
	public Vector3[] euler_angles;

	public void Switch ()
	{
		if (pos_id < poses.Length - 1)
			pos_id++;
		else
			pos_id = 0;
	}

	void Update ()
	{
		// Pose 3 is set in world space because Anchor rewrites it each frame with a world
		// position; the other poses are local offsets.
		if (pos_id == 3)
		{
			Camera.main.transform.position =  poses[pos_id];
			Camera.main.transform.localRotation = Quaternion.Euler(euler_angles[pos_id]);
		}
		else 
		{
			Camera.main.transform.localPosition =  poses[pos_id];
			Camera.main.transform.localRotation = Quaternion.Euler(euler_angles[pos_id]);
		}
	}
}
