/*
 * Swaps in the passed sprite when level id, counting from 1, is marked passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelStars : MonoBehaviour {

    [SerializeField]
    private Sprite level_passed;
    [SerializeField]
    private int id;

    void Start()
	{
        if(Global.levels[id-1].level_passed) GetComponent<Image>().overrideSprite = level_passed;
	}
}
