/*
 * Drives a NavMeshAgent over a waypoint graph: within 1 unit of current_wp it picks a random
 * successor from that WP's next_wps and heads there, moving at 1.5 inside a brake zone and 3.5
 * elsewhere.
 */
using UnityEngine;

public class Car : MonoBehaviour {

	public Transform current_wp;
	public bool inBrakeZone = false;

	void Start () {

		GetComponent<NavMeshAgent>().SetDestination(current_wp.position);

	}
	
	void Update ()
	{
		// A waypoint with no successors ends the route, and the timeScale check stops re-routing
		// while the game is paused.
		if (Vector3.Distance(current_wp.position, transform.position) < 1 &&
			    current_wp.GetComponent<WP>().next_wps.Length > 0 && Time.timeScale == 1)
			{
				int id = Random.Range(0, current_wp.GetComponent<WP>().next_wps.Length);
				current_wp = current_wp.GetComponent<WP>().next_wps[id];
				GetComponent<NavMeshAgent>().SetDestination(current_wp.position);
	
			}
		
		if (inBrakeZone)
		{
			GetComponent<NavMeshAgent>().speed = 1.5f;
		}
		else GetComponent<NavMeshAgent>().speed = 3.5f;


	}

}
