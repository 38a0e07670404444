/*
 * Serializable star score for one level. It has three achievement flags worth one star each, plus
 * totalStar.
 */
using UnityEngine;

[System.Serializable]
public class ScoreData {
	// 1 star
	public bool isNoFatality;
	// 1 star
	public bool isCollectAllCoin;
	// 1 star
	public bool isGameComplete;
	// Total: 3star
	public int totalStar;

	public ScoreData() {
		isNoFatality = false;
		isCollectAllCoin = false;
		isGameComplete = false;
		totalStar = 0;
    }

	public ScoreData(ScoreData data) {
		isNoFatality = data.isNoFatality;
		isCollectAllCoin = data.isCollectAllCoin;
		isGameComplete = data.isGameComplete;
		totalStar = data.totalStar;
	}

	/// <summary>
	/// totalStar is counted from the flags, so (true, false, true) gives 2.
	/// </summary>
	public ScoreData(bool fatality, bool allCoin, bool gameComplete) {
		isNoFatality = fatality;
		isCollectAllCoin = allCoin;
		isGameComplete = gameComplete;
		CalculateTotalStar ();
	}

	/// <summary>
	/// The two flags are ORed with the other score's, and totalStar is counted from the merged
	/// flags.
	/// </summary>
	public void Merge(ScoreData anotherScore) {
		isNoFatality = anotherScore.isNoFatality || isNoFatality;
		isCollectAllCoin = anotherScore.isCollectAllCoin || isCollectAllCoin;
		CalculateTotalStar ();
	}

	public string GetString() {
		// Example output for a new score: "False False False 0".
		return isNoFatality + " " + isCollectAllCoin + " " + isGameComplete + " " + totalStar;
	}

	private void CalculateTotalStar() {
		totalStar = 0;

		if (isNoFatality)
			totalStar++;
		if (isCollectAllCoin)
			totalStar++;
		if (isGameComplete)
			totalStar++;
	}
}
