/*
 * Fence cargo that saves its starting rotation and reapplies it every frame, so it never turns
 * while hanging from the hook.
 */
using UnityEngine;

public class Fence : Container {

	private Quaternion rotation;

	public Global.Orientation orientation;
	
	public Truck truck;

	void Start () {
	    rotation = transform.rotation;
	}
   
	void Update () {
		transform.rotation = rotation;
	}
}
