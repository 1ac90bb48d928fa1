/*
 * Counts cargo left in a trigger zone, turns its label toward the camera each frame, and calls Win
 * once the count reaches cargos_to_win.
 */
using UnityEngine;

public class UnloadZone : MonoBehaviour {

    [SerializeField]
    public int cargos_to_win;
    public int current_cargos = 0;
    [SerializeField]
    protected Transform text;

    void OnTriggerEnter(Collider coll)
    {
        if(coll.gameObject.tag == "Container" || coll.gameObject.tag == "Fence")
        {
            Vector2 input = new Vector2(Mathf.Round(FindObjectOfType<Joystick>().input.x), Mathf.Round(FindObjectOfType<Joystick>().input.y));
            // Counts only when both joystick axes and the anchor lever round to zero; an axis of
            // 0.4 passes, but 0.6 does not.
            if(input == Vector2.zero && Mathf.Round(FindObjectOfType<Crane>().anchor_lever.GetValue()) == 0)
            {
                current_cargos++;
                coll.transform.parent.GetComponent<Hook>().hooked = false;
                coll.transform.parent.GetComponent<Hook>().cargo = null;
                // Untagging stops a re-entry from counting the same cargo again.
                coll.gameObject.tag = "Untagged";
                coll.gameObject.layer = 0;
                coll.transform.parent = null;
                if(current_cargos >= cargos_to_win) FindObjectOfType<GameManager>().Win();
            }
        }
    }

    void Update()
    {
        text.rotation = Camera.main.transform.rotation;
    }
}
