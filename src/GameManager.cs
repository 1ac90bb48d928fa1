/*
 * Runs a gameplay scene. Start pauses time, shows the current level's tutorial, places the crane
 * and enables the level's objects, all indexed by Global.level_id - 1, so level_id must be at
 * least 1 and within the arrays. Pause toggles time and swaps GUI sets, and Win and Lose freeze
 * time behind a result screen. Replay, NextLevel and Menu reload scenes behind the loading screen.
 */
using System;
using UnityEngine;

public class GameManager : MonoBehaviour {

	private bool paused = false;

	[SerializeField]
	private GameObject[] pause_GUI;
	[SerializeField]
	private GameObject[] gameplay_GUI;
	[SerializeField]
	private GameObject win_screen;
	[SerializeField]
	private GameObject lose_screen;
	[SerializeField]
	private GameObject load_screen;

	public GameObject[] tutorials;

	[Serializable]
	public class Level
	{
		public Vector3 crane_position;
		public GameObject level_objects;
	}

	public Level[] levels;

	void Start () {

		// The game starts paused so the tutorial is seen first; the first Pause call hides it,
		// sets timeScale to 1 and shows the gameplay GUI.
		paused = true;
		Time.timeScale = 0;
		tutorials[Global.level_id - 1].SetActive(true);
		transform.position = levels[Global.level_id - 1].crane_position;
	    levels[Global.level_id - 1].level_objects.SetActive(true);

	}
   
	public void Pause () {
		tutorials[Global.level_id - 1].SetActive(false);
		paused = !paused;
		// Convert.ToInt32(bool) gives 1 when unpaused and 0 when paused.
		Time.timeScale = Convert.ToInt32(!paused);

		foreach (GameObject obj in gameplay_GUI)
			obj.SetActive(!paused);

		foreach (GameObject obj in pause_GUI)
			obj.SetActive(paused);
	}

	public void Replay ()
	{
		load_screen.SetActive(true);
		// Reloads the current scene, and the static Global.level_id carries the chosen level into
		// the new scene's Start.
		Application.LoadLevel(Application.loadedLevel);

		
	}

	public void Win ()
	{
		FindObjectOfType<AudioSource>().enabled = false;
		// Progress is recorded in the static Global.levels array, so it outlives the scene reload.
		Global.levels[Global.level_id - 1].level_passed = true;
		win_screen.SetActive(true);

		foreach (GameObject obj in gameplay_GUI)
			obj.SetActive(false);

		Time.timeScale = 0;
	}

	public void NextLevel () 
	{
		// Level 10 is the last, so after it control returns to scene 0 instead.
		if (Global.level_id < 10)
		{
			Global.level_id ++;
			Replay();
		}
		else Menu();
	}

	public void Lose ()
	{
		FindObjectOfType<AudioSource>().enabled = false;

		lose_screen.SetActive(true);

		foreach (GameObject obj in gameplay_GUI)
			obj.SetActive(false);

		Time.timeScale = 0;
	}

	public void Menu ()
	{
		load_screen.SetActive(true);
		Application.LoadLevel(0);
	}

}
