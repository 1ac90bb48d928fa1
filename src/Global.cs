/*
 * Static state shared across scenes: the 1-based level_id, the ten Level records that Win marks
 * passed, and the orientation enum that Fence and FenceSlot compare.
 */
using UnityEngine;

public class Global : MonoBehaviour {

	public class Level
	{
		public int id;
		public bool level_passed;

		public Level (int _id, bool _level_passed)
		{
			id = _id;     
			level_passed = _level_passed;
		}
	}

	public static int level_id;

	public static Level[] levels = new Level[] { new Level(1,false), new Level(2,false), new Level(3,false), new Level(4,false), new Level(5,false), 
		new Level(6,false), new Level(7,false), new Level(8,false), new Level(9,false), new Level(10,false) };

	public static bool ads_instantiated = false;

	public enum Orientation
	{
		vertical, horizontal
	}
}
