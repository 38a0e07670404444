/*
 * Static state for the level in progress. SetUp prepares a level for a given number of stars, and
 * ResetRunTimeData clears the current level and progress flags. Neither method changes
 * checkPointPosition; SetUp also clears isAllCoinCollected.
 */
using UnityEngine;

public class RunTimeData  {
	public static bool isResumeGame;
	public static int currentLevel;

	public static int starFound;
	public static int[] starFoundIndex;
	public static bool isAllCoinCollected;
	public static bool isNoFatality;
	public static bool isCheckPointReached;
	public static Vector3 checkPointPosition;

	public static string targetScene;

	public static void SetUp(int totalStar) {
		Debug.Log ("SetUp " + totalStar);
		// Makes a new array sized to the level's star count, replacing any earlier array.
		starFoundIndex = new int[totalStar];
		isNoFatality = true;
		isAllCoinCollected = false;
		isCheckPointReached = isResumeGame = false;
		starFound = 0;
	}

	public static void ResetRunTimeData() {
		Debug.Log ("ResetRunTimeData");
		isResumeGame = false;
		currentLevel = starFound = 0;
		isCheckPointReached = false;
		isNoFatality = true;
	}
}
