/*
 * Static values shared by all scenes: the tutorial flag, the selected category (200 by default)
 * and the lap count.
 */
using UnityEngine;

public static class Settings
{
    public static bool hasDoneTutorial;
	public static int categorySelection = 200;
	public static int currentMaxLaps = 1;
}
