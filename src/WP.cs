/*
 * Disables its box collider at start and, for gizmos, calls DrawArrow in green from its position
 * toward each non-null transform in next_wps.
 */
using UnityEngine;

public class WP : MonoBehaviour {

    public Transform[] next_wps;

    void Start ()
    {
        GetComponent<BoxCollider>().enabled = false;
    }

    void OnDrawGizmos()
    {
        if (next_wps.Length > 0)
        {
            foreach (Transform wp in next_wps)
            {
                Gizmos.color = Color.green;
                if (wp != null)
                {
                    DrawArrow.ForGizmo(transform.position, wp.position - transform.position, 0.25f, 20);
                }
            }
        }
    }
}
