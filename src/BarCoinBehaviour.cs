/*
 * Sizes and places a coin bar once at start: four cells wide and one cell tall, where a cell is a
 * twelfth of the screen height.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarCoinBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float cellLength = Screen.height/12.0f;
		RectTransform rectTransform = GetComponent<RectTransform> ();

		float marginLength = cellLength/10.0f;

		rectTransform.sizeDelta = new Vector2(cellLength*4, cellLength);

		// Half the size plus a tenth-cell margin, both negated, shift the bar left and down from
		// its anchor.
		rectTransform.anchoredPosition = new Vector2  (
			-(rectTransform.sizeDelta.x*0.5f+marginLength),
			-(rectTransform.sizeDelta.y*0.5f+marginLength)
		);

	}

	// Update is called once per frame
	void Update () {
	
	}
}
