/*
 * Runs the main menu: Start shows the start panel, LevelSelect switches to the level list, and
 * LoadLevel shows the loading panel, stores the id in Global and loads scene 1.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

    [SerializeField]
    private GameObject level_select;
    [SerializeField]
    private GameObject start;
    [SerializeField]
    private GameObject load_screen;
    [SerializeField]
    private GameObject ads;

    public void LevelSelect()
    {
        level_select.SetActive(true);
        start.SetActive(false);
    }

    public void Start()
    {
        Time.timeScale = 1;
        // The flag stops the ads object from being instantiated again.
        if(!Global.ads_instantiated)
        {
            Instantiate(ads);
            Global.ads_instantiated = true;
        }
        level_select.SetActive(false);
        start.SetActive(true);
    }

    public void LoadLevel(int id)
    {
        load_screen.SetActive(true);
        Global.level_id = id;
        Application.LoadLevel(1);
    }
}
