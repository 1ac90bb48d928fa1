/*
 * Marks passed levels with a sprite and enables the button once the preceding level is passed; id
 * starts at 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour {

    public int id;
    public Sprite level_passed;

    void Start()
	{
        if(Global.levels[id-1].level_passed) GetComponent<Image>().overrideSprite = level_passed;
        if(id>1)
        {
            if (Global.levels[id-2].level_passed) GetComponent<Button>().interactable = true;
        }
	}
}
